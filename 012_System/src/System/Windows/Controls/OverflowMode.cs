namespace System.Windows.Controls
{
    /// <summary>
    /// Specifies when an item overflows.
    /// </summary>
    public enum OverflowMode
    {
        /// <summary>
        /// The item overflows when needed.
        /// </summary>
        AsNeeded = 0,

        /// <summary>
        /// The item always overflows.
        /// </summary>
        Always = 1,

        /// <summary>
        /// The item never overflows.
        /// </summary>
        Never = 2,
    }
}

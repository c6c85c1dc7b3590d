namespace System.Windows.Media
{
    /// <summary>
    /// Flags describing the state of a visual.
    /// </summary>
    [Flags]
    internal enum VisualFlags : uint
    {
        /// <summary>
        /// None is zero so that it can be tested as the empty flag set.
        /// </summary>
        None = 0,
        HitTestBoudsDirty = 1,
        IsSubtreeDirtyForPrecompute = 2,
    }
}

namespace System.Windows
{
    /// <summary>
    /// Gets the current System.Windows.SystemParameters values.
    /// </summary>
    public static class SystemParameters
    {
        /// <summary>
        /// Always reports false, so callers never switch to high-contrast rendering.
        /// </summary>
        public static bool HighContrast
        {
            get
            {
                return false;
            }
        }
    }
}

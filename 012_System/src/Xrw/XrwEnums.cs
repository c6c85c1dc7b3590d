namespace Xrw
{
    /// <summary>
    /// Strategy to highlight matching brackets.
    /// </summary>
    public enum BracketsHighlightStrategy
    {
        Strategy1 = 0,
        Strategy2 = 1,
    }

    /// <summary>
    /// Indent change marker.
    /// </summary>
    public enum IndentMarker
    {
        /// <summary>
        /// None is 0, so an unset field means no indent change.
        /// </summary>
        None = 0,
        Increased = 1,
        Decreased = 2,
    }

    /// <summary>
    /// Source languages.
    /// </summary>
    public enum Language
    {
        /// <summary>
        /// Custom is 0, so an unset Language field defaults to Custom.
        /// </summary>
        Custom = 0,
        CSharp = 1,
        VB = 2,
        HTML = 3,
        XML = 4,
        SQL = 5,
        PHP = 6,
        JS = 7,
        Lua = 8,
    }

    /// <summary>
    /// Arrangement of predefined colors (columns and rows).
    /// </summary>
    public enum PredefinedColorArrangement
    {
        C08R02 = 0,
        C02R08Named = 1,
    }

    /// <summary>
    /// Scroll directions.
    /// </summary>
    [System.Flags]
    public enum ScrollDirection : ushort
    {
        /// <summary>
        /// The values are flags and combine; for example, Left | Up is 5. None (0) means no
        /// direction.
        /// </summary>
        None = 0,
        Left = 1,
        Right = 2,
        Up = 4,
        Down = 8,
    }

    /// <summary>
    /// Orientation of an arrow.
    /// </summary>
    public enum TArrowOrientation
    {
        Left = 0,
        Right = 1,
        Up = 2,
        Down = 3,
    }
}

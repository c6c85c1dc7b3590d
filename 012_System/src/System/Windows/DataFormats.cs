namespace System.Windows
{
    /// <summary>
    /// Data formats for use with data transfer.
    /// </summary>
    public static class DataFormats
    {
            /// <summary>
            /// UTF-8 (8 bit encoding per character) text.
            /// </summary>
            public static readonly string Text = "Text";
            /// <summary>
            /// UTF-16 (16 bit encoding per character) text.
            /// </summary>
            public static readonly string UnicodeText = "UnicodeText";
    }
}

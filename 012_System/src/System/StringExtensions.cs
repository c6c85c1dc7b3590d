namespace System
{
	/// <summary>
	/// String helpers of the text parsers (the <c>TryParse</c> methods of geometries, segments,
	/// transforms and brushes) and of their log messages.
	/// </summary>
	public static class StringExtensions
	{
		/// <summary>
		/// Replace the first occurrence of a text only.
		/// </summary>
		/// <param name="text">The text to search in.</param>
		/// <param name="search">The text to replace; null or empty replaces nothing.</param>
		/// <param name="replacement">The text to put in its place.</param>
		/// <returns>The text with the first occurrence of <paramref name="search"/> replaced.</returns>
		public static string ReplaceFirst (this string text, string search, string replacement)
		{
			if (string.IsNullOrEmpty (text) || string.IsNullOrEmpty (search))
				return text;

			int index = text.IndexOf (search, StringComparison.Ordinal);
			if (index < 0)
				return text;
			return text.Substring (0, index) + (replacement ?? "") + text.Substring (index + search.Length);
		}

		/// <summary>
		/// Replace the curly brackets by round ones, so that a text can be part of a composite
		/// format string (for example a log message) without being taken for format items.
		/// </summary>
		/// <param name="text">The text; null is returned as an empty text.</param>
		/// <returns>The text without curly brackets.</returns>
		public static string ReplaceCurlyBrackets (this string text)
		{
			if (text == null)
				return "";
			return text.Replace ('{', '(').Replace ('}', ')');
		}
	}
}

using System;
using X11;

namespace System.Windows.Media
{
	/// <summary>
	/// Converts colour texts, "#RGB", "#ARGB", "#RRGGBB", "#AARRGGBB" or a colour name such as
	/// "Black" or "SkyBlue" (the names of WPF, then of X11), into a <see cref="Color"/>.
	/// </summary>
	public sealed class ColorConverter : XamlTextConverter
	{
		/// <summary>
		/// Converts a colour text into a <see cref="Color"/>.
		/// </summary>
		/// <param name="value">The colour text.</param>
		/// <returns>The colour, boxed.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="value"/> is null.</exception>
		/// <exception cref="FormatException">The text is no colour.</exception>
		public static object ConvertFromString (string value)
		{
			if (value == null)
				throw new ArgumentNullException ("value");

			// The WPF colour names ("Silver", "Gray") before the X11 names.
			string wpfColor;
			TColor color;
			if (!TColor.TryParse (XrwXAML.XamlPreprocessorHelper.TryDetermineNamedColor (value, out wpfColor) ? wpfColor : value, out color))
				throw new FormatException ("'" + value + "' is not a valid colour.");
			return Color.FromTColor (color);
		}

		protected override object ConvertFromText (string source)
		{
			return ConvertFromString (source);
		}
	}
}

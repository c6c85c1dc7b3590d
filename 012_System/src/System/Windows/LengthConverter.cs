using System;
using System.Globalization;

namespace System.Windows
{
	/// <summary>
	/// Converts the XAML text of a length into a double in pixels: a number, optionally with the
	/// unit px, in (96 px), cm (96/2.54 px) or pt (96/72 px), or "Auto" (NaN, size to content).
	/// </summary>
	public class LengthConverter : XamlTextConverter
	{
		/// <exception cref="FormatException">The text is not a length.</exception>
		protected override object ConvertFromText (string source)
		{
			string text = source.Trim ().ToLowerInvariant ();
			if (text == "auto")
				return double.NaN;

			double factor = 1.0;
			if (text.EndsWith ("px"))
				text = text.Substring (0, text.Length - 2);
			else if (text.EndsWith ("in"))
			{
				factor = 96.0;
				text = text.Substring (0, text.Length - 2);
			}
			else if (text.EndsWith ("cm"))
			{
				factor = 96.0 / 2.54;
				text = text.Substring (0, text.Length - 2);
			}
			else if (text.EndsWith ("pt"))
			{
				factor = 96.0 / 72.0;
				text = text.Substring (0, text.Length - 2);
			}

			double length;
			if (!double.TryParse (text, NumberStyles.Float, CultureInfo.InvariantCulture, out length))
				throw new FormatException ("'" + source + "' is not a valid length.");
			return length * factor;
		}
	}
}

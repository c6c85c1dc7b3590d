using System;

namespace System.Windows.Media
{
	/// <summary>
	/// Converts the text of a brush in markup, a colour such as "#FFFFFFFF" or "SkyBlue", into a
	/// <see cref="SolidColorBrush"/>.
	/// </summary>
	public sealed class BrushConverter : XamlTextConverter
	{
		/// <summary>
		/// Converts a colour text into a solid colour brush.
		/// </summary>
		/// <exception cref="FormatException">The text is no colour.</exception>
		protected override object ConvertFromText (string source)
		{
			return new SolidColorBrush ((Color)ColorConverter.ConvertFromString (source));
		}
	}
}

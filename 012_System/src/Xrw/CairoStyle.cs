using System.Windows;
using X11;

namespace Xrw
{
	/// <summary>
	/// A text style of the Cairo drawing of the XAML layer: the brush the text is filled with and the
	/// font stretch, style and weight.
	/// </summary>
	public class CairoStyle
	{
		/// <summary>
		/// Create a style in the theme's text colour, with the normal stretch (Medium), style
		/// (Normal) and weight (Regular).
		/// </summary>
		public CairoStyle ()
		{
			Brush = new X11SolidColorBrushInfo (XrwTheme.TextColor);
			FontStretch = FontStretch.Medium;
			FontStyle = FontStyle.Normal;
			FontWeight = FontWeight.Regular;
		}

		/// <summary>The brush the text is filled with.</summary>
		public X11BrushInfo Brush { get; set; }

		/// <summary>The font stretch.</summary>
		public FontStretch FontStretch { get; set; }

		/// <summary>The font style.</summary>
		public FontStyle FontStyle { get; set; }

		/// <summary>The font weight.</summary>
		public FontWeight FontWeight { get; set; }
	}
}

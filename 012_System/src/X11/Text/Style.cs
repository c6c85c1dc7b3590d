using System;

namespace X11.Text
{
	/// <summary>
	/// The look of a text: font, letter and background colour, underline and strike-out. A
	/// background colour with alpha 0 (e.g. <see cref="TColor.FallbackTransparentWhite"/>) draws
	/// no background.
	/// </summary>
	public class Style : ITextStyle
	{
		/// <summary>Create a text style.</summary>
		/// <param name="foreColor">The colour of the letters.</param>
		/// <param name="backColor">The colour of the background behind the letters; alpha 0 draws none.</param>
		/// <param name="underline">True to underline the text.</param>
		/// <param name="strikeout">True to strike the text out.</param>
		/// <param name="fontData">The font; null draws with the fallback font of the surface.</param>
		public Style (TColor foreColor, TColor backColor, bool underline, bool strikeout, X11FontData fontData)
		{
			ForeColor = foreColor;
			BackColor = backColor;
			Underline = underline;
			Strikeout = strikeout;
			FontData = fontData;
		}

		/// <summary>The colour of the letters.</summary>
		public TColor ForeColor { get; set; }

		/// <summary>The colour of the background behind the letters; alpha 0 draws none.</summary>
		public TColor BackColor { get; set; }

		/// <summary>Whether the text is underlined.</summary>
		public bool Underline { get; set; }

		/// <summary>Whether the text is struck out.</summary>
		public bool Strikeout { get; set; }

		/// <summary>The font; null draws with the fallback font of the surface.</summary>
		public X11FontData FontData { get; set; }
	}
}

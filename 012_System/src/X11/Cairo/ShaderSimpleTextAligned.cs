using System;
using System.Windows;

namespace X11
{
	/// <summary>
	/// Draw a line of text with the current brush, aligned within a rectangle less its indents
	/// (left and right) and spacings (before and after the line), through cairo's toy text API.
	/// Stretch aligns like Left and Top.
	/// </summary>
	public class ShaderSimpleTextAligned : IShaderInstruction
	{
		private readonly string _text;
		private readonly Rect _bounds;
		private readonly string _fontFamily;
		private readonly FontStyle _fontStyle;
		private readonly FontWeight _fontWeight;
		private readonly double _fontSize;
		private readonly HorizontalAlignment _horizontalAlignment;
		private readonly VerticalAlignment _verticalAlignment;
		private readonly int _leftIndent;
		private readonly int _rightIndent;
		private readonly int _spacingBefore;
		private readonly int _spacingAfter;

		/// <summary>Create the instruction.</summary>
		/// <param name="text">The text (one line).</param>
		/// <param name="bounds">The rectangle to align the text in.</param>
		/// <param name="fontFamily">The font family (a fontconfig family name, e.g. "DejaVu Sans" or "sans-serif").</param>
		/// <param name="fontStyle">Upright, italic or oblique.</param>
		/// <param name="fontWeight">Bold draws bold, the other weights normal.</param>
		/// <param name="fontSize">The font size in pixels.</param>
		/// <param name="horizontalAlignment">The horizontal alignment.</param>
		/// <param name="verticalAlignment">The vertical alignment.</param>
		/// <param name="leftIndent">The space kept free at the left.</param>
		/// <param name="rightIndent">The space kept free at the right.</param>
		/// <param name="spacingBefore">The space kept free above the line.</param>
		/// <param name="spacingAfter">The space kept free below the line.</param>
		public ShaderSimpleTextAligned (string text, Rect bounds, string fontFamily, FontStyle fontStyle, FontWeight fontWeight,
		                                double fontSize, HorizontalAlignment horizontalAlignment, VerticalAlignment verticalAlignment,
		                                int leftIndent, int rightIndent, int spacingBefore, int spacingAfter)
		{
			_text = text;
			_bounds = bounds;
			_fontFamily = fontFamily;
			_fontStyle = fontStyle;
			_fontWeight = fontWeight;
			_fontSize = fontSize;
			_horizontalAlignment = horizontalAlignment;
			_verticalAlignment = verticalAlignment;
			_leftIndent = leftIndent;
			_rightIndent = rightIndent;
			_spacingBefore = spacingBefore;
			_spacingAfter = spacingAfter;
		}

		public void Play (IGraphics graphics)
		{
			IntPtr cr = graphics.Context;
			CairoLib.cairo_select_font_face (cr, _fontFamily,
				_fontStyle == FontStyle.Italic ? CairoLib.CairoFontSlant.Italic :
				_fontStyle == FontStyle.Oblique ? CairoLib.CairoFontSlant.Oblique : CairoLib.CairoFontSlant.Normal,
				_fontWeight == FontWeight.Bold ? CairoLib.CairoFontWeight.Bold : CairoLib.CairoFontWeight.Normal);
			CairoLib.cairo_set_font_size (cr, _fontSize);

			CairoLib.CairoFontExtents font;
			CairoLib.CairoTextExtents text;
			CairoLib.cairo_font_extents (cr, out font);
			CairoLib.cairo_text_extents (cr, _text, out text);

			double left = _bounds.X + _leftIndent, right = _bounds.Right - _rightIndent;
			double top = _bounds.Y + _spacingBefore, bottom = _bounds.Bottom - _spacingAfter;
			// The text is placed by its advance and the font's ascent and descent, so texts of
			// one font share their baseline.
			double x = _horizontalAlignment == HorizontalAlignment.Right ? right - text.x_advance :
			           _horizontalAlignment == HorizontalAlignment.Center ? (left + right - text.x_advance) / 2 : left;
			double baseline = _verticalAlignment == VerticalAlignment.Bottom ? bottom - font.descent :
			                  _verticalAlignment == VerticalAlignment.Center ? (top + bottom - font.ascent - font.descent) / 2 + font.ascent :
			                  top + font.ascent;

			CairoLib.cairo_move_to (cr, x, baseline);
			CairoLib.cairo_show_text (cr, _text);
		}
	}
}

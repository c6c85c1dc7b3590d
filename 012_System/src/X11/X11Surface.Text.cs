using System;
using System.Diagnostics;
using System.Drawing;
using X11.Text;

namespace X11
{
	// Text measuring and drawing: core fonts with XTextExtents(16)/XDrawString(16), font sets
	// with XwcTextExtents/XwcDrawString, as the font data's UseFontset says.
	public partial class X11Surface
	{
		#region Fonts

		/// <summary>
		/// The font a text without font data is measured and drawn in: "fixed", loaded on first use.
		/// </summary>
		private X11FontData FallbackFont
		{
			get
			{
				X11FontData font = null;
				if (!X11FontService.PrepareFont (X11FontService.FALLBACK_FONT, X11FontService.FuzzyficationPreference.UseUserData,
				                                 _display, false, ref font))
					throw new InvalidOperationException ("The X server has no font '" + X11FontService.FALLBACK_FONT + "'.");
				return font;
			}
		}

		#endregion Fonts

		#region Measuring

		/// <summary>
		/// Measure a text line: the width the text advances (the logical width, blanks included)
		/// and the line height of the font.
		/// </summary>
		/// <param name="gc">The graphics context (the font data decide the font).</param>
		/// <param name="fontData">The font; null measures with "fixed".</param>
		/// <param name="text">The text.</param>
		/// <returns>The size in pixels; an empty text is 0 wide and one line high.</returns>
		public Size TextBoundings (IntPtr gc, X11FontData fontData, X11TextData text)
		{
			X11FontData font = fontData ?? FallbackFont;
			return new Size (TextWidth (font, text ?? new X11TextData ("")), font.LogicalHeight);
		}

		/// <summary>
		/// Measure the part of a text between two places, in the default (first) style: one size
		/// per line, and the size of the whole (the widest line, the heights summed).
		/// </summary>
		/// <param name="gc">The graphics context.</param>
		/// <param name="styles">The styles; the first one's font is used (with none, "fixed").</param>
		/// <param name="text">The text.</param>
		/// <param name="start">The place the part starts at, e.g. <see cref="StyleText.Start"/>.</param>
		/// <param name="end">The place the part ends at, e.g. <see cref="StyleText.End"/>.</param>
		/// <param name="lineSizes">Receives the size of each line of the part.</param>
		/// <returns>The size of the part; zero if the end lies before the start.</returns>
		public Size TextBoundings (IntPtr gc, StyleList styles, StyleText text, Place start, Place end, ref Size[] lineSizes)
		{
			if (text == null || end < start)
			{
				lineSizes = new Size[0];
				return Size.Empty;
			}

			X11FontData font = (styles != null && styles.Count > 0 && styles[0].FontData != null) ? styles[0].FontData : FallbackFont;
			int lastLine = Math.Min (end.iLine, text.LineCount - 1);
			lineSizes = new Size[Math.Max (0, lastLine - start.iLine + 1)];

			Size total = Size.Empty;
			for (int line = start.iLine; line <= lastLine; line++)
			{
				Size size = new Size (TextWidth (font, new X11TextData (text.TextBetween (line, start, end))), font.LogicalHeight);
				lineSizes[line - start.iLine] = size;
				total.Width = Math.Max (total.Width, size.Width);
				total.Height += size.Height;
			}
			return total;
		}

		/// <summary>
		/// Measure the part of a text between two places, in the default (first) style, in the
		/// sizes of the WPF layer; see <see cref="TextBoundings(IntPtr, StyleList, StyleText, Place, Place, ref Size[])"/>.
		/// </summary>
		public System.Windows.Size TextBoundings (IntPtr gc, StyleList styles, StyleText text, Place start, Place end,
		                                          ref System.Windows.Size[] lineSizes)
		{
			Size[] sizes = null;
			Size total = TextBoundings (gc, styles, text, start, end, ref sizes);
			lineSizes = Array.ConvertAll (sizes, size => (System.Windows.Size)size);
			return total;
		}

		/// <summary>The width a text advances in a font.</summary>
		private static int TextWidth (X11FontData font, X11TextData text)
		{
			if (text.Text.Length == 0)
				return 0;

			if (font.UseFontset)
			{
				TWchar[] wide = text.Text32 ();
				X11lib.XRectangle ink, logical;
				X11lib.XwcTextExtents (font.FontSet, wide, (TInt)wide.Length, out ink, out logical);
				return logical.width;
			}

			TInt direction, ascent, descent;
			X11lib.XCharStruct overall;
			if (font.IsTwoByteFont)
			{
				X11lib.XChar2b[] text16 = text.Text16 ();
				X11lib.XTextExtents16 (font.FontStructure, text16, (TInt)text16.Length, out direction, out ascent, out descent, out overall);
			}
			else
			{
				byte[] text8 = text.Text8 ();
				X11lib.XTextExtents (font.FontStructure, text8, (TInt)text8.Length, out direction, out ascent, out descent, out overall);
			}
			return overall.width;
		}

		#endregion Measuring

		#region Drawing

		/// <summary>Draw a text line in the foreground of the graphics context.</summary>
		/// <param name="gc">The graphics context; a core font becomes its font.</param>
		/// <param name="fontData">The font; null draws with "fixed".</param>
		/// <param name="x">The left edge of the text.</param>
		/// <param name="y">The top of the line (the baseline lies the font's ascent below).</param>
		/// <param name="text">The text.</param>
		public void DrawString (IntPtr gc, X11FontData fontData, int x, int y, X11TextData text)
		{
			X11FontData font = fontData ?? FallbackFont;
			if (text == null || text.Text.Length == 0)
				return;

			TInt baseline = (TInt)(y + font.Ascent);
			if (font.UseFontset)
			{
				TWchar[] wide = text.Text32 ();
				X11lib.XwcDrawString (_display, _drawable, font.FontSet, gc, (TInt)x, baseline, wide, (TInt)wide.Length);
				return;
			}

			X11lib.XSetFont (_display, gc, (IntPtr)(long)(ulong)font.FontResourceId);
			if (font.IsTwoByteFont)
			{
				X11lib.XChar2b[] text16 = text.Text16 ();
				X11lib.XDrawString16 (_display, _drawable, gc, (TInt)x, baseline, text16, (TInt)text16.Length);
			}
			else
			{
				byte[] text8 = text.Text8 ();
				X11lib.XDrawString (_display, _drawable, gc, (TInt)x, baseline, text8, (TInt)text8.Length);
			}
		}

		/// <summary>
		/// Draw one line of a text in the default (first) style: its background (unless
		/// transparent), the letters in its colour, and its underline and strike-out.
		/// </summary>
		/// <param name="gc">The graphics context; its foreground becomes the style's colour.</param>
		/// <param name="styles">The styles; with none the text is drawn in "fixed" and the current foreground.</param>
		/// <param name="text">The text.</param>
		/// <param name="line">The index of the line to draw.</param>
		/// <param name="x">The left edge of the line.</param>
		/// <param name="y">The top of the line.</param>
		/// <returns>The size of the drawn line.</returns>
		public Size DrawTextLine (IntPtr gc, StyleList styles, StyleText text, int line, int x, int y)
		{
			Style style = (styles != null && styles.Count > 0) ? styles[0] : null;
			X11FontData font = (style != null && style.FontData != null) ? style.FontData : FallbackFont;
			X11TextData lineText = new X11TextData (text != null ? text.Text (line) : "");
			Size size = new Size (TextWidth (font, lineText), font.LogicalHeight);

			if (style != null && style.BackColor.A != 0)
				FillRectangle (gc, x, y, size.Width, size.Height, style.BackColor);
			if (style != null)
				SetForeground (gc, style.ForeColor);

			DrawString (gc, font, x, y, lineText);

			if (style != null && style.Underline)
				X11lib.XDrawLine (_display, _drawable, gc, x, y + font.Ascent + 1, x + size.Width - 1, y + font.Ascent + 1);
			if (style != null && style.Strikeout)
				X11lib.XDrawLine (_display, _drawable, gc, x, y + font.Ascent * 2 / 3, x + size.Width - 1, y + font.Ascent * 2 / 3);
			return size;
		}

		#endregion Drawing
	}

	/// <summary>
	/// The forms of <see cref="X11Surface.TextBoundings(IntPtr, StyleList, StyleText, Place, Place, ref Size[])"/>
	/// that hand the line sizes out through an 'out' parameter.
	/// </summary>
	public static class X11SurfaceTextExtension
	{
		/// <summary>Measure the part of a text between two places; the line sizes are handed out.</summary>
		public static Size TextBoundings (this X11Surface surface, IntPtr gc, StyleList styles, StyleText text, Place start, Place end,
		                                  out Size[] lineSizes)
		{
			lineSizes = null;
			return surface.TextBoundings (gc, styles, text, start, end, ref lineSizes);
		}

		/// <summary>Measure the part of a text between two places in the sizes of the WPF layer; the line sizes are handed out.</summary>
		public static System.Windows.Size TextBoundings (this X11Surface surface, IntPtr gc, StyleList styles, StyleText text,
		                                                 Place start, Place end, out System.Windows.Size[] lineSizes)
		{
			lineSizes = null;
			return surface.TextBoundings (gc, styles, text, start, end, ref lineSizes);
		}
	}
}

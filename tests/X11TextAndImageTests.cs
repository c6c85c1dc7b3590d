/*
 * Draws fonts, styled text, pictures, brushes, polygons and paths of the X11 layer into a 64 by 32
 * X11Image, reads the image back with GetBitmap and checks single pixels through Rgb. xUnit makes
 * a new instance for each test, so the constructor and Dispose wrap every test with its own
 * display connection, image and GC. The GC a test changes therefore never reaches another test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using X11;
using X11.Text;
using Xunit;
using static Xrw.Tests.XrwTestSupport;
using WPoint = System.Windows.Point;

namespace Xrw.Tests
{
	/// <summary>Fonts, text, pictures, brushes and paths of the X11 layer, drawn into an X11Image and read back.</summary>
	public class X11TextAndImageTests : IDisposable
	{
		/// <summary>
		/// The tests take this font's cells as 6 pixels wide and 13 high, so "Hello" measures 30 by
		/// 13.
		/// </summary>
		private const string FONT_6X13 = "-misc-fixed-medium-r-semicondensed--13-*";
		private readonly IntPtr _display = X11lib.XOpenDisplay (null);
		private readonly X11Image _image;
		private readonly IntPtr _gc;

		public X11TextAndImageTests ()
		{
			TInt screen = X11lib.XDefaultScreen (_display);
			// Every pixel coordinate the tests check lies within these 64 by 32 pixels; pixels no
			// test draws are expected back as white.
			_image = new X11Image (_display, screen, X11lib.XDefaultColormap (_display, screen), X11lib.XDefaultDepth (_display, screen), 64, 32);
			// Value mask 0 gives a GC with default values, created on the image's pixmap so it
			// fits that drawable's depth.
			_gc = X11lib.XCreateGC (_display, _image.ImagePixmap, (TUlong)0, IntPtr.Zero);
		}

		/// <summary>
		/// Everything is released in reverse order of creation; the GC, the image and the cached
		/// fonts all belong to the display, so XCloseDisplay comes last.
		/// </summary>
		public void Dispose ()
		{
			X11lib.XFreeGC (_display, _gc);
			_image.Dispose ();
			X11FontService.ReleaseFonts (_display);
			X11lib.XCloseDisplay (_display);
		}

		/// <summary>
		/// PrepareFont fills the ref argument and leaves it null when nothing matches, so callers
		/// get null rather than an exception.
		/// </summary>
		private X11FontData Font (string spec, X11FontService.FuzzyficationPreference preference, bool fontset = false)
		{
			X11FontData font = null;
			X11FontService.PrepareFont (spec, preference, _display, fontset, ref font);
			return font;
		}

		[Fact]
		public void FontLookupFallsBackAsThePreferenceSays ()
		{
			// No font has the spacing "m" (monospace); the misc fonts are "c" (character cell).
			const string monospace = "-misc-fixed-medium-r-normal--13-*-*-*-m-*-*-*";
			Assert.Equal (13, Font (FONT_6X13, X11FontService.FuzzyficationPreference.UseUserData).LogicalHeight);
			// UseUserData takes the spec as it stands, without any fallback.
			Assert.Null (Font (monospace, X11FontService.FuzzyficationPreference.UseUserData));
			// Fuzzyfy keeps the size, LettersFirst keeps foundry, family, weight and slant.
			Assert.Equal (13, Font (monospace, X11FontService.FuzzyficationPreference.Fuzzyfy).LogicalHeight);
			// Fuzzyfy gives up the weight before the slant: no light fixed font, but an oblique one.
			Assert.Contains ("-o-", Font ("-misc-fixed-light-o-normal--13-*", X11FontService.FuzzyficationPreference.Fuzzyfy).Name);
			X11FontData letters = Font (monospace, X11FontService.FuzzyficationPreference.LettersFirst);
			Assert.StartsWith ("-misc-fixed-medium-r-", letters.Name);
			Assert.Equal (13, letters.LogicalHeight);
			// An unknown name falls back to the alias "fixed" under LettersFirst.
			Assert.Equal ("fixed", Font ("no-such-alias", X11FontService.FuzzyficationPreference.LettersFirst).Name);
		}

		[Fact]
		public void TextIsMeasuredByItsAdvanceInCoreFontsAndFontSets ()
		{
			X11Surface surface = _image.Surface;
			Assert.Equal (new Size (30, 13), surface.TextBoundings (_gc, Font (FONT_6X13, X11FontService.FuzzyficationPreference.UseUserData), new X11TextData ("Hello")));
			// A font set's lines are as high as the tallest of its fonts (one per charset of the locale).
			X11FontData fontSet = Font (FONT_6X13, X11FontService.FuzzyficationPreference.UseUserData, true);
			// The height is read from the font set rather than fixed, because it depends on the
			// locale's charsets.
			int h = fontSet.LogicalHeight;
			Assert.True (fontSet.UseFontset && h >= 13);
			Assert.Equal (new Size (30, h), surface.TextBoundings (_gc, fontSet, new X11TextData ("Hello")));

			StyleList styles = new StyleList { new Style (TColor.Black, TColor.FallbackTransparentWhite, false, false, fontSet) };
			// The last argument decides whether '\n' breaks lines: two lines here, one at the
			// final assertion with false.
			StyleText text = new StyleText ("ab \ncde", styles, surface, true);
			Size[] lines = null;
			// Worked example: both "ab " and "cde" are 3 cells of 6 pixels, so the width is 18 and
			// the height is two lines of h; the ref array receives one size for each line.
			Assert.Equal (new Size (18, 2 * h), surface.TextBoundings (_gc, styles, text, text.Start, text.End, ref lines));
			Assert.Equal (new[] { new Size (18, h), new Size (18, h) }, lines);
			// From the second character of the first line to the second of the last.
			surface.TextBoundings (_gc, styles, text, new Place (1, 0), new Place (2, 1), out lines);
			Assert.Equal (new[] { new Size (12, h), new Size (12, h) }, lines);
			Assert.Equal (1, new StyleText ("ab\ncde", styles, surface, false).LineCount);
		}

		[Fact]
		public void TextLineIsDrawnInItsStyleBelowTheTop ()
		{
			StyleList styles = new StyleList { new Style (TColor.FromRGB (255, 0, 0), TColor.FallbackTransparentWhite, true, false,
			                                              Font (FONT_6X13, X11FontService.FuzzyficationPreference.UseUserData)) };
			// The returned size is one cell of the font; the assertions below take 4 as the line's
			// top.
			Size size = _image.Surface.DrawTextLine (_gc, styles, new StyleText ("H", styles, _image.Surface, false), 0, 2, 4);
			Assert.Equal (new Size (6, 13), size);
			using (Bitmap bitmap = _image.GetBitmap ())
			{
				// 'H' has its left stem at x 3 from row 6; the underline lies below the baseline (4 + 11).
				Assert.Equal (0xFF0000u, Rgb (bitmap, 3, 10));
				// Above the stem's first row, so the background stays white.
				Assert.Equal (0xFFFFFFu, Rgb (bitmap, 3, 4));
				Assert.Equal (0xFF0000u, Rgb (bitmap, 4, 16));
				Assert.Equal (0xFFFFFFu, Rgb (bitmap, 9, 10));
			}
		}

		[Fact]
		public void PicturesDrawTheirPixelsAndLeaveTransparentOnesAlone ()
		{
			// The picture goes through a real BMP file, which is deleted once both graphics are
			// disposed.
			string path = Path.Combine (Path.GetTempPath (), "x11-picture-test.bmp");
			using (Bitmap bmp = new Bitmap (2, 1))
			{
				bmp.SetPixel (0, 0, Color.FromArgb (255, 10, 20, 30));
				bmp.SetPixel (1, 0, Color.FromArgb (255, 200, 100, 0));
				bmp.Save (path, System.Drawing.Imaging.ImageFormat.Bmp);
			}
			using (Bitmap alpha = new Bitmap (2, 1))
			{
				// Pixel 0 is fully transparent and pixel 1 opaque blue; the first must leave the
				// white image alone.
				alpha.SetPixel (0, 0, Color.FromArgb (0, 0, 0, 0));
				alpha.SetPixel (1, 0, Color.FromArgb (255, 0, 0, 255));
				X11Surface s = _image.Surface;
				using (X11Graphic file = new X11Graphic (_display, s.ScreenNumber, s.Colormap, s.Depth, path))
				using (X11Graphic masked = new X11Graphic (_display, s.ScreenNumber, s.Colormap, s.Depth, alpha))
				{
					// Both 2 by 1 pictures land in adjacent rows: the file at row 6 and the masked
					// one at row 7, columns 5 and 6.
					file.Draw (_image.ImagePixmap, _gc, 5, 6);
					masked.Draw (_image.ImagePixmap, _gc, 5, 7);
				}
			}
			File.Delete (path);
			using (Bitmap bitmap = _image.GetBitmap ())
			{
				// The colours set above come back exactly: 10, 20, 30 and 200, 100, 0.
				Assert.Equal (0x0A141Eu, Rgb (bitmap, 5, 6));
				Assert.Equal (0xC86400u, Rgb (bitmap, 6, 6));
				Assert.Equal (0xFFFFFFu, Rgb (bitmap, 5, 7));
				Assert.Equal (0x0000FFu, Rgb (bitmap, 6, 7));
			}
			// Stock icons report their own pixel sizes without any file.
			Assert.Equal (48, new X11Graphic (_display, _image.Surface.ScreenNumber, _image.Surface.Depth, X11Graphic.StockIcon.BUG_48X48).Width);
			Assert.Equal (16, new X11Graphic (_display, _image.Surface.ScreenNumber, _image.Surface.Depth, X11Graphic.StockIcon.Apply).Height);
		}

		[Fact]
		public void EachBrushKindFillsARectangleWithItsPixels ()
		{
			X11Surface s = _image.Surface;
			// Red at offset 0 and blue at offset 1, so the radial brush paints red at the centre
			// and blue beyond its rim.
			var stops = new List<X11IGradientStop> { new X11GradientStop (TColor.FromRGB (255, 0, 0), 0), new X11GradientStop (TColor.FromRGB (0, 0, 255), 1) };
			using (Bitmap tile = new Bitmap (2, 1))
			{
				tile.SetPixel (0, 0, Color.Lime);
				tile.SetPixel (1, 0, Color.Blue);
				s.FillRectangle (_gc, new Rectangle (0, 0, 64, 2), new X11SolidColorBrushInfo (TColor.FromRGB (1, 2, 3)));
				// A horizontal gradient across relative x 0 to 1: black at the left column, about
				// 128 in the middle column 32, white at column 63.
				s.FillRectangle (_gc, new Rectangle (0, 2, 64, 2), X11LinearGradientBrushInfo.From3Colors (new WPoint (0, 0.5), new WPoint (1, 0.5),
					TColor.FromRGB (0, 0, 0), TColor.FromRGB (128, 128, 128), TColor.FromRGB (255, 255, 255)));
				s.FillRectangle (_gc, new Rectangle (0, 4, 9, 9), X11BrushInfo.RadialGradientBrush (new WPoint (0.5, 0.5), 0.5, 0.5, new WPoint (0.5, 0.5), stops));
				// Worked example: a 4 by 4 block (bx, by) is green when bx + by is even; (16,4) is
				// block (4,1), white; (20,4) is block (5,1), green; (16,8) is block (4,2), green.
				s.FillRectangle (_gc, new Rectangle (16, 4, 8, 8), new X11ImageBrushInfo (X11BrushInfo.HatchType.FourByFourBlocks, TColor.FromRGB (0, 255, 0)));
				// The 2-pixel tile repeats from x 0, so the even column 32 starts with lime, then
				// blue, then lime again.
				s.FillRectangle (_gc, new Rectangle (32, 4, 4, 1), new X11ImageBrushInfo (tile));
			}
			// The callback gets the filled rectangle as its clip and paints one grey pixel at its
			// X + 1, so column 40 stays white.
			s.FillRectangle (_gc, new Rectangle (40, 4, 4, 4), new X11DrawingBrushInfo (null, (args, offset, scale) =>
				args.Graphics.Surface.FillRectangle (args.Graphics.GC, args.ClipRectangle.X + 1, args.ClipRectangle.Y, 1, 1, TColor.FromRGB (9, 9, 9))));
			using (Bitmap b = _image.GetBitmap ())
			{
				Assert.Equal (0x010203u, Rgb (b, 63, 1));
				Assert.True (b.GetPixel (0, 3).R < 5 && b.GetPixel (63, 3).R > 250 && Math.Abs (b.GetPixel (32, 3).R - 128) < 6);
				Assert.Equal (0xFF0000u, Rgb (b, 4, 8));		// the centre, offset 0
				Assert.Equal (0x0000FFu, Rgb (b, 0, 4));		// a corner, beyond the rim
				// The tiles start at the drawable's origin (the mapping offset 0, 0).
				Assert.Equal (new uint[] { 0xFFFFFF, 0x00FF00, 0x00FF00 }, new[] { Rgb (b, 16, 4), Rgb (b, 20, 4), Rgb (b, 16, 8) });
				Assert.Equal (new uint[] { 0x00FF00, 0x0000FF, 0x00FF00 }, new[] { Rgb (b, 32, 4), Rgb (b, 33, 4), Rgb (b, 34, 4) });
				Assert.Equal (new uint[] { 0xFFFFFF, 0x090909 }, new[] { Rgb (b, 40, 4), Rgb (b, 41, 4) });
			}
		}

		[Fact]
		public void PolygonFillKeepsTheOutsideAndRestoresTheGC ()
		{
			// A distinct foreground is set first so that the check below can show FillPolygon
			// restores the GC after using a tiled fill.
			X11lib.XSetForeground (_display, _gc, (TPixel)0x123456);
			var triangle = new[] { new WPoint (0, 0), new WPoint (20, 0), new WPoint (0, 20) };
			var brush = new X11ImageBrushInfo (X11BrushInfo.HatchType.FourByFourBlocks, TColor.FromRGB (255, 0, 0)) { TileRotation = Math.PI / 2 };
			_image.Surface.FillPolygon (_gc, triangle, X11lib.XPolygonShape.Convex, brush, true);
			X11lib.XGCValues values = new X11lib.XGCValues ();
			// Only the two fields named in the mask are read into values.
			X11lib.XGetGCValues (_display, _gc, X11lib.XGCValueMask.GCForeground | X11lib.XGCValueMask.GCFillStyle, ref values);
			Assert.Equal ((TPixel)0x123456, values.foreground);
			Assert.Equal (X11lib.XGCFillStyle.FillSolid, values.fill_style);
			using (Bitmap b = _image.GetBitmap ())
			{
				// Turned by 90 degrees around the origin the checkerboard starts with a blank block.
				Assert.Equal (new uint[] { 0xFFFFFF, 0xFF0000, 0xFF0000, 0xFFFFFF }, new[] { Rgb (b, 1, 1), Rgb (b, 5, 1), Rgb (b, 1, 5), Rgb (b, 17, 17) });
			}
		}

		[Fact]
		public void PathDrawsLinesAndGdiStyleArcs ()
		{
			X11PathSegmentCollection path = new X11PathSegmentCollection ();
			path.AddLine (4, 2, 20, 2);
			// The box spans 16..24 by 2..10, so the centre is (20,6) with radius 4; starting at
			// -90 degrees, the quarter arc runs from (20,2) to (24,6).
			path.AddArc (16, 2, 8, 8, -90, 90);		// clockwise from 12 to 3 o'clock
			path.AddLine (24, 20);
			// (24,15) lies on the final line down from the arc's end to (24,20), and (17,9) lies
			// inside the box but off the drawn quarter, so it stays white.
			_image.Surface.DrawPath (_gc, path, TColor.FromRGB (0, 0, 255));
			using (Bitmap b = _image.GetBitmap ())
			{
				Assert.Equal (new uint[] { 0x0000FF, 0x0000FF, 0x0000FF, 0xFFFFFF }, new[] { Rgb (b, 10, 2), Rgb (b, 23, 4), Rgb (b, 24, 15), Rgb (b, 17, 9) });
			}
		}
	}
}

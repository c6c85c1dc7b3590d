using System;
using System.Windows;
using System.Windows.Media;
using X11;
using Xunit;

namespace Xrw.Tests
{
	/// <summary>
	/// The Cairo shader layer of the XAML side: a visual's pipe, recorded into the current tree
	/// and played onto a cairo surface of an X window as a XAML window does when it is exposed.
	/// </summary>
	public class CairoShaderTests : IDisposable
	{
		private readonly IntPtr _display = X11lib.XOpenDisplay (null);
		private readonly IntPtr _window;

		public CairoShaderTests ()
		{
			TInt screen = X11lib.XDefaultScreen (_display);
			// In a corner of the 1280x1024 screen, where the windows of other tests do not cover it.
			_window = X11lib.XCreateSimpleWindow (_display, X11lib.XRootWindow (_display, screen), (TInt)1230, (TInt)970, (TUint)40, (TUint)40,
			                                      (TUint)0, X11lib.XBlackPixel (_display, screen), X11lib.XWhitePixel (_display, screen));
			X11lib.XSelectInput (_display, _window, XEventMask.ExposureMask);
			X11lib.XMapWindow (_display, _window);
			XEvent xevent = new XEvent ();
			do
				X11lib.XNextEvent (_display, ref xevent);
			while (xevent.type != XEventName.Expose);
		}

		public void Dispose ()
		{
			X11lib.XDestroyWindow (_display, _window);
			X11lib.XCloseDisplay (_display);
		}

		/// <summary>A new visual's pipe in the current tree, holding the instructions.</summary>
		private static ShaderPipe Record (params IShaderInstruction[] instructions)
		{
			ShaderPipe pipe = ShaderTree.CurrentTree.GetOrAddPipe (null, new Visual ());
			foreach (IShaderInstruction instruction in instructions)
				pipe.Instructions.Add (instruction);
			pipe.Close ();
			return pipe;
		}

		private void Shade (ShaderPipe pipe)
		{
			IGraphics graphics = GraphicsHelper.CreateCairoGraphics (_display, _window, X11lib.XDefaultVisual (_display, X11lib.XDefaultScreen (_display)), 40, 40);
			pipe.Play (graphics);
			graphics.Cleanup ();
		}

		/// <summary>The pixel of the window at x, y as 0xRRGGBB.</summary>
		private ulong Pixel (int x, int y)
		{
			return XrwTestSupport.PixelAt (_display, _window, x, y);
		}

		[Fact]
		public void FilledRectangleColoursTheVisualsPlaceInTheWindow ()
		{
			Rect area = new Rect (0, 0, 10, 10);
			Visual visual = new Visual ();
			ShaderPipe pipe = ShaderTree.CurrentTree.GetOrAddPipe (null, visual);
			pipe.Instructions.Add (new ShaderRectangle (area));
			pipe.Instructions.Add (new ShaderBrush (new X11SolidColorBrushInfo (TColor.FromRGB (255, 0, 0)), area));
			pipe.Instructions.Add (new ShaderFill ());
			pipe.AggregatedParentOffset = new Vector (4, 2);
			pipe.Bounds = new Rect (6, 8, 10, 10);
			pipe.Close ();
			Assert.Same (pipe, ShaderTree.CurrentTree.FindPipe (visual));
			Assert.Equal (area, pipe.ContentBounds);

			Shade (pipe);
			Assert.Equal (0xFF0000ul, Pixel (10, 10));
			Assert.Equal (0xFF0000ul, Pixel (19, 19));
			Assert.Equal (0xFFFFFFul, Pixel (9, 9));
			Assert.Equal (0xFFFFFFul, Pixel (20, 20));

			// The next recording of the visual replaces the closed one.
			Assert.Same (pipe, ShaderTree.CurrentTree.GetOrAddPipe (null, visual));
			Assert.Empty (pipe.Instructions);
			Assert.True (pipe.ContentBounds.IsEmpty);
		}

		[Fact]
		public void StrokeDrawsTheLineWithItsWidth ()
		{
			Shade (Record (new ShaderBrush (new X11SolidColorBrushInfo (TColor.FromRGB (0, 0, 255)), new Rect (0, 0, 40, 40)),
			               new ShaderMoveTo (5, 20), new ShaderLineTo (35, 20), new ShaderLineWidth (6), new ShaderStroke ()));
			Assert.Equal (0x0000FFul, Pixel (20, 17));
			Assert.Equal (0x0000FFul, Pixel (20, 22));
			Assert.Equal (0xFFFFFFul, Pixel (20, 23));
			Assert.Equal (0xFFFFFFul, Pixel (2, 20));
		}

		[Fact]
		public void GradientsAreLaidOverTheBrushRectangle ()
		{
			var stops = new X11IGradientStop[] { new X11GradientStop (TColor.FromRGB (255, 0, 0), 0), new X11GradientStop (TColor.FromRGB (0, 0, 255), 1) };
			Rect top = new Rect (0, 0, 40, 20), bottom = new Rect (0, 20, 40, 20);
			Shade (Record (new ShaderRectangle (top), new ShaderBrush (new X11LinearGradientBrushInfo (new Point (0, 0), new Point (1, 0), stops), top), new ShaderFill (),
			               new ShaderRectangle (bottom), new ShaderBrush (new X11RadialGradientBrushInfo (new Point (0.5, 0.5), 0.25, 0.25, new Point (0.5, 0.5), stops), bottom), new ShaderFill ()));
			// Left red, right blue; the ellipse red in its centre, blue beyond its rim.
			Assert.True (Pixel (0, 10) >> 16 > 0xF0 && (Pixel (0, 10) & 0xFF) < 0x10);
			Assert.True (Pixel (39, 10) >> 16 < 0x10 && (Pixel (39, 10) & 0xFF) > 0xF0);
			Assert.True (Pixel (20, 30) >> 16 > 0xE0);
			Assert.Equal (0x0000FFul, Pixel (20, 36));
			Assert.Equal (0x0000FFul, Pixel (1, 30));
		}

		[Fact]
		public void TextIsAlignedWithinItsIndentsAndSpacings ()
		{
			Rect area = new Rect (0, 0, 60, 40);
			Rect ink = Record (new ShaderBrush (new X11SolidColorBrushInfo (TColor.Black), area), new ShaderSimpleTextAligned ("Hi", area, "DejaVu Sans",
				FontStyle.Normal, FontWeight.Bold, 24, HorizontalAlignment.Right, VerticalAlignment.Bottom, 0, 5, 0, 5)).ContentBounds;
			// Right and bottom: the text (24 pixels high) ends at the right indent, its baseline a descent above the spacing.
			Assert.InRange (ink.Right, 53, 55);
			Assert.InRange (ink.Bottom, 28, 31);
			Assert.InRange (ink.Height, 16, 21);
		}
	}
}

using System;
using System.Windows.Shapes;
using X11;
using XamlGeometryApp;
using Xunit;

namespace Xrw.Tests
{
	/// <summary>The jobs of XamlGeometryApp (010): its canvas shows its shapes, a click selects the shape under the pointer.</summary>
	public class XamlGeometryAppTests : IDisposable
	{
		readonly MainView _view;
		readonly XrwApplicationShell _shell;
		readonly XrwCore _canvas;

		/// <summary>Build and show the window as XamlGeometryApp.App does (its message loop is left to the test).</summary>
		public XamlGeometryAppTests ()
		{
			new XrwXAML.Application ();
			XrwXAML.Application.Current.MainWindow = _view = new MainView ();
			_view.SetAssignedSize (new System.Drawing.Size (510, 380));
			_shell = (XrwApplicationShell)_view.UnderlayingObjectForXaml;
			_canvas = (XrwCore)_view.canvasGeometry.UnderlayingObjectForXaml;
			_shell.CalculateChildLayout (_shell.AssignedPosition, _shell.AssignedSize);
			_shell.Realize ();
		}

		public void Dispose ()
		{
			_shell.Dispose ();
		}

		ulong Pixel (int x, int y)
		{
			IntPtr image = X11lib.XGetImage (_canvas.Display, _canvas.Window, (TInt)x, (TInt)y, (TUint)1, (TUint)1, (TUlong)ulong.MaxValue, X11lib.XImageFormat.ZPixmap);
			ulong pixel = (ulong)X11lib.XGetPixel (image, (TInt)0, (TInt)0) & 0xFFFFFF;
			X11lib.XDestroyImage (image);
			return pixel;
		}

		/// <summary>Process the events until the canvas shows this colour at (x, y), for 5 s at most.</summary>
		ulong PixelWhenDrawn (int x, int y, ulong color)
		{
			for (DateTime end = DateTime.Now.AddSeconds (5); Pixel (x, y) != color && DateTime.Now < end; )
				if (X11lib.XPending (_shell.Display) > 0) _shell.DoEvent ();
			return Pixel (x, y);
		}

		/// <summary>Press the mouse button at (x, y) of the canvas.</summary>
		void Click (int x, int y)
		{
			XEvent e = new XEvent ();
			e.ButtonEvent.type = XEventName.ButtonPress;
			e.ButtonEvent.window = _canvas.Window;
			e.ButtonEvent.x = x;
			e.ButtonEvent.y = y;
			e.ButtonEvent.button = 1;
			e.ButtonEvent.same_screen = TBoolean.True;
			X11lib.XSendEvent (_canvas.Display, _canvas.Window, TBoolean.False, (TLong)0, ref e);
		}

		[Fact]
		public void TheWindowShowsItsShapes ()
		{
			Assert.Same (_view, MainView.Instance);
			// The fills of the rectangle, the ellipse and the polygon, the line, and the canvas.
			Assert.Equal (0x8080FFUL, PixelWhenDrawn (90, 65, 0x8080FFUL));
			Assert.Equal (0x80E080UL, Pixel (280, 80));
			Assert.Equal (0xFFE060UL, Pixel (140, 260));
			Assert.Equal (0x000000UL, Pixel (375, 245));
			Assert.Equal (0xFFFFFFUL, Pixel (440, 110));
		}

		[Fact]
		public void AClickSelectsTheShapeUnderThePointerAndDeselectsTheOthers ()
		{
			System.Windows.Media.Brush stroke = _view.rectangleBlue.Stroke;
			Assert.Equal (0x000080UL, PixelWhenDrawn (21, 65, 0x000080UL));
			Click (90, 65);
			// The selected rectangle is outlined in the selection colour.
			Assert.Equal (0xC04040UL, PixelWhenDrawn (21, 65, 0xC04040UL));
			Assert.True (_view.rectangleBlue.GetSelected ());

			Click (280, 80);
			Assert.Equal (0x000080UL, PixelWhenDrawn (21, 65, 0x000080UL));
			Assert.False (_view.rectangleBlue.GetSelected ());
			Assert.Same (stroke, _view.rectangleBlue.Stroke);
			Assert.True (_view.ellipseGreen.GetSelected ());

			// A click on empty canvas deselects all.
			Click (440, 110);
			Assert.Equal (0x006000UL, PixelWhenDrawn (280, 31, 0x006000UL));
			Assert.False (_view.ellipseGreen.GetSelected ());
		}
	}
}

using System;
using System.Windows.Shapes;
using X11;
using XamlGeometryApp;
using Xunit;
using static Xrw.Tests.XrwTestSupport;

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
			_shell = ShowWindow (_view, 510, 380);
			_canvas = (XrwCore)_view.canvasGeometry.UnderlayingObjectForXaml;
		}

		public void Dispose ()
		{
			_shell.Dispose ();
		}

		/// <summary>Press the mouse button at (x, y) of the canvas.</summary>
		void Click (int x, int y)
		{
			Pointer (_canvas.Display, _canvas.Window, XEventName.ButtonPress, x, y);
		}

		[Fact]
		public void TheWindowShowsItsShapes ()
		{
			Assert.Same (_view, MainView.Instance);
			// The fills of the rectangle, the ellipse and the polygon, the line, and the canvas.
			Assert.Equal (0x8080FFUL, PixelWhenDrawn (_shell, _canvas, 90, 65, 0x8080FFUL));
			Assert.Equal (0x80E080UL, Pixel (_canvas, 280, 80));
			Assert.Equal (0xFFE060UL, Pixel (_canvas, 140, 260));
			Assert.Equal (0x000000UL, Pixel (_canvas, 375, 245));
			Assert.Equal (0xFFFFFFUL, Pixel (_canvas, 440, 110));
		}

		[Fact]
		public void AClickSelectsTheShapeUnderThePointerAndDeselectsTheOthers ()
		{
			System.Windows.Media.Brush stroke = _view.rectangleBlue.Stroke;
			Assert.Equal (0x000080UL, PixelWhenDrawn (_shell, _canvas, 21, 65, 0x000080UL));
			Click (90, 65);
			// The selected rectangle is outlined in the selection colour.
			Assert.Equal (0xC04040UL, PixelWhenDrawn (_shell, _canvas, 21, 65, 0xC04040UL));
			Assert.True (_view.rectangleBlue.GetSelected ());

			Click (280, 80);
			Assert.Equal (0x000080UL, PixelWhenDrawn (_shell, _canvas, 21, 65, 0x000080UL));
			Assert.False (_view.rectangleBlue.GetSelected ());
			Assert.Same (stroke, _view.rectangleBlue.Stroke);
			Assert.True (_view.ellipseGreen.GetSelected ());

			// A click on empty canvas deselects all.
			Click (440, 110);
			Assert.Equal (0x006000UL, PixelWhenDrawn (_shell, _canvas, 280, 31, 0x006000UL));
			Assert.False (_view.ellipseGreen.GetSelected ());
		}
	}
}

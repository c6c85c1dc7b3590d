using System;
using System.Windows.Media;
using X11;
using Xunit;

namespace Xrw.Tests
{
	/// <summary>The job of XamlChessBoard (007): the 8x8 board on its sky-blue canvas.</summary>
	public class XamlChessBoardTests
	{
		/// <summary>The pixel of a window at x, y as 0xRRGGBB.</summary>
		static ulong Pixel (XrwCore widget, int x, int y)
		{
			IntPtr image = X11lib.XGetImage (widget.Display, widget.Window, (TInt)x, (TInt)y, (TUint)1, (TUint)1, (TUlong)ulong.MaxValue, X11lib.XImageFormat.ZPixmap);
			ulong pixel = (ulong)X11lib.XGetPixel (image, (TInt)0, (TInt)0) & 0xFFFFFF;
			X11lib.XDestroyImage (image);
			return pixel;
		}

		[Fact]
		public void TheWindowsCanvasHoldsTheBoardRectangleWithItsDrawingBrush ()
		{
			// Build the window as XamlChessBoard.App does (its message loop is left to the test).
			new XrwXAML.Application ();
			XamlChessBoard.MainWindow window = new XamlChessBoard.MainWindow ();
			XrwApplicationShell shell = (XrwApplicationShell)window.UnderlayingObjectForXaml;
			try
			{
				window.SetAssignedSize (new System.Drawing.Size (500, 500));
				shell.CalculateChildLayout (shell.AssignedPosition, shell.AssignedSize);
				shell.Realize ();

				// The canvas is the window's content and fills it; the board is its one child.
				XrwCore canvas = (XrwCore)window.canvasRoot.UnderlayingObjectForXaml;
				Assert.Equal (shell.AssignedSize, canvas.AssignedSize);
				Assert.Same (window.rectangleBoard.UnderlayingObjectForXaml, Assert.Single (((XrwComposite)canvas).ChildrenFullAccess));
				DrawingBrush brush = Assert.IsType<DrawingBrush> (window.rectangleBoard.Fill);
				Assert.Equal (2, ((DrawingGroup)brush.Drawing).Children.Count);

				// Sky blue around the board (its margin is 50,45); a dark square at the board's
				// corner, a white one beside it.
				for (DateTime end = DateTime.Now.AddSeconds (5); Pixel (canvas, 10, 10) != 0x87CEEBUL && DateTime.Now < end; )
					if (X11lib.XPending (shell.Display) > 0) shell.DoEvent ();
				Assert.Equal (0x87CEEBUL, Pixel (canvas, 10, 10));
				Assert.True (Pixel (canvas, 55, 50) < 0x404040UL);
				Assert.Equal (0xFFFFFFUL, Pixel (canvas, 125, 70));
			}
			finally
			{
				shell.Dispose ();
			}
		}
	}
}

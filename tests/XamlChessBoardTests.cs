using System.Windows.Media;
using Xunit;
using static Xrw.Tests.XrwTestSupport;

namespace Xrw.Tests
{
	/// <summary>The job of XamlChessBoard (007): the 8x8 board on its sky-blue canvas.</summary>
	public class XamlChessBoardTests
	{
		[Fact]
		public void TheWindowsCanvasHoldsTheBoardRectangleWithItsDrawingBrush ()
		{
			// Build the window as XamlChessBoard.App does (its message loop is left to the test).
			new XrwXAML.Application ();
			XamlChessBoard.MainWindow window = new XamlChessBoard.MainWindow ();
			XrwApplicationShell shell = (XrwApplicationShell)window.UnderlayingObjectForXaml;
			try
			{
				ShowWindow (window, 500, 500);

				// The canvas is the window's content and fills it; the board is its one child.
				XrwCore canvas = (XrwCore)window.canvasRoot.UnderlayingObjectForXaml;
				Assert.Equal (shell.AssignedSize, canvas.AssignedSize);
				Assert.Same (window.rectangleBoard.UnderlayingObjectForXaml, Assert.Single (((XrwComposite)canvas).ChildrenFullAccess));
				DrawingBrush brush = Assert.IsType<DrawingBrush> (window.rectangleBoard.Fill);
				Assert.Equal (2, ((DrawingGroup)brush.Drawing).Children.Count);

				// Sky blue around the board (its margin is 50,45); a dark square at the board's
				// corner, a white one beside it.
				Assert.Equal (0x87CEEBUL, PixelWhenDrawn (shell, canvas, 10, 10, 0x87CEEBUL));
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

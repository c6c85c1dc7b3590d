/*
 * Checks canvas figures and two layout containers on the X server. Hit tests pick the last-added
 * figure under a point, transforms change draw bounds, and fills and strokes reach the window's
 * pixels. Dock panel and grid form compute their children's areas. The Canvas subclass counts
 * redraws so that pixels are read only after a draw, and the Grid subclass exposes the protected
 * lane collections.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using X11;
using Xunit;
using static Xrw.Tests.XrwTestSupport;

using DPoint = System.Drawing.Point;
using DRect = System.Drawing.Rectangle;
using DSize = System.Drawing.Size;
using Point = System.Windows.Point;

namespace Xrw.Tests
{
	/// <summary>
	/// The figures on a canvas (hit test, transforms, drawing) and the dock panel and grid form
	/// layouts, on the X server of DISPLAY.
	/// </summary>
	public class XrwFigureTests
	{
		/// <summary>A canvas widget that counts its redraws.</summary>
		class Canvas : XrwCanvas
		{
			public int Redraws;
			public Canvas (XrwCore parent, ref DPoint p, ref DSize s) : base (parent, true, ref p, ref s) { }
			/// <summary>
			/// The count rises after the base has drawn, so a count above zero means the figures
			/// are on screen.
			/// </summary>
			protected override void Redraw (X11PaintEventArgs args) { base.Redraw (args); Redraws++; }
		}

		/// <summary>A grid form gadget whose lanes are defined from outside.</summary>
		class Grid : XrwGridForm
		{
			public Grid (XrwCore parent, ref DPoint p, ref DSize s) : base (parent, false, ref p, ref s) { }
			public LaneDefCollection Columns { get { return _columnCollection; } }
			public LaneDefCollection Rows { get { return _rowCollection; } }
		}

		static Canvas NewCanvas (XrwApplicationShell shell)
		{
			Canvas canvas = Child ((p, s) => new Canvas (shell, ref p, ref s));
			shell.AddChild (canvas);
			return canvas;
		}

		static DRect Area (XrwCore widget) { return new DRect (widget.AssignedPosition, widget.AssignedSize); }

		static Brush Solid (byte r, byte g, byte b) { return new SolidColorBrush (Color.FromRgb (r, g, b)); }

		[Fact]
		public void HitTestFindsTheTopmostFigureUnderAPoint ()
		{
			WithNewShell (240, 160, shell =>
			{
				Canvas canvas = NewCanvas (shell);
				XrwRectangleFigure rectangle = new XrwRectangleFigure (10, 10, 100, 60) { Fill = Solid (255, 0, 0) };
				XrwEllipseFigure ellipse = new XrwEllipseFigure (60, 40, 30, 20) { Fill = Solid (0, 255, 0) };
				XrwLineFigure line = new XrwLineFigure (new Point (10, 100), new Point (110, 100));
				// A quarter pie from 3 to 12 o'clock, moved by the canvas constraints to centre (170, 110).
				XrwArcFigure pie = new XrwArcFigure (new Point (150, 100), new Vector (30, 30), 0, 90) { Fill = Solid (0, 0, 255) };
				foreach (XrwFigure figure in new XrwFigure[] { rectangle, ellipse, line, pie })
					canvas.AddChild (figure);
				canvas.SetChildConstraints (pie, "20", "0", "10", "0");

				// The drawing dialog's selection: the last child under the point wins.
				Func<double, double, XrwFigure> topmost = (x, y) => canvas.Children.Reverse ()
					.Select (child => child.Unwrap () as XrwFigure).FirstOrDefault (figure => figure.DrawHitTest (x, y, 0.25));
				// Reversing the children makes later figures win: (60, 40) lies in both the
				// rectangle and the ellipse, and the ellipse was added later.
				Assert.Same (ellipse, topmost (60, 40));
				Assert.Same (rectangle, topmost (15, 15));
				// (50, 102) is 2 from the line at y = 100 and hits it; (50, 106) is 6 away and
				// does not.
				Assert.Same (line, topmost (50, 102));
				Assert.Null (topmost (50, 106));
				// From centre (170, 110), (180, 100) is 10 right and 10 up, inside the quarter of
				// radius 30; (160, 120) is down and to the left, outside it.
				Assert.Same (pie, topmost (180, 100));
				Assert.Null (topmost (160, 120));
			});
		}

		[Fact]
		public void MovesAndRotationsChangeTheBoundsAsTheTransformSays ()
		{
			XrwRectangleFigure rectangle = new XrwRectangleFigure (20, 20, 40, 20);
			Assert.Equal (new Rect (20, 20, 40, 20), rectangle.GetDrawBounds (null, null));
			rectangle.IRenderTransform.Translate (25, 0);
			Assert.Equal (new Rect (45, 20, 40, 20), rectangle.GetDrawBounds (null, null));
			// A quarter turn about the centre (65, 30), as the drawing dialog rotates.
			Matrix rotation = new Matrix (1, 0, 0, 1, -65, -30);
			rotation.Rotate (90);
			// Moved to the origin, turned and moved back, the 40 x 20 rectangle at 45..85, 20..40
			// keeps its centre (65, 30) and becomes 20 x 40 at (55, 10).
			rotation.Translate (65, 30);
			rectangle.IRenderTransform.MultWith (new MatrixTransform (rotation));
			Rect bounds = rectangle.GetDrawBounds (null, null);
			// Rounding removes the floating-point residue that a 90-degree rotation leaves.
			Assert.Equal (new Rect (55, 10, 20, 40), new Rect (Math.Round (bounds.X, 6), Math.Round (bounds.Y, 6), Math.Round (bounds.Width, 6), Math.Round (bounds.Height, 6)));

			// A path is drawn into its intended bounds.
			XrwPathFigureCollection path = new XrwPathFigureCollection ();
			X11PathFigure contour = new X11PathFigure () { Start = new Point (10, 10) };
			contour.Segments.Add (new X11LineToPathSegment (30, 10));
			contour.Segments.Add (new X11LineToPathSegment (30, 20));
			path.Figures.Add (contour);
			// Without intended bounds, the bounds come from the points: (10, 10) to (30, 20).
			Assert.Equal (new Rect (10, 10, 20, 10), path.GetDrawBounds (null, null));
			path.IntendedBounds = new Rect (0, 5, 40, 40);
			Assert.Equal (new Rect (0, 5, 40, 40), path.GetDrawBounds (null, null));
		}

		[Fact]
		public void FillAndStrokeReachThePixels ()
		{
			WithNewShell (240, 160, shell =>
			{
				Canvas canvas = NewCanvas (shell);
				canvas.AddChild (new XrwRectangleFigure (20, 20, 60, 40) { Fill = Solid (255, 0, 0), StrokeColor = TColor.FromRGB (0, 0, 255) });
				canvas.AddChild (new XrwArcFigure (new Point (140, 70), new Vector (30, 30), 0, 90) { Fill = Solid (0, 255, 0), StrokeColor = TColor.FromRGB (0, 0, 0) });
				XrwPathFigureCollection triangle = new XrwPathFigureCollection () { Fill = Solid (255, 255, 0), StrokeColor = TColor.Transparent };
				X11PathFigure contour = new X11PathFigure ();
				contour.Segments.Add (new X11LineToPathSegment (10, 0));
				contour.Segments.Add (new X11LineToPathSegment (0, 10));
				triangle.Figures.Add (contour);
				triangle.IntendedBounds = new Rect (20, 90, 60, 60);
				canvas.AddChild (triangle);

				Show (shell);
				// Pixels are read only after the first redraw; before it the window may not be
				// painted yet.
				Until (shell, () => canvas.Redraws > 0);

				Assert.Equal (0xFF0000UL, Pixel (canvas, 50, 40));
				// x = 20 is the rectangle's left edge, where the blue stroke covers the red fill.
				Assert.Equal (0x0000FFUL, Pixel (canvas, 20, 40));
				Assert.Equal (0x00FF00UL, Pixel (canvas, 150, 60));
				// (140, 55) lies on the pie's vertical radius from centre (140, 70), so it shows
				// the black stroke.
				Assert.Equal (0x000000UL, Pixel (canvas, 140, 55));
				Assert.Equal (0xFFFF00UL, Pixel (canvas, 30, 100));
				// The contour is stretched into (20, 90)-(80, 150): (30, 100) lies near its
				// right-angled corner and (70, 140) beyond its hypotenuse.
				Assert.NotEqual (0xFFFF00UL, Pixel (canvas, 70, 140));
			});
		}

		[Fact]
		public void DockPanelAndGridFormPlaceTheirChildren ()
		{
			WithNewShell (200, 100, shell =>
			{
				// Docked in their order, 2 pixels apart; the filling child takes the rest.
				XrwDockPanel dock = XrwDockPanel.NewDockPanelGadget (shell);
				XrwCore top = Gadget (dock, 10, 10, new XrwDockPanel.ChildConstraints ("top"));
				XrwCore bottom = Gadget (dock, 10, 20, new XrwDockPanel.ChildConstraints (System.Windows.Controls.DockStyle.Bottom));
				XrwCore left = Gadget (dock, 30, 10);
				XrwCore right = Gadget (dock, 40, 10, new XrwDockPanel.ChildConstraints ("Right"));
				XrwCore fill = Gadget (dock, 10, 10, new XrwDockPanel.ChildConstraints ("Fill"));
				dock.CalculateChildLayout (new DPoint (0, 0), new DSize (200, 100));
				Assert.Equal (new DRect (0, 0, 200, 10), Area (top));
				Assert.Equal (new DRect (0, 80, 200, 20), Area (bottom));
				// The side children get the height between top and bottom less two gaps: 100 - 10
				// - 20 - 2 - 2 = 66, starting at y = 12. A child with no constraints docks left.
				Assert.Equal (new DRect (0, 12, 30, 66), Area (left));
				Assert.Equal (new DRect (160, 12, 40, 66), Area (right));
				// The fill child gets the width between the sides less two gaps: 200 - 30 - 40 - 2
				// - 2 = 126, starting at x = 32.
				Assert.Equal (new DRect (32, 12, 126, 66), Area (fill));

				// Columns of 50 pixels, 1 and 3 shares; rows as high as their children, and a share.
				Grid grid = Child ((p, s) => new Grid (shell, ref p, ref s));
				foreach (string column in new string[] { "50", "*", "3*" })
					grid.Columns.Add (new XrwGridForm.LaneDef (column));
				grid.Rows.Add (new XrwGridForm.LaneDef (""));
				grid.Rows.Add (new XrwGridForm.LaneDef ("*"));
				XrwCore a = Gadget (grid, 10, 30);
				XrwCore b = Gadget (grid, 10, 10, new XrwGridForm.ChildConstraints (1, 1, 1, 1));
				XrwCore c = Gadget (grid, 10, 90, new XrwGridForm.ChildConstraints (2, 0, 1, 2));
				// The minimum width is 70: the 50-pixel column plus 10 each for b and c. The
				// minimum height is 30 + 10 = 40, and the 90-pixel c, which spans both rows, does
				// not raise it.
				Assert.Equal (new DSize (70, 40), grid.MinimumSize ());
				grid.CalculateChildLayout (new DPoint (0, 0), new DSize (200, 100));
				Assert.Equal (new DRect (0, 0, 50, 30), Area (a));
				Assert.Equal (new DRect (50, 30, 38, 70), Area (b));
				// The auto row takes a's 30 and the share row the other 70. The 150 pixels left of
				// 200 split 1:3 into 37.5 and 112.5, placed as 38 and 112.
				Assert.Equal (new DRect (88, 0, 112, 100), Area (c));
			});
		}
	}
}

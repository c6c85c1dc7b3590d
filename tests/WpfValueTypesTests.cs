/*
 * Tests the value types of the WPF layer and their bridges to System.Drawing. The checks cover
 * conversions between the floating-point Size, Point and Rect and their integer counterparts, and
 * parsing XAML text through TryParse and type converters. They also cover the Rect and Thickness
 * rules that layout relies on, and Matrix and Vector arithmetic. The tests only build values and
 * check results; no window or display is involved.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using Xunit;
using DPoint = System.Drawing.Point;
using DSize = System.Drawing.Size;
using DRectangle = System.Drawing.Rectangle;

namespace Xrw.Tests
{
	public class WpfValueTypesTests
	{
		[Fact]
		public void GeometryConvertsToAndFromSystemDrawing ()
		{
			// "Not set" survives both ways: (-1,-1) stays, NaN ("no size available") becomes -1.
			Assert.Equal (new DSize (-1, -1), (DSize)new Size (-1, -1));
			Assert.Equal (new DSize (-1, -1), (DSize)SizeExtension.NanSize ());
			// Conversion to integers rounds .5 away from zero: 10.5 becomes 11 and -1.5 becomes
			// -2, while 2.4 becomes 2 and 3.2 becomes 3.
			Assert.Equal (new DSize (11, 2), (DSize)new Size (10.5, 2.4));
			// The implicit conversion the other way keeps -1 as it is, so a height that is not set
			// stays -1.0.
			Size size = new DSize (3, -1);
			Assert.Equal (-1.0, size.Height);
			Assert.Equal (new DPoint (-2, 3), (DPoint)new Point (-1.5, 3.2));
			Assert.Equal (new Point (4, 5), (Point)new DPoint (4, 5));
			Assert.Equal (new DRectangle (1, 2, 3, 4), (DRectangle)new Rect (1, 2, 3, 4));
			Assert.Equal (DRectangle.Empty, (DRectangle)Rect.Empty);
			Assert.Equal (new Rect (1, 2, 3, 4), (Rect)new DRectangle (1, 2, 3, 4));

			// The widgets grow their pixel sizes in place.
			DSize preferred = new DSize (10, 20);
			// Add grows the size through its ref parameter: 10 + 2 + 1 = 13 and 20 + 3 + 1 = 24.
			preferred.Add (ref preferred, 2, 3);
			preferred.Add (ref preferred, new DSize (1, 1));
			Assert.Equal (new DSize (13, 24), preferred);
		}

		[Fact]
		public void XamlTextParses ()
		{
			Point point;
			Assert.True (Point.TryParse ("10,20.5", out point));
			Assert.Equal (new Point (10, 20.5), point);
			// A blank separates as well as a comma; three parts or a part that is not a number
			// fail.
			Assert.True (Point.TryParse ("-1 2", out point));
			Assert.False (Point.TryParse ("1,2,3", out point));
			Assert.False (Point.TryParse ("x,2", out point));
			Assert.Equal (new Point (0.5, 1), TypeDescriptor.GetConverter (typeof (Point)).ConvertFrom ("0.5, 1"));

			TypeConverter thickness = TypeDescriptor.GetConverter (typeof (Thickness));
			Assert.Equal (new Thickness (10), thickness.ConvertFrom ("10"));
			// Two values mean left/right and top/bottom, so "1,2" gives 1,2,1,2; three values
			// throw FormatException.
			Assert.Equal (new Thickness (1, 2, 1, 2), thickness.ConvertFrom ("1,2"));
			Assert.Equal (new Thickness (1, 2, 3, 4), new ThicknessConverter ().ConvertFrom (null, null, "1 2 3 4"));
			Assert.Throws<FormatException> (() => thickness.ConvertFrom ("1,2,3"));

			Assert.Equal (new Rect (0, 0, 10, 20), new RectConverter ().ConvertFrom ("0,0,10,20"));
			Assert.True (((Rect)new RectConverter ().ConvertFrom ("Empty")).IsEmpty);
			Assert.True (double.IsNaN ((double)new LengthConverter ().ConvertFrom ("Auto")));
			// Lengths are counted at 96 units per inch, and "Auto" parses to NaN.
			Assert.Equal (96.0, new LengthConverter ().ConvertFrom ("1in"));
			Assert.Equal (TileMode.FlipXY, new TileModeConverter ().ConvertFrom ("FlipXY"));
		}

		[Fact]
		public void RectRulesOfTheLayoutAndFigures ()
		{
			// FromBounds spans the smallest and largest coordinates: x from -1 to 3 and y from 1
			// to 4 give width 4 and height 3. An empty array gives NaN.
			Rect bounds = Rect.FromBounds (new[] { new Point (3, 1), new Point (-1, 4), new Point (2, 2) });
			Assert.Equal (new Rect (-1, 1, 4, 3), bounds);
			Assert.True (double.IsNaN (Rect.FromBounds (new Point[0]).X));

			Rect grown = Rect.Empty;
			// Starting from Empty, the first point gives a zero-sized rect at (2,2), and the
			// second stretches it to x 2..5 and y 0..2.
			grown.ExpandToContain (new Point (2, 2));
			grown.ExpandToContain (new Point (5, 0));
			Assert.Equal (new Rect (2, 0, 3, 2), grown);

			// Contains includes the border and a tolerance; Contained is half-open, so two
			// neighbours never both claim a pixel.
			Rect rect = new Rect (0, 0, 10, 10);
			Assert.True (rect.Contains (new Point (10, 10)));
			// With tolerance 1.0, x 11 is within one unit of the right edge at 10, but 11.5 is
			// not.
			Assert.True (rect.Contains (11, 5, 1.0));
			Assert.False (rect.Contains (11.5, 5, 1.0));
			Assert.True (rect.Contained (0, 9.9));
			Assert.False (rect.Contained (10, 5));
			Assert.False (Rect.Empty.Contains (0, 0, 100));

			// A margin is taken off inside; no room left gives 0, not a negative size.
			Assert.Equal (new Rect (1, 2, 6, 4), Rect.Inflate (rect, new Thickness (1, 2, 3, 4)));
			// A margin of 20 on every side moves the corner to (20,20) and leaves size 0.
			Assert.Equal (new Rect (20, 20, 0, 0), new Rect (0, 0, 10, 10).Inflate (new Thickness (20)));
			// A negative width passed to the constructor is clamped to 0.
			Assert.Equal (0.0, new Rect (0, 0, 5 - 16, -1).Width);
			Rect edges = new Rect (0, 0, 10, 10);
			// Setting Left keeps Right at 10, so the width shrinks to 6; setting Bottom to 6 gives
			// height 6.
			edges.Left = 4;
			edges.Bottom = 6;
			Assert.Equal (new Rect (4, 0, 6, 6), edges);

			// The pixel sums of a margin match the sides a widget draws.
			Thickness margin = new Thickness (0.5, 1.4, 0.5, 1.4);
			// Each side is rounded before summing: 0.5 rounds to 1, giving 1 + 1 = 2, and 1.4
			// rounds to 1, also giving 2.
			Assert.Equal (2, margin.WidthAsInt);
			Assert.Equal (2, margin.HeightAsInt);
			Assert.Equal (1, margin.ToAverageInt ());
			Assert.False (new Thickness (-1).IsValid (false, false, false, false));
			Assert.True (new Thickness (-1).IsValid (true, false, false, false));
		}

		[Fact]
		public void MatrixAndVectorRotate ()
		{
			Assert.True (new Matrix ().IsIdentity);
			Matrix matrix = new Matrix (1, 0, 0, 1, -10, 0);
			// Operations are appended in order: the point is moved by -10 in x, turned by 90
			// degrees, then moved back by 10.
			matrix.Rotate (90);
			matrix.Translate (10, 0);
			// (20, 0) turned by 90 degrees about (10, 0) is (10, 10).
			Assert.Equal (10.0, 20 * matrix.M11 + 0 * matrix.M21 + matrix.OffsetX, 9);
			Assert.Equal (10.0, 20 * matrix.M12 + 0 * matrix.M22 + matrix.OffsetY, 9);
			// The angle is signed: turning counterclockwise to (0,2) gives +pi/2 and turning to
			// (0,-1) gives -pi/2, whatever the vector lengths.
			Assert.Equal (Math.PI / 2, Vector.AngleBetweenRad (new Vector (1, 0), new Vector (0, 2)), 9);
			Assert.Equal (-Math.PI / 2, Vector.AngleBetweenRad (new Vector (1, 0), new Vector (0, -1)), 9);
		}
	}
}

/*
 * Exercises the System.Windows.Media layer against a running X server: colour and brush text
 * conversion, gradient brush info and its text round trip, transform groups, drawing geometries
 * into a bitmap, and turning XAML shape elements into construction code. xUnit builds a new
 * instance for each test, so every test gets its own display connection from the field
 * initializer, and Dispose closes it afterwards. Only the drawing test uses that connection. The
 * Path helper parses path markup and fails the test at once if parsing fails, so later asserts
 * always work on a parsed geometry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Media;
using X11;
using Xunit;
using static Xrw.Tests.XrwTestSupport;
using Bitmap = System.Drawing.Bitmap;
using Size = System.Drawing.Size;
using Point = System.Windows.Point;
using Rect = System.Windows.Rect;

namespace Xrw.Tests
{
	/// <summary>Brushes, transforms, drawings and shapes of System.Windows.Media (drawing on the X server of DISPLAY).</summary>
	public class WpfMediaTests : IDisposable
	{
		/// <summary>
		/// Passing null makes Xlib take the server from the DISPLAY environment variable.
		/// </summary>
		private readonly IntPtr _display = X11lib.XOpenDisplay (null);

		public void Dispose ()
		{
			X11lib.XCloseDisplay (_display);
		}

		/// <summary>
		/// Fails the calling test if the markup does not parse, instead of handing back an empty
		/// geometry.
		/// </summary>
		private static PathGeometry Path (string data)
		{
			PathGeometry geometry = new PathGeometry ();
			Assert.True (PathGeometry.TryParsePathData (data, ref geometry));
			return geometry;
		}

		[Fact]
		public void ColourTextsOfTheAppsBecomeColoursAndSolidBrushes ()
		{
			// Eight hex digits are read as alpha, red, green, blue; six digits give an opaque
			// colour.
			Assert.Equal (Color.FromArgb (0xFF, 0xDD, 0xDD, 0xDD), (Color)ColorConverter.ConvertFromString ("#FFDDDDDD"));
			Assert.Equal (Color.FromRgb (0xCE, 0xDD, 0xDF), (Color)ColorConverter.ConvertFromString ("#CEDDDF"));
			Assert.Equal (Color.FromRgb (0, 0, 0), (Color)ColorConverter.ConvertFromString ("Black"));
			Assert.Equal ((Color)ColorConverter.ConvertFromString ("#FF87CEEB"), (Color)TypeDescriptor.GetConverter (typeof (Color)).ConvertFrom ("SkyBlue"));
			// The WPF names come before those of X11 ("Gray" is #BEBEBE there).
			Assert.Equal (Color.FromRgb (0x80, 0x80, 0x80), (Color)ColorConverter.ConvertFromString ("Gray"));
			Assert.Equal (Color.FromRgb (0xC0, 0xC0, 0xC0), (Color)ColorConverter.ConvertFromString ("Silver"));
			// Five digits match neither the six- nor the eight-digit form, so the conversion
			// throws.
			Assert.Throws<FormatException> (() => ColorConverter.ConvertFromString ("#12345"));

			// The alpha of 0x80 must reach the X11 brush info unchanged, as the next assert
			// checks.
			SolidColorBrush brush = (SolidColorBrush)TypeDescriptor.GetConverter (typeof (Brush)).ConvertFrom ("#80FF0000");
			Assert.Equal (TColor.FromARGB (0x80, 255, 0, 0), ((X11SolidColorBrushInfo)brush.X11BrushInfo).TColor);
			Assert.Equal (X11BrushInfo.BrushType.Solid, brush.Type);
		}

		[Fact]
		public void GradientStopsReachTheBrushInfoAndSurviveTheTextForm ()
		{
			LinearGradientBrush linear = new LinearGradientBrush ();
			linear.GradientStops.Add (new GradientStop ((Color)ColorConverter.ConvertFromString ("Gray"), 1));
			linear.GradientStops.Add (new GradientStop (Color.FromRgb (0, 0, 0), 0));
			linear.EndPoint = new Point (1, 0);
			X11LinearGradientBrushInfo info = (X11LinearGradientBrushInfo)linear.X11BrushInfo;
			// The stops were added with offsets 1 then 0, yet the brush info lists them as 0, 1,
			// so the info holds them sorted by offset.
			Assert.Equal (new double[] { 0, 1 }, new[] { info.GradientStops[0].Offset, info.GradientStops[1].Offset });
			Assert.Equal (new Point (1, 0), info.EndPoint);

			RadialGradientBrush radial = new RadialGradientBrush { RadiusX = 0.25 };
			radial.GradientStops.Add (new GradientStop (Color.FromRgb (0, 255, 0), 0.5));
			RadialGradientBrush parsed;
			// Round trip: the brush's text form must parse back to the same radius and its single
			// stop.
			Assert.True (RadialGradientBrush.TryParse (radial.ToString (), out parsed));
			Assert.Equal (0.25, parsed.RadiusX);
			GradientStop stop = Assert.Single (parsed.GradientStops);
			Assert.Equal (0.5, stop.Offset);
			Assert.Equal (TColor.FromRGB (0, 255, 0), ((X11RadialGradientBrushInfo)parsed.X11BrushInfo).GradientStops[0].Color);
		}

		[Fact]
		public void ATransformGroupAppliesItsChildrenInOrder ()
		{
			// Moved by (10, 0), then turned a quarter: (1, 0) becomes (11, 0), then (0, 11).
			TransformGroup group = new TransformGroup ();
			group.Children.Add (new MatrixTransform (1, 0, 0, 1, 10, 0));
			group.Children.Add (new MatrixTransform (0, 1, -1, 0, 0, 0));
			Assert.Equal (new Point (0, 11), group.TransformPoint (new Point (1, 0)));
			// The angle comes out as a quarter turn to nine decimal places; the translation child
			// adds no rotation.
			Assert.Equal (Math.PI / 2, group.RotationAngleRadiants (), 9);

			// Translate comes after the children, TranslatePrepend before them.
			group = new TransformGroup ();
			group.Children.Add (new ScaleTransform (2, 3));
			group.Translate (1, 1);
			group.TranslatePrepend (10, 0);
			// Trace: (1, 1) is first moved by (10, 0) to (11, 1), then scaled by (2, 3) to (22,
			// 3), then moved by (1, 1) to (23, 4).
			Assert.Equal (new Point (23, 4), group.TransformPoint (new Point (1, 1)));
			// The inverse undoes all three steps in reverse order and maps (23, 4) back to (1, 1).
			Assert.Equal (new Point (1, 1), ((Transform)group.Inverse).TransformPoint (new Point (23, 4)));
		}

		[Fact]
		public void ADrawingImageRendersItsGeometriesIntoABitmap ()
		{
			TInt screen = X11lib.XDefaultScreen (_display);
			X11Surface surface = new X11Surface (_display, screen, X11lib.XRootWindow (_display, screen));
			DrawingImage image = new DrawingImage {
				Drawing = new DrawingGroup {
					Children = {
						new GeometryDrawing { Geometry = Path ("M 10,10 L 50,10 L 50,40 L 10,40 Z"), Brush = new SolidColorBrush (Color.FromRgb (255, 0, 0)) },
						new GeometryDrawing { Geometry = Path ("M 10,10 L 30,10 L 10,30 Z"), Brush = new SolidColorBrush (Color.FromRgb (0, 0, 255)),
						                      Pen = new Pen { Brush = new SolidColorBrush (Color.FromRgb (0, 255, 0)), Thickness = 2 } }
					}
				}
			};
			// Lowercase commands take their operands relative to the current point.
			Assert.Equal (Path ("M 10,10 L 50,10 L 50,40 L 10,40 Z").GeometryBounds, Path ("m 10,10 l 40,0 v 30 h -40 z").GeometryBounds);
			// Relative q and c operands, added to the current point (10, 10) and then (50, 10),
			// give the same control and end points as the absolute form.
			Assert.Equal (Path ("M 10,10 Q 30,0 50,10 C 60,10 60,40 50,40").GeometryBounds, Path ("M 10,10 q 20,-10 40,0 c 10,0 10,30 0,30").GeometryBounds);
			// The pen lies half outside the geometry: the bounds start at (9, 9).
			Assert.Equal (new Rect (9, 9, 41, 31), image.Drawing.GeometryBounds);

			// Only the triangle has a pen, so only the left and top sides grow to 9. The right and
			// bottom stay at the rectangle's 50 and 40, giving 41 by 31.
			Bitmap bitmap = image.Drawing.XrwDrawToBitmap (surface, true);
			Assert.Equal (new Size (41, 31), bitmap.Size);
			// Bitmap pixels sit 9 units left of and above drawing points. (35, 25) is (44, 34),
			// inside the red rectangle only. (6, 6) is (15, 15), inside the blue triangle. (0, 5)
			// is (9, 14), on the green pen.
			Assert.Equal (0xFF0000u, Rgb (bitmap, 35, 25));
			Assert.Equal (0x0000FFu, Rgb (bitmap, 6, 6));
			Assert.Equal (0x00FF00u, Rgb (bitmap, 0, 5));
			// (0, 30) is (9, 39), which no geometry covers. With true that pixel stays
			// transparent; with false it is opaque.
			Assert.Equal (0, bitmap.GetPixel (0, 30).A);
			Assert.Equal (255, image.Drawing.XrwDrawToBitmap (surface, false).GetPixel (0, 30).A);
		}
		[Fact]
		public void ShapeElementsBecomeTheirConstructionCode ()
		{
			System.Xml.XmlDocument xaml = new System.Xml.XmlDocument ();
			// The x prefix is declared so that x:Name can be read as an attribute.
			xaml.LoadXml ("<Grid><Line X1='1' Y1='2' X2='30' Y2='4.5' Stroke='#FF0000'/><Rectangle Width='40' RadiusX='5'/>" +
			              "<Polyline x:Name='zigzag' Points='0,0 10,10' xmlns:x='x'/><Ellipse Width='Auto' Height='12.5'/></Grid>");
			string declarations = "", definitions = "", initializations = "";
			int i = 0;
			foreach (System.Xml.XmlNode node in xaml.DocumentElement.ChildNodes)
				System.Windows.Shapes.Shape.PreprocessorParseShape ("canvas", "shape" + i++, ref declarations, ref definitions, ref initializations, "", "", node,
				                                                          new Dictionary<string, string> (), new Dictionary<string, string> ());
			// The four coordinate attributes of a Line become its constructor arguments.
			Assert.Contains ("shape0 = new System.Windows.Shapes.Line (1, 2, 30, 4.5);", definitions);
			Assert.Contains ("shape0.Stroke = (System.Windows.Media.Brush)", definitions);
			Assert.Contains ("shape1.Width = 40;", definitions);
			Assert.Contains ("shape1.RadiusX = 5;", definitions);
			Assert.Contains ("shape2.Name = \"zigzag\";", definitions);
			// The points text is not parsed here; it is passed on to a call in the generated code.
			Assert.Contains ("ParsePolylinePoints (\"0,0 10,10\", shape2);", definitions);
			Assert.Contains ("public System.Windows.Shapes.Polyline shape2;", declarations);
			// A size that is no number (Auto) is left to the layout.
			Assert.DoesNotContain ("shape3.Width", definitions);
			Assert.Contains ("shape3.Height = 12.5;", definitions);
		}
	}
}

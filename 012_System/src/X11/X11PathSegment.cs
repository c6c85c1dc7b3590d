using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace X11
{
	#region Interfaces

	/// <summary>A segment of a path figure; it continues the figure from the end of the segment before.</summary>
	public interface IPathSegment
	{
		/// <summary>The segment as text, formatted with a format provider.</summary>
		string ToString (IFormatProvider provider);
	}

	/// <summary>A segment that moves the current point without drawing.</summary>
	public interface IMoveToPathSegment : IPathSegment
	{
		/// <summary>The new current point.</summary>
		Point Point { get; }
	}

	/// <summary>A straight line to an end point.</summary>
	public interface ILineToPathSegment : IPathSegment
	{
		/// <summary>The end point.</summary>
		Point End { get; }
	}

	/// <summary>
	/// An elliptical arc. Its angles are in degrees, counterclockwise on the screen from 3
	/// o'clock, like the angles of XDrawArc.
	/// </summary>
	public interface IArcPathSegment : IPathSegment
	{
		/// <summary>The end point of the arc.</summary>
		Point Point { get; }

		/// <summary>The horizontal and vertical radius.</summary>
		Size Size { get; }

		/// <summary>The angle the arc starts at.</summary>
		double StartAngle { get; }

		/// <summary>The angle the arc extends over, from its start (negative clockwise).</summary>
		double RotationAngle { get; }

		/// <summary>Whether the arc extends over 180 degrees or more.</summary>
		bool IsLargeArc { get; }

		/// <summary>The direction the arc is drawn in.</summary>
		SweepDirection SweepDirection { get; }

		/// <summary>The centre of the ellipse.</summary>
		Point Center ();
	}

	/// <summary>Straight lines through a list of points.</summary>
	public interface IPolyLinePathSegment : IPathSegment
	{
		/// <summary>The points the lines pass through.</summary>
		List<Point> PointList { get; }
	}

	/// <summary>A cubic Bézier curve from the current point to an end point.</summary>
	public interface ICubicBezierPathSegment : IPathSegment
	{
		/// <summary>The first control point.</summary>
		Point Control1 { get; }

		/// <summary>The second control point.</summary>
		Point Control2 { get; }

		/// <summary>The end point.</summary>
		Point End { get; }

		/// <summary>The points of a polyline that follows the curve within a tolerance.</summary>
		/// <param name="start">The start point of the curve (the current point).</param>
		/// <param name="tolerance">The largest distance of the polyline from the curve.</param>
		/// <returns>The points, from the start to the end point.</returns>
		Point[] FlattenedPathGeometryInterpolationPoints (Point start, double tolerance);
	}

	/// <summary>A quadratic Bézier curve from the current point to an end point.</summary>
	public interface IQuadraticBezierPathSegment : IPathSegment
	{
		/// <summary>The control point.</summary>
		Point Control { get; }

		/// <summary>The end point.</summary>
		Point End { get; }

		/// <summary>The points of a polyline that follows the curve within a tolerance.</summary>
		/// <param name="start">The start point of the curve (the current point).</param>
		/// <param name="tolerance">The largest distance of the polyline from the curve.</param>
		/// <returns>The points, from the start to the end point.</returns>
		Point[] FlattenedPathGeometryInterpolationPoints (Point start, double tolerance);
	}

	#endregion Interfaces

	/// <summary>The base of the path segments of the X11 layer.</summary>
	public abstract class X11PathSegment : IPathSegment
	{
		/// <summary>The segment as text, e.g. "X11.X11LineToPathSegment:{End:{10, 20}}".</summary>
		public abstract string ToString (IFormatProvider provider);

		public override string ToString ()
		{
			return ToString ((IFormatProvider)null);
		}

		/// <summary>Format a point as "{x, y}".</summary>
		protected static string Format (Point point, IFormatProvider provider)
		{
			return "{" + point.X.ToString (provider) + ", " + point.Y.ToString (provider) + "}";
		}
	}

	/// <summary>A segment that moves the current point without drawing.</summary>
	public class X11MoveToPathSegment : X11PathSegment, IMoveToPathSegment
	{
		public X11MoveToPathSegment (Point point)
		{
			Point = point;
		}

		public X11MoveToPathSegment (double x, double y)
			: this (new Point (x, y))
		{
		}

		/// <summary>The new current point.</summary>
		public Point Point { get; set; }

		public override string ToString (IFormatProvider provider)
		{
			return GetType ().FullName + ":{Point:" + Format (Point, provider) + "}";
		}
	}

	/// <summary>A straight line to an end point.</summary>
	public class X11LineToPathSegment : X11PathSegment, ILineToPathSegment
	{
		public X11LineToPathSegment (Point end)
		{
			End = end;
		}

		public X11LineToPathSegment (double x, double y)
			: this (new Point (x, y))
		{
		}

		/// <summary>The end point.</summary>
		public Point End { get; set; }

		public override string ToString (IFormatProvider provider)
		{
			return GetType ().FullName + ":{End:" + Format (End, provider) + "}";
		}
	}

	/// <summary>
	/// An elliptical arc given like XDrawArc: the bounding box of the ellipse, the start angle
	/// and the angle the arc extends over, in degrees, counterclockwise on the screen from 3
	/// o'clock (a negative extent runs clockwise).
	/// </summary>
	public class X11ArcPathSegment : X11PathSegment, IArcPathSegment
	{
		/// <summary>Create an arc.</summary>
		/// <param name="x">The left edge of the ellipse's bounding box.</param>
		/// <param name="y">The top edge of the ellipse's bounding box.</param>
		/// <param name="width">The width of the ellipse.</param>
		/// <param name="height">The height of the ellipse.</param>
		/// <param name="startAngle">The angle the arc starts at.</param>
		/// <param name="rotationAngle">The angle the arc extends over.</param>
		public X11ArcPathSegment (double x, double y, double width, double height, double startAngle, double rotationAngle)
		{
			X = x;
			Y = y;
			Width = width;
			Height = height;
			StartAngle = startAngle;
			RotationAngle = rotationAngle;
		}

		/// <summary>The left edge of the ellipse's bounding box.</summary>
		public double X { get; set; }

		/// <summary>The top edge of the ellipse's bounding box.</summary>
		public double Y { get; set; }

		/// <summary>The width of the ellipse.</summary>
		public double Width { get; set; }

		/// <summary>The height of the ellipse.</summary>
		public double Height { get; set; }

		public double StartAngle { get; set; }

		public double RotationAngle { get; set; }

		public Size Size { get { return new Size (Width / 2, Height / 2); } }

		public Point Point { get { return PointAt (StartAngle + RotationAngle); } }

		public bool IsLargeArc { get { return Math.Abs (RotationAngle) >= 180; } }

		public SweepDirection SweepDirection
		{
			get { return RotationAngle >= 0 ? SweepDirection.Counterclockwise : SweepDirection.Clockwise; }
		}

		public Point Center ()
		{
			return new Point (X + Width / 2, Y + Height / 2);
		}

		/// <summary>The point of the ellipse at an angle (degrees, counterclockwise from 3 o'clock).</summary>
		public Point PointAt (double angle)
		{
			double radians = angle * Math.PI / 180;
			Point center = Center ();
			return new Point (center.X + Width / 2 * Math.Cos (radians), center.Y - Height / 2 * Math.Sin (radians));
		}

		public override string ToString (IFormatProvider provider)
		{
			return GetType ().FullName + ":{Bounds:{" + X.ToString (provider) + ", " + Y.ToString (provider) + ", " + Width.ToString (provider) +
				", " + Height.ToString (provider) + "} StartAngle:" + StartAngle.ToString (provider) + " RotationAngle:" +
				RotationAngle.ToString (provider) + "}";
		}
	}

	/// <summary>Straight lines through a list of points, back to the first if closed.</summary>
	public class X11PolyLinePathSegment : X11PathSegment, IPolyLinePathSegment
	{
		public X11PolyLinePathSegment ()
		{
			PointList = new List<Point> ();
		}

		public X11PolyLinePathSegment (IEnumerable<Point> points)
		{
			PointList = new List<Point> (points ?? new Point[0]);
		}

		/// <summary>The points the lines pass through.</summary>
		public List<Point> PointList { get; set; }

		/// <summary>Whether a line joins the last point to the first.</summary>
		public bool Closed { get; set; }

		public override string ToString (IFormatProvider provider)
		{
			return GetType ().FullName + ":{Closed:" + Closed + " Points:{" + string.Join (" ", PointList.Select (p => Format (p, provider))) + "}}";
		}
	}

	/// <summary>A cubic Bézier curve from the current point to an end point.</summary>
	public class X11CubicBezierPathSegment : X11PathSegment, ICubicBezierPathSegment
	{
		public X11CubicBezierPathSegment (Point control1, Point control2, Point end)
		{
			Control1 = control1;
			Control2 = control2;
			End = end;
		}

		public Point Control1 { get; set; }

		public Point Control2 { get; set; }

		public Point End { get; set; }

		/// <summary>
		/// The points of a polyline that follows the curve within a tolerance: the curve at evenly
		/// spaced parameters, as many as the curve's bend needs (from 1 up to 1000 lines).
		/// </summary>
		public Point[] FlattenedPathGeometryInterpolationPoints (Point start, double tolerance)
		{
			Point[] controlPoints = new Point[] { start, Control1, Control2, End };
			Point[] points = new Point[Mathematics.BezierCurve2D.CalculateNumberOfResultPoints (controlPoints, tolerance)];
			Mathematics.BezierCurve2D.CalculateInterpolationPoints (controlPoints, points.Length, points);
			return points;
		}

		public override string ToString (IFormatProvider provider)
		{
			return GetType ().FullName + ":{Control1:" + Format (Control1, provider) + " Control2:" + Format (Control2, provider) +
				" End:" + Format (End, provider) + "}";
		}
	}
}

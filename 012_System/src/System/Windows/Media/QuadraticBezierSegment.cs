using System;
using System.Globalization;
using X11;

namespace System.Windows.Media
{
	/// <summary>
	/// A quadratic Bézier curve from the current point through a control point to an end point.
	/// It is flattened as the X11 cubic curve of the same shape (whose control points lie two
	/// thirds of the way from the ends to the quadratic control point), which depends on the
	/// start point and is therefore made when the curve is flattened.
	/// </summary>
	public sealed class QuadraticBezierSegment : PathSegment, IQuadraticBezierPathSegment
	{
		/// <summary>
		/// The control point.
		/// </summary>
		private Point _point1;

		/// <summary>
		/// The end point.
		/// </summary>
		private Point _point2;

		/// <summary>
		/// Initializes a new instance of the <see cref="QuadraticBezierSegment"/> class.
		/// </summary>
		/// <param name="point1">The control point.</param>
		/// <param name="point2">The end point.</param>
		/// <param name="isStroked">Whether the segment is drawn.</param>
		public QuadraticBezierSegment (Point point1, Point point2, bool isStroked)
		{
			_point1 = point1;
			_point2 = point2;
			IsStroked = isStroked;
		}

		/// <summary>
		/// Gets or sets the control point.
		/// </summary>
		public Point Point1
		{
			get { return _point1; }
			set { _point1 = value; }
		}

		/// <summary>
		/// Gets or sets the end point.
		/// </summary>
		public Point Point2
		{
			get { return _point2; }
			set { _point2 = value; }
		}

		Point IQuadraticBezierPathSegment.Control
		{
			get { return _point1; }
		}

		Point IQuadraticBezierPathSegment.End
		{
			get { return _point2; }
		}

		/// <summary>
		/// The X11 cubic curve of the same shape as the quadratic curve from a start point.
		/// </summary>
		private X11CubicBezierPathSegment CubicFrom (Point start)
		{
			return new X11CubicBezierPathSegment (new Point (start.X + 2.0 / 3.0 * (_point1.X - start.X), start.Y + 2.0 / 3.0 * (_point1.Y - start.Y)),
			                                      new Point (_point2.X + 2.0 / 3.0 * (_point1.X - _point2.X), _point2.Y + 2.0 / 3.0 * (_point1.Y - _point2.Y)),
			                                      _point2);
		}

		/// <summary>
		/// The points of a polyline that follows the curve within a tolerance.
		/// </summary>
		/// <param name="start">The start point of the curve (the current point).</param>
		/// <param name="tolerance">The largest distance of the polyline from the curve.</param>
		public Point[] FlattenedPathGeometryInterpolationPoints (Point start, double tolerance)
		{
			return CubicFrom (start).FlattenedPathGeometryInterpolationPoints (start, tolerance);
		}

		/// <summary>
		/// Reads a segment from the text <see cref="ToString(string, IFormatProvider)"/> writes,
		/// "System.Windows.Media.QuadraticBezierSegment:{Point1:{x,y} Point2:{x,y}}"; the type name
		/// wrapper may be missing.
		/// </summary>
		/// <param name="strSegment">The text.</param>
		/// <param name="segment">The segment read; null for "Empty" or no text.</param>
		/// <returns>True if every part of the text was read.</returns>
		public static bool TryParse (string strSegment, out QuadraticBezierSegment segment)
		{
			segment = null;
			Point[] points;
			bool parsed = PathSegmentText.TryParsePoints (typeof (QuadraticBezierSegment), strSegment, new string[] { "Point1", "Point2" }, out points);
			if (points != null)
				segment = new QuadraticBezierSegment (points[0], points[1], true);
			return parsed;
		}

		/// <summary>
		/// Returns the segment in the path markup syntax: "Q x1,y1 x2,y2".
		/// </summary>
		public override string MarkupToken ()
		{
			return "Q " + _point1.ToString (CultureInfo.InvariantCulture) + " " + _point2.ToString (CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Returns the segment as text, "System.Windows.Media.QuadraticBezierSegment:{Point1:{x,y}
		/// Point2:{x,y}}", the form <see cref="TryParse"/> reads.
		/// </summary>
		public override string ToString (string format, IFormatProvider provider)
		{
			if (string.IsNullOrEmpty (format))
				format = "{0}:{{Point1:{{{1}}} Point2:{{{2}}}}}";
			return string.Format (provider, format, GetType ().FullName, _point1.ToString (provider), _point2.ToString (provider));
		}
	}
}

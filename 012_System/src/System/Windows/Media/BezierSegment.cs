using System;
using System.Globalization;
using X11;

namespace System.Windows.Media
{
	/// <summary>
	/// A cubic Bézier curve from the current point through two control points to an end point.
	/// </summary>
	public sealed class BezierSegment : PathSegment, ICubicBezierPathSegment
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BezierSegment"/> class.
		/// </summary>
		/// <param name="point1">The first control point.</param>
		/// <param name="point2">The second control point.</param>
		/// <param name="point3">The end point.</param>
		/// <param name="isStroked">Whether the segment is drawn.</param>
		public BezierSegment (Point point1, Point point2, Point point3, bool isStroked)
		{
			_underlayingSegment = new X11CubicBezierPathSegment (point1, point2, point3);
			IsStroked = isStroked;
		}

		/// <summary>
		/// Gets the X11 segment.
		/// </summary>
		private X11CubicBezierPathSegment UnderlayingBezierPathSegment
		{
			get { return _underlayingSegment as X11CubicBezierPathSegment; }
		}

		/// <summary>
		/// Gets or sets the first control point.
		/// </summary>
		public Point Point1
		{
			get { return UnderlayingBezierPathSegment.Control1; }
			set { UnderlayingBezierPathSegment.Control1 = value; }
		}

		/// <summary>
		/// Gets or sets the second control point.
		/// </summary>
		public Point Point2
		{
			get { return UnderlayingBezierPathSegment.Control2; }
			set { UnderlayingBezierPathSegment.Control2 = value; }
		}

		/// <summary>
		/// Gets or sets the end point.
		/// </summary>
		public Point Point3
		{
			get { return UnderlayingBezierPathSegment.End; }
			set { UnderlayingBezierPathSegment.End = value; }
		}

		Point ICubicBezierPathSegment.Control1
		{
			get { return Point1; }
		}

		Point ICubicBezierPathSegment.Control2
		{
			get { return Point2; }
		}

		Point ICubicBezierPathSegment.End
		{
			get { return Point3; }
		}

		/// <summary>
		/// The points of a polyline that follows the curve within a tolerance.
		/// </summary>
		/// <param name="start">The start point of the curve (the current point).</param>
		/// <param name="tolerance">The largest distance of the polyline from the curve.</param>
		public Point[] FlattenedPathGeometryInterpolationPoints (Point start, double tolerance)
		{
			return UnderlayingBezierPathSegment.FlattenedPathGeometryInterpolationPoints (start, tolerance);
		}

		/// <summary>
		/// Reads a segment from the text <see cref="ToString(string, IFormatProvider)"/> writes,
		/// "System.Windows.Media.BezierSegment:{Point1:{x,y} Point2:{x,y} Point3:{x,y}}"; the type
		/// name wrapper may be missing.
		/// </summary>
		/// <param name="strSegment">The text.</param>
		/// <param name="segment">The segment read; null for "Empty" or no text.</param>
		/// <returns>True if every part of the text was read.</returns>
		public static bool TryParse (string strSegment, out BezierSegment segment)
		{
			segment = null;
			Point[] points;
			bool parsed = PathSegmentText.TryParsePoints (typeof (BezierSegment), strSegment, new string[] { "Point1", "Point2", "Point3" }, out points);
			if (points != null)
				segment = new BezierSegment (points[0], points[1], points[2], true);
			return parsed;
		}

		/// <summary>
		/// Returns the segment in the path markup syntax: "C x1,y1 x2,y2 x3,y3".
		/// </summary>
		public override string MarkupToken ()
		{
			return "C " + Point1.ToString (CultureInfo.InvariantCulture) + " " + Point2.ToString (CultureInfo.InvariantCulture) + " " +
			       Point3.ToString (CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Returns the segment as text, "System.Windows.Media.BezierSegment:{Point1:{x,y}
		/// Point2:{x,y} Point3:{x,y}}", the form <see cref="TryParse"/> reads.
		/// </summary>
		public override string ToString (string format, IFormatProvider provider)
		{
			if (string.IsNullOrEmpty (format))
				format = "{0}:{{Point1:{{{1}}} Point2:{{{2}}} Point3:{{{3}}}}}";
			return string.Format (provider, format, GetType ().FullName, Point1.ToString (provider), Point2.ToString (provider), Point3.ToString (provider));
		}
	}
}

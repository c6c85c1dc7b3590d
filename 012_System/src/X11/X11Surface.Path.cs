using System;
using System.Collections.Generic;
using System.Windows;

namespace X11
{
	// Drawing the outline of a path.
	public partial class X11Surface
	{
		/// <summary>The tolerance (in pixels) curves are flattened with for drawing.</summary>
		private const double CURVE_TOLERANCE = 0.25;

		/// <summary>
		/// Draw the outline of a path in a colour: each segment continues from the end of the one
		/// before (a move starts anew; an arc that starts elsewhere is joined by a line).
		/// </summary>
		/// <param name="gc">The graphics context; its foreground becomes the colour.</param>
		/// <param name="path">The segments.</param>
		/// <param name="color">The colour.</param>
		public void DrawPath (IntPtr gc, X11PathSegmentCollection path, TColor color)
		{
			if (path == null || path.Count == 0)
				return;

			SetForeground (gc, color);
			Point? current = null;
			foreach (IPathSegment segment in path)
			{
				if (segment is IMoveToPathSegment)
					current = (segment as IMoveToPathSegment).Point;
				else if (segment is ILineToPathSegment)
				{
					Point end = (segment as ILineToPathSegment).End;
					if (current.HasValue)
						DrawPolyline (gc, new Point[] { current.Value, end });
					current = end;
				}
				else if (segment is IArcPathSegment)
				{
					IArcPathSegment arc = segment as IArcPathSegment;
					Point center = arc.Center ();
					double radians = arc.StartAngle * Math.PI / 180;
					Point start = new Point (center.X + arc.Size.Width * Math.Cos (radians), center.Y - arc.Size.Height * Math.Sin (radians));
					if (current.HasValue)
						DrawPolyline (gc, new Point[] { current.Value, start });
					X11lib.XDrawArc (_display, _drawable, gc, (TInt)ToShort (center.X - arc.Size.Width), (TInt)ToShort (center.Y - arc.Size.Height),
					                 (TUint)Math.Max (0, (int)Math.Round (2 * arc.Size.Width)), (TUint)Math.Max (0, (int)Math.Round (2 * arc.Size.Height)),
					                 (TInt)(int)Math.Round (arc.StartAngle * 64), (TInt)(int)Math.Round (arc.RotationAngle * 64));
					current = arc.Point;
				}
				else if (segment is IPolyLinePathSegment)
				{
					List<Point> points = new List<Point> ((segment as IPolyLinePathSegment).PointList);
					if (points.Count == 0)
						continue;
					if (segment is X11PolyLinePathSegment && (segment as X11PolyLinePathSegment).Closed)
						points.Add (points[0]);
					if (current.HasValue)
						points.Insert (0, current.Value);
					DrawPolyline (gc, points.ToArray ());
					current = points[points.Count - 1];
				}
				else if (segment is ICubicBezierPathSegment)
				{
					ICubicBezierPathSegment curve = segment as ICubicBezierPathSegment;
					DrawPolyline (gc, curve.FlattenedPathGeometryInterpolationPoints (current ?? curve.Control1, CURVE_TOLERANCE));
					current = curve.End;
				}
				else if (segment is IQuadraticBezierPathSegment)
				{
					IQuadraticBezierPathSegment curve = segment as IQuadraticBezierPathSegment;
					DrawPolyline (gc, curve.FlattenedPathGeometryInterpolationPoints (current ?? curve.Control, CURVE_TOLERANCE));
					current = curve.End;
				}
			}
		}

		/// <summary>Draw connected lines in the current foreground.</summary>
		private void DrawPolyline (IntPtr gc, Point[] points)
		{
			X11lib.XDrawLines (_display, _drawable, gc, ToXPoints (points), (TInt)points.Length, X11lib.XCoordinateMode.CoordModeOrigin);
		}
	}
}

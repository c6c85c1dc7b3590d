using System;
using System.Windows;

namespace Mathematics
{
	/// <summary>
	/// Tests whether a point hits a polygon or a line.
	/// </summary>
	public static class HitTest
	{
		/// <summary>
		/// Whether a point lies inside a polygon (even-odd rule: a ray from the point crosses the
		/// outline an odd number of times). The polygon is closed from its last point back to its
		/// first.
		/// </summary>
		/// <param name="polygon">The corners of the polygon.</param>
		/// <param name="x">The X coordinate of the point.</param>
		/// <param name="y">The Y coordinate of the point.</param>
		public static bool PointInPolygon (Point[] polygon, double x, double y)
		{
			if (polygon == null || polygon.Length < 3)
				return false;

			bool inside = false;
			for (int i = 0, j = polygon.Length - 1; i < polygon.Length; j = i++)
			{
				// Count the edges that cross the horizontal ray to the right of the point.
				if ((polygon[i].Y > y) != (polygon[j].Y > y) &&
				    x < polygon[j].X + (y - polygon[j].Y) * (polygon[i].X - polygon[j].X) / (polygon[i].Y - polygon[j].Y))
					inside = !inside;
			}
			return inside;
		}

		/// <summary>
		/// Whether a point lies within a distance of a line segment.
		/// </summary>
		/// <param name="start">The start point of the segment.</param>
		/// <param name="end">The end point of the segment.</param>
		/// <param name="x">The X coordinate of the point.</param>
		/// <param name="y">The Y coordinate of the point.</param>
		/// <param name="tolerance">The largest distance that still hits.</param>
		public static bool PointOnLineSegment (Point start, Point end, double x, double y, double tolerance)
		{
			double dx = end.X - start.X;
			double dy = end.Y - start.Y;
			double lengthSquared = dx * dx + dy * dy;

			// The nearest point of the segment: the projection, clamped to the end points.
			double t = (lengthSquared > 0.0 ? ((x - start.X) * dx + (y - start.Y) * dy) / lengthSquared : 0.0);
			t = Math.Max (0.0, Math.Min (1.0, t));
			double nearestX = start.X + t * dx - x;
			double nearestY = start.Y + t * dy - y;

			return nearestX * nearestX + nearestY * nearestY <= tolerance * tolerance;
		}
	}
}

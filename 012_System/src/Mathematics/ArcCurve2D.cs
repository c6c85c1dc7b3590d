using System;
using System.Windows;

namespace Mathematics
{
	/// <summary>
	/// Flattens arcs of axis parallel ellipses into polylines. The angles are in radians; the point
	/// of the ellipse at the angle a is (centerX + radiusX * sin a, centerY + radiusY * cos a), so 0
	/// is at the bottom of the ellipse (6 o'clock on the screen), PI/2 at its right (3 o'clock) and
	/// PI at its top. The arc runs from the start angle to the end angle (counterclockwise on the
	/// screen while the end angle is the larger one).
	/// </summary>
	public static class ArcCurve2D
	{
		/// <summary>
		/// The largest distance (in pixels) of the polyline from the arc that
		/// <see cref="CalculateNumberOfResultPoints"/> plans for.
		/// </summary>
		public const double STANDARD_PRECISITION = 0.25;

		/// <summary>
		/// The number of points a polyline needs to follow an arc within <see cref="STANDARD_PRECISITION"/>
		/// (at least one line per eighth of a full turn).
		/// </summary>
		/// <param name="centerX">The X coordinate of the centre of the ellipse.</param>
		/// <param name="centerY">The Y coordinate of the centre of the ellipse.</param>
		/// <param name="radiusX">The horizontal radius.</param>
		/// <param name="radiusY">The vertical radius.</param>
		/// <param name="startAngle">The angle the arc starts at.</param>
		/// <param name="endAngle">The angle the arc ends at.</param>
		/// <param name="pie">True to close the arc to a pie: the centre is added before and after the arc.</param>
		/// <returns>The number of points, including the centre points of a pie.</returns>
		public static int CalculateNumberOfResultPoints (double centerX, double centerY, double radiusX, double radiusY,
		                                                 double startAngle, double endAngle, bool pie)
		{
			double radius = Math.Max (Math.Abs (radiusX), Math.Abs (radiusY));
			double sweep = Math.Abs (endAngle - startAngle);

			// A chord over the angle step d lies radius * (1 - cos (d / 2)) off the arc.
			int segments = (int)Math.Ceiling (sweep / (Math.PI / 4));
			if (radius > STANDARD_PRECISITION)
			{
				double step = 2.0 * Math.Acos (1.0 - STANDARD_PRECISITION / radius);
				segments = Math.Max (segments, (int)Math.Ceiling (sweep / step));
			}
			segments = Math.Max (1, segments);

			return segments + 1 + (pie ? 2 : 0);
		}

		/// <summary>
		/// Calculate the points of a polyline along an arc, at evenly spaced angles from the start to
		/// the end angle.
		/// </summary>
		/// <param name="centerX">The X coordinate of the centre of the ellipse.</param>
		/// <param name="centerY">The Y coordinate of the centre of the ellipse.</param>
		/// <param name="radiusX">The horizontal radius.</param>
		/// <param name="radiusY">The vertical radius.</param>
		/// <param name="startAngle">The angle the arc starts at.</param>
		/// <param name="endAngle">The angle the arc ends at.</param>
		/// <param name="pie">True to close the arc to a pie: the first and the last point are the centre.</param>
		/// <param name="numberOfPoints">The number of points to calculate (at least 2, or 4 for a pie).</param>
		/// <param name="result">Receives the points; it must hold at least <paramref name="numberOfPoints"/> points.</param>
		public static void CalculateInterpolationPoints (double centerX, double centerY, double radiusX, double radiusY,
		                                                 double startAngle, double endAngle, bool pie, int numberOfPoints, Point[] result)
		{
			int arcPoints = numberOfPoints - (pie ? 2 : 0);
			if (arcPoints < 2)
				throw new ArgumentOutOfRangeException ("numberOfPoints", "An arc needs at least 2 points (a pie 4).");
			if (result == null || result.Length < numberOfPoints)
				throw new ArgumentException ("The result must hold at least 'numberOfPoints' points.", "result");

			int index = 0;
			if (pie)
				result[index++] = new Point (centerX, centerY);
			for (int i = 0; i < arcPoints; ++i)
			{
				double angle = startAngle + (endAngle - startAngle) * i / (arcPoints - 1);
				result[index++] = new Point (centerX + radiusX * Math.Sin (angle), centerY + radiusY * Math.Cos (angle));
			}
			if (pie)
				result[index] = new Point (centerX, centerY);
		}
	}
}

using System;
using System.Windows;

namespace Mathematics
{
	/// <summary>
	/// Flattens Bézier curves of any degree (given by their control points, the first and the last
	/// being the end points) into polylines.
	/// </summary>
	public static class BezierCurve2D
	{
		/// <summary>
		/// The largest distance (in pixels) of the polyline from the curve that callers usually ask
		/// <see cref="CalculateNumberOfResultPoints"/> for.
		/// </summary>
		public const double STANDARD_PRECISITION = 0.25;

		/// <summary>
		/// The number of points a polyline through evenly spaced curve parameters needs to follow
		/// the curve within a distance: with m lines it stays within n (n - 1) / 8 * L / m² of a
		/// curve of degree n, L being the longest second difference of the control points.
		/// </summary>
		/// <param name="controlPoints">The control points (at least 2).</param>
		/// <param name="precision">The largest distance of the polyline from the curve.</param>
		/// <returns>The number of points (at least 2, at most 1001).</returns>
		public static int CalculateNumberOfResultPoints (Point[] controlPoints, double precision)
		{
			if (controlPoints == null || controlPoints.Length < 2)
				throw new ArgumentException ("A curve needs at least 2 control points.", "controlPoints");

			int degree = controlPoints.Length - 1;
			double longest = 0.0;
			for (int i = 0; i + 2 < controlPoints.Length; ++i)
			{
				double dx = controlPoints[i].X - 2 * controlPoints[i + 1].X + controlPoints[i + 2].X;
				double dy = controlPoints[i].Y - 2 * controlPoints[i + 1].Y + controlPoints[i + 2].Y;
				longest = Math.Max (longest, Math.Sqrt (dx * dx + dy * dy));
			}

			int lines = (int)Math.Ceiling (Math.Sqrt (degree * (degree - 1) / 8.0 * longest / Math.Max (precision, 1e-6)));
			return Math.Max (1, Math.Min (1000, lines)) + 1;
		}

		/// <summary>
		/// Calculate the points of the curve at evenly spaced parameters from 0 (the first control
		/// point) to 1 (the last control point).
		/// </summary>
		/// <param name="controlPoints">The control points (at least 2).</param>
		/// <param name="numberOfPoints">The number of points to calculate (at least 2).</param>
		/// <param name="result">Receives the points; it must hold at least <paramref name="numberOfPoints"/> points.</param>
		public static void CalculateInterpolationPoints (Point[] controlPoints, int numberOfPoints, Point[] result)
		{
			if (controlPoints == null || controlPoints.Length < 2)
				throw new ArgumentException ("A curve needs at least 2 control points.", "controlPoints");
			if (numberOfPoints < 2)
				throw new ArgumentOutOfRangeException ("numberOfPoints", "A curve needs at least 2 points.");
			if (result == null || result.Length < numberOfPoints)
				throw new ArgumentException ("The result must hold at least 'numberOfPoints' points.", "result");

			Point[] work = new Point[controlPoints.Length];
			for (int i = 0; i < numberOfPoints; ++i)
			{
				// de Casteljau: interpolate the control polygon down to one point.
				double t = (double)i / (numberOfPoints - 1);
				Array.Copy (controlPoints, work, controlPoints.Length);
				for (int level = controlPoints.Length - 1; level > 0; --level)
				{
					for (int j = 0; j < level; ++j)
						work[j] = new Point (work[j].X + (work[j + 1].X - work[j].X) * t, work[j].Y + (work[j + 1].Y - work[j].Y) * t);
				}
				result[i] = work[0];
			}
		}
	}
}

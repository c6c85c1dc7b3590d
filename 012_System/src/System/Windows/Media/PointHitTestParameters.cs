namespace System.Windows.Media
{
	/// <summary>
	/// The parameters of a hit test with a point.
	/// </summary>
	public class PointHitTestParameters : HitTestParameters
	{
		private Point _hitPoint;

		/// <summary>
		/// Initializes the parameters with the point to test.
		/// </summary>
		/// <param name="point">The point, in the coordinates of the visuals' hit test bounds.</param>
		public PointHitTestParameters (Point point)
		{
			_hitPoint = point;
		}

		/// <summary>
		/// Gets the point to test.
		/// </summary>
		public Point HitPoint {
			get { return _hitPoint; }
		}
	}
}

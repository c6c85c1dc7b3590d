namespace System.Windows.Media
{
	/// <summary>
	/// The result of a hit test with a point: the visual that was hit and the point.
	/// </summary>
	public class PointHitTestResult : HitTestResult
	{
		private Point _pointHit;

		/// <summary>
		/// Initializes the result.
		/// </summary>
		/// <param name="visualHit">The visual that was hit.</param>
		/// <param name="pointHit">The point that was tested.</param>
		public PointHitTestResult (Visual visualHit, Point pointHit) : base (visualHit)
		{
			_pointHit = pointHit;
		}

		/// <summary>
		/// Gets the point that was tested.
		/// </summary>
		public Point PointHit {
			get { return _pointHit; }
		}
	}
}

namespace System.Windows.Media
{
	/// <summary>
	/// The result of a hit test: the visual that was hit.
	/// </summary>
	public abstract class HitTestResult
	{
		private DependencyObject _visualHit;

		/// <summary>
		/// Initializes the result with the visual that was hit.
		/// </summary>
		internal HitTestResult (DependencyObject visualHit)
		{
			_visualHit = visualHit;
		}

		/// <summary>
		/// Gets the visual that was hit.
		/// </summary>
		public DependencyObject VisualHit {
			get { return _visualHit; }
		}
	}
}

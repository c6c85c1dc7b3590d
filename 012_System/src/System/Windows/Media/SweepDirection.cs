namespace System.Windows.Media
{
	/// <summary>
	/// The direction in which an elliptical arc is drawn.
	/// </summary>
	public enum SweepDirection
	{
		/// <summary>
		/// Against the clock.
		/// </summary>
		Counterclockwise,
		/// <summary>
		/// With the clock.
		/// </summary>
		Clockwise,
	}
}

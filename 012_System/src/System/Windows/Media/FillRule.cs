namespace System.Windows.Media
{
	/// <summary>
	/// How the interior of a figure that crosses itself is determined.
	/// </summary>
	public enum FillRule
	{
		/// <summary>
		/// A point is inside if a ray from it crosses the outline an odd number of times.
		/// </summary>
		EvenOdd,
		/// <summary>
		/// A point is inside if the outline winds around it a nonzero number of times.
		/// </summary>
		Nonzero,
	}
}

namespace System.Windows.Media
{
	/// <summary>
	/// The shape where two lines of an outline meet.
	/// </summary>
	public enum PenLineJoin
	{
		/// <summary>
		/// Sharp corners.
		/// </summary>
		Miter,
		/// <summary>
		/// Cut off corners.
		/// </summary>
		Bevel,
		/// <summary>
		/// Round corners.
		/// </summary>
		Round,
	}
}

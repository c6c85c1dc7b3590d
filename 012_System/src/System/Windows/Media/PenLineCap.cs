namespace System.Windows.Media
{
	/// <summary>
	/// The shape at the end of a line or dash. The numbers are those of X11's cap styles
	/// (X11lib.XGCCapStyle), because the shapes cast the value straight to it.
	/// </summary>
	public enum PenLineCap
	{
		/// <summary>
		/// The line ends square at its end point (X11 CapButt).
		/// </summary>
		Flat = 1,
		/// <summary>
		/// A half circle is drawn beyond the end point (X11 CapRound).
		/// </summary>
		Round = 2,
		/// <summary>
		/// A half square is drawn beyond the end point (X11 CapProjecting).
		/// </summary>
		Square = 3,
	}
}

namespace System.Windows
{
	/// <summary>
	/// The direction in which text and elements flow.
	/// </summary>
	public enum FlowDirection
	{
		/// <summary>
		/// From left to right.
		/// </summary>
		LeftToRight,
		/// <summary>
		/// From right to left.
		/// </summary>
		RightToLeft,
	}
}

namespace Xrw
{
	/// <summary>
	/// Defines how the text is aligned.
	/// </summary>
	public enum TextAlignment
	{
		/// <summary>
		/// Justify spreads a line across the full width, unlike the three edge or centre options.
		/// </summary>
		Left,
		Right,
		Center,
		Justify
	}
}

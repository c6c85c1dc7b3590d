namespace System.Windows
{
	/// <summary>
	/// Horizontal position of an element within the room its parent gives it.
	/// </summary>
	public enum HorizontalAlignment
	{
		/// <summary>
		/// At the left side.
		/// </summary>
		Left,
		/// <summary>
		/// In the middle.
		/// </summary>
		Center,
		/// <summary>
		/// At the right side.
		/// </summary>
		Right,
		/// <summary>
		/// Fills the whole width.
		/// </summary>
		Stretch,
	}
}

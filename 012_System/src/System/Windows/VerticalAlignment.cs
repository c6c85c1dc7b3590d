namespace System.Windows
{
	/// <summary>
	/// Vertical position of an element within the room its parent gives it.
	/// </summary>
	public enum VerticalAlignment
	{
		/// <summary>
		/// At the top.
		/// </summary>
		Top,
		/// <summary>
		/// In the middle.
		/// </summary>
		Center,
		/// <summary>
		/// At the bottom.
		/// </summary>
		Bottom,
		/// <summary>
		/// Fills the whole height.
		/// </summary>
		Stretch,
	}
}

namespace System.Windows.Controls
{
	/// <summary>
	/// The side of a dock panel a child is docked to.
	/// </summary>
	public enum DockStyle
	{
		/// <summary>
		/// Docked to the left side.
		/// </summary>
		Left,
		/// <summary>
		/// Docked to the top side.
		/// </summary>
		Top,
		/// <summary>
		/// Docked to the right side.
		/// </summary>
		Right,
		/// <summary>
		/// Docked to the bottom side.
		/// </summary>
		Bottom,
		/// <summary>
		/// Fills the room the other children leave.
		/// </summary>
		Fill,
	}
}

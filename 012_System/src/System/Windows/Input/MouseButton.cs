namespace System.Windows.Input
{
	/// <summary>
	/// The buttons of a mouse.
	/// </summary>
	public enum MouseButton
	{
		/// <summary>
		/// The left button (X11 button 1).
		/// </summary>
		Left,
		/// <summary>
		/// The middle button (X11 button 2).
		/// </summary>
		Middle,
		/// <summary>
		/// The right button (X11 button 3).
		/// </summary>
		Right,
		/// <summary>
		/// The first extended button.
		/// </summary>
		XButton1,
		/// <summary>
		/// The second extended button.
		/// </summary>
		XButton2,
	}
}

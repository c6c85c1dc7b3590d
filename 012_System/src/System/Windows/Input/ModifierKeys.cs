using System;

namespace System.Windows.Input
{
	/// <summary>
	/// The modifier keys held down together with a key.
	/// </summary>
	[Flags]
	public enum ModifierKeys
	{
		/// <summary>
		/// No modifier.
		/// </summary>
		None = 0,
		/// <summary>
		/// The Alt key.
		/// </summary>
		Alt = 1,
		/// <summary>
		/// The Shift key.
		/// </summary>
		Shift = 4,
	}
}

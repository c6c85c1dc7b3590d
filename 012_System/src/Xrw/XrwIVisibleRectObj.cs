using System;
using X11;
using X11.Text;

namespace Xrw
{
	/// <summary>
	/// An enumeration to control the visibilty of a Xrw widget
	/// </summary>
	public enum Visibility
	{
		/// <summary>
		/// Will be visible
		/// </summary>
		Visible	= 0,
		/// <summary>
		/// Will be there, but not visible; will interact with transparent background
		/// </summary>
		Hidden	= 1,
		/// <summary>
		/// Will not be there, but will potentially interact; when shown, it will be shown
		/// at the same place
		/// </summary>
		Collapsed= 2
	}

	/// <summary>
	/// Gives drawing code the surface and graphics context a visible widget paints through.
	/// </summary>
	public interface XrwIVisibleRectObj
	{
		X11Surface Surface { get; }

		/// <summary>
		/// Held as a raw pointer, so this interface does not own or release it.
		/// </summary>
		IntPtr GC { get;}
	}
}

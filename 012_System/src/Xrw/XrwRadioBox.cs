using System;
using X11;

using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Xrw
{
	/// <summary>
	/// A box for radio buttons: at most one of its radio buttons is on; switching one on switches
	/// the others off. It lays out its children as a box does.
	/// </summary>
	public class XrwRadioBox : XrwBox
	{
		#region Construction

		/// <summary>
		/// Create a horizontal radio box.
		/// </summary>
		/// <param name="parent">The parent widget.</param>
		/// <param name="hasOwnWindow">True for a widget with a window of its own, false for a gadget drawn in its parent's window.</param>
		/// <param name="assignedPosition">The initial position, in the coordinates of the window the widget is drawn in.</param>
		/// <param name="assignedSize">The initial size, (-1, -1) if the parent's layout assigns it later.</param>
		public XrwRadioBox (XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Size assignedSize)
			: base (parent, hasOwnWindow, ref assignedPosition, ref assignedSize)
		{
		}

		/// <summary>Create a horizontal radio box gadget (drawn in its parent's window).</summary>
		/// <param name="parent">The parent widget.</param>
		public static XrwRadioBox NewHRadioBoxGadget (XrwCore parent)
		{
			Point position = new Point (0, 0);
			Size size = new Size (-1, -1);
			return new XrwRadioBox (parent, false, ref position, ref size);
		}

		#endregion

		#region Exclusivity

		/// <summary>A radio button of the box has been switched on: switch the others off.</summary>
		/// <param name="radio">The radio button switched on.</param>
		internal void SwitchOthersOff (XrwRadio radio)
		{
			foreach (XrwICompositeChildWrapper wrapper in _children)
			{
				XrwRadio other = CoreOf (wrapper) as XrwRadio;
				if (other != null && other != radio)
					other.Switch (false);
			}
		}

		#endregion
	}
}

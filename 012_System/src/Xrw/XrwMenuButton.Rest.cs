using System.Drawing;
using X11;

namespace Xrw
	{
	public partial class XrwMenuButton
		{
		//--------------------------------------------------------------------------------------

		/// <summary>
		/// Constructor <c>XrwMenuButton</c> creates the button; the factory
		/// <c>NewMenuButtonWidget</c> adds its menu and its default event handlers.
		/// </summary>
		/// <param name="parent">
		/// The <c>parent</c> is the widget for which the <c>XrwMenuButton</c> is a child.
		/// </param>
		/// <param name="hasOwnWindow">
		/// Specify <c>true</c> for a widget with a window of its own, <c>false</c> for a gadget.
		/// </param>
		/// <param name="assignedPosition">
		/// The initial position, in the coordinates of the window the widget is drawn in.
		/// </param>
		/// <param name="assignedSize">
		/// The initial size, (-1, -1) if the parent's layout assigns it later.
		/// </param>
		/// <param name="label">
		/// The <c>label</c> optional text string used as a mnemonic for the widget.
		/// </param>
		/// <param name="leftBitmap">
		/// An optional graphic which will be displayed on the left side of the widget.
		/// </param>
		/// <param name="leftShared">
		/// Specify <c>true</c> if the assigned left graphic is a shared/static graphic.
		/// </param>
		/// <param name="rightBitmap">
		/// An optional graphic which will be displayed on the right side of the widget.
		/// </param>
		/// <param name="rightShared">
		/// Specify <c>true</c> if the assigned right graphic is a shared/static graphic.
		/// </param>
		public XrwMenuButton (XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Size assignedSize,
			string label, X11Graphic leftBitmap, bool leftShared, X11Graphic rightBitmap, bool rightShared)
			: base (parent, hasOwnWindow, ref assignedPosition, ref assignedSize,
				label, leftBitmap, leftShared, rightBitmap, rightShared)
			{
			}	// End XrwMenuButton

		}	// XrwMenuButton
	}	// Xrw

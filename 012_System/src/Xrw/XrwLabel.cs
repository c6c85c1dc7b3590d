using System;
using X11;

using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Xrw
{
	/// <summary>
	/// A static label: a text of one or more lines with optional bitmaps at its left and right,
	/// drawn in the static look of the theme.
	/// </summary>
	public class XrwLabel : XrwLabelBase
	{
		#region Construction

		/// <summary>
		/// Create a label.
		/// </summary>
		/// <param name="parent">The parent widget.</param>
		/// <param name="hasOwnWindow">True for a widget with a window of its own, false for a gadget drawn in its parent's window.</param>
		/// <param name="assignedPosition">The initial position, in the coordinates of the window the widget is drawn in.</param>
		/// <param name="assignedSize">The initial size, (-1, -1) if the parent's layout assigns it later.</param>
		/// <param name="label">The label text; line breaks ("\n") separate its lines.</param>
		/// <param name="leftBitmap">The bitmap at the left of the text, null for none.</param>
		/// <param name="leftShared">True if the left bitmap is shared (the label does not dispose it).</param>
		/// <param name="rightBitmap">The bitmap at the right of the text, null for none.</param>
		/// <param name="rightShared">True if the right bitmap is shared (the label does not dispose it).</param>
		public XrwLabel (XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Size assignedSize, string label,
		                 X11Graphic leftBitmap, bool leftShared, X11Graphic rightBitmap, bool rightShared)
			: base (parent, hasOwnWindow, ref assignedPosition, ref assignedSize, label, leftBitmap, leftShared, rightBitmap, rightShared)
		{
		}

		/// <summary>Create a label gadget (drawn in its parent's window) without bitmaps; the parent's layout sizes it.</summary>
		/// <param name="parent">The parent widget.</param>
		/// <param name="label">The label text; line breaks ("\n") separate its lines.</param>
		public static XrwLabel NewLabelGadget (XrwCore parent, string label)
		{
			return NewLabelGadget (parent, label, null, false, null, false);
		}

		/// <summary>Create a label gadget (drawn in its parent's window); the parent's layout sizes it.</summary>
		/// <param name="parent">The parent widget.</param>
		/// <param name="label">The label text; line breaks ("\n") separate its lines.</param>
		/// <param name="leftBitmap">The bitmap at the left of the text, null for none.</param>
		/// <param name="leftShared">True if the left bitmap is shared (the label does not dispose it).</param>
		/// <param name="rightBitmap">The bitmap at the right of the text, null for none.</param>
		/// <param name="rightShared">True if the right bitmap is shared (the label does not dispose it).</param>
		public static XrwLabel NewLabelGadget (XrwCore parent, string label, X11Graphic leftBitmap, bool leftShared,
		                                       X11Graphic rightBitmap, bool rightShared)
		{
			Point position = new Point (0, 0);
			Size size = new Size (-1, -1);
			return new XrwLabel (parent, false, ref position, ref size, label, leftBitmap, leftShared, rightBitmap, rightShared);
		}

		/// <summary>Create a label widget (with a window of its own); the parent's layout sizes it.</summary>
		/// <param name="parent">The parent widget.</param>
		/// <param name="label">The label text; line breaks ("\n") separate its lines.</param>
		/// <param name="leftBitmap">The bitmap at the left of the text, null for none.</param>
		/// <param name="leftShared">True if the left bitmap is shared (the label does not dispose it).</param>
		/// <param name="rightBitmap">The bitmap at the right of the text, null for none.</param>
		/// <param name="rightShared">True if the right bitmap is shared (the label does not dispose it).</param>
		public static XrwLabel NewLabelWidget (XrwCore parent, string label, X11Graphic leftBitmap, bool leftShared,
		                                       X11Graphic rightBitmap, bool rightShared)
		{
			Point position = new Point (0, 0);
			Size size = new Size (-1, -1);
			return new XrwLabel (parent, true, ref position, ref size, label, leftBitmap, leftShared, rightBitmap, rightShared);
		}

		/// <summary>Create a label widget (with a window of its own) with the indicated space between its bitmaps and its text.</summary>
		/// <param name="parent">The parent widget.</param>
		/// <param name="space">The space between the bitmaps and the text, and above and below the content, in pixels.</param>
		/// <param name="label">The label text; line breaks ("\n") separate its lines.</param>
		/// <param name="leftBitmap">The bitmap at the left of the text, null for none.</param>
		/// <param name="leftShared">True if the left bitmap is shared (the label does not dispose it).</param>
		/// <param name="rightBitmap">The bitmap at the right of the text, null for none.</param>
		/// <param name="rightShared">True if the right bitmap is shared (the label does not dispose it).</param>
		public static XrwLabel NewLabelWidget (XrwCore parent, int space, string label, X11Graphic leftBitmap, bool leftShared,
		                                       X11Graphic rightBitmap, bool rightShared)
		{
			XrwLabel result = NewLabelWidget (parent, label, leftBitmap, leftShared, rightBitmap, rightShared);
			result._space = Math.Max (0, space);
			return result;
		}

		#endregion

		#region Look

		/// <summary>
		/// Let the parent's background show through: a gadget leaves the background as its parent
		/// has drawn it; a widget with a window of its own fills it with its parent's background.
		/// </summary>
		public void SetBackgroundTransparent ()
		{
			if (_hasOwnWindow)
			{
				if (_parent != null)
				{
					BackgroundBrush = _parent.BackgroundBrush;
					FocusedBackgroundBrush = _parent.BackgroundBrush;
					X11lib.XSetWindowBackground (_display, _window, _parent.BackgroundColorDark.P);
				}
			}
			else
			{
				_backgroundTransparent = true;
			}
			InvokeRedraw ();
		}

		#endregion
	}
}

using System;
using X11;
using X11.Text;

using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Xrw
{
	/// <summary>
	/// A menu entry (simple menu entry): a gadget with a label and optional bitmaps, left aligned,
	/// without frame. It is highlighted while it is focused (the menu focuses the entry under the
	/// pointer) and drawn in the selection colour while it is selected (the current choice of a
	/// combo box). A mouse button released on it raises its 'ButtonRelease'.
	/// </summary>
	public class XrwSme : XrwLabelBase
	{
		#region Fields

		/// <summary>Whether the entry is the current choice.</summary>
		protected bool _selected = false;

		#endregion

		#region Construction

		/// <summary>
		/// Create a menu entry.
		/// </summary>
		/// <param name="parent">The menu (or other container) the entry belongs to.</param>
		/// <param name="hasOwnWindow">True for an entry with a window of its own, false for a gadget drawn in its parent's window.</param>
		/// <param name="assignedPosition">The initial position, in the coordinates of the window the entry is drawn in.</param>
		/// <param name="assignedSize">The initial size, (-1, -1) if the parent's layout assigns it later.</param>
		/// <param name="label">The label text; line breaks ("\n") separate its lines.</param>
		/// <param name="leftBitmap">The bitmap at the left of the text, null for none.</param>
		/// <param name="leftShared">True if the left bitmap is shared (the entry does not dispose it).</param>
		/// <param name="rightBitmap">The bitmap at the right of the text, null for none.</param>
		/// <param name="rightShared">True if the right bitmap is shared (the entry does not dispose it).</param>
		public XrwSme (XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Size assignedSize, string label,
		               X11Graphic leftBitmap, bool leftShared, X11Graphic rightBitmap, bool rightShared)
			: base (parent, hasOwnWindow, ref assignedPosition, ref assignedSize, label, leftBitmap, leftShared, rightBitmap, rightShared)
		{
			_frameType = TFrameTypeExt.None;
			AttributeStore.FrameWidth = 0;
			_horzTextAlign = 0.0f;
			_focusedBackgroundColorLight = AllocateClosestColor (XrwTheme.InteractiveFocusedBackgroundColorLight);
			_focusedBackgroundColorMedium = AllocateClosestColor (XrwTheme.InteractiveFocusedBackgroundColorMedium);
			_focusedBackgroundColorDark = AllocateClosestColor (XrwTheme.InteractiveFocusedBackgroundColorDark);
		}

		/// <summary>Create a menu entry gadget without bitmaps.</summary>
		/// <param name="parent">The menu the entry belongs to.</param>
		/// <param name="label">The label text.</param>
		public static XrwSme NewSmeGadget (XrwCore parent, string label)
		{
			return NewSmeGadget (parent, label, null, false, null, false);
		}

		/// <summary>Create a menu entry gadget with a bitmap at its left.</summary>
		/// <param name="parent">The menu the entry belongs to.</param>
		/// <param name="label">The label text.</param>
		/// <param name="leftBitmap">The bitmap at the left of the text, null for none.</param>
		/// <param name="leftShared">True if the left bitmap is shared (the entry does not dispose it).</param>
		public static XrwSme NewSmeGadget (XrwCore parent, string label, X11Graphic leftBitmap, bool leftShared)
		{
			return NewSmeGadget (parent, label, leftBitmap, leftShared, null, false);
		}

		/// <summary>Create a menu entry gadget (drawn in the menu's window); the menu's layout sizes it.</summary>
		/// <param name="parent">The menu the entry belongs to.</param>
		/// <param name="label">The label text.</param>
		/// <param name="leftBitmap">The bitmap at the left of the text, null for none.</param>
		/// <param name="leftShared">True if the left bitmap is shared (the entry does not dispose it).</param>
		/// <param name="rightBitmap">The bitmap at the right of the text, null for none.</param>
		/// <param name="rightShared">True if the right bitmap is shared (the entry does not dispose it).</param>
		public static XrwSme NewSmeGadget (XrwCore parent, string label, X11Graphic leftBitmap, bool leftShared,
		                                   X11Graphic rightBitmap, bool rightShared)
		{
			Point position = new Point (0, 0);
			Size size = new Size (-1, -1);
			return new XrwSme (parent, false, ref position, ref size, label, leftBitmap, leftShared, rightBitmap, rightShared);
		}

		#endregion

		#region Properties

		/// <summary>Whether the entry is highlighted (the pointer is on it); a change redraws it.</summary>
		public new bool Focused
		{
			get { return _focused; }
			set
			{
				if (_focused == value)
					return;
				_focused = value;
				InvokeRedraw ();
			}
		}

		/// <summary>Whether the entry is the current choice; a change redraws it.</summary>
		public bool Selected
		{
			get { return _selected; }
			set
			{
				if (_selected == value)
					return;
				_selected = value;
				InvokeRedraw ();
			}
		}

		/// <summary>The lines of the label text.</summary>
		public StyleText Lines
		{
			get { return _label; }
		}

		#endregion

		#region Redraw

		/// <summary>
		/// The brush to fill the background with now: the selection colours while selected (the
		/// focused one while also highlighted), the highlight while focused, else the normal one.
		/// </summary>
		protected override X11BrushInfo CurrentBackgroundBrush
		{
			get
			{
				if (_selected && _sensitive)
					return (_focused ? InteractiveCollectionItemFocusedSelectedBackgroundBrush : InteractiveCollectionItemSelectedBackgroundBrush);
				return base.CurrentBackgroundBrush;
			}
		}

		#endregion
	}
}

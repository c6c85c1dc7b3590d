using System;
using System.Collections.Generic;
using System.Windows;
using X11;

using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using Size = System.Drawing.Size;

namespace Xrw
{
	/// <summary>
	/// A popup menu: a popup shell holding menu entries (<see cref="XrwSme"/>) in a column, each
	/// as wide as the menu. While it is shown it takes the pointer: the entry under the pointer is
	/// highlighted, a mouse button released on an entry raises the entry's 'ButtonRelease' and
	/// closes the menu, a mouse button pressed outside the menu closes it.
	/// </summary>
	public class XrwSimpleMenu : XrwOverrideShell
	{
		#region Fields

		/// <summary>The vertical spacing between the entries, in pixels.</summary>
		protected int _vertSpacing = 0;

		/// <summary>Whether the menus that scroll their entries always show their navigators.</summary>
		protected bool _forceNavigators = false;

		/// <summary>When the menu was closed last: milliseconds since the start of the month (0: never).</summary>
		private ulong _unrealizeTimeStamp = 0;

		/// <summary>Whether the pointer has been moved into the menu since it has been shown.</summary>
		private bool _pointerVisited = false;

		#endregion

		#region Construction

		/// <summary>
		/// Create a popup menu (hidden).
		/// </summary>
		/// <param name="parent">The widget the menu belongs to.</param>
		/// <param name="assignedPosition">The position of the menu on the screen.</param>
		/// <param name="assignedSize">The size of the menu; (-1, -1) until it is assigned.</param>
		public XrwSimpleMenu (XrwCore parent, ref Point assignedPosition, ref Size assignedSize)
			: base (parent, ref assignedPosition, ref assignedSize)
		{
			_frameType = TFrameTypeExt.Raised;
			AttributeStore.FrameWidth = 1;
		}

		/// <summary>Create a popup menu (hidden) with the default event handlers.</summary>
		/// <param name="parent">The widget the menu belongs to.</param>
		/// <param name="assignedPosition">The position of the menu on the screen.</param>
		/// <param name="assignedSize">The size of the menu; (-1, -1) until it is assigned.</param>
		public static XrwSimpleMenu NewSimpleMenu (XrwCore parent, ref Point assignedPosition, ref Size assignedSize)
		{
			XrwSimpleMenu menu = new XrwSimpleMenu (parent, ref assignedPosition, ref assignedSize);
			RegisterDefaultEvents (menu);
			return menu;
		}

		/// <summary>
		/// Register the default handlers of a menu: the highlight follows the pointer, a press
		/// outside closes it, and so do the loss of the keyboard focus and a client message to
		/// the widget it belongs to.
		/// </summary>
		/// <param name="menu">The menu.</param>
		protected static void RegisterDefaultEvents (XrwSimpleMenu menu)
		{
			menu.FocusInForX11Shell += menu.HandleFocusInForX11ShellDefault;
			menu.FocusOutForX11Unreliable += menu.HandleFocusOutForX11UnreliableDefault;
			menu.Motion += menu.HandleMotionDefault;
			menu.ButtonPress += menu.HandleButtonPressDefault;
			menu.ButtonRelease += menu.HandleButtonReleaseDefault;
			if (menu.Parent != null)
				menu.Parent.ClientMessage += menu.HandleParentRoutedClientMessage;
		}

		#endregion

		#region Destruction

		/// <summary>Give the pointer back and stop listening to the parent, then dispose the menu.</summary>
		/// <param name="disposing">True to release the managed resources as well.</param>
		protected override void DisposeByParent (bool disposing)
		{
			if (!_disposed)
			{
				if (_realized && _display != IntPtr.Zero)
					X11lib.XUngrabPointer (_display, (TUlong)0);
				if (_parent != null)
					_parent.ClientMessage -= HandleParentRoutedClientMessage;
				base.DisposeByParent (true);
				_disposed = true;
			}
		}

		#endregion

		#region Properties

		/// <summary>The vertical spacing between the entries, in pixels (not negative).</summary>
		public int VertSpacing
		{
			get { return _vertSpacing; }
			set { _vertSpacing = Math.Max (0, value); }
		}

		/// <summary>When the menu was closed last: milliseconds since the start of the month (0: never).</summary>
		public ulong UnrealizeTimeStamp
		{
			get { return _unrealizeTimeStamp; }
		}

		#endregion

		#region Children

		/// <summary>
		/// Insert an entry: a menu entry closes the menu when a mouse button is released on it
		/// (after its own handlers registered so far).
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="childWrapper">The entry.</param>
		public override void InsertChild (int index, XrwICompositeChildWrapper childWrapper)
		{
			base.InsertChild (index, childWrapper);
			XrwSme entry = CoreOf (childWrapper) as XrwSme;
			if (entry != null && HasChild (childWrapper))
				entry.ButtonRelease += HandleChildButtonReleaseDefault;
		}

		/// <summary>Remove an entry (it no longer closes the menu).</summary>
		/// <param name="childWrapper">The entry.</param>
		public override void RemoveChild (XrwICompositeChildWrapper childWrapper)
		{
			XrwSme entry = CoreOf (childWrapper) as XrwSme;
			if (entry != null)
				entry.ButtonRelease -= HandleChildButtonReleaseDefault;
			base.RemoveChild (childWrapper);
		}

		#endregion

		#region Layout

		/// <summary>The size of a column of entries of the indicated sizes, plus spacing, margin, border and frame.</summary>
		private Size ColumnSize (List<Size> childSizes)
		{
			Size content = new Size (0, 0);
			for (int i = 0; i < childSizes.Count; i++)
			{
				content.Width = Math.Max (content.Width, childSizes[i].Width);
				content.Height += childSizes[i].Height + (i > 0 ? _vertSpacing : 0);
			}
			return ApplyFixedSize (DecorationSize (content));
		}

		/// <summary>The smallest size: the minimum sizes of the entries in a column.</summary>
		public override Size MinimumSize ()
		{
			return ColumnSize (LaidOutChildren ().ConvertAll (child => child.MinimumSize ()));
		}

		/// <summary>The preferred size: the preferred sizes of the entries in a column, at least the minimum size.</summary>
		/// <param name="availableSize">The available size; NaN dimensions are unlimited.</param>
		public override Size PreferredSize (System.Windows.Size availableSize)
		{
			return NotBelowMinimumSize (ColumnSize (LaidOutChildren ().ConvertAll (child => child.PreferredSize (availableSize))));
		}

		/// <summary>
		/// Lay out the entries in a column from the top of the menu's window, each in its preferred
		/// height and in the whole width within margin, border and frame.
		/// </summary>
		/// <param name="assignedPosition">Unused: the entries are laid out in the menu's own window, from (0, 0).</param>
		/// <param name="availableSize">The size of the menu.</param>
		public override void CalculateChildLayout (Point assignedPosition, Size availableSize)
		{
			Rectangle inner = InnerArea (new Point (0, 0), availableSize);
			int width = inner.Width;
			Point position = inner.Location;

			foreach (XrwCore child in LaidOutChildren ())
			{
				Size preferred = child.PreferredSize (SizeExtension.NanSize ());
				GeometryManagerAccess.SetAssignedGeometry (child, position, new Size (width, preferred.Height));
				position.Y += preferred.Height + _vertSpacing;
			}
		}

		#endregion

		#region Realization

		/// <summary>
		/// Show the menu (nothing highlighted) and take the pointer: every pointer event goes to
		/// the menu until it is closed.
		/// </summary>
		public override void Realize ()
		{
			if (_realized)
				return;

			_pointerVisited = false;
			foreach (XrwICompositeChildWrapper wrapper in _children)
			{
				XrwSme entry = CoreOf (wrapper) as XrwSme;
				if (entry != null)
					entry.Focused = false;
			}
			base.Realize ();
			X11lib.XGrabPointer (_display, _window, TBoolean.False,
			                     XEventMask.ButtonPressMask | XEventMask.ButtonReleaseMask | XEventMask.PointerMotionMask |
			                     XEventMask.EnterWindowMask | XEventMask.LeaveWindowMask,
			                     X11lib.XGrabMode.GrabModeAsync, X11lib.XGrabMode.GrabModeAsync, IntPtr.Zero, IntPtr.Zero, (TUlong)0);
			X11lib.XFlush (_display);
		}

		/// <summary>Close the menu: give the pointer back, hide the menu and note the time.</summary>
		public override void Unrealize ()
		{
			if (!_realized)
				return;

			X11lib.XUngrabPointer (_display, (TUlong)0);
			base.Unrealize ();
			// On the scale the menu's callers compare it with, not that of the timers.
			DateTime now = DateTime.Now;
			_unrealizeTimeStamp = (ulong)(now.Millisecond + now.Second * 1000 + now.Minute * 60000 + now.Hour * 3600000) + (ulong)now.Day * 86400000;
		}

		#endregion

		#region Event handlers

		/// <summary>Whether a position (in the menu's window) lies within the menu.</summary>
		private bool Contains (int x, int y)
		{
			return x >= 0 && y >= 0 && x < _assignedSize.Width && y < _assignedSize.Height;
		}

		/// <summary>The menu's window has got the keyboard focus: it is redrawn.</summary>
		protected void HandleFocusInForX11ShellDefault (XrwRectObj source, XrwFocusChangeEvent e)
		{
			InvokeRedraw ();
			e.Result = 1;
		}

		/// <summary>The menu's window has lost the keyboard focus: the menu closes.</summary>
		protected void HandleFocusOutForX11UnreliableDefault (XrwRectObj source, XrwFocusChangeEvent e)
		{
			Unrealize ();
			e.Result = 1;
		}

		/// <summary>The pointer has moved: the sensitive entry under it is highlighted, the others not.</summary>
		protected void HandleMotionDefault (XrwRectObj source, XrwMotionEvent e)
		{
			int x = e.Event.x;
			int y = e.Event.y;
			if (Contains (x, y))
				_pointerVisited = true;

			FocusEntriesAt (_children, x, y);
			e.Result = 1;
		}

		/// <summary>Highlight the shown, sensitive entry among some children that lies under a position, and no other entry.</summary>
		/// <param name="children">The children.</param>
		/// <param name="x">The x coordinate within the menu's window.</param>
		/// <param name="y">The y coordinate within the menu's window.</param>
		protected static void FocusEntriesAt (IEnumerable<XrwICompositeChildWrapper> children, int x, int y)
		{
			foreach (XrwICompositeChildWrapper wrapper in children)
			{
				XrwSme entry = CoreOf (wrapper) as XrwSme;
				if (entry == null)
					continue;
				Rectangle area = new Rectangle (entry.AssignedPosition, entry.AssignedSize);
				entry.Focused = entry.IsRealized && entry.Sensitive && area.Contains (x, y);
			}
		}

		/// <summary>A mouse button has been pressed: outside the menu it closes the menu.</summary>
		protected void HandleButtonPressDefault (XrwRectObj source, XrwButtonEvent e)
		{
			if (!Contains (e.Event.x, e.Event.y))
				Unrealize ();
			e.Result = 1;
		}

		/// <summary>
		/// A mouse button has been released on no entry: outside the menu, after the pointer has
		/// been in the menu, it closes the menu (the release that follows the press opening the
		/// menu keeps it open).
		/// </summary>
		protected void HandleButtonReleaseDefault (XrwRectObj source, XrwButtonEvent e)
		{
			if (_pointerVisited && !Contains (e.Event.x, e.Event.y))
				Unrealize ();
			e.Result = 1;
		}

		/// <summary>
		/// A client message has come to the widget the menu belongs to (for instance its shell is
		/// closed or its content changed): a shown menu closes. The message goes on to the others.
		/// </summary>
		protected void HandleParentRoutedClientMessage (XrwRectObj source, XrwClientMessageEvent e)
		{
			if (_realized)
				Unrealize ();
		}

		/// <summary>A mouse button has been released on an entry: the menu closes.</summary>
		public void HandleChildButtonReleaseDefault (XrwRectObj source, XrwButtonEvent e)
		{
			Unrealize ();
			e.Result = 1;
		}

		#endregion
	}
}

using System;
using System.Windows;
using X11;

using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using Size = System.Drawing.Size;

namespace Xrw
{
	/// <summary>
	/// A top-level widget: a composite with a window that is a child of the screen's root window.
	/// It sizes its children to itself, follows the size the window manager (or the user) gives its
	/// window, and reports the keyboard focus of its window. Override-redirect shells (popups the
	/// window manager does not handle) say so through <see cref="OverrideRedirect"/>.
	/// </summary>
	public class XrwShell : XrwComposite
	{
		/// <summary>The events the window of every shell reports.</summary>
		protected const XEventMask SHELL_EVENT_MASK =
			WIDGET_EVENT_MASK | XEventMask.StructureNotifyMask | XEventMask.FocusChangeMask | XEventMask.PropertyChangeMask;

		/// <summary>Whether the window of the shell has the keyboard focus.</summary>
		protected bool _hasFocus = false;

		/// <summary>
		/// Create a shell and its top-level window (unmapped).
		/// </summary>
		/// <param name="parent">The widget the shell belongs to (the application shell has none).</param>
		/// <param name="assignedPosition">The position of the window on the screen.</param>
		/// <param name="assignedSize">The size of the window; (-1, -1) until it is assigned.</param>
		public XrwShell (XrwCore parent, ref Point assignedPosition, ref Size assignedSize)
			: base (parent, true, ref assignedPosition, ref assignedSize)
		{
		}

		#region Window

		/// <summary>
		/// Whether the window bypasses the window manager (popups: menus, tool tips, cell editors).
		/// False for the shells the window manager decorates; the override shells return true.
		/// </summary>
		protected virtual bool OverrideRedirect
		{
			get { return false; }
		}

		/// <summary>
		/// Create the top-level window: a child of the root window at the assigned position,
		/// reporting the widget events, its size changes and its keyboard focus.
		/// </summary>
		/// <param name="parent">The widget the shell belongs to (unused: the window is top-level).</param>
		/// <returns>The window.</returns>
		protected override IntPtr CreateWindow (XrwCore parent)
		{
			IntPtr window = CreateSimpleWindow (X11lib.XRootWindow (_display, _screenNumber), SHELL_EVENT_MASK);
			if (window != IntPtr.Zero && OverrideRedirect)
			{
				X11lib.XSetWindowAttributes attributes = new X11lib.XSetWindowAttributes ();
				attributes.override_redirect = TBoolean.True;
				X11lib.XChangeWindowAttributes (_display, window, X11lib.XWindowAttributeMask.CWOverrideRedirect, ref attributes);
			}
			return window;
		}

		/// <summary>
		/// The parent of a shell: the widget it belongs to. The window stays a top-level window.
		/// </summary>
		public override XrwCore Parent
		{
			get { return _parent; }
			set { _parent = value; }
		}

		/// <summary>Whether the window of the shell has the keyboard focus.</summary>
		public bool HasFocus
		{
			get { return _hasFocus; }
		}

		#endregion

		#region Layout

		/// <summary>
		/// Lay out the children: every visible child gets the whole area within margin, border and
		/// frame of the shell's window (but never less than its minimum size).
		/// </summary>
		/// <param name="assignedPosition">Unused: the children are laid out in the shell's own window, from (0, 0).</param>
		/// <param name="availableSize">The size of the shell.</param>
		public override void CalculateChildLayout (Point assignedPosition, Size availableSize)
		{
			Rectangle inner = InnerArea (new Point (0, 0), availableSize);
			foreach (XrwCore child in LaidOutChildren ())
			{
				Size minimum = child.MinimumSize ();
				GeometryManagerAccess.SetAssignedGeometry (child, inner.Location,
				                                           new Size (Math.Max (inner.Width, minimum.Width), Math.Max (inner.Height, minimum.Height)));
			}
			// The widgets of the XAML elements in a panel without widget keep the place it arranged them at.
			if (_xamlWrapper != null)
				_xamlWrapper.XrwPlaceArrangedWidgets ();
		}

		/// <summary>
		/// The window got a new size (from the window manager or the user): take it over and lay out
		/// the children anew.
		/// </summary>
		/// <param name="configureEvent">The ConfigureNotify event of the window.</param>
		internal virtual void OnConfigure (ref XConfigureEvent configureEvent)
		{
			Size size = new Size (configureEvent.width, configureEvent.height);
			if (size == _assignedSize.ToSize () || size.Width < 1 || size.Height < 1)
				return;

			base.SetAssignedGeometry (_assignedPosition, size);
			InvokeRedraw ();
		}

		/// <summary>
		/// The window manager places the top-level window; only a size is passed on to the window.
		/// </summary>
		protected override void MoveResizeWindow (Point assignedPosition, Size assignedSize)
		{
			X11lib.XResizeWindow (_display, _window, (TUint)assignedSize.Width, (TUint)assignedSize.Height);
		}

		#endregion

		#region Realization

		/// <summary>Show the shell: realize the children and map the window on top.</summary>
		public override void Realize ()
		{
			if (_realized)
				return;

			base.Realize ();
			X11lib.XMapRaised (_display, _window);
			X11lib.XFlush (_display);
		}

		#endregion

		#region Focus

		/// <summary>The window of the shell has got the keyboard focus.</summary>
		public event FocusInForX11ShellDelegate FocusInForX11Shell;

		/// <summary>
		/// The window of the shell has lost the keyboard focus (X reports this for several reasons,
		/// so the handlers must not rely on it alone).
		/// </summary>
		public event FocusOutForX11UnreliableDelegate FocusOutForX11Unreliable;

		/// <summary>The window of the shell has got the keyboard focus: raise <see cref="FocusInForX11Shell"/>.</summary>
		internal virtual void OnFocusIn (XrwFocusChangeEvent e)
		{
			_hasFocus = true;
			FocusInForX11ShellDelegate handler = FocusInForX11Shell;
			if (handler != null)
				handler (this, e);
		}

		/// <summary>The window of the shell has lost the keyboard focus: raise <see cref="FocusOutForX11Unreliable"/>.</summary>
		internal virtual void OnFocusOut (XrwFocusChangeEvent e)
		{
			_hasFocus = false;
			FocusOutForX11UnreliableDelegate handler = FocusOutForX11Unreliable;
			if (handler != null)
				handler (this, e);
		}

		#endregion
	}
}

using System;
using X11;

using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Xrw
{
	/// <summary>
	/// A toggle button: a push button that keeps its state. A click (a mouse button pressed and
	/// released on it) switches it on or off; while it is on it is drawn pressed and shows its
	/// "on" bitmap at the left of its label, while it is off its "off" bitmap. Switching raises
	/// <see cref="SwitchedOn"/> or <see cref="SwitchedOff"/>, the click 'Clicked'.
	/// </summary>
	public class XrwToggle : XrwCommand
	{
		#region Fields

		/// <summary>The bitmap shown while the toggle is off, null for none.</summary>
		protected X11IPicture _offBitmap = null;

		/// <summary>Whether the "off" bitmap is shared (then the toggle does not dispose it).</summary>
		protected bool _offBitmapShared = false;

		/// <summary>The bitmap shown while the toggle is on, null for none.</summary>
		protected X11IPicture _onBitmap = null;

		/// <summary>Whether the "on" bitmap is shared (then the toggle does not dispose it).</summary>
		protected bool _onBitmapShared = false;

		/// <summary>Whether a mouse button has been pressed on the toggle and not yet released.</summary>
		protected bool _armed = false;

		#endregion

		#region Construction

		/// <summary>
		/// Create a toggle button (off).
		/// </summary>
		/// <param name="parent">The parent widget.</param>
		/// <param name="hasOwnWindow">True for a widget with a window of its own, false for a gadget drawn in its parent's window.</param>
		/// <param name="assignedPosition">The initial position, in the coordinates of the window the widget is drawn in.</param>
		/// <param name="assignedSize">The initial size, (-1, -1) if the parent's layout assigns it later.</param>
		/// <param name="label">The label text; line breaks ("\n") separate its lines.</param>
		/// <param name="offBitmap">The bitmap shown at the left of the text while the toggle is off, null for none.</param>
		/// <param name="offShared">True if the "off" bitmap is shared (the toggle does not dispose it).</param>
		/// <param name="onBitmap">The bitmap shown at the left of the text while the toggle is on, null for none.</param>
		/// <param name="onShared">True if the "on" bitmap is shared (the toggle does not dispose it).</param>
		public XrwToggle (XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Size assignedSize, string label,
		                  X11Graphic offBitmap, bool offShared, X11Graphic onBitmap, bool onShared)
			: base (parent, hasOwnWindow, ref assignedPosition, ref assignedSize, label, offBitmap, true, null, false)
		{
			_offBitmap = offBitmap;
			_offBitmapShared = offShared;
			_onBitmap = onBitmap;
			_onBitmapShared = onShared;
		}

		/// <summary>Create a toggle button widget (with a window of its own) with the default event handlers; the parent's layout sizes it.</summary>
		/// <param name="parent">The parent widget.</param>
		/// <param name="label">The label text; line breaks ("\n") separate its lines.</param>
		/// <param name="offBitmap">The bitmap shown while the toggle is off, null for none.</param>
		/// <param name="offShared">True if the "off" bitmap is shared (the toggle does not dispose it).</param>
		/// <param name="onBitmap">The bitmap shown while the toggle is on, null for none.</param>
		/// <param name="onShared">True if the "on" bitmap is shared (the toggle does not dispose it).</param>
		public static XrwToggle NewToggleWidget (XrwCore parent, string label, X11Graphic offBitmap, bool offShared,
		                                         X11Graphic onBitmap, bool onShared)
		{
			Point position = new Point (0, 0);
			Size size = new Size (-1, -1);
			XrwToggle toggle = new XrwToggle (parent, true, ref position, ref size, label, offBitmap, offShared, onBitmap, onShared);
			RegisterDefaultEvents (toggle);
			return toggle;
		}

		/// <summary>Register the default handlers of a toggle button: it lights up under the pointer and switches on a click.</summary>
		/// <param name="toggle">The toggle button.</param>
		protected static void RegisterDefaultEvents (XrwToggle toggle)
		{
			toggle.Enter += toggle.HandleEnterDefault;
			toggle.Leave += toggle.HandleLeaveDefault;
			toggle.ButtonPress += toggle.HandleButtonPressDefault;
			toggle.ButtonRelease += toggle.HandleButtonReleaseDefault;
		}

		#endregion

		#region Destruction

		/// <summary>Dispose the "off" and "on" bitmaps that are not shared, then the toggle.</summary>
		/// <param name="disposing">True to release the managed resources as well.</param>
		protected override void DisposeByParent (bool disposing)
		{
			if (!_disposed)
			{
				if (disposing && _offBitmap != null && !_offBitmapShared)
					_offBitmap.Dispose ();
				if (disposing && _onBitmap != null && !_onBitmapShared && _onBitmap != _offBitmap)
					_onBitmap.Dispose ();
				_offBitmap = null;
				_onBitmap = null;
				base.DisposeByParent (true);
				_disposed = true;
			}
		}

		#endregion

		#region State

		/// <summary>The toggle has been switched on.</summary>
		public event SwitchedOnDelegate SwitchedOn;

		/// <summary>The toggle has been switched off.</summary>
		public event SwitchedOffDelegate SwitchedOff;

		/// <summary>
		/// Switch the toggle on or off: it shows the bitmap of the state, is redrawn and raises
		/// <see cref="SwitchedOn"/> or <see cref="SwitchedOff"/> (nothing happens if it is in the
		/// state already).
		/// </summary>
		/// <param name="on">True to switch on, false to switch off.</param>
		internal virtual void Switch (bool on)
		{
			if (_pressed == on)
				return;

			_pressed = on;
			_leftBitmap = (on ? _onBitmap : _offBitmap);
			InvokeRedraw ();
			if (_ignoreEventDelegates)
				return;

			if (on)
			{
				SwitchedOnDelegate handler = SwitchedOn;
				if (handler != null)
					handler (this);
			}
			else
			{
				SwitchedOffDelegate handler = SwitchedOff;
				if (handler != null)
					handler (this);
			}
		}

		/// <summary>
		/// Give the toggle the look of a button: the interactive frame and background colours of
		/// the theme (a toggle without bitmaps shows its state by its frame).
		/// </summary>
		public void SetButtonAppearance ()
		{
			_frameType = XrwTheme.InteractiveFrameType;
			AttributeStore.FrameWidth = XrwTheme.InteractiveFrameWidth;
			SetBackgroundHighlighting ();
		}

		#endregion

		#region Event handlers

		/// <summary>The pointer has left the toggle: it is no longer lit up, and a click begun on it is dropped.</summary>
		protected new void HandleLeaveDefault (XrwRectObj source, XrwCrossingEvent e)
		{
			_focused = false;
			_armed = false;
			InvokeRedraw ();
			e.Result = 1;
		}

		/// <summary>A mouse button has been pressed on the toggle: a click begins (if it is sensitive).</summary>
		protected new void HandleButtonPressDefault (XrwRectObj source, XrwButtonEvent e)
		{
			_armed = _sensitive;
			e.Result = 1;
		}

		/// <summary>
		/// A mouse button has been released: if a click has begun and the pointer is still on the
		/// toggle, it is clicked and switched to the other state.
		/// </summary>
		protected new void HandleButtonReleaseDefault (XrwRectObj source, XrwButtonEvent e)
		{
			if (_armed && ClipArea ().Contains (e.Event.x, e.Event.y))
			{
				OnClicked ();
				Click ();
			}
			_armed = false;
			e.Result = 1;
		}

		/// <summary>The state change of a click: a toggle switches to the other state.</summary>
		protected virtual void Click ()
		{
			Switch (!_pressed);
		}

		#endregion
	}
}

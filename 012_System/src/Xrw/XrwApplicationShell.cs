using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Input;
using X11;
using Xrw.Utils;

using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Xrw
{
	/// <summary>
	/// The main window of an Xrw application and its event loop. It opens the display, knows every
	/// window of the application (its own, those of the widgets and of all other shells) and hands
	/// each X event to the widget it belongs to: to the widget owning the window, or to the gadget
	/// (widget without own window) under the pointer within that window. It tracks the pointer to
	/// report Enter and Leave for gadgets, routes the keyboard (accelerators, the widget under the
	/// pointer, override shells asking for the keyboard), closes on the window manager's request,
	/// runs the timers and serves the clipboard.
	/// </summary>
	public class XrwApplicationShell : XrwWmShell
	{
		#region Constants

		/// <summary>The size of an application shell created without one.</summary>
		public const int DEFAULT_WIDTH = 400;
		public const int DEFAULT_HEIGHT = 300;

		/// <summary>The modifier bit of the control key, as 'ModifierKeys' counts it.</summary>
		private const ModifierKeys CONTROL_MODIFIER = (ModifierKeys)2;

		/// <summary>The X notify detail of a crossing or focus change to or from an inferior window.</summary>
		private const int NOTIFY_INFERIOR = 2;

		#endregion

		#region Fields

		/// <summary>Every window of the application with the widget that owns it.</summary>
		private readonly Dictionary<IntPtr, XrwCore> _widgetsByWindow = new Dictionary<IntPtr, XrwCore> ();

		/// <summary>Every shell of the application, in the order of their creation.</summary>
		private readonly List<XrwShell> _shells = new List<XrwShell> ();

		/// <summary>The shells registered as transient for this shell (dialogs).</summary>
		private readonly List<XrwWmShell> _transientShells = new List<XrwWmShell> ();

		/// <summary>The input method of the display.</summary>
		private IntPtr _inputMethod = IntPtr.Zero;

		/// <summary>Whether the message loop is to go on.</summary>
		private bool _running = false;

		/// <summary>The widget (or gadget) the pointer is on.</summary>
		private XrwCore _pointerWidget = null;

		private IntPtr _atomWmProtocols;
		private IntPtr _atomWmDeleteWindow;
		private IntPtr _atomClipboard;
		private IntPtr _atomUtf8String;
		private IntPtr _atomTargets;
		private IntPtr _atomClipboardProperty;
		private IntPtr _atomGenericClientMessage;
		private IntPtr _atomTimer;

		/// <summary>The text this application provides as clipboard content, null if it owns no clipboard.</summary>
		private string _clipboardText = null;

		/// <summary>The timers of the application, run on this shell's message loop.</summary>
		private XrwClientMessageBasedTimerManager _timerManager = null;

		#endregion

		#region Construction

		/// <summary>
		/// Create the application shell: open the display, create the main window (not yet mapped)
		/// and start the timer manager. The shell becomes the application shell of
		/// <see cref="XrwApplicationFramework"/>.
		/// </summary>
		/// <param name="assignedPosition">The position of the main window on the screen.</param>
		/// <param name="assignedSize">The size of the main window; a size that is not positive is replaced by the default size.</param>
		public XrwApplicationShell (ref Point assignedPosition, ref Size assignedSize)
			: base (null, ref assignedPosition, ref assignedSize)
		{
			assignedSize = _assignedSize.ToSize ();

			_atomWmProtocols = X11lib.XInternAtom (_display, "WM_PROTOCOLS", TBoolean.False);
			_atomWmDeleteWindow = X11lib.XInternAtom (_display, "WM_DELETE_WINDOW", TBoolean.False);
			_atomClipboard = X11lib.XInternAtom (_display, "CLIPBOARD", TBoolean.False);
			_atomUtf8String = X11lib.XInternAtom (_display, "UTF8_STRING", TBoolean.False);
			_atomTargets = X11lib.XInternAtom (_display, "TARGETS", TBoolean.False);
			_atomClipboardProperty = X11lib.XInternAtom (_display, "XRW_CLIPBOARD", TBoolean.False);
			_atomGenericClientMessage = X11lib.XInternAtom (_display, "XRW_GENERIC_CLIENT_MESSAGE", TBoolean.False);
			_atomTimer = X11lib.XInternAtom (_display, XrwClientMessageBasedTimerManager.TIMER_ATOM_NAME, TBoolean.False);

			XrwApplicationFramework.Instance.ApplicationShell = this;
			_timerManager = new XrwClientMessageBasedTimerManager (this);
		}

		/// <summary>
		/// Create the application shell from the geometry of the oldest widget API (see
		/// <see cref="XrwApplicationShell(ref Point, ref Size)"/>).
		/// </summary>
		/// <param name="assignedPosition">The position of the main window on the screen.</param>
		/// <param name="assignedSize">The size of the main window; a size that is not positive is replaced by the default size.</param>
		public XrwApplicationShell (ref TPoint assignedPosition, ref TSize assignedSize)
			: this ((Point)assignedPosition, (Size)assignedSize)
		{
			assignedSize = _assignedSize.ToSize ();
		}

		/// <summary>Create the application shell from a position and size passed by value.</summary>
		private XrwApplicationShell (Point assignedPosition, Size assignedSize)
			: this (ref assignedPosition, ref assignedSize)
		{
		}

		/// <summary>
		/// Open the display (the one the DISPLAY variable names), its default screen and its input
		/// method. A size that is not positive becomes the default size.
		/// </summary>
		protected override void ConnectDisplay ()
		{
			_display = X11lib.XOpenDisplay (null);
			if (_display == IntPtr.Zero)
				throw new InvalidOperationException ("The X display '" + Environment.GetEnvironmentVariable ("DISPLAY") + "' can not be opened.");
			_screenNumber = X11lib.XDefaultScreen (_display);

			if (_assignedSize.Width < 1)
				_assignedSize.Width = DEFAULT_WIDTH;
			if (_assignedSize.Height < 1)
				_assignedSize.Height = DEFAULT_HEIGHT;

			SetLocale (LC_ALL, "");
			X11lib.XSetLocaleModifiers ("");
			_inputMethod = X11lib.XOpenIM (_display, IntPtr.Zero, null, null);
			if (_inputMethod == IntPtr.Zero)
			{
				X11lib.XSetLocaleModifiers ("@im=none");
				_inputMethod = X11lib.XOpenIM (_display, IntPtr.Zero, null, null);
			}
		}

		private const int LC_ALL = 6;

		/// <summary>Set the C library's locale (the input method and the wide character lookups depend on it).</summary>
		[DllImport ("libc", EntryPoint = "setlocale")]
		private static extern IntPtr SetLocale (int category, string locale);

		#endregion

		#region Destruction

		/// <summary>
		/// Stop the timers, dispose the other shells and the widget tree, then close the input
		/// method and the display.
		/// </summary>
		protected override void DisposeByParent (bool disposing)
		{
			if (!_disposed)
			{
				_running = false;
				if (_timerManager != null)
				{
					_timerManager.Dispose ();
					_timerManager = null;
				}

				XrwShell[] shells = _shells.ToArray ();
				foreach (XrwShell shell in shells)
				{
					if (shell != this)
						shell.Dispose ();
				}

				IntPtr display = _display;
				base.DisposeByParent (true);

				if (_inputMethod != IntPtr.Zero)
				{
					X11lib.XCloseIM (_inputMethod);
					_inputMethod = IntPtr.Zero;
				}
				if (display != IntPtr.Zero)
				{
					XrwTheme.ReleaseGraphics (display);
					XrwCore.ReleaseFallbackFont (display);
					X11FontService.ReleaseFonts (display);
					X11lib.XCloseDisplay (display);
				}
				_widgetsByWindow.Clear ();
				_shells.Clear ();
				_pointerWidget = null;

				if (XrwApplicationFramework.Instance.ApplicationShell == this)
					XrwApplicationFramework.Instance.ApplicationShell = null;
				_disposed = true;
			}
		}

		#endregion

		#region Registry of windows and shells

		/// <summary>The input method of the display (IntPtr.Zero if there is none).</summary>
		internal IntPtr InputMethod
		{
			get { return _inputMethod; }
		}

		/// <summary>Register the window of a widget (and the widget as shell, if it is one).</summary>
		/// <param name="window">The window.</param>
		/// <param name="widget">The widget owning it.</param>
		internal void RegisterWindow (IntPtr window, XrwCore widget)
		{
			_widgetsByWindow[window] = widget;
			XrwShell shell = widget as XrwShell;
			if (shell != null && !_shells.Contains (shell))
				_shells.Add (shell);
		}

		/// <summary>Forget the window of a widget (it is destroyed).</summary>
		/// <param name="window">The window.</param>
		internal void UnregisterWindow (IntPtr window)
		{
			XrwCore widget;
			if (!_widgetsByWindow.TryGetValue (window, out widget))
				return;

			_widgetsByWindow.Remove (window);
			XrwShell shell = widget as XrwShell;
			if (shell != null)
			{
				_shells.Remove (shell);
				_transientShells.Remove (shell as XrwWmShell);
			}
			if (_pointerWidget != null && (_pointerWidget == widget || _pointerWidget.Window == window))
				_pointerWidget = null;
		}

		/// <summary>The widget owning a window, null if the window is none of the application's.</summary>
		/// <param name="window">The window.</param>
		public XrwCore FindWidget (IntPtr window)
		{
			XrwCore widget;
			return _widgetsByWindow.TryGetValue (window, out widget) ? widget : null;
		}

		/// <summary>The shells of the application (this one, the dialogs and the popups).</summary>
		public IList<XrwShell> Shells
		{
			get { return _shells.AsReadOnly (); }
		}

		/// <summary>
		/// Register a shell (a dialog) as transient for this shell: the window manager keeps it
		/// above the main window, and it is disposed with the application shell.
		/// </summary>
		/// <param name="shell">The transient shell.</param>
		public void AddTransientShell (XrwWmShell shell)
		{
			if (shell == null || shell == this)
				return;

			X11lib.XSetTransientForHint (_display, shell.Window, _window);
			if (!_transientShells.Contains (shell))
				_transientShells.Add (shell);
			if (!_shells.Contains (shell))
				_shells.Add (shell);
		}

		#endregion

		#region Message loop

		/// <summary>
		/// The atom of the client messages the widgets send themselves (for example the value-changed
		/// notification of a text field): they are handed to the widget owning the window.
		/// </summary>
		public IntPtr GenericClientMessage
		{
			get { return _atomGenericClientMessage; }
		}

		/// <summary>
		/// Run the message loop until the application shell is closed (its default close), then
		/// dispose the application shell (all windows) and close the display.
		/// </summary>
		public void RunMessageLoop ()
		{
			_running = true;
			while (_running && !_disposed)
				DoEvent ();
			Dispose ();
		}

		/// <summary>
		/// Process one event: wait for the next X event and hand it to the widget it belongs to.
		/// Modal dialogs call this in a loop of their own until they are done.
		/// </summary>
		public void DoEvent ()
		{
			if (_disposed || _display == IntPtr.Zero)
				return;

			XEvent xevent = new XEvent ();
			X11lib.XFlush (_display);
			X11lib.XNextEvent (_display, ref xevent);
			if (X11lib.XFilterEvent (ref xevent, IntPtr.Zero) == TBoolean.True)
				return;
			DispatchEvent (ref xevent);
		}

		/// <summary>Hand an X event to the widget it belongs to.</summary>
		private void DispatchEvent (ref XEvent xevent)
		{
			switch (xevent.type)
			{
			case XEventName.Expose:
				DispatchExpose (ref xevent);
				break;
			case XEventName.ConfigureNotify:
				{
					XrwShell shell = FindWidget (xevent.ConfigureEvent.window) as XrwShell;
					if (shell != null)
						shell.OnConfigure (ref xevent.ConfigureEvent);
				}
				break;
			case XEventName.ButtonPress:
			case XEventName.ButtonRelease:
				DispatchButton (ref xevent.ButtonEvent);
				break;
			case XEventName.MotionNotify:
				DispatchMotion (ref xevent);
				break;
			case XEventName.EnterNotify:
			case XEventName.LeaveNotify:
				DispatchCrossing (ref xevent.CrossingEvent);
				break;
			case XEventName.KeyPress:
			case XEventName.KeyRelease:
				DispatchKey (ref xevent.KeyEvent);
				break;
			case XEventName.FocusIn:
			case XEventName.FocusOut:
				DispatchFocusChange (ref xevent.FocusChangeEvent);
				break;
			case XEventName.ClientMessage:
				DispatchClientMessage (ref xevent.ClientMessageEvent);
				break;
			case XEventName.SelectionRequest:
				AnswerSelectionRequest (ref xevent.SelectionRequestEvent);
				break;
			case XEventName.SelectionNotify:
				ReceiveSelection (ref xevent.SelectionEvent);
				break;
			case XEventName.SelectionClear:
				if (xevent.SelectionClearEvent.selection == _atomClipboard)
					_clipboardText = null;
				break;
			}
		}

		/// <summary>
		/// Redraw the widget owning an exposed window, once for a series of exposes (the further
		/// pending exposes of the window are taken from the queue).
		/// </summary>
		private void DispatchExpose (ref XEvent xevent)
		{
			IntPtr window = xevent.ExposeEvent.window;
			XEvent pending = new XEvent ();
			while (X11lib.XCheckTypedWindowEvent (_display, window, XEventName.Expose, ref pending) == TBoolean.True)
			{
			}

			XrwCore widget = FindWidget (window);
			if (widget == null)
				return;

			xevent.ExposeEvent.count = 0;
			widget.OnExpose (new XrwExposeEvent (ref xevent.ExposeEvent));
		}

		#endregion

		#region Pointer

		/// <summary>
		/// The widget a pointer event at a position of a window belongs to: the innermost shown
		/// gadget containing the position (searched from the last child, which is drawn on top),
		/// or the widget owning the window.
		/// </summary>
		/// <param name="owner">The widget owning the window.</param>
		/// <param name="x">The x coordinate within the window.</param>
		/// <param name="y">The y coordinate within the window.</param>
		public static XrwCore FindTarget (XrwCore owner, int x, int y)
		{
			XrwCore current = owner;
			while (current is XrwComposite)
			{
				XrwCore found = null;
				IList<XrwICompositeChildWrapper> children = ((XrwComposite)current).ChildrenFullAccess;
				for (int i = children.Count - 1; i >= 0 && found == null; i--)
				{
					XrwCore core = CoreOf (children[i]);
					if (core == null || core.HasOwnWindow || !core.IsRealized || core.Visibility != Visibility.Visible)
						continue;

					Point position = core.AssignedPosition;
					Size size = core.AssignedSize;
					if (x >= position.X && y >= position.Y && x < position.X + size.Width && y < position.Y + size.Height)
						found = core;
				}
				if (found == null)
					break;
				current = found;
			}
			return current;
		}

		/// <summary>
		/// Hand a button event to the widget under the pointer and, while nobody processes it, to
		/// its parents up to the widget owning the window.
		/// </summary>
		private void DispatchButton (ref XButtonEvent buttonEvent)
		{
			XrwCore owner = FindWidget (buttonEvent.window);
			if (owner == null)
				return;

			XrwCore target = FindTarget (owner, buttonEvent.x, buttonEvent.y);
			XrwButtonEvent e = new XrwButtonEvent (ref buttonEvent);
			for (XrwCore widget = target; widget != null && e.Result == 0; widget = (widget == owner ? null : widget.Parent))
			{
				if (buttonEvent.type == XEventName.ButtonPress)
					widget.OnButtonPress (e);
				else
					widget.OnButtonRelease (e);
			}
		}

		/// <summary>
		/// Track the pointer (Leave and Enter when it moves onto another gadget) and hand the motion
		/// to the widget under it and, while nobody processes it, to its parents up to the widget
		/// owning the window. Only the last of several pending motions of the window counts.
		/// </summary>
		private void DispatchMotion (ref XEvent xevent)
		{
			IntPtr window = xevent.MotionEvent.window;
			XEvent pending = new XEvent ();
			while (X11lib.XCheckTypedWindowEvent (_display, window, XEventName.MotionNotify, ref pending) == TBoolean.True)
				xevent = pending;

			XrwCore owner = FindWidget (window);
			if (owner == null)
				return;

			XMotionEvent motionEvent = xevent.MotionEvent;
			XrwCore target = FindTarget (owner, motionEvent.x, motionEvent.y);
			if (target != _pointerWidget)
			{
				XCrossingEvent crossing = new XCrossingEvent ();
				crossing.serial = motionEvent.serial;
				crossing.send_event = motionEvent.send_event;
				crossing.display = motionEvent.display;
				crossing.window = motionEvent.window;
				crossing.root = motionEvent.root;
				crossing.subwindow = motionEvent.subwindow;
				crossing.time = motionEvent.time;
				crossing.x = motionEvent.x;
				crossing.y = motionEvent.y;
				crossing.x_root = motionEvent.x_root;
				crossing.y_root = motionEvent.y_root;
				crossing.same_screen = motionEvent.same_screen;
				crossing.focus = TBoolean.True;
				crossing.state = motionEvent.state;
				SetPointerWidget (target, ref crossing);
			}

			XrwMotionEvent e = new XrwMotionEvent (ref motionEvent);
			for (XrwCore widget = target; widget != null && e.Result == 0; widget = (widget == owner ? null : widget.Parent))
				widget.OnMotion (e);
		}

		/// <summary>
		/// The pointer has entered or left a window: the widget (or gadget) under the pointer gets
		/// Enter, the one it was on before gets Leave.
		/// </summary>
		private void DispatchCrossing (ref XCrossingEvent crossingEvent)
		{
			XrwCore owner = FindWidget (crossingEvent.window);
			if (owner == null)
				return;

			if (crossingEvent.type == XEventName.EnterNotify)
			{
				SetPointerWidget (FindTarget (owner, crossingEvent.x, crossingEvent.y), ref crossingEvent);
			}
			else if (crossingEvent.detail != NOTIFY_INFERIOR && _pointerWidget != null &&
			         (_pointerWidget == owner || _pointerWidget.Window == crossingEvent.window))
			{
				SetPointerWidget (null, ref crossingEvent);
			}
		}

		/// <summary>Move the pointer to another widget: Leave for the previous one, Enter for the new one.</summary>
		private void SetPointerWidget (XrwCore widget, ref XCrossingEvent crossingEvent)
		{
			if (widget == _pointerWidget)
				return;

			XrwCore previous = _pointerWidget;
			_pointerWidget = widget;
			if (previous != null && !previous.IsDisposed)
			{
				XCrossingEvent leave = crossingEvent;
				leave.type = XEventName.LeaveNotify;
				previous.MouseOver = false;
				previous.OnLeave (new XrwCrossingEvent (ref leave));
			}
			if (widget != null)
			{
				XCrossingEvent enter = crossingEvent;
				enter.type = XEventName.EnterNotify;
				widget.MouseOver = true;
				widget.OnEnter (new XrwCrossingEvent (ref enter));
			}
		}

		#endregion

		#region Keyboard

		/// <summary>
		/// Route a key event: a key pressed within a shell that matches one of its key gesture
		/// bindings executes the binding's command. Otherwise the key goes to the keyboard requestor
		/// of a shown override shell that asks for the keyboard, else to the widget under the
		/// pointer: KeyPress (with the input context), then, unless processed, KeyPressChar (the key
		/// looked up); both pass on to the parents while nobody processes them.
		/// </summary>
		private void DispatchKey (ref XKeyEvent keyEvent)
		{
			XrwCore owner = FindWidget (keyEvent.window);
			if (owner == null)
				return;

			XrwCore target = KeyboardRequestor () ?? FindTarget (owner, keyEvent.x, keyEvent.y);
			XrwWmShell wmShell = target.WmShell ?? this;
			IntPtr inputContext = (wmShell.InputContext != IntPtr.Zero ? wmShell.InputContext : _inputContext);

			byte[] buffer = new byte[16];
			X11lib.XKeySym keySym;
			TInt length = X11lib.XLookupString (ref keyEvent, buffer, (TInt)buffer.Length, out keySym, IntPtr.Zero);
			char character = ((int)length > 0 ? Encoding.GetEncoding ("ISO-8859-1").GetString (buffer, 0, 1)[0] : '\0');
			ModifierKeys modifiers = ModifiersOf (keyEvent.state);

			bool press = (keyEvent.type == XEventName.KeyPress);
			if (press && ExecuteKeyGesture (wmShell, ref keyEvent, keySym, modifiers))
				return;

			XrwKeyEvent e = new XrwKeyEvent (ref keyEvent);
			for (XrwCore widget = target; widget != null && e.Result == 0; widget = widget.Parent)
			{
				if (press)
					widget.OnKeyPress (e, inputContext);
				else
					widget.OnKeyRelease (e, inputContext);
			}
			if (e.Result != 0)
				return;

			XrwKeyCharEvent c = new XrwKeyCharEvent (keySym, character, modifiers, keyEvent.time);
			for (XrwCore widget = target; widget != null && c.Result == 0; widget = widget.Parent)
			{
				if (press)
					widget.OnKeyPressChar (c);
				else
					widget.OnKeyReleaseChar (c);
			}
		}

		/// <summary>
		/// The widget of the most recently registered, shown override shell that asks for the
		/// keyboard, null if there is none.
		/// </summary>
		private XrwCore KeyboardRequestor ()
		{
			for (int i = _shells.Count - 1; i >= 0; i--)
			{
				XrwIOverrideShellWithKeyboardRequest requesting = _shells[i] as XrwIOverrideShellWithKeyboardRequest;
				if (requesting != null && _shells[i].IsRealized && requesting.KeyboardRequestor != null)
					return requesting.KeyboardRequestor;
			}
			return null;
		}

		/// <summary>
		/// Execute the command of the first key gesture binding of a shell that matches a key
		/// (its key symbol, with or without shift, and exactly its modifiers).
		/// </summary>
		/// <returns>True if a command has been executed.</returns>
		private static bool ExecuteKeyGesture (XrwWmShell shell, ref XKeyEvent keyEvent, X11lib.XKeySym keySym, ModifierKeys modifiers)
		{
			X11lib.XKeySym unshifted = X11lib.XLookupKeysym (ref keyEvent, (TInt)0);
			foreach (KeyGestureBinding binding in shell.InputReceiver.ToArray ())
			{
				if ((binding.Key != keySym && binding.Key != unshifted) || binding.Modifiers != modifiers)
					continue;
				if (binding.Command == null || !binding.Command.CanExecute (binding.CommandParameter))
					continue;

				binding.Command.Execute (binding.CommandParameter);
				return true;
			}
			return false;
		}

		/// <summary>The modifier keys of an event's key and button state.</summary>
		internal static ModifierKeys ModifiersOf (TKeyButtonState state)
		{
			ModifierKeys modifiers = ModifierKeys.None;
			if ((state & XKeyButtonMask.ShiftMask) != 0)
				modifiers |= ModifierKeys.Shift;
			if ((state & XKeyButtonMask.ControlMask) != 0)
				modifiers |= CONTROL_MODIFIER;
			if ((state & XKeyButtonMask.Mod1Mask) != 0)
				modifiers |= ModifierKeys.Alt;
			return modifiers;
		}

		/// <summary>
		/// A shell's window has got or lost the keyboard focus (focus changes between the window and
		/// its inferiors do not count; without window manager the focus follows the pointer, which X
		/// reports as NotifyPointer): the shell reports it, and its widgets are redrawn (they draw
		/// focus dependent parts).
		/// </summary>
		private void DispatchFocusChange (ref XFocusChangeEvent focusChangeEvent)
		{
			XrwShell shell = FindWidget (focusChangeEvent.window) as XrwShell;
			if (shell == null || focusChangeEvent.detail == NOTIFY_INFERIOR)
				return;

			XrwFocusChangeEvent e = new XrwFocusChangeEvent (ref focusChangeEvent);
			if (focusChangeEvent.type == XEventName.FocusIn)
				shell.OnFocusIn (e);
			else
				shell.OnFocusOut (e);

			foreach (XrwCore widget in new List<XrwCore> (_widgetsByWindow.Values))
			{
				if (widget.IsRealized && BelongsToShell (widget, shell))
					widget.InvokeRedraw ();
			}
		}

		/// <summary>Whether a widget is (within) a shell.</summary>
		private static bool BelongsToShell (XrwCore widget, XrwShell shell)
		{
			for (XrwCore core = widget; core != null; core = core.Parent)
			{
				if (core == shell)
					return true;
				if (core is XrwShell)
					return false;
			}
			return false;
		}

		#endregion

		#region Client messages

		/// <summary>
		/// A client message: the window manager's close request goes to the shell's
		/// <see cref="XrwWmShell.OnClose"/>, the timer notification runs the due timers, every other
		/// message goes to the widget owning the window and, while nobody processes it, to its
		/// gadgets.
		/// </summary>
		private void DispatchClientMessage (ref XClientMessageEvent clientMessageEvent)
		{
			if (clientMessageEvent.message_type == _atomTimer)
			{
				if (_timerManager != null)
					_timerManager.TriggerDueTimers ();
				return;
			}

			XrwCore owner = FindWidget (clientMessageEvent.window);
			if (owner == null)
				return;

			XrwClientMessageEvent e = new XrwClientMessageEvent (ref clientMessageEvent);
			if (clientMessageEvent.message_type == _atomWmProtocols && clientMessageEvent.ptr1 == _atomWmDeleteWindow)
			{
				XrwWmShell shell = owner as XrwWmShell;
				if (shell != null)
					shell.OnClose (e);
				return;
			}

			owner.OnClientMessage (e);
			if (e.Result == 0)
				PassClientMessageToGadgets (owner, e);
		}

		/// <summary>Hand a client message to the gadgets of a widget, depth first, until one processes it.</summary>
		private static void PassClientMessageToGadgets (XrwCore widget, XrwClientMessageEvent e)
		{
			XrwComposite composite = widget as XrwComposite;
			if (composite == null)
				return;

			foreach (XrwICompositeChildWrapper wrapper in new List<XrwICompositeChildWrapper> (composite.ChildrenFullAccess))
			{
				XrwCore core = CoreOf (wrapper);
				if (core == null || core.HasOwnWindow)
					continue;

				core.OnClientMessage (e);
				if (e.Result != 0)
					return;
				PassClientMessageToGadgets (core, e);
				if (e.Result != 0)
					return;
			}
		}

		/// <summary>The timer notification atom (the timer manager sends its client messages with it).</summary>
		internal IntPtr TimerMessageAtom
		{
			get { return _atomTimer; }
		}

		#endregion

		#region Close

		/// <summary>The default close of the application shell: the shell is hidden and the message loop ends.</summary>
		/// <returns>True (the shell is closed).</returns>
		public override bool DefaultClose ()
		{
			_running = false;
			return base.DefaultClose ();
		}

		#endregion

		#region Clipboard

		/// <summary>
		/// Provide a text as the content of the clipboard (the CLIPBOARD selection): this application
		/// becomes the owner of the selection and hands the text to every application asking for it.
		/// </summary>
		/// <param name="time">The X server time of the event that caused the copy.</param>
		/// <param name="text">The text.</param>
		public void ProvideClipboardText (TUlong time, string text)
		{
			_clipboardText = text ?? "";
			X11lib.XSetSelectionOwner (_display, _atomClipboard, _window, time);
			if (X11lib.XGetSelectionOwner (_display, _atomClipboard) != _window)
			{
				SimpleLog.LogLine (TraceEventType.Warning, "XrwApplicationShell::ProvideClipboardText () The clipboard could not be taken over.");
				_clipboardText = null;
			}
		}

		/// <summary>
		/// Ask for the text of the clipboard for a widget: it arrives later, through the event loop,
		/// and is pasted into the text field drawn on the requesting surface (at once if this
		/// application owns the clipboard).
		/// </summary>
		/// <param name="requestor">The surface of the requesting text field.</param>
		/// <param name="time">The X server time of the event that caused the paste.</param>
		public void RequestClipboardText (X11Surface requestor, TUlong time)
		{
			if (requestor == null)
				return;

			if (_clipboardText != null && X11lib.XGetSelectionOwner (_display, _atomClipboard) == _window)
			{
				PasteInto (requestor.Drawable, _clipboardText);
				return;
			}
			X11lib.XConvertSelection (_display, _atomClipboard, _atomUtf8String, _atomClipboardProperty, requestor.Drawable, time);
			X11lib.XFlush (_display);
		}

		/// <summary>Another application asks for the clipboard this application owns: convert it.</summary>
		private void AnswerSelectionRequest (ref XSelectionRequestEvent request)
		{
			XEvent answer = new XEvent ();
			answer.SelectionEvent.type = XEventName.SelectionNotify;
			answer.SelectionEvent.send_event = TBoolean.True;
			answer.SelectionEvent.display = request.display;
			answer.SelectionEvent.requestor = request.requestor;
			answer.SelectionEvent.selection = request.selection;
			answer.SelectionEvent.target = request.target;
			answer.SelectionEvent.time = request.time;
			answer.SelectionEvent.property = IntPtr.Zero;

			IntPtr property = (request.property != IntPtr.Zero ? request.property : request.target);
			IntPtr atomString = (IntPtr)31; // XA_STRING
			IntPtr atomAtom = (IntPtr)4;    // XA_ATOM
			if (request.selection == _atomClipboard && _clipboardText != null)
			{
				if (request.target == _atomTargets)
				{
					IntPtr[] targets = new IntPtr[] { _atomTargets, _atomUtf8String, atomString };
					X11lib.XChangeProperty (_display, request.requestor, property, atomAtom, (TInt)32,
					                        X11lib.XPropMode.PropModeReplace, targets, (TInt)targets.Length);
					answer.SelectionEvent.property = property;
				}
				else if (request.target == _atomUtf8String || request.target == atomString)
				{
					byte[] data = (request.target == _atomUtf8String ? Encoding.UTF8 : Encoding.GetEncoding ("ISO-8859-1")).GetBytes (_clipboardText);
					X11lib.XChangeProperty (_display, request.requestor, property, request.target, (TInt)8,
					                        X11lib.XPropMode.PropModeReplace, data, (TInt)data.Length);
					answer.SelectionEvent.property = property;
				}
			}
			X11lib.XSendEvent (_display, request.requestor, TBoolean.False, (TLong)0, ref answer);
			X11lib.XFlush (_display);
		}

		/// <summary>The clipboard text asked for has arrived: read it and paste it.</summary>
		private void ReceiveSelection (ref XSelectionEvent selection)
		{
			if (selection.property == IntPtr.Zero)
				return;

			IntPtr actualType;
			TInt actualFormat;
			TUlong itemCount, bytesAfter;
			IntPtr data;
			if (X11lib.XGetWindowProperty (_display, selection.requestor, selection.property, (TLong)0, (TLong)0x100000, TBoolean.True,
			                               IntPtr.Zero, out actualType, out actualFormat, out itemCount, out bytesAfter, out data) != (TInt)0)
				return;
			if (data == IntPtr.Zero)
				return;

			string text = null;
			if ((int)actualFormat == 8)
			{
				byte[] bytes = new byte[(int)(ulong)itemCount];
				Marshal.Copy (data, bytes, 0, bytes.Length);
				text = (actualType == _atomUtf8String ? Encoding.UTF8 : Encoding.GetEncoding ("ISO-8859-1")).GetString (bytes);
			}
			X11lib.XFree (data);

			if (text != null)
				PasteInto (selection.requestor, text);
		}

		/// <summary>
		/// Paste a text into the text field drawn on a window: the text field owning the window, or
		/// the focused text field drawn in it.
		/// </summary>
		private void PasteInto (IntPtr window, string text)
		{
			XrwCore owner = FindWidget (window);
			XrwText textField = owner as XrwText ?? FindFocusedText (owner);
			if (textField != null)
				textField.Paste (text);
			else
				SimpleLog.LogLine (TraceEventType.Warning, "XrwApplicationShell::PasteInto () No text field to paste the clipboard into.");
		}

		/// <summary>The focused text field among the gadgets of a widget, null if none.</summary>
		private static XrwText FindFocusedText (XrwCore widget)
		{
			XrwComposite composite = widget as XrwComposite;
			if (composite == null)
				return null;

			foreach (XrwICompositeChildWrapper wrapper in composite.ChildrenFullAccess)
			{
				XrwCore core = CoreOf (wrapper);
				if (core == null || core.HasOwnWindow)
					continue;
				if (core is XrwText && core.Focused)
					return (XrwText)core;
				XrwText inner = FindFocusedText (core);
				if (inner != null)
					return inner;
			}
			return null;
		}

		#endregion
	}
}

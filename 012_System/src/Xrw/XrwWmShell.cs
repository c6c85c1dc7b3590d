using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using X11;
using Xrw.Utils;

using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Xrw
{
	/// <summary>
	/// A shell the window manager handles (application and dialog shells): it has a title and an
	/// icon, size hints, takes part in the window manager's close protocol (WM_DELETE_WINDOW goes to
	/// <see cref="OnClose"/>), has an input context for the keyboard input of its widgets and the key
	/// gesture bindings (accelerators) that apply within it.
	/// </summary>
	public class XrwWmShell : XrwShell
	{
		#region Fields

		/// <summary>The input context of the shell's window (XIM), IntPtr.Zero if none could be created.</summary>
		protected IntPtr _inputContext = IntPtr.Zero;

		/// <summary>The key gesture bindings (accelerators) of the shell.</summary>
		protected List<KeyGestureBinding> _inputReceiver = new List<KeyGestureBinding> ();

		/// <summary>The title of the shell's window.</summary>
		protected string _title = "";

		/// <summary>The path of the icon file (a .bmp) of the shell, null if none is set.</summary>
		protected string _appIconFileName = null;

		/// <summary>The icon picture, kept while the window manager may show it.</summary>
		private X11Graphic _icon = null;

		#endregion

		#region Construction

		/// <summary>
		/// Create a window manager shell: its top-level window, registered for the window manager's
		/// close protocol, with an input context.
		/// </summary>
		/// <param name="parent">The widget the shell belongs to (the application shell has none).</param>
		/// <param name="assignedPosition">The position of the window on the screen.</param>
		/// <param name="assignedSize">The size of the window; (-1, -1) until it is assigned.</param>
		public XrwWmShell (XrwCore parent, ref Point assignedPosition, ref Size assignedSize)
			: base (parent, ref assignedPosition, ref assignedSize)
		{
			IntPtr[] protocols = new IntPtr[] { X11lib.XInternAtom (_display, "WM_DELETE_WINDOW", TBoolean.False) };
			X11lib.XSetWMProtocols (_display, _window, protocols, (TInt)protocols.Length);
			SetWmHints (IntPtr.Zero, IntPtr.Zero);
			CreateInputContext ();
		}

		/// <summary>Create the input context of the window through the input method of the application shell.</summary>
		private void CreateInputContext ()
		{
			XrwApplicationShell applicationShell = ApplicationShell;
			IntPtr inputMethod = (applicationShell != null ? applicationShell.InputMethod : IntPtr.Zero);
			if (inputMethod == IntPtr.Zero)
			{
				SimpleLog.LogLine (TraceEventType.Warning, GetType ().Name + "::CreateInputContext () No input method; the keys are looked up without input context.");
				return;
			}

			_inputContext = X11lib.XCreateIC (inputMethod,
			                                  X11lib.XNInputStyle, X11lib.XIMStyle.XIMPreeditNothing | X11lib.XIMStyle.XIMStatusNothing,
			                                  X11lib.XNClientWindow, _window,
			                                  X11lib.XNFocusWindow, _window,
			                                  IntPtr.Zero);
			if (_inputContext == IntPtr.Zero)
				SimpleLog.LogLine (TraceEventType.Warning, GetType ().Name + "::CreateInputContext () The input context can not be created.");
		}

		#endregion

		#region Destruction

		/// <summary>Release the input context and the icon, then the shell.</summary>
		protected override void DisposeByParent (bool disposing)
		{
			if (!_disposed)
			{
				if (_inputContext != IntPtr.Zero)
				{
					X11lib.XDestroyIC (_inputContext);
					_inputContext = IntPtr.Zero;
				}
				if (_icon != null)
				{
					_icon.Dispose ();
					_icon = null;
				}
				base.DisposeByParent (true);
				_disposed = true;
			}
		}

		#endregion

		#region Properties

		/// <summary>The input context of the shell's window, IntPtr.Zero if there is none.</summary>
		public IntPtr InputContext
		{
			get { return _inputContext; }
		}

		/// <summary>
		/// The key gesture bindings (accelerators) of the shell: a key pressed within the shell that
		/// matches a binding executes its command (instead of going to a widget).
		/// </summary>
		public List<KeyGestureBinding> InputReceiver
		{
			get { return _inputReceiver; }
		}

		/// <summary>The title of the shell's window (also its icon name).</summary>
		public string Title
		{
			get { return _title; }
			set
			{
				_title = value ?? "";
				X11lib.XSetWMName (_display, _window, _title);
				X11lib.XSetWMIconName (_display, _window, _title);
				X11lib.XFlush (_display);
			}
		}

		/// <summary>The path of the icon file (a .bmp) of the shell, null if none is set.</summary>
		public string AppIconFilePath
		{
			get { return _appIconFileName; }
		}

		#endregion

		#region Window manager

		/// <summary>
		/// Set the icon the window manager shows for the shell from a bitmap file (.bmp). The path is
		/// kept (<see cref="AppIconFilePath"/>), so the dialogs of the application can take it over.
		/// </summary>
		/// <param name="iconFilePath">The path of the icon file (a relative path not found from the current folder is taken from the program's folder, where the icon is shipped).</param>
		public void SetWmShellIcon (string iconFilePath)
		{
			if (!string.IsNullOrEmpty (iconFilePath) && !File.Exists (iconFilePath) && !Path.IsPathRooted (iconFilePath))
				iconFilePath = Path.Combine (AppDomain.CurrentDomain.BaseDirectory, iconFilePath);
			if (string.IsNullOrEmpty (iconFilePath) || !File.Exists (iconFilePath))
			{
				SimpleLog.LogLine (TraceEventType.Error, GetType ().Name + "::SetWmShellIcon () The icon file '" + (iconFilePath ?? "") + "' does not exist.");
				return;
			}

			X11Graphic icon;
			try
			{
				icon = new X11Graphic (_display, _screenNumber, _surface.Colormap, _surface.Depth, iconFilePath);
			}
			catch (Exception ex)
			{
				SimpleLog.LogLine (TraceEventType.Error, GetType ().Name + "::SetWmShellIcon () The icon file '" + iconFilePath + "' can not be read: " + ex.Message);
				return;
			}

			if (_icon != null)
				_icon.Dispose ();
			_icon = icon;
			_appIconFileName = iconFilePath;
			SetWmHints (_icon.Pixmap, _icon.Mask);
		}

		/// <summary>Tell the window manager that the shell takes keyboard input, and its icon.</summary>
		private void SetWmHints (IntPtr iconPixmap, IntPtr iconMask)
		{
			X11lib.XWMHints hints = new X11lib.XWMHints ();
			hints.flags = X11lib.XWMHintsFlags.InputHint | X11lib.XWMHintsFlags.StateHint;
			hints.input = TBoolean.True;
			hints.initial_state = X11lib.XWMState.NormalState;
			if (iconPixmap != IntPtr.Zero)
			{
				hints.flags |= X11lib.XWMHintsFlags.IconPixmapHint;
				hints.icon_pixmap = iconPixmap;
				if (iconMask != IntPtr.Zero)
				{
					hints.flags |= X11lib.XWMHintsFlags.IconMaskHint;
					hints.icon_mask = iconMask;
				}
			}
			X11lib.XSetWMHints (_display, _window, ref hints);
		}

		/// <summary>Tell the window manager the smallest size the shell's window may get.</summary>
		/// <param name="minimumSize">The minimum size.</param>
		public void SetMinimumSize (Size minimumSize)
		{
			X11lib.XSizeHints hints = new X11lib.XSizeHints ();
			hints.flags = X11lib.XSizeHintsFlags.PMinSize;
			hints.min_width = Math.Max (1, minimumSize.Width);
			hints.min_height = Math.Max (1, minimumSize.Height);
			X11lib.XSetWMNormalHints (_display, _window, ref hints);
		}

		/// <summary>
		/// Give the shell a size: the window is resized and the children are laid out within it.
		/// A size that is not positive in both dimensions is ignored.
		/// </summary>
		/// <param name="assignedSize">The size.</param>
		public void SetAssignedSize (Size assignedSize)
		{
			if (assignedSize.Width < 1 || assignedSize.Height < 1)
				return;

			SetAssignedGeometry (_assignedPosition, assignedSize);
			InvokeRedraw ();
		}

		#endregion

		#region Close

		/// <summary>
		/// The shell is to be closed (the window manager's close button, or the program). If no
		/// handler processes the event (sets its 'Result'), <see cref="DefaultClose"/> closes the shell.
		/// </summary>
		public event ClientMessageDelegate WmShellClose;

		/// <summary>
		/// Close the shell: raise <see cref="WmShellClose"/>; unless a handler has processed the event,
		/// the default close follows.
		/// </summary>
		/// <param name="e">The client message that asks to close (a default one if the program closes).</param>
		public void OnClose (XrwClientMessageEvent e)
		{
			ClientMessageDelegate handler = WmShellClose;
			if (handler != null)
				handler (this, e);

			if (e.Result == 0)
				DefaultClose ();
		}

		/// <summary>
		/// The default close: the shell is hidden. The application shell also ends the message
		/// loop; dialogs set their result first.
		/// </summary>
		/// <returns>True if the shell is closed.</returns>
		public virtual bool DefaultClose ()
		{
			Unrealize ();
			return true;
		}

		#endregion

		#region Focus

		/// <summary>The window has got the keyboard focus: the input context gets it, too.</summary>
		internal override void OnFocusIn (XrwFocusChangeEvent e)
		{
			if (_inputContext != IntPtr.Zero)
				X11lib.XSetICFocus (_inputContext);
			base.OnFocusIn (e);
		}

		/// <summary>The window has lost the keyboard focus: the input context loses it, too.</summary>
		internal override void OnFocusOut (XrwFocusChangeEvent e)
		{
			if (_inputContext != IntPtr.Zero)
				X11lib.XUnsetICFocus (_inputContext);
			base.OnFocusOut (e);
		}

		#endregion
	}
}

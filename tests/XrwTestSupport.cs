using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using X11;
using Xunit;

namespace Xrw.Tests
{
	/// <summary>
	/// What the Xrw tests share: the application shell, the events they send as the X server (or
	/// the window manager) would, and the loops that handle the events.
	/// </summary>
	static class XrwTestSupport
	{
		[DllImport (X11lib.LIBRARY)]
		static extern byte XKeysymToKeycode (IntPtr display, IntPtr keysym);

		/// <summary>An application shell of a size, at a position on the screen.</summary>
		public static XrwApplicationShell NewShell (int width, int height, int x = 0, int y = 0)
		{
			Point p = new Point (x, y);
			Size s = new Size (width, height);
			return new XrwApplicationShell (ref p, ref s);
		}

		/// <summary>Lay out and show the shell, and handle the events this raises.</summary>
		public static void Show (XrwApplicationShell shell)
		{
			shell.CalculateChildLayout (shell.AssignedPosition, shell.AssignedSize);
			shell.Realize ();
			Pump (shell);
		}

		/// <summary>Handle the events that are queued now and those they raise.</summary>
		public static void Pump (XrwApplicationShell shell)
		{
			X11lib.XSync (shell.Display, TBoolean.False);
			while ((int)X11lib.XPending (shell.Display) > 0)
			{
				shell.DoEvent ();
				X11lib.XSync (shell.Display, TBoolean.False);
			}
		}

		/// <summary>Handle the events until a condition holds; fail after 5 s.</summary>
		public static void Until (XrwApplicationShell shell, Func<bool> condition)
		{
			DateTime end = DateTime.Now.AddSeconds (5);
			while (!condition ())
			{
				Assert.True (DateTime.Now < end, "The expected state was not reached.");
				if ((int)X11lib.XPending (shell.Display) > 0)
					shell.DoEvent ();
				else
					Thread.Sleep (10);
			}
		}

		/// <summary>
		/// Send a pointer event (of button 1) at a point of a window through a display connection;
		/// the client that created the window gets it.
		/// </summary>
		public static void Pointer (IntPtr display, IntPtr window, XEventName type, int x, int y, uint state = 0, ulong time = 0)
		{
			XEvent e = new XEvent ();
			// Button and motion events share their layout up to 'state'.
			e.ButtonEvent.type = type;
			e.ButtonEvent.display = display;
			e.ButtonEvent.window = window;
			e.ButtonEvent.x = x;
			e.ButtonEvent.y = y;
			e.ButtonEvent.time = (TUlong)time;
			e.ButtonEvent.state = new TKeyButtonState (state);
			e.ButtonEvent.button = (type == XEventName.MotionNotify ? 0u : 1u);
			e.ButtonEvent.same_screen = TBoolean.True;
			X11lib.XSendEvent (display, window, TBoolean.False, (TLong)0, ref e);
			X11lib.XFlush (display);
		}

		/// <summary>The centre of a widget, in the coordinates of the window it is drawn in.</summary>
		public static Point Centre (XrwCore widget)
		{
			Point at = (widget.HasOwnWindow ? Point.Empty : widget.AssignedPosition);
			at.Offset (widget.AssignedSize.Width / 2, widget.AssignedSize.Height / 2);
			return at;
		}

		/// <summary>
		/// Click as a user does: move the pointer to a point of the window a widget is drawn in (its
		/// centre), press and release button 1 there.
		/// </summary>
		public static void Click (IntPtr display, XrwCore widget, Point? at = null)
		{
			Point point = at ?? Centre (widget);
			foreach (XEventName type in new[] { XEventName.MotionNotify, XEventName.ButtonPress, XEventName.ButtonRelease })
				Pointer (display, widget.Window, type, point.X, point.Y);
		}

		/// <summary>Press a key (a key symbol, with a modifier state) at a point of a window, as the keyboard would.</summary>
		public static void Key (IntPtr display, IntPtr window, int x, int y, ulong keySym, uint state = 0)
		{
			XEvent e = new XEvent ();
			e.KeyEvent.type = XEventName.KeyPress;
			e.KeyEvent.display = display;
			e.KeyEvent.window = window;
			e.KeyEvent.x = x;
			e.KeyEvent.y = y;
			e.KeyEvent.state = new TKeyButtonState (state);
			e.KeyEvent.keycode = XKeysymToKeycode (display, (IntPtr)(long)keySym);
			e.KeyEvent.same_screen = TBoolean.True;
			X11lib.XSendEvent (display, window, TBoolean.False, (TLong)0, ref e);
			X11lib.XFlush (display);
		}

		/// <summary>The window manager's request to close a window (WM_DELETE_WINDOW).</summary>
		public static XEvent CloseRequest (IntPtr display, IntPtr window)
		{
			XEvent e = new XEvent ();
			e.ClientMessageEvent.type = XEventName.ClientMessage;
			e.ClientMessageEvent.window = window;
			e.ClientMessageEvent.format = 32;
			e.ClientMessageEvent.message_type = X11lib.XInternAtom (display, "WM_PROTOCOLS", TBoolean.False);
			e.ClientMessageEvent.ptr1 = X11lib.XInternAtom (display, "WM_DELETE_WINDOW", TBoolean.False);
			return e;
		}

		/// <summary>Ask to close a window, as the window manager's close button does (from a connection of its own).</summary>
		public static void RequestClose (IntPtr window)
		{
			IntPtr display = X11lib.XOpenDisplay (null);
			XEvent e = CloseRequest (display, window);
			X11lib.XSendEvent (display, window, TBoolean.False, (TLong)0, ref e);
			X11lib.XCloseDisplay (display);
		}

		/// <summary>Run a loop (the message loop, a dialog); one still running after 10 s is asked to close, so a failing test ends.</summary>
		public static T RunWatched<T> (IntPtr window, Func<T> run)
		{
			bool ended = false;
			new Thread (() => { Thread.Sleep (10000); if (!ended) RequestClose (window); }) { IsBackground = true }.Start ();
			try
			{
				return run ();
			}
			finally
			{
				ended = true;
			}
		}

		/// <summary>A timer of the framework: System.Windows.Forms.Timer of the Xrw assembly (the tests also reference WinForms).</summary>
		public static dynamic NewTimer (int interval)
		{
			dynamic timer = Activator.CreateInstance (typeof (XrwCore).Assembly.GetType ("System.Windows.Forms.Timer"));
			timer.Interval = interval;
			return timer;
		}
	}
}

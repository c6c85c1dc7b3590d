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

		/// <summary>Run a test on a new application shell of a size; the shell is disposed afterwards.</summary>
		public static void WithNewShell (int width, int height, Action<XrwApplicationShell> test)
		{
			XrwApplicationShell shell = NewShell (width, height);
			try
			{
				test (shell);
			}
			finally
			{
				shell.Dispose ();
			}
		}

		/// <summary>A child made by a constructor that takes a position and a size (both not set yet).</summary>
		public static T Child<T> (Func<Point, Size, T> create)
		{
			return create (new Point (0, 0), new Size (-1, -1));
		}

		/// <summary>A gadget of a fixed size (with constraints for its parent's layout) in a container.</summary>
		public static XrwCore Gadget (XrwComposite parent, int width, int height, object constraints = null)
		{
			XrwCore gadget = Child ((p, s) => new XrwCore (parent, false, ref p, ref s));
			gadget.SetFixedWidth (width);
			gadget.SetFixedHeight (height);
			gadget.Constraints = constraints;
			parent.AddChild (gadget);
			return gadget;
		}

		/// <summary>The first widget of a type that matches within a composite (depth first), null if none.</summary>
		public static T Find<T> (XrwComposite composite, Func<T, bool> match) where T : XrwCore
		{
			foreach (XrwICompositeChildWrapper wrapper in composite.ChildrenFullAccess)
			{
				XrwCore child = wrapper.Unwrap ().AsRealizable;
				T found = (child is T && match ((T)child) ? (T)child : null);
				if (found == null && child is XrwComposite)
					found = Find ((XrwComposite)child, match);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>The labelled widget (button, list entry) of that label within a composite, null if none.</summary>
		public static XrwLabelBase Find (XrwComposite composite, string label)
		{
			return Find<XrwLabelBase> (composite, widget => widget.Label == label);
		}

		/// <summary>Give a XAML window its size, lay it out and show it, as Application.Run does; returns its shell.</summary>
		public static XrwApplicationShell ShowWindow (XrwXAML.Window window, int width, int height)
		{
			window.SetAssignedSize (new Size (width, height));
			XrwApplicationShell shell = (XrwApplicationShell)window.UnderlayingObjectForXaml;
			shell.CalculateChildLayout (shell.AssignedPosition, shell.AssignedSize);
			shell.Realize ();
			return shell;
		}

		/// <summary>The pixel of a window or pixmap at x, y as 0xRRGGBB.</summary>
		public static ulong PixelAt (IntPtr display, IntPtr drawable, int x, int y)
		{
			IntPtr image = X11lib.XGetImage (display, drawable, (TInt)x, (TInt)y, (TUint)1, (TUint)1, (TUlong)ulong.MaxValue, X11lib.XImageFormat.ZPixmap);
			Assert.NotEqual (IntPtr.Zero, image);
			ulong pixel = (ulong)X11lib.XGetPixel (image, (TInt)0, (TInt)0) & 0xFFFFFF;
			X11lib.XDestroyImage (image);
			return pixel;
		}

		/// <summary>The pixel of a bitmap at x, y as 0xRRGGBB.</summary>
		public static uint Rgb (Bitmap bitmap, int x, int y)
		{
			return (uint)bitmap.GetPixel (x, y).ToArgb () & 0xFFFFFF;
		}

		/// <summary>The pixel of the window a widget is drawn in at x, y as 0xRRGGBB.</summary>
		public static ulong Pixel (XrwCore widget, int x, int y)
		{
			return PixelAt (widget.Display, widget.Window, x, y);
		}

		/// <summary>Handle the events until the widget's window shows this colour at x, y, for 5 s at most; returns the pixel.</summary>
		public static ulong PixelWhenDrawn (XrwApplicationShell shell, XrwCore widget, int x, int y, ulong color)
		{
			for (DateTime end = DateTime.Now.AddSeconds (5); Pixel (widget, x, y) != color && DateTime.Now < end; )
				if (X11lib.XPending (shell.Display) > 0) shell.DoEvent ();
			return Pixel (widget, x, y);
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
		/// Send a pointer event (of button 1 or another) at a point of a window through a display
		/// connection; the client that created the window gets it.
		/// </summary>
		public static void Pointer (IntPtr display, IntPtr window, XEventName type, int x, int y, uint state = 0, ulong time = 0, uint button = 1)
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
			e.ButtonEvent.button = (type == XEventName.MotionNotify ? 0u : button);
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
		/// centre), press and release a button (1 left, 3 right) there.
		/// </summary>
		public static void Click (IntPtr display, XrwCore widget, Point? at = null, uint button = 1)
		{
			Point point = at ?? Centre (widget);
			foreach (XEventName type in new[] { XEventName.MotionNotify, XEventName.ButtonPress, XEventName.ButtonRelease })
				Pointer (display, widget.Window, type, point.X, point.Y, 0, 0, button);
		}

		/// <summary>Click a widget at its centre through the display connection of the widget.</summary>
		public static void Click (XrwCore widget, uint button = 1)
		{
			Click (widget.Display, widget, null, button);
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

		/// <summary>Ask to close a window, as the window manager's close button does, through a display connection.</summary>
		public static void RequestClose (IntPtr display, IntPtr window)
		{
			XEvent e = CloseRequest (display, window);
			X11lib.XSendEvent (display, window, TBoolean.False, (TLong)0, ref e);
		}

		/// <summary>Ask to close a window, as the window manager's close button does (from a connection of its own).</summary>
		public static void RequestClose (IntPtr window)
		{
			IntPtr display = X11lib.XOpenDisplay (null);
			RequestClose (display, window);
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

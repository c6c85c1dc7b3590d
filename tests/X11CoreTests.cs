/*
 * Tests the managed X11 binding: that the marshalled structs have the native sizes and field
 * offsets, then colour name parsing, and keysym and modifier mask conversion. Finally it runs a
 * round trip against a live X server. The live test opens the display named by the environment,
 * then creates and maps a window. It draws into the window through X11Surface and X11Graphics and
 * reads pixels back. It also sends itself a client message and destroys the window, and it closes
 * the display in every case. NextEvent waits for each expected event, so the steps follow the
 * order in which the server reports them.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using X11;
using Xunit;
using static Xrw.Tests.XrwTestSupport;

namespace Xrw.Tests
{
	public class X11CoreTests
	{
		[Fact]
		public void StructLayoutsMatchTheLp64Sizes ()
		{
			// Sizes and offsets of gcc on x86_64 for /usr/include/X11/Xlib.h and Xutil.h.
			var sizes = new (Type, int)[] {
				(typeof (XEvent), 192), (typeof (XAnyEvent), 40), (typeof (XKeyEvent), 96), (typeof (XButtonEvent), 96),
				(typeof (XMotionEvent), 96), (typeof (XCrossingEvent), 104), (typeof (XFocusChangeEvent), 48),
				(typeof (XExposeEvent), 64), (typeof (XConfigureEvent), 88), (typeof (XClientMessageEvent), 96),
				(typeof (XPropertyEvent), 64), (typeof (XSelectionClearEvent), 56), (typeof (XSelectionRequestEvent), 80),
				(typeof (XSelectionEvent), 72), (typeof (XErrorEvent), 40), (typeof (X11lib.XGCValues), 128),
				(typeof (X11lib.XWindowAttributes), 136), (typeof (X11lib.XSetWindowAttributes), 112),
				(typeof (X11lib.XSizeHints), 80), (typeof (X11lib.XWMHints), 56), (typeof (X11lib.XColor), 16),
				(typeof (X11lib.XTextProperty), 32), (typeof (X11lib.XChar2b), 2) };
			// A wrong size would shift every field read from or written to native memory; the
			// message names the struct and both sizes.
			foreach (var (type, size) in sizes)
				Assert.True (size == Marshal.SizeOf (type), type.Name + " is " + Marshal.SizeOf (type) + " bytes, not " + size);

			// Offsets of single fields catch a wrong field order or wrong padding that leaves the
			// total size unchanged.
			Assert.Equal (56, (int)Marshal.OffsetOf (typeof (XClientMessageEvent), "ptr1"));
			Assert.Equal (80, (int)Marshal.OffsetOf (typeof (XKeyEvent), "state"));
			Assert.Equal (96, (int)Marshal.OffsetOf (typeof (XCrossingEvent), "state"));
			Assert.Equal (128, (int)Marshal.OffsetOf (typeof (X11lib.XWindowAttributes), "screen"));
			Assert.Equal (124, (int)Marshal.OffsetOf (typeof (X11lib.XGCValues), "dashes"));
		}

		[Fact]
		public void ColorNamesParseInEveryForm ()
		{
			Assert.Equal (0x80112233u, TColor.FromName ("#80112233").ARGB);		// #AARRGGBB (Color.ToString ())
			Assert.Equal (0xFF112233u, TColor.FromName ("#112233").ARGB);
			// Each of the three hex digits is doubled into a byte, so f08 gives FF, 00, 88 with
			// full alpha.
			Assert.Equal (0xFFFF0088u, TColor.FromName ("#f08").ARGB);
			Assert.Equal (0xFF124578u, TColor.FromName ("#123f456f789f").ARGB);		// 16 bit per channel
			Assert.Equal (0xFF87CEFAu, TColor.FromName ("light sky blue").ARGB);	// rgb.txt, blanks and case ignored
			Assert.Equal (0xFFF0F0F0u, TColor.FromName (X11ColorNames.Gray94).ARGB);
			Assert.Equal (TColor.Transparent.ARGB, TColor.FromName ("transparent").ARGB);
			// An unknown name falls back to black instead of failing.
			Assert.Equal (TColor.Black.ARGB, TColor.FromName ("no such colour").ARGB);
			// The HTML form drops alpha and writes each channel as two uppercase hex digits: 10,
			// 11, 12 give 0A0B0C.
			Assert.Equal ("#0A0B0C", TColor.FromARGB (0, 10, 11, 12).ColorHTMLNameRGB ());

			// A pixel marks the colour allocated; a new channel value makes the pixel stale.
			TColor color = TColor.FromRGB (1, 2, 3);
			Assert.False (color.IsPixelInitialized);
			color.P = (TPixel)42;
			Assert.True (color.IsPixelInitialized);
			// Equality includes the pixel, so a colour with a pixel differs from the same RGB
			// without one.
			Assert.NotEqual (TColor.FromRGB (1, 2, 3), color);
			// Changing a channel clears the pixel, and IsPixelInitialized reports false until a
			// new pixel is set.
			color.R = 7;
			Assert.False (color.IsPixelInitialized);
		}

		[Fact]
		public void KeySymbolsAndStateMasks ()
		{
			// Letters map to the lowercase keysym whatever their case.
			Assert.Equal (X11lib.XKeySym.XK_lowercase_f, X11lib.ToXKeySym ('F'));
			Assert.Equal (X11lib.XKeySym.XK_7, '7'.ToXKeySym ());
			Assert.Equal ((X11lib.XKeySym)0x010020AC, X11lib.XToKeySym ('\u20AC'));	// Unicode keysym
			// The null character has no symbol.
			Assert.Equal (X11lib.XKeySym.NoSymbol, X11lib.ToXKeySym ('\0'));

			// The state is built from raw uint masks and read back through three mask enums, which
			// agree on the bits, with control as 4.
			TKeyButtonState state = (uint)(TModMask.ControlMask | TModMask.Button1Mask);
			Assert.Equal (KeyButtonMask.Control, state & KeyButtonMask.Control);
			Assert.Equal ((KeyButtonMask)0, state & KeyButtonMask.Shift);
			Assert.Equal (XModifierMask.Button1Mask, state & XModifierMask.Button1Mask);
			Assert.Equal (4u, state & (int)XKeyButtonMask.ControlMask);
		}

		[Fact]
		public void WindowIsCreatedDrawnIntoAndDestroyed ()
		{
			IntPtr display = X11lib.XOpenDisplay (null);
			Assert.NotEqual (IntPtr.Zero, display);
			try
			{
				TInt screen = X11lib.XDefaultScreen (display);
				IntPtr window = X11lib.XCreateSimpleWindow (display, X11lib.XRootWindow (display, screen), (TInt)10, (TInt)10,
				                                            (TUint)40, (TUint)30, (TUint)0, X11lib.XBlackPixel (display, screen), X11lib.XWhitePixel (display, screen));
				X11lib.XSetWMName (display, window, "X11 core test \u00e4");
				X11lib.XSelectInput (display, window, XEventMask.ExposureMask | XEventMask.StructureNotifyMask);
				X11lib.XMapWindow (display, window);
				// Drawing waits for the first Expose, when the server reports the mapped window as
				// visible.
				Assert.Equal (XEventName.Expose, NextEvent (display, XEventName.Expose).type);

				var surface = new X11Surface (display, screen, window);
				// Value mask 0 creates the GC with default values; it is freed near the end.
				IntPtr gc = X11lib.XCreateGC (display, window, (TUlong)0, IntPtr.Zero);
				var graphics = new X11Graphics (surface, gc);
				graphics.Surface.FillRectangle (graphics.GC, new System.Drawing.Rectangle (0, 0, 40, 30), TColor.FromName ("#FF0000"));
				graphics.NativeSurface.DrawLine (graphics.NativeGC, 0, 5, 39, 5, surface.AllocateClosestColor ("blue"));
				// The server's closest colour to gray94 gives the same ARGB as the client-side
				// name table.
				Assert.Equal (TColor.FromName ("gray94").ARGB, surface.AllocateClosestColor ("gray94").ARGB);	// server's database
				graphics.Cleanup ();
				// XSync flushes the drawing requests and waits for the server, so the pixels read
				// next are already drawn.
				X11lib.XSync (display, TBoolean.False);
				// The red fill covers the whole window, and the blue line overwrites row 5 across
				// its width.
				Assert.Equal (0xFF0000ul, PixelAt (display, window, 20, 20));
				Assert.Equal (0x0000FFul, PixelAt (display, window, 20, 5));

				// A client message travels through XSendEvent and XNextEvent with its data intact.
				XEvent message = new XEvent ();
				message.ClientMessageEvent.type = XEventName.ClientMessage;
				message.ClientMessageEvent.window = window;
				message.ClientMessageEvent.message_type = X11lib.XInternAtom (display, "XRW_TEST", TBoolean.False);
				// Format 32 makes the data five long-sized slots, which are read here as ptr1 to
				// ptr5.
				message.ClientMessageEvent.format = 32;
				message.ClientMessageEvent.ptr1 = window;
				message.ClientMessageEvent.ptr5 = (IntPtr)102;
				// With an empty event mask, the event goes to the client that created the window,
				// which is this one; a zero result means the send failed.
				Assert.NotEqual ((TInt)0, X11lib.XSendEvent (display, window, TBoolean.True, (TLong)XEventMask.NoEventMask, ref message));
				XClientMessageEvent received = NextEvent (display, XEventName.ClientMessage).ClientMessageEvent;
				// The server sets send_event on any event delivered through XSendEvent.
				Assert.Equal (TBoolean.True, received.send_event);
				Assert.Equal (window, received.ptr1);
				Assert.Equal ((IntPtr)102, received.ptr5);

				X11lib.XFreeGC (display, gc);
				X11lib.XDestroyWindow (display, window);
				// DestroyNotify arrives only because StructureNotifyMask was selected earlier.
				Assert.Equal (XEventName.DestroyNotify, NextEvent (display, XEventName.DestroyNotify).type);
			}
			finally
			{
				// Runs even when an assertion fails, so the connection is closed in every case.
				X11lib.XCloseDisplay (display);
			}
		}

		/// <summary>Wait (at most 5 s) for the next event of a type, dropping the others.</summary>
		private static XEvent NextEvent (IntPtr display, XEventName type)
		{
			XEvent xevent = new XEvent ();
			Stopwatch watch = Stopwatch.StartNew ();
			// Polling with XPending and a short sleep keeps XNextEvent from blocking past the
			// deadline.
			while (watch.ElapsedMilliseconds < 5000)
			{
				if (X11lib.XPending (display) == (TInt)0)
				{
					Thread.Sleep (10);
					continue;
				}
				X11lib.XNextEvent (display, ref xevent);
				// Events of other types are read and dropped.
				if (xevent.type == type)
					return xevent;
			}
			// After the deadline, this returns the last event read, or an empty one, so the
			// caller's type check fails instead of the test hanging.
			return xevent;
		}
	}
}

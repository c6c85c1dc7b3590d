using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;

namespace X11
{
	/// <summary>
	/// The P/Invoke interface to libX11 (Xlib): display, windows, events, atoms and window manager
	/// hints, input method, selections and properties, graphics contexts, colours and drawing.
	/// Handles (Display*, GC, Visual*, XIM, XIC) and XIDs (Window, Pixmap, Drawable, Atom,
	/// Colormap, Font, Cursor) are IntPtr; the other scalars use the LP64 types of X11Types.cs.
	/// The font, text and image calls are in other parts of this partial class.
	/// </summary>
	public static partial class X11lib
	{
		/// <summary>The library name of libX11.</summary>
		public const string LIBRARY = "libX11.so.6";

		#region Constants

		/// <summary>The resource id 'None'.</summary>
		public static readonly IntPtr None = IntPtr.Zero;

		/// <summary>The property type 'AnyPropertyType' of XGetWindowProperty.</summary>
		public static readonly IntPtr AnyPropertyType = IntPtr.Zero;

		/// <summary>The resource names of XCreateIC's name/value pairs (Xlib.h XN...).</summary>
		public const string XNInputStyle = "inputStyle";
		public const string XNClientWindow = "clientWindow";
		public const string XNFocusWindow = "focusWindow";

		/// <summary>The status of XwcLookupString (Xlib.h), with the values of <see cref="TLookupString"/>.</summary>
		public const TInt XLookupChars = (TInt)TLookupString.XLookupChars;
		public const TInt XLookupKeySym = (TInt)TLookupString.XLookupKeySym;
		public const TInt XLookupBoth = (TInt)TLookupString.XLookupBoth;

		#endregion Constants

		#region Enums

		/// <summary>The line styles of a GC.</summary>
		public enum XGCLineStyle : int
		{
			LineSolid = 0,
			LineOnOffDash = 1,
			LineDoubleDash = 2
		}

		/// <summary>The cap styles of a GC.</summary>
		public enum XGCCapStyle : int
		{
			CapNotLast = 0,
			CapButt = 1,
			CapRound = 2,
			CapProjecting = 3
		}

		/// <summary>The join styles of a GC.</summary>
		public enum XGCJoinStyle : int
		{
			JoinMiter = 0,
			JoinRound = 1,
			JoinBevel = 2
		}

		/// <summary>The fill styles of a GC.</summary>
		public enum XGCFillStyle : int
		{
			FillSolid = 0,
			FillTiled = 1,
			FillStippled = 2,
			FillOpaqueStippled = 3
		}

		/// <summary>The polygon fill rules of a GC (same values as WPF's FillRule).</summary>
		public enum XGCFillRule : int
		{
			EvenOddRule = 0,
			WindingRule = 1
		}

		/// <summary>The logical drawing functions of a GC.</summary>
		public enum XGCFunction : int
		{
			GXclear = 0x0,
			GXand = 0x1,
			GXandReverse = 0x2,
			GXcopy = 0x3,
			GXandInverted = 0x4,
			GXnoop = 0x5,
			GXxor = 0x6,
			GXor = 0x7,
			GXnor = 0x8,
			GXequiv = 0x9,
			GXinvert = 0xa,
			GXorReverse = 0xb,
			GXcopyInverted = 0xc,
			GXorInverted = 0xd,
			GXnand = 0xe,
			GXset = 0xf
		}

		/// <summary>The value mask of XCreateGC: which XGCValues members are set.</summary>
		[Flags]
		public enum XGCValueMask : ulong
		{
			GCFunction = 1UL << 0,
			GCPlaneMask = 1UL << 1,
			GCForeground = 1UL << 2,
			GCBackground = 1UL << 3,
			GCLineWidth = 1UL << 4,
			GCLineStyle = 1UL << 5,
			GCCapStyle = 1UL << 6,
			GCJoinStyle = 1UL << 7,
			GCFillStyle = 1UL << 8,
			GCFillRule = 1UL << 9,
			GCTile = 1UL << 10,
			GCStipple = 1UL << 11,
			GCTileStipXOrigin = 1UL << 12,
			GCTileStipYOrigin = 1UL << 13,
			GCFont = 1UL << 14,
			GCSubwindowMode = 1UL << 15,
			GCGraphicsExposures = 1UL << 16,
			GCClipXOrigin = 1UL << 17,
			GCClipYOrigin = 1UL << 18,
			GCClipMask = 1UL << 19,
			GCDashOffset = 1UL << 20,
			GCDashList = 1UL << 21,
			GCArcMode = 1UL << 22
		}

		/// <summary>The value mask of XCreateGC (the name of the older code).</summary>
		[Flags]
		public enum GCattributemask : ulong
		{
			GCFunction = XGCValueMask.GCFunction,
			GCPlaneMask = XGCValueMask.GCPlaneMask,
			GCForeground = XGCValueMask.GCForeground,
			GCBackground = XGCValueMask.GCBackground,
			GCLineWidth = XGCValueMask.GCLineWidth,
			GCLineStyle = XGCValueMask.GCLineStyle,
			GCCapStyle = XGCValueMask.GCCapStyle,
			GCJoinStyle = XGCValueMask.GCJoinStyle,
			GCFillStyle = XGCValueMask.GCFillStyle,
			GCFillRule = XGCValueMask.GCFillRule,
			GCTile = XGCValueMask.GCTile,
			GCStipple = XGCValueMask.GCStipple,
			GCTileStipXOrigin = XGCValueMask.GCTileStipXOrigin,
			GCTileStipYOrigin = XGCValueMask.GCTileStipYOrigin,
			GCFont = XGCValueMask.GCFont,
			GCSubwindowMode = XGCValueMask.GCSubwindowMode,
			GCGraphicsExposures = XGCValueMask.GCGraphicsExposures,
			GCClipXOrigin = XGCValueMask.GCClipXOrigin,
			GCClipYOrigin = XGCValueMask.GCClipYOrigin,
			GCClipMask = XGCValueMask.GCClipMask,
			GCDashOffset = XGCValueMask.GCDashOffset,
			GCDashList = XGCValueMask.GCDashList,
			GCArcMode = XGCValueMask.GCArcMode
		}

		/// <summary>How the points of XDrawLines/XFillPolygon are given.</summary>
		public enum XCoordinateMode : int
		{
			/// <summary>Every point relative to the drawable's origin.</summary>
			CoordModeOrigin = 0,
			/// <summary>Every point relative to the previous point.</summary>
			CoordModePrevious = 1,
			Origin = CoordModeOrigin
		}

		/// <summary>The shape hint of XFillPolygon.</summary>
		public enum XPolygonShape : int
		{
			Complex = 0,
			Nonconvex = 1,
			Convex = 2
		}

		/// <summary>The ordering of the rectangles of XSetClipRectangles.</summary>
		public enum XClipOrdering : int
		{
			Unsorted = 0,
			YSorted = 1,
			YXSorted = 2,
			YXBanded = 3
		}

		/// <summary>The key and button mask of an event's 'state' (X.h names), with the values of <see cref="TModMask"/>.</summary>
		[Flags]
		public enum XModifierMask : uint
		{
			ShiftMask = TModMask.ShiftMask,
			LockMask = TModMask.LockMask,
			ControlMask = TModMask.ControlMask,
			Mod1Mask = TModMask.Mod1Mask,
			Mod2Mask = TModMask.Mod2Mask,
			Mod3Mask = TModMask.Mod3Mask,
			Mod4Mask = TModMask.Mod4Mask,
			Mod5Mask = TModMask.Mod5Mask,
			Button1Mask = TModMask.Button1Mask,
			Button2Mask = TModMask.Button2Mask,
			Button3Mask = TModMask.Button3Mask,
			Button4Mask = TModMask.Button4Mask,
			Button5Mask = TModMask.Button5Mask
		}

		/// <summary>Where the focus goes when the focus window becomes unviewable.</summary>
		public enum TRevertTo : int
		{
			RevertToNone = 0,
			RevertToPointerRoot = 1,
			RevertToParent = 2
		}

		/// <summary>The value mask of XChangeWindowAttributes: which XSetWindowAttributes members are set.</summary>
		[Flags]
		public enum XWindowAttributeMask : ulong
		{
			CWBackPixmap = 1UL << 0,
			CWBackPixel = 1UL << 1,
			CWBorderPixmap = 1UL << 2,
			CWBorderPixel = 1UL << 3,
			CWBitGravity = 1UL << 4,
			CWWinGravity = 1UL << 5,
			CWBackingStore = 1UL << 6,
			CWBackingPlanes = 1UL << 7,
			CWBackingPixel = 1UL << 8,
			CWOverrideRedirect = 1UL << 9,
			CWSaveUnder = 1UL << 10,
			CWEventMask = 1UL << 11,
			CWDontPropagate = 1UL << 12,
			CWColormap = 1UL << 13,
			CWCursor = 1UL << 14
		}

		/// <summary>The members of XSizeHints that are set (Xutil.h).</summary>
		[Flags]
		public enum XSizeHintsFlags : long
		{
			USPosition = 1L << 0,
			USSize = 1L << 1,
			PPosition = 1L << 2,
			PSize = 1L << 3,
			PMinSize = 1L << 4,
			PMaxSize = 1L << 5,
			PResizeInc = 1L << 6,
			PAspect = 1L << 7,
			PBaseSize = 1L << 8,
			PWinGravity = 1L << 9
		}

		/// <summary>The members of XWMHints that are set (Xutil.h).</summary>
		[Flags]
		public enum XWMHintsFlags : long
		{
			InputHint = 1L << 0,
			StateHint = 1L << 1,
			IconPixmapHint = 1L << 2,
			IconWindowHint = 1L << 3,
			IconPositionHint = 1L << 4,
			IconMaskHint = 1L << 5,
			WindowGroupHint = 1L << 6,
			XUrgencyHint = 1L << 8
		}

		/// <summary>The initial state of XWMHints.</summary>
		public enum XWMState : int
		{
			WithdrawnState = 0,
			NormalState = 1,
			IconicState = 3
		}

		/// <summary>How XChangeProperty combines the data with the property's value.</summary>
		public enum XPropMode : int
		{
			PropModeReplace = 0,
			PropModePrepend = 1,
			PropModeAppend = 2
		}

		/// <summary>The input styles of an input context (Xlib.h XIM...).</summary>
		[Flags]
		public enum XIMStyle : ulong
		{
			XIMPreeditArea = 0x0001,
			XIMPreeditCallbacks = 0x0002,
			XIMPreeditPosition = 0x0004,
			XIMPreeditNothing = 0x0008,
			XIMPreeditNone = 0x0010,
			XIMStatusArea = 0x0100,
			XIMStatusCallbacks = 0x0200,
			XIMStatusNothing = 0x0400,
			XIMStatusNone = 0x0800
		}

		/// <summary>The pointer and keyboard modes of the grab calls.</summary>
		public enum XGrabMode : int
		{
			GrabModeSync = 0,
			GrabModeAsync = 1
		}

		/// <summary>The results of the grab calls.</summary>
		public enum XGrabStatus : int
		{
			GrabSuccess = 0,
			AlreadyGrabbed = 1,
			GrabInvalidTime = 2,
			GrabNotViewable = 3,
			GrabFrozen = 4
		}

		/// <summary>The encodings of Xutf8TextListToTextProperty (XICCEncodingStyle).</summary>
		public enum XICCEncodingStyle : int
		{
			XStringStyle = 0,
			XCompoundTextStyle = 1,
			XTextStyle = 2,
			XStdICCTextStyle = 3,
			XUTF8StringStyle = 4
		}

		/// <summary>Which channels of an XColor are valid.</summary>
		[Flags]
		public enum XColorFlags : byte
		{
			DoRed = 1,
			DoGreen = 2,
			DoBlue = 4
		}

		#endregion Enums

		#region Structures

		/// <summary>The values of a graphics context (XGCValues, 128 bytes).</summary>
		[StructLayout (LayoutKind.Sequential)]
		public struct XGCValues
		{
			public XGCFunction function;
			public TUlong plane_mask;
			public TPixel foreground;
			public TPixel background;
			public int line_width;
			public XGCLineStyle line_style;
			public XGCCapStyle cap_style;
			public XGCJoinStyle join_style;
			public XGCFillStyle fill_style;
			public XGCFillRule fill_rule;
			public int arc_mode;
			public IntPtr tile;
			public IntPtr stipple;
			public int ts_x_origin;
			public int ts_y_origin;
			public IntPtr font;
			public int subwindow_mode;
			public TBoolean graphics_exposures;
			public int clip_x_origin;
			public int clip_y_origin;
			public IntPtr clip_mask;
			public int dash_offset;
			public byte dashes;
		}

		/// <summary>The attributes of a window (XWindowAttributes, 136 bytes).</summary>
		[StructLayout (LayoutKind.Sequential)]
		public struct XWindowAttributes
		{
			public int x;
			public int y;
			public int width;
			public int height;
			public int border_width;
			public int depth;
			public IntPtr visual;
			public IntPtr root;
			public int c_class;
			public int bit_gravity;
			public int win_gravity;
			public int backing_store;
			public TUlong backing_planes;
			public TPixel backing_pixel;
			public TBoolean save_under;
			public IntPtr colormap;
			public TBoolean map_installed;
			/// <summary>IsUnmapped (0), IsUnviewable (1) or IsViewable (2).</summary>
			public int map_state;
			public XEventMask all_event_masks;
			public XEventMask your_event_mask;
			public XEventMask do_not_propagate_mask;
			public TBoolean override_redirect;
			public IntPtr screen;
		}

		/// <summary>The attributes to set on a window (XSetWindowAttributes, 112 bytes).</summary>
		[StructLayout (LayoutKind.Sequential)]
		public struct XSetWindowAttributes
		{
			public IntPtr background_pixmap;
			public TPixel background_pixel;
			public IntPtr border_pixmap;
			public TPixel border_pixel;
			public int bit_gravity;
			public int win_gravity;
			public int backing_store;
			public TUlong backing_planes;
			public TPixel backing_pixel;
			public TBoolean save_under;
			public XEventMask event_mask;
			public XEventMask do_not_propagate_mask;
			public TBoolean override_redirect;
			public IntPtr colormap;
			public IntPtr cursor;
		}

		/// <summary>A colour of a colormap, 16 bit per channel (XColor, 16 bytes).</summary>
		[StructLayout (LayoutKind.Sequential)]
		public struct XColor
		{
			public TPixel pixel;
			public ushort red;
			public ushort green;
			public ushort blue;
			public XColorFlags flags;
			public byte pad;
		}

		/// <summary>A point of the drawing calls (XPoint, 4 bytes).</summary>
		[StructLayout (LayoutKind.Sequential)]
		public struct XPoint
		{
			public short x;
			public short y;

			public XPoint (short x, short y)
			{
				this.x = x;
				this.y = y;
			}
		}

		/// <summary>A rectangle of the drawing and clip calls (XRectangle, 8 bytes).</summary>
		[StructLayout (LayoutKind.Sequential)]
		public struct XRectangle
		{
			public short x;
			public short y;
			public ushort width;
			public ushort height;

			public XRectangle (short x, short y, ushort width, ushort height)
			{
				this.x = x;
				this.y = y;
				this.width = width;
				this.height = height;
			}
		}

		/// <summary>A character of a 16 bit (two byte matrix) font (XChar2b, 2 bytes).</summary>
		[StructLayout (LayoutKind.Sequential)]
		public struct XChar2b
		{
			public byte byte1;
			public byte byte2;

			public XChar2b (byte byte1, byte byte2)
			{
				this.byte1 = byte1;
				this.byte2 = byte2;
			}
		}

		/// <summary>The window manager size hints (XSizeHints, 80 bytes).</summary>
		[StructLayout (LayoutKind.Sequential)]
		public struct XSizeHints
		{
			public XSizeHintsFlags flags;
			public int x;
			public int y;
			public int width;
			public int height;
			public int min_width;
			public int min_height;
			public int max_width;
			public int max_height;
			public int width_inc;
			public int height_inc;
			public int min_aspect_x;
			public int min_aspect_y;
			public int max_aspect_x;
			public int max_aspect_y;
			public int base_width;
			public int base_height;
			public int win_gravity;
		}

		/// <summary>The window manager hints (XWMHints, 56 bytes).</summary>
		[StructLayout (LayoutKind.Sequential)]
		public struct XWMHints
		{
			public XWMHintsFlags flags;
			public TBoolean input;
			public XWMState initial_state;
			public IntPtr icon_pixmap;
			public IntPtr icon_window;
			public int icon_x;
			public int icon_y;
			public IntPtr icon_mask;
			public IntPtr window_group;
		}

		/// <summary>A text property (XTextProperty, 32 bytes); 'value' is freed with XFree.</summary>
		[StructLayout (LayoutKind.Sequential)]
		public struct XTextProperty
		{
			public IntPtr value;
			public IntPtr encoding;
			public int format;
			public TUlong nitems;
		}

		#endregion Structures

		#region Display and screen

		[DllImport (LIBRARY)]
		public static extern IntPtr XOpenDisplay (string displayName);

		[DllImport (LIBRARY)]
		public static extern TInt XCloseDisplay (IntPtr display);

		[DllImport (LIBRARY)]
		public static extern TInt XDefaultScreen (IntPtr display);

		[DllImport (LIBRARY)]
		public static extern IntPtr XRootWindow (IntPtr display, TInt screenNumber);

		[DllImport (LIBRARY)]
		public static extern IntPtr XDefaultVisual (IntPtr display, TInt screenNumber);

		[DllImport (LIBRARY)]
		public static extern TInt XDefaultDepth (IntPtr display, TInt screenNumber);

		[DllImport (LIBRARY)]
		public static extern IntPtr XDefaultColormap (IntPtr display, TInt screenNumber);

		[DllImport (LIBRARY)]
		public static extern TPixel XBlackPixel (IntPtr display, TInt screenNumber);

		[DllImport (LIBRARY)]
		public static extern TPixel XWhitePixel (IntPtr display, TInt screenNumber);

		[DllImport (LIBRARY)]
		public static extern TInt XDisplayWidth (IntPtr display, TInt screenNumber);

		[DllImport (LIBRARY)]
		public static extern TInt XDisplayHeight (IntPtr display, TInt screenNumber);

		#endregion Display and screen

		#region Windows

		[DllImport (LIBRARY)]
		public static extern IntPtr XCreateSimpleWindow (IntPtr display, IntPtr parent, TInt x, TInt y, TUint width, TUint height,
		                                                 TUint borderWidth, TPixel border, TPixel background);

		[DllImport (LIBRARY)]
		public static extern TInt XDestroyWindow (IntPtr display, IntPtr window);

		[DllImport (LIBRARY)]
		public static extern TInt XMapWindow (IntPtr display, IntPtr window);

		[DllImport (LIBRARY)]
		public static extern TInt XMapRaised (IntPtr display, IntPtr window);

		[DllImport (LIBRARY)]
		public static extern TInt XUnmapWindow (IntPtr display, IntPtr window);

		[DllImport (LIBRARY)]
		public static extern TInt XMoveWindow (IntPtr display, IntPtr window, TInt x, TInt y);

		[DllImport (LIBRARY)]
		public static extern TInt XResizeWindow (IntPtr display, IntPtr window, TUint width, TUint height);

		[DllImport (LIBRARY)]
		public static extern TInt XMoveResizeWindow (IntPtr display, IntPtr window, TInt x, TInt y, TUint width, TUint height);

		[DllImport (LIBRARY)]
		public static extern TInt XReparentWindow (IntPtr display, IntPtr window, IntPtr parent, TInt x, TInt y);

		[DllImport (LIBRARY)]
		public static extern TInt XClearWindow (IntPtr display, IntPtr window);

		[DllImport (LIBRARY)]
		public static extern TInt XClearArea (IntPtr display, IntPtr window, TInt x, TInt y, TUint width, TUint height, TBoolean exposures);

		/// <summary>Get the attributes of a window; returns 0 on failure.</summary>
		[DllImport (LIBRARY)]
		public static extern TInt XGetWindowAttributes (IntPtr display, IntPtr window, ref XWindowAttributes attributes);

		[DllImport (LIBRARY)]
		public static extern TInt XChangeWindowAttributes (IntPtr display, IntPtr window, XWindowAttributeMask valueMask,
		                                                   ref XSetWindowAttributes attributes);

		[DllImport (LIBRARY)]
		public static extern TInt XSetWindowBackground (IntPtr display, IntPtr window, TPixel background);

		/// <summary>Translate a point of one window into another (e.g. the root window); false if they are on different screens.</summary>
		[DllImport (LIBRARY)]
		public static extern TBoolean XTranslateCoordinates (IntPtr display, IntPtr srcWindow, IntPtr destWindow, TInt srcX, TInt srcY,
		                                                     out TInt destX, out TInt destY, out IntPtr child);

		#endregion Windows

		#region Events

		[DllImport (LIBRARY)]
		public static extern TInt XSelectInput (IntPtr display, IntPtr window, XEventMask eventMask);

		/// <summary>The number of events received but not yet removed from the queue (flushes the output buffer).</summary>
		[DllImport (LIBRARY)]
		public static extern TInt XPending (IntPtr display);

		/// <summary>Remove the next event from the queue; blocks until there is one.</summary>
		[DllImport (LIBRARY)]
		public static extern TInt XNextEvent (IntPtr display, ref XEvent xevent);

		[DllImport (LIBRARY)]
		public static extern TInt XPeekEvent (IntPtr display, ref XEvent xevent);

		/// <summary>Remove the next event of this type for this window from the queue, if there is one.</summary>
		[DllImport (LIBRARY)]
		public static extern TBoolean XCheckTypedWindowEvent (IntPtr display, IntPtr window, XEventName eventType, ref XEvent xevent);

		/// <summary>Send an event to a window; returns 0 if the event could not be converted to wire format.</summary>
		[DllImport (LIBRARY)]
		public static extern TInt XSendEvent (IntPtr display, IntPtr window, TBoolean propagate, TLong eventMask, ref XEvent xevent);

		[DllImport (LIBRARY)]
		public static extern TInt XFlush (IntPtr display);

		[DllImport (LIBRARY)]
		public static extern TInt XSync (IntPtr display, TBoolean discard);

		/// <summary>Pass an event to the input method first; true if the input method consumed it.</summary>
		[DllImport (LIBRARY)]
		public static extern TBoolean XFilterEvent (ref XEvent xevent, IntPtr window);

		#endregion Events

		#region Atoms, window manager and focus

		[DllImport (LIBRARY)]
		public static extern IntPtr XInternAtom (IntPtr display, string atomName, TBoolean onlyIfExists);

		/// <summary>Set WM_PROTOCOLS (e.g. WM_DELETE_WINDOW) of a top level window; returns 0 on failure.</summary>
		[DllImport (LIBRARY)]
		public static extern TInt XSetWMProtocols (IntPtr display, IntPtr window, IntPtr[] protocols, TInt count);

		[DllImport (LIBRARY, EntryPoint = "XSetWMName")]
		private static extern void XSetWMNameNative (IntPtr display, IntPtr window, ref XTextProperty textProperty);

		[DllImport (LIBRARY, EntryPoint = "XSetWMIconName")]
		private static extern void XSetWMIconNameNative (IntPtr display, IntPtr window, ref XTextProperty textProperty);

		[DllImport (LIBRARY)]
		private static extern TInt Xutf8TextListToTextProperty (IntPtr display, IntPtr[] list, TInt count, XICCEncodingStyle style,
		                                                        out XTextProperty textProperty);

		/// <summary>Set the title of a top level window (WM_NAME, UTF-8).</summary>
		/// <param name="display">The display.</param>
		/// <param name="window">The top level window.</param>
		/// <param name="name">The title.</param>
		public static void XSetWMName (IntPtr display, IntPtr window, string name)
		{
			XTextProperty textProperty;
			if (ToTextProperty (display, name, out textProperty))
			{
				XSetWMNameNative (display, window, ref textProperty);
				XFree (textProperty.value);
			}
		}

		/// <summary>Set the icon title of a top level window (WM_ICON_NAME, UTF-8).</summary>
		/// <param name="display">The display.</param>
		/// <param name="window">The top level window.</param>
		/// <param name="name">The icon title.</param>
		public static void XSetWMIconName (IntPtr display, IntPtr window, string name)
		{
			XTextProperty textProperty;
			if (ToTextProperty (display, name, out textProperty))
			{
				XSetWMIconNameNative (display, window, ref textProperty);
				XFree (textProperty.value);
			}
		}

		/// <summary>Convert a string to a UTF8_STRING text property; its value must be freed with XFree.</summary>
		private static bool ToTextProperty (IntPtr display, string text, out XTextProperty textProperty)
		{
			byte[] bytes = Encoding.UTF8.GetBytes ((text ?? "") + "\0");
			GCHandle pin = GCHandle.Alloc (bytes, GCHandleType.Pinned);
			try
			{
				IntPtr[] list = new IntPtr[] { pin.AddrOfPinnedObject () };
				if (Xutf8TextListToTextProperty (display, list, (TInt)1, XICCEncodingStyle.XUTF8StringStyle, out textProperty) == (TInt)0)
					return true;
			}
			finally
			{
				pin.Free ();
			}
			SimpleLog.LogLine (TraceEventType.Error, "X11lib::ToTextProperty () Can not convert '" + text + "' to a text property.");
			return false;
		}

		[DllImport (LIBRARY)]
		public static extern void XSetWMNormalHints (IntPtr display, IntPtr window, ref XSizeHints hints);

		[DllImport (LIBRARY)]
		public static extern TInt XSetWMHints (IntPtr display, IntPtr window, ref XWMHints hints);

		/// <summary>Mark a window (a dialog) as transient for another (its owner).</summary>
		[DllImport (LIBRARY)]
		public static extern TInt XSetTransientForHint (IntPtr display, IntPtr window, IntPtr ownerWindow);

		[DllImport (LIBRARY)]
		public static extern TInt XSetInputFocus (IntPtr display, IntPtr window, TRevertTo revertTo, TUlong time);

		[DllImport (LIBRARY)]
		public static extern TInt XGetInputFocus (IntPtr display, out IntPtr window, out TRevertTo revertTo);

		[DllImport (LIBRARY)]
		public static extern XGrabStatus XGrabPointer (IntPtr display, IntPtr window, TBoolean ownerEvents, XEventMask eventMask,
		                                               XGrabMode pointerMode, XGrabMode keyboardMode, IntPtr confineTo, IntPtr cursor, TUlong time);

		[DllImport (LIBRARY)]
		public static extern TInt XUngrabPointer (IntPtr display, TUlong time);

		#endregion Atoms, window manager and focus

		#region Input method and keyboard

		/// <summary>Set the locale modifiers (e.g. "" or "@im=none"); call after setlocale and before XOpenIM.</summary>
		[DllImport (LIBRARY)]
		public static extern IntPtr XSetLocaleModifiers (string modifiers);

		[DllImport (LIBRARY)]
		public static extern IntPtr XOpenIM (IntPtr display, IntPtr resourceDb, string resourceName, string resourceClass);

		[DllImport (LIBRARY)]
		public static extern TInt XCloseIM (IntPtr inputMethod);

		/// <summary>Create an input context (varargs: name/value pairs ended by IntPtr.Zero), e.g.
		/// XNInputStyle, XIMPreeditNothing | XIMStatusNothing, XNClientWindow, window, XNFocusWindow, window, IntPtr.Zero.</summary>
		[DllImport (LIBRARY)]
		public static extern IntPtr XCreateIC (IntPtr inputMethod, string name1, XIMStyle value1, string name2, IntPtr value2,
		                                       string name3, IntPtr value3, IntPtr terminator);

		[DllImport (LIBRARY)]
		public static extern void XDestroyIC (IntPtr inputContext);

		[DllImport (LIBRARY)]
		public static extern void XSetICFocus (IntPtr inputContext);

		[DllImport (LIBRARY)]
		public static extern void XUnsetICFocus (IntPtr inputContext);

		/// <summary>Look up the characters (UCS-4) and the key symbol of a KeyPress through an input context.</summary>
		/// <returns>The number of characters written; 'status' tells which results are valid (XLookup...).</returns>
		[DllImport (LIBRARY)]
		public static extern TInt XwcLookupString (IntPtr inputContext, ref XKeyEvent keyEvent, [Out] TWchar[] buffer, TInt length,
		                                           out XKeySym keysym, out TInt status);

		/// <summary>Look up the Latin-1 characters and the key symbol of a key event without an input context.</summary>
		[DllImport (LIBRARY)]
		public static extern TInt XLookupString (ref XKeyEvent keyEvent, [Out] byte[] buffer, TInt length, out XKeySym keysym, IntPtr composeStatus);

		/// <summary>The key symbol of a key event's keycode at the indicated column (0 unshifted, 1 shifted).</summary>
		[DllImport (LIBRARY)]
		public static extern XKeySym XLookupKeysym (ref XKeyEvent keyEvent, TInt index);

		#endregion Input method and keyboard

		#region Selections and properties

		[DllImport (LIBRARY)]
		public static extern TInt XSetSelectionOwner (IntPtr display, IntPtr selection, IntPtr owner, TUlong time);

		[DllImport (LIBRARY)]
		public static extern IntPtr XGetSelectionOwner (IntPtr display, IntPtr selection);

		/// <summary>Ask the selection owner to convert the selection to 'target' and store it in 'property' of 'requestor'; a SelectionNotify follows.</summary>
		[DllImport (LIBRARY)]
		public static extern TInt XConvertSelection (IntPtr display, IntPtr selection, IntPtr target, IntPtr property, IntPtr requestor, TUlong time);

		/// <summary>Change a property with 8 bit (or 16 bit) data; 'count' is the number of elements.</summary>
		[DllImport (LIBRARY)]
		public static extern TInt XChangeProperty (IntPtr display, IntPtr window, IntPtr property, IntPtr type, TInt format,
		                                           XPropMode mode, byte[] data, TInt count);

		/// <summary>Change a property with 32 bit data (on the client side every element is a long, e.g. an atom list).</summary>
		[DllImport (LIBRARY)]
		public static extern TInt XChangeProperty (IntPtr display, IntPtr window, IntPtr property, IntPtr type, TInt format,
		                                           XPropMode mode, IntPtr[] data, TInt count);

		/// <summary>Read a property; the data ('prop') is freed with XFree. Returns 0 (Success) on success.</summary>
		[DllImport (LIBRARY)]
		public static extern TInt XGetWindowProperty (IntPtr display, IntPtr window, IntPtr property, TLong offset, TLong length,
		                                              TBoolean delete, IntPtr requestedType, out IntPtr actualType, out TInt actualFormat,
		                                              out TUlong itemCount, out TUlong bytesAfter, out IntPtr prop);

		/// <summary>Free memory that Xlib allocated.</summary>
		[DllImport (LIBRARY)]
		public static extern TInt XFree (IntPtr data);

		#endregion Selections and properties

		#region Graphics context

		/// <summary>Create a graphics context; 'valueMask' tells which members of 'values' are used.</summary>
		[DllImport (LIBRARY)]
		public static extern IntPtr XCreateGC (IntPtr display, IntPtr drawable, TUlong valueMask, ref XGCValues values);

		[DllImport (LIBRARY)]
		public static extern IntPtr XCreateGC (IntPtr display, IntPtr drawable, XGCValueMask valueMask, ref XGCValues values);

		/// <summary>Create a graphics context with default values (valueMask 0, values IntPtr.Zero).</summary>
		[DllImport (LIBRARY)]
		public static extern IntPtr XCreateGC (IntPtr display, IntPtr drawable, TUlong valueMask, IntPtr values);

		[DllImport (LIBRARY)]
		public static extern TInt XFreeGC (IntPtr display, IntPtr gc);

		[DllImport (LIBRARY)]
		public static extern TInt XSetForeground (IntPtr display, IntPtr gc, TPixel foreground);

		/// <summary>Set the foreground of a GC to a colour; a colour without pixel is allocated on the default colormap.</summary>
		public static TInt XSetForeground (IntPtr display, IntPtr gc, TColor color)
		{
			if (!color.IsPixelInitialized)
				color = new X11Surface (display, XDefaultScreen (display), None).AllocateClosestColor (color);
			return XSetForeground (display, gc, color.P);
		}

		[DllImport (LIBRARY)]
		public static extern TInt XSetLineAttributes (IntPtr display, IntPtr gc, TUint lineWidth, XGCLineStyle lineStyle,
		                                              XGCCapStyle capStyle, XGCJoinStyle joinStyle);

		/// <summary>Set the dash pattern (alternating on/off lengths, each 1..255) of a GC.</summary>
		[DllImport (LIBRARY)]
		public static extern TInt XSetDashes (IntPtr display, IntPtr gc, TInt dashOffset, byte[] dashList, TInt count);

		[DllImport (LIBRARY)]
		public static extern TInt XSetFillStyle (IntPtr display, IntPtr gc, XGCFillStyle fillStyle);

		[DllImport (LIBRARY)]
		public static extern TInt XSetFillRule (IntPtr display, IntPtr gc, XGCFillRule fillRule);

		[DllImport (LIBRARY)]
		public static extern TInt XSetClipRectangles (IntPtr display, IntPtr gc, TInt clipXOrigin, TInt clipYOrigin,
		                                              XRectangle[] rectangles, TInt count, XClipOrdering ordering);

		/// <summary>Set a bitmap as clip mask of a GC; IntPtr.Zero (None) removes the clipping.</summary>
		[DllImport (LIBRARY)]
		public static extern TInt XSetClipMask (IntPtr display, IntPtr gc, IntPtr pixmap);

		[DllImport (LIBRARY)]
		public static extern TInt XSetClipOrigin (IntPtr display, IntPtr gc, TInt clipXOrigin, TInt clipYOrigin);

		[DllImport (LIBRARY)]
		public static extern TInt XSetGraphicsExposures (IntPtr display, IntPtr gc, TBoolean graphicsExposures);

		[DllImport (LIBRARY)]
		public static extern TInt XSetTile (IntPtr display, IntPtr gc, IntPtr tile);

		[DllImport (LIBRARY)]
		public static extern TInt XSetStipple (IntPtr display, IntPtr gc, IntPtr stipple);

		[DllImport (LIBRARY)]
		public static extern TInt XSetTSOrigin (IntPtr display, IntPtr gc, TInt tsXOrigin, TInt tsYOrigin);

		#endregion Graphics context

		#region Colours

		/// <summary>Parse a colour name ("#RRGGBB", "rgb:r/g/b" or an rgb.txt name) to its 16 bit channels; returns 0 if unknown.</summary>
		[DllImport (LIBRARY)]
		public static extern TInt XParseColor (IntPtr display, IntPtr colormap, string spec, ref XColor color);

		/// <summary>Allocate the closest colour the colormap can give and set its 'pixel'; returns 0 on failure.</summary>
		[DllImport (LIBRARY)]
		public static extern TInt XAllocColor (IntPtr display, IntPtr colormap, ref XColor color);

		/// <summary>Get the channels of the 'pixel' of a colour.</summary>
		[DllImport (LIBRARY)]
		public static extern TInt XQueryColor (IntPtr display, IntPtr colormap, ref XColor color);

		#endregion Colours

		#region Drawing

		[DllImport (LIBRARY)]
		public static extern TInt XDrawLine (IntPtr display, IntPtr drawable, IntPtr gc, int x1, int y1, int x2, int y2);

		[DllImport (LIBRARY)]
		public static extern TInt XDrawLines (IntPtr display, IntPtr drawable, IntPtr gc, XPoint[] points, TInt count, XCoordinateMode mode);

		[DllImport (LIBRARY)]
		public static extern TInt XFillRectangle (IntPtr display, IntPtr drawable, IntPtr gc, TInt x, TInt y, TUint width, TUint height);

		[DllImport (LIBRARY)]
		public static extern TInt XFillPolygon (IntPtr display, IntPtr drawable, IntPtr gc, XPoint[] points, TInt count,
		                                        XPolygonShape shape, XCoordinateMode mode);

		/// <summary>Draw an elliptical arc in the bounding box; the angles are in 1/64 degree, counter-clockwise from 3 o'clock.</summary>
		[DllImport (LIBRARY)]
		public static extern TInt XDrawArc (IntPtr display, IntPtr drawable, IntPtr gc, TInt x, TInt y, TUint width, TUint height,
		                                    TInt angle1, TInt angle2);

		/// <summary>Fill an elliptical arc (pie slice) in the bounding box; the angles are in 1/64 degree.</summary>
		[DllImport (LIBRARY)]
		public static extern TInt XFillArc (IntPtr display, IntPtr drawable, IntPtr gc, TInt x, TInt y, TUint width, TUint height,
		                                    TInt angle1, TInt angle2);

		[DllImport (LIBRARY)]
		public static extern TInt XCopyArea (IntPtr display, IntPtr source, IntPtr destination, IntPtr gc, TInt sourceX, TInt sourceY,
		                                     TUint width, TUint height, TInt destinationX, TInt destinationY);

		/// <summary>Copy one bit plane of the source; set bits are drawn in the GC's foreground, clear bits in its background.</summary>
		[DllImport (LIBRARY)]
		public static extern TInt XCopyPlane (IntPtr display, IntPtr source, IntPtr destination, IntPtr gc, TInt sourceX, TInt sourceY,
		                                      TUint width, TUint height, TInt destinationX, TInt destinationY, TUlong plane);

		[DllImport (LIBRARY)]
		public static extern IntPtr XCreatePixmap (IntPtr display, IntPtr drawable, TUint width, TUint height, TUint depth);

		[DllImport (LIBRARY)]
		public static extern TInt XFreePixmap (IntPtr display, IntPtr pixmap);

		/// <summary>Create a bitmap (depth 1) from XBM data: rows padded to bytes, least significant bit first.</summary>
		[DllImport (LIBRARY)]
		public static extern IntPtr XCreateBitmapFromData (IntPtr display, IntPtr drawable, byte[] data, TUint width, TUint height);

		#endregion Drawing
	}
}

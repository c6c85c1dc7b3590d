/*
 * Describes the Xlib event records as blittable structs, so that a native caller can fill one
 * 192-byte XEvent and managed code can read it through the member that matches its type. Each
 * record repeats the common header type, serial, send_event and display. Sequential layout inserts
 * the same padding the C compiler would, so the offsets match only while every field keeps its C
 * size. The intended order is to read XEvent.type first and only then the member it names; the
 * other members overlay the same bytes and hold meaningless values.
 */
using System;
using System.Runtime.InteropServices;

namespace X11
{
	// The X event structures of Xlib.h with their LP64 layouts (64 bit Linux): 'long', 'unsigned
	// long', pointers and XIDs (Window, Drawable, Atom, Colormap) are 8 bytes, 'int', 'unsigned
	// int' and 'Bool' 4 bytes. Every structure starts with type, serial, send_event and display.
	// The sizes are those of gcc on x86_64 (XEvent 192, XKeyEvent 96, XCrossingEvent 104 ...).

	/// <summary>The members that every event has (XAnyEvent, 40 bytes).</summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct XAnyEvent
	{
		/// <summary>
		/// The header offsets hold only if type marshals as 4 bytes: type at 0, 4 padding bytes,
		/// serial at 8, send_event at 16, 4 padding bytes, display at 24, window at 32, end at 40.
		/// </summary>
		public XEventName type;
		public ulong serial;
		/// <summary>
		/// send_event is non-zero when the event came from a SendEvent request rather than from the
		/// server itself.
		/// </summary>
		public TBoolean send_event;
		public IntPtr display;
		/// <summary>
		/// For the event records, reading AnyEvent.window always gives the 8-byte XID at offset 32.
		/// In records whose fifth field has another name (event, parent, drawable, owner,
		/// requestor), that XID is the value in those same bytes.
		/// </summary>
		public IntPtr window;
	}

	/// <summary>KeyPress and KeyRelease (96 bytes).</summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct XKeyEvent
	{
		public XEventName type;
		public ulong serial;
		public TBoolean send_event;
		public IntPtr display;
		public IntPtr window;
		public IntPtr root;
		public IntPtr subwindow;
		/// <summary>
		/// time is the server timestamp in milliseconds. It sits at 56, after the three XIDs window
		/// at 32, root at 40 and subwindow at 48.
		/// </summary>
		public TUlong time;
		/// <summary>
		/// x and y are relative to window, while x_root and y_root are relative to the root window.
		/// </summary>
		public int x;
		public int y;
		public int x_root;
		public int y_root;
		/// <summary>
		/// state is the modifier and button mask from just before the event, so pressing Shift does
		/// not yet show Shift in it.
		/// </summary>
		public TKeyButtonState state;
		/// <summary>
		/// keycode is the hardware key number, not a keysym. It has to be mapped through the
		/// keyboard mapping, which a MappingNotify can change.
		/// </summary>
		public uint keycode;
		/// <summary>
		/// same_screen ends at 92, and the 8-byte alignment of the struct rounds the size up to 96.
		/// </summary>
		public TBoolean same_screen;
	}

	/// <summary>ButtonPress and ButtonRelease (96 bytes).</summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct XButtonEvent
	{
		public XEventName type;
		public ulong serial;
		public TBoolean send_event;
		public IntPtr display;
		public IntPtr window;
		public IntPtr root;
		public IntPtr subwindow;
		public TUlong time;
		public int x;
		public int y;
		public int x_root;
		public int y_root;
		public TKeyButtonState state;
		/// <summary>
		/// button is the number of the button that changed, while state still shows the button mask
		/// from before the change.
		/// </summary>
		public uint button;
		public TBoolean same_screen;
	}

	/// <summary>MotionNotify (96 bytes).</summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct XMotionEvent
	{
		public XEventName type;
		public ulong serial;
		public TBoolean send_event;
		public IntPtr display;
		public IntPtr window;
		public IntPtr root;
		public IntPtr subwindow;
		public TUlong time;
		public int x;
		public int y;
		public int x_root;
		public int y_root;
		public TKeyButtonState state;
		/// <summary>
		/// is_hint is the one-byte C char at 84. Three padding bytes move same_screen to 88, so the
		/// size stays 96 like XKeyEvent.
		/// </summary>
		public byte is_hint;
		public TBoolean same_screen;
	}

	/// <summary>EnterNotify and LeaveNotify (104 bytes).</summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct XCrossingEvent
	{
		public XEventName type;
		public ulong serial;
		public TBoolean send_event;
		public IntPtr display;
		public IntPtr window;
		public IntPtr root;
		public IntPtr subwindow;
		public TUlong time;
		public int x;
		public int y;
		public int x_root;
		public int y_root;
		/// <summary>NotifyNormal (0), NotifyGrab (1) or NotifyUngrab (2).</summary>
		public int mode;
		/// <summary>NotifyAncestor (0) ... NotifyNonlinearVirtual (4).</summary>
		public int detail;
		/// <summary>
		/// After mode at 80 and detail at 84, same_screen lands at 88, focus at 92 and state at 96.
		/// The 100 bytes round up to 104, the largest record in the union.
		/// </summary>
		public TBoolean same_screen;
		/// <summary>
		/// focus is non-zero when window is the focus window or one of its inferiors.
		/// </summary>
		public TBoolean focus;
		public TKeyButtonState state;
	}

	/// <summary>FocusIn and FocusOut (48 bytes).</summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct XFocusChangeEvent
	{
		public XEventName type;
		public ulong serial;
		public TBoolean send_event;
		public IntPtr display;
		/// <summary>
		/// mode at 40 and detail at 44 fill the record to 48 without padding.
		/// </summary>
		public IntPtr window;
		/// <summary>NotifyNormal (0), NotifyGrab (1), NotifyUngrab (2) or NotifyWhileGrabbed (3).</summary>
		public int mode;
		/// <summary>NotifyAncestor (0) ... NotifyDetailNone (7).</summary>
		public int detail;
	}

	/// <summary>Expose (64 bytes).</summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct XExposeEvent
	{
		public XEventName type;
		public ulong serial;
		public TBoolean send_event;
		public IntPtr display;
		public IntPtr window;
		public int x;
		public int y;
		public int width;
		public int height;
		/// <summary>If non-zero, at least this many more Expose events follow.</summary>
		public int count;
	}

	/// <summary>GraphicsExpose (72 bytes).</summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct XGraphicsExposeEvent
	{
		public XEventName type;
		public ulong serial;
		public TBoolean send_event;
		public IntPtr display;
		public IntPtr drawable;
		public int x;
		public int y;
		public int width;
		public int height;
		/// <summary>
		/// count, major_code and minor_code follow at 56, 60 and 64, and the size 68 pads to 72.
		/// major_code names the request that caused the exposure.
		/// </summary>
		public int count;
		public int major_code;
		public int minor_code;
	}

	/// <summary>NoExpose (48 bytes).</summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct XNoExposeEvent
	{
		public XEventName type;
		public ulong serial;
		public TBoolean send_event;
		public IntPtr display;
		public IntPtr drawable;
		public int major_code;
		public int minor_code;
	}

	/// <summary>VisibilityNotify (48 bytes).</summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct XVisibilityEvent
	{
		public XEventName type;
		public ulong serial;
		public TBoolean send_event;
		public IntPtr display;
		public IntPtr window;
		/// <summary>
		/// state is VisibilityUnobscured, VisibilityPartiallyObscured or VisibilityFullyObscured.
		/// </summary>
		public int state;
	}

	/// <summary>CreateNotify (72 bytes).</summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct XCreateWindowEvent
	{
		public XEventName type;
		public ulong serial;
		public TBoolean send_event;
		public IntPtr display;
		public IntPtr parent;
		public IntPtr window;
		public int x;
		public int y;
		public int width;
		public int height;
		public int border_width;
		/// <summary>
		/// A non-zero override_redirect means the window manager is expected not to manage this
		/// window.
		/// </summary>
		public TBoolean override_redirect;
	}

	/// <summary>DestroyNotify (48 bytes).</summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct XDestroyWindowEvent
	{
		public XEventName type;
		public ulong serial;
		public TBoolean send_event;
		public IntPtr display;
		public IntPtr @event;
		public IntPtr window;
	}

	/// <summary>UnmapNotify (56 bytes).</summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct XUnmapEvent
	{
		public XEventName type;
		public ulong serial;
		public TBoolean send_event;
		public IntPtr display;
		public IntPtr @event;
		public IntPtr window;
		/// <summary>
		/// from_configure is non-zero when the unmap came from resizing the parent of a window
		/// whose win_gravity is UnmapGravity.
		/// </summary>
		public TBoolean from_configure;
	}

	/// <summary>MapNotify (56 bytes).</summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct XMapEvent
	{
		public XEventName type;
		public ulong serial;
		public TBoolean send_event;
		public IntPtr display;
		public IntPtr @event;
		public IntPtr window;
		public TBoolean override_redirect;
	}

	/// <summary>MapRequest (48 bytes).</summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct XMapRequestEvent
	{
		public XEventName type;
		public ulong serial;
		public TBoolean send_event;
		public IntPtr display;
		public IntPtr parent;
		public IntPtr window;
	}

	/// <summary>ReparentNotify (72 bytes).</summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct XReparentEvent
	{
		public XEventName type;
		public ulong serial;
		public TBoolean send_event;
		public IntPtr display;
		public IntPtr @event;
		public IntPtr window;
		public IntPtr parent;
		public int x;
		public int y;
		public TBoolean override_redirect;
	}

	/// <summary>ConfigureNotify (88 bytes).</summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct XConfigureEvent
	{
		public XEventName type;
		public ulong serial;
		public TBoolean send_event;
		public IntPtr display;
		public IntPtr @event;
		public IntPtr window;
		public int x;
		public int y;
		public int width;
		public int height;
		public int border_width;
		/// <summary>
		/// above sits at 72 because 4 padding bytes follow border_width at 64 to align the 8-byte
		/// XID. override_redirect then takes 80, and the size rounds 84 up to 88.
		/// </summary>
		public IntPtr above;
		public TBoolean override_redirect;
	}

	/// <summary>GravityNotify (56 bytes).</summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct XGravityEvent
	{
		public XEventName type;
		public ulong serial;
		public TBoolean send_event;
		public IntPtr display;
		public IntPtr @event;
		public IntPtr window;
		public int x;
		public int y;
	}

	/// <summary>ResizeRequest (48 bytes).</summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct XResizeRequestEvent
	{
		public XEventName type;
		public ulong serial;
		public TBoolean send_event;
		public IntPtr display;
		public IntPtr window;
		public int width;
		public int height;
	}

	/// <summary>ConfigureRequest (96 bytes).</summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct XConfigureRequestEvent
	{
		public XEventName type;
		public ulong serial;
		public TBoolean send_event;
		public IntPtr display;
		public IntPtr parent;
		public IntPtr window;
		public int x;
		public int y;
		public int width;
		public int height;
		public int border_width;
		public IntPtr above;
		/// <summary>
		/// detail at 80, then value_mask at 88 after 4 padding bytes, give 96 bytes. Only the
		/// fields whose bits are set in value_mask were requested; the others have to be ignored.
		/// </summary>
		public int detail;
		public ulong value_mask;
	}

	/// <summary>CirculateNotify (56 bytes).</summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct XCirculateEvent
	{
		public XEventName type;
		public ulong serial;
		public TBoolean send_event;
		public IntPtr display;
		public IntPtr @event;
		public IntPtr window;
		public int place;
	}

	/// <summary>CirculateRequest (56 bytes).</summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct XCirculateRequestEvent
	{
		public XEventName type;
		public ulong serial;
		public TBoolean send_event;
		public IntPtr display;
		public IntPtr parent;
		public IntPtr window;
		public int place;
	}

	/// <summary>PropertyNotify (64 bytes).</summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct XPropertyEvent
	{
		public XEventName type;
		public ulong serial;
		public TBoolean send_event;
		public IntPtr display;
		public IntPtr window;
		/// <summary>
		/// atom is the property of window that changed or was deleted.
		/// </summary>
		public IntPtr atom;
		public TUlong time;
		/// <summary>PropertyNewValue (0) or PropertyDelete (1).</summary>
		public int state;
	}

	/// <summary>SelectionClear (56 bytes): the window lost the ownership of the selection.</summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct XSelectionClearEvent
	{
		public XEventName type;
		public ulong serial;
		public TBoolean send_event;
		public IntPtr display;
		public IntPtr window;
		public IntPtr selection;
		public TUlong time;
	}

	/// <summary>SelectionRequest (80 bytes): another client asks the owner to convert the selection.</summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct XSelectionRequestEvent
	{
		public XEventName type;
		public ulong serial;
		public TBoolean send_event;
		public IntPtr display;
		public IntPtr owner;
		public IntPtr requestor;
		public IntPtr selection;
		public IntPtr target;
		/// <summary>
		/// The owner answers with a SelectionNotify sent to requestor. It echoes selection, target
		/// and time, and names the property holding the data, or 0 when the conversion failed.
		/// </summary>
		public IntPtr property;
		public TUlong time;
	}

	/// <summary>SelectionNotify (72 bytes): the answer to XConvertSelection; property is 0 on failure.</summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct XSelectionEvent
	{
		public XEventName type;
		public ulong serial;
		public TBoolean send_event;
		public IntPtr display;
		public IntPtr requestor;
		public IntPtr selection;
		public IntPtr target;
		public IntPtr property;
		public TUlong time;
	}

	/// <summary>ColormapNotify (56 bytes).</summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct XColormapEvent
	{
		public XEventName type;
		public ulong serial;
		public TBoolean send_event;
		public IntPtr display;
		public IntPtr window;
		public IntPtr colormap;
		/// <summary>
		/// c_new is non-zero when the colormap attribute of window changed. It is zero when the
		/// colormap was installed or uninstalled, which state then tells.
		/// </summary>
		public TBoolean c_new;
		public int state;
	}

	/// <summary>
	/// ClientMessage (96 bytes). The 20 data bytes are read as five longs (format 32):
	/// ptr1 ... ptr5 are data.l[0] ... data.l[4].
	/// </summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct XClientMessageEvent
	{
		public XEventName type;
		public ulong serial;
		public TBoolean send_event;
		public IntPtr display;
		public IntPtr window;
		/// <summary>
		/// message_type is an atom that tells the receiver how to read the data slots.
		/// </summary>
		public IntPtr message_type;
		/// <summary>8, 16 or 32: the unit of the data.</summary>
		public int format;
		/// <summary>
		/// format at 48 is followed by 4 padding bytes, so ptr1 starts at 56 and ptr5 ends at 96.
		/// With format 32, each IntPtr slot is one 8-byte C long of data.l; with format 8 or 16 the
		/// same bytes hold packed chars or shorts.
		/// </summary>
		public IntPtr ptr1;
		public IntPtr ptr2;
		public IntPtr ptr3;
		public IntPtr ptr4;
		public IntPtr ptr5;
	}

	/// <summary>MappingNotify (56 bytes).</summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct XMappingEvent
	{
		public XEventName type;
		public ulong serial;
		public TBoolean send_event;
		public IntPtr display;
		public IntPtr window;
		/// <summary>
		/// request is MappingModifier, MappingKeyboard or MappingPointer. For MappingKeyboard,
		/// first_keycode and count give the changed range; for example, 38 and 2 mean keycodes 38
		/// and 39.
		/// </summary>
		public int request;
		public int first_keycode;
		public int count;
	}

	/// <summary>The error report handed to the error handler (40 bytes).</summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct XErrorEvent
	{
		/// <summary>
		/// Here type comes straight before display, so the offsets are type at 0, display at 8,
		/// resourceid at 16 and serial at 24.
		/// </summary>
		public int type;
		public IntPtr display;
		public IntPtr resourceid;
		public ulong serial;
		/// <summary>
		/// The three code bytes take offsets 32 to 34, and the size rounds 35 up to 40. serial is
		/// the number of the failed request, and request_code is its major opcode.
		/// </summary>
		public byte error_code;
		public byte request_code;
		public byte minor_code;
	}

	/// <summary>
	/// The event union of Xlib (union _XEvent, 24 longs = 192 bytes). Every member starts at
	/// offset 0; 'type' tells which member is valid.
	/// </summary>
	[StructLayout (LayoutKind.Explicit, Size = 192)]
	public struct XEvent
	{
		/// <summary>
		/// type overlays the first 4 bytes of every member, so it can be read before knowing which
		/// member is valid. Overlapping all fields at offset 0 is accepted only while no member
		/// holds an object reference.
		/// </summary>
		[FieldOffset (0)] public XEventName type;
		/// <summary>
		/// Size = 192 reserves the full 24 longs that Xlib writes, although the largest member here
		/// takes 104 bytes. A smaller struct would let native code write past its end.
		/// </summary>
		[FieldOffset (0)] public XAnyEvent AnyEvent;
		[FieldOffset (0)] public XKeyEvent KeyEvent;
		[FieldOffset (0)] public XButtonEvent ButtonEvent;
		[FieldOffset (0)] public XMotionEvent MotionEvent;
		[FieldOffset (0)] public XCrossingEvent CrossingEvent;
		[FieldOffset (0)] public XFocusChangeEvent FocusChangeEvent;
		[FieldOffset (0)] public XExposeEvent ExposeEvent;
		[FieldOffset (0)] public XGraphicsExposeEvent GraphicsExposeEvent;
		[FieldOffset (0)] public XNoExposeEvent NoExposeEvent;
		[FieldOffset (0)] public XVisibilityEvent VisibilityEvent;
		[FieldOffset (0)] public XCreateWindowEvent CreateWindowEvent;
		[FieldOffset (0)] public XDestroyWindowEvent DestroyWindowEvent;
		[FieldOffset (0)] public XUnmapEvent UnmapEvent;
		[FieldOffset (0)] public XMapEvent MapEvent;
		[FieldOffset (0)] public XMapRequestEvent MapRequestEvent;
		[FieldOffset (0)] public XReparentEvent ReparentEvent;
		[FieldOffset (0)] public XConfigureEvent ConfigureEvent;
		[FieldOffset (0)] public XGravityEvent GravityEvent;
		[FieldOffset (0)] public XResizeRequestEvent ResizeRequestEvent;
		[FieldOffset (0)] public XConfigureRequestEvent ConfigureRequestEvent;
		[FieldOffset (0)] public XCirculateEvent CirculateEvent;
		[FieldOffset (0)] public XCirculateRequestEvent CirculateRequestEvent;
		[FieldOffset (0)] public XPropertyEvent PropertyEvent;
		[FieldOffset (0)] public XSelectionClearEvent SelectionClearEvent;
		[FieldOffset (0)] public XSelectionRequestEvent SelectionRequestEvent;
		[FieldOffset (0)] public XSelectionEvent SelectionEvent;
		[FieldOffset (0)] public XColormapEvent ColormapEvent;
		[FieldOffset (0)] public XClientMessageEvent ClientMessageEvent;
		[FieldOffset (0)] public XMappingEvent MappingEvent;
		/// <summary>
		/// ErrorEvent overlays the same bytes although its header differs: its display lies at 8,
		/// where the event records have serial.
		/// </summary>
		[FieldOffset (0)] public XErrorEvent ErrorEvent;
	}
}

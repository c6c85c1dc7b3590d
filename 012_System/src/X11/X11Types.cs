using System;

namespace X11
{
	// The scalar types of the X11 C interface, with the native widths of 64 bit Linux (LP64):
	// int and unsigned int are 32 bit, long, unsigned long and every XID (Window, Pixmap, Atom,
	// Colormap, KeySym ...) are 64 bit, Bool is an int and wchar_t is 32 bit. They are enums, so
	// that the P/Invoke signatures carry the native width and a value converts by cast.

	/// <summary>C type 'int' (32 bit); also used for Xlib status results.</summary>
	public enum TInt : int
	{
		/// <summary>Zero, the Xlib value of a failed status.</summary>
		False = 0,
		/// <summary>One, the Xlib value of a successful status.</summary>
		True = 1
	}

	/// <summary>C type 'unsigned int' (32 bit).</summary>
	public enum TUint : uint
	{
	}

	/// <summary>C type 'long' (64 bit on LP64).</summary>
	public enum TLong : long
	{
	}

	/// <summary>C type 'unsigned long' (64 bit on LP64).</summary>
	public enum TUlong : ulong
	{
	}

	/// <summary>An X pixel value (C type 'unsigned long', 64 bit on LP64).</summary>
	public enum TPixel : ulong
	{
		/// <summary>The black pixel of the TrueColor visuals of the default screen.</summary>
		Black = 0
	}

	/// <summary>C type 'char' (8 bit, signed).</summary>
	public enum TChar : sbyte
	{
	}

	/// <summary>C type 'wchar_t' (32 bit on Linux, UCS-4).</summary>
	public enum TWchar : uint
	{
	}

	/// <summary>C type 'Bool' (an int).</summary>
	public enum TBoolean : int
	{
		/// <summary>False.</summary>
		False = 0,
		/// <summary>True.</summary>
		True = 1
	}

	/// <summary>An X resource identifier (C type 'XID', an unsigned long, 64 bit on LP64).</summary>
	public enum XID : ulong
	{
	}

	/// <summary>The key symbols of the editing keys, with the values of <see cref="X11lib.XKeySym"/>.</summary>
	public enum TKeySym : ulong
	{
		BackSpace = X11lib.XKeySym.XK_BackSpace,
		Home = X11lib.XKeySym.XK_Home,
		Left = X11lib.XKeySym.XK_Left,
		Right = X11lib.XKeySym.XK_Right,
		End = X11lib.XKeySym.XK_End,
		Delete = X11lib.XKeySym.XK_Delete
	}

	/// <summary>The key and button mask of an event's 'state' (X.h).</summary>
	[Flags]
	public enum TModMask : uint
	{
		ShiftMask = 1 << 0,
		LockMask = 1 << 1,
		ControlMask = 1 << 2,
		Mod1Mask = 1 << 3,
		Mod2Mask = 1 << 4,
		Mod3Mask = 1 << 5,
		Mod4Mask = 1 << 6,
		Mod5Mask = 1 << 7,
		Button1Mask = 1 << 8,
		Button2Mask = 1 << 9,
		Button3Mask = 1 << 10,
		Button4Mask = 1 << 11,
		Button5Mask = 1 << 12
	}

	/// <summary>The key and button mask of an event's 'state' (X.h names), with the values of <see cref="TModMask"/>.</summary>
	[Flags]
	public enum XKeyButtonMask : uint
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

	/// <summary>The modifier and button mask of an event's 'state' (X.h names), with the values of <see cref="TModMask"/>.</summary>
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

	/// <summary>The key and button mask of an event's 'state' (short names), with the values of <see cref="TModMask"/>.</summary>
	[Flags]
	public enum KeyButtonMask : uint
	{
		Shift = TModMask.ShiftMask,
		Lock = TModMask.LockMask,
		Control = TModMask.ControlMask,
		Mod1 = TModMask.Mod1Mask,
		Mod2 = TModMask.Mod2Mask,
		Mod3 = TModMask.Mod3Mask,
		Mod4 = TModMask.Mod4Mask,
		Mod5 = TModMask.Mod5Mask,
		Button1 = TModMask.Button1Mask,
		Button2 = TModMask.Button2Mask,
		Button3 = TModMask.Button3Mask,
		Button4 = TModMask.Button4Mask,
		Button5 = TModMask.Button5Mask
	}

	/// <summary>The pointer button part of an event's 'state', with the values of <see cref="TModMask"/>.</summary>
	[Flags]
	public enum ButtonMask : uint
	{
		Button1Mask = TModMask.Button1Mask,
		Button2Mask = TModMask.Button2Mask,
		Button3Mask = TModMask.Button3Mask,
		Button4Mask = TModMask.Button4Mask,
		Button5Mask = TModMask.Button5Mask
	}

	/// <summary>
	/// The 'state' field of the key, button, motion and crossing events: the C 'unsigned int' key
	/// and button mask. It converts to uint, so it combines with integer masks, and it combines
	/// with the mask enums, giving that enum.
	/// </summary>
	[Serializable]
	public struct TKeyButtonState
	{
		/// <summary>The native mask value.</summary>
		public uint Value;

		public TKeyButtonState (uint value)
		{
			Value = value;
		}

		public static implicit operator uint (TKeyButtonState state)
		{
			return state.Value;
		}

		public static implicit operator TKeyButtonState (uint value)
		{
			return new TKeyButtonState (value);
		}

		public static TModMask operator & (TKeyButtonState state, TModMask mask)
		{
			return (TModMask)state.Value & mask;
		}

		public static XKeyButtonMask operator & (TKeyButtonState state, XKeyButtonMask mask)
		{
			return (XKeyButtonMask)state.Value & mask;
		}

		public static XModifierMask operator & (TKeyButtonState state, XModifierMask mask)
		{
			return (XModifierMask)state.Value & mask;
		}

		public static X11lib.XModifierMask operator & (TKeyButtonState state, X11lib.XModifierMask mask)
		{
			return (X11lib.XModifierMask)state.Value & mask;
		}

		public static KeyButtonMask operator & (TKeyButtonState state, KeyButtonMask mask)
		{
			return (KeyButtonMask)state.Value & mask;
		}

		public override string ToString ()
		{
			return ((TModMask)Value).ToString ();
		}
	}

	/// <summary>The X event type codes (X.h).</summary>
	public enum XEventName : int
	{
		KeyPress = 2,
		KeyRelease = 3,
		ButtonPress = 4,
		ButtonRelease = 5,
		MotionNotify = 6,
		EnterNotify = 7,
		LeaveNotify = 8,
		FocusIn = 9,
		FocusOut = 10,
		KeymapNotify = 11,
		Expose = 12,
		GraphicsExpose = 13,
		NoExpose = 14,
		VisibilityNotify = 15,
		CreateNotify = 16,
		DestroyNotify = 17,
		UnmapNotify = 18,
		MapNotify = 19,
		MapRequest = 20,
		ReparentNotify = 21,
		ConfigureNotify = 22,
		ConfigureRequest = 23,
		GravityNotify = 24,
		ResizeRequest = 25,
		CirculateNotify = 26,
		CirculateRequest = 27,
		PropertyNotify = 28,
		SelectionClear = 29,
		SelectionRequest = 30,
		SelectionNotify = 31,
		ColormapNotify = 32,
		ClientMessage = 33,
		MappingNotify = 34,
		GenericEvent = 35,
		LASTEvent = 36
	}

	/// <summary>The X event selection masks (X.h), C type 'long'.</summary>
	[Flags]
	public enum XEventMask : long
	{
		NoEventMask = 0,
		KeyPressMask = 1L << 0,
		KeyReleaseMask = 1L << 1,
		ButtonPressMask = 1L << 2,
		ButtonReleaseMask = 1L << 3,
		EnterWindowMask = 1L << 4,
		LeaveWindowMask = 1L << 5,
		PointerMotionMask = 1L << 6,
		PointerMotionHintMask = 1L << 7,
		Button1MotionMask = 1L << 8,
		Button2MotionMask = 1L << 9,
		Button3MotionMask = 1L << 10,
		Button4MotionMask = 1L << 11,
		Button5MotionMask = 1L << 12,
		ButtonMotionMask = 1L << 13,
		KeymapStateMask = 1L << 14,
		ExposureMask = 1L << 15,
		VisibilityChangeMask = 1L << 16,
		StructureNotifyMask = 1L << 17,
		ResizeRedirectMask = 1L << 18,
		SubstructureNotifyMask = 1L << 19,
		SubstructureRedirectMask = 1L << 20,
		FocusChangeMask = 1L << 21,
		PropertyChangeMask = 1L << 22,
		ColormapChangeMask = 1L << 23,
		OwnerGrabButtonMask = 1L << 24
	}

	/// <summary>The X event selection masks (X.h), short type name.</summary>
	[Flags]
	public enum EventMask : long
	{
		NoEventMask = XEventMask.NoEventMask,
		KeyPressMask = XEventMask.KeyPressMask,
		KeyReleaseMask = XEventMask.KeyReleaseMask,
		ButtonPressMask = XEventMask.ButtonPressMask,
		ButtonReleaseMask = XEventMask.ButtonReleaseMask,
		EnterWindowMask = XEventMask.EnterWindowMask,
		LeaveWindowMask = XEventMask.LeaveWindowMask,
		PointerMotionMask = XEventMask.PointerMotionMask,
		PointerMotionHintMask = XEventMask.PointerMotionHintMask,
		Button1MotionMask = XEventMask.Button1MotionMask,
		Button2MotionMask = XEventMask.Button2MotionMask,
		Button3MotionMask = XEventMask.Button3MotionMask,
		Button4MotionMask = XEventMask.Button4MotionMask,
		Button5MotionMask = XEventMask.Button5MotionMask,
		ButtonMotionMask = XEventMask.ButtonMotionMask,
		KeymapStateMask = XEventMask.KeymapStateMask,
		ExposureMask = XEventMask.ExposureMask,
		VisibilityChangeMask = XEventMask.VisibilityChangeMask,
		StructureNotifyMask = XEventMask.StructureNotifyMask,
		ResizeRedirectMask = XEventMask.ResizeRedirectMask,
		SubstructureNotifyMask = XEventMask.SubstructureNotifyMask,
		SubstructureRedirectMask = XEventMask.SubstructureRedirectMask,
		FocusChangeMask = XEventMask.FocusChangeMask,
		PropertyChangeMask = XEventMask.PropertyChangeMask,
		ColormapChangeMask = XEventMask.ColormapChangeMask,
		OwnerGrabButtonMask = XEventMask.OwnerGrabButtonMask
	}

	/// <summary>The status of XwcLookupString/XmbLookupString (Xlib.h, type name of the XAW days).</summary>
	public enum TLookupString : int
	{
		XBufferOverflow = -1,
		XLookupNone = 1,
		XLookupChars = 2,
		XLookupKeySym = 3,
		XLookupBoth = 4
	}

	/// <summary>The status of XwcLookupString/XmbLookupString (short names).</summary>
	public enum TXLookupStatus : int
	{
		BufferOverflow = TLookupString.XBufferOverflow,
		LookupNone = TLookupString.XLookupNone,
		LookupChars = TLookupString.XLookupChars,
		LookupKeySym = TLookupString.XLookupKeySym,
		Both = TLookupString.XLookupBoth
	}

	/// <summary>Result of an event handler that consumed the event.</summary>
	public enum TXResult : int
	{
		/// <summary>The event has been handled; it is not passed on.</summary>
		Done = TResult.XRW_EVENT_PROCESSED
	}

	/// <summary>Result of an event handler, set as 'Result' of the Xrw event arguments.</summary>
	public enum TResult : int
	{
		/// <summary>The event has not been handled; it is passed on.</summary>
		XRW_EVENT_NOT_PROCESSED = 0,
		/// <summary>The event has been handled; it is not passed on.</summary>
		XRW_EVENT_PROCESSED = 1
	}

	/// <summary>Result of an event handler that has handled the event and requested a redraw.</summary>
	public enum TReturnCode : int
	{
		/// <summary>Handled (a non-zero result); the handler has invoked a redraw of its widget.</summary>
		XRW_UI_REDRAW = TResult.XRW_EVENT_PROCESSED
	}
}

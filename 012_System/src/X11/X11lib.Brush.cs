using System;
using System.Runtime.InteropServices;

namespace X11
{
	// The calls the brush fills need besides the drawing calls: the size of a drawable, and
	// saving and restoring the fill attributes of a graphics context.
	public static partial class X11lib
	{
		/// <summary>The geometry of a drawable (window or pixmap).</summary>
		[DllImport (LIBRARY)]
		public static extern TInt XGetGeometry (IntPtr display, IntPtr drawable, out IntPtr root, out TInt x, out TInt y,
		                                        out TUint width, out TUint height, out TUint borderWidth, out TUint depth);

		/// <summary>Read attributes of a graphics context (not GCClipMask and GCDashList).</summary>
		[DllImport (LIBRARY)]
		public static extern TInt XGetGCValues (IntPtr display, IntPtr gc, XGCValueMask valueMask, ref XGCValues values);

		/// <summary>Change attributes of a graphics context.</summary>
		[DllImport (LIBRARY)]
		public static extern TInt XChangeGC (IntPtr display, IntPtr gc, XGCValueMask valueMask, ref XGCValues values);
	}
}

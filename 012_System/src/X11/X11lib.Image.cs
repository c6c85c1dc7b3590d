using System;
using System.Runtime.InteropServices;

namespace X11
{
	// The client side images of libX11 (Xlib.h, Xutil.h): XCreateImage/XGetImage, their pixels
	// and XPutImage.
	public static partial class X11lib
	{
		#region Enums and structures

		/// <summary>The formats of an XImage.</summary>
		public enum XImageFormat : int
		{
			XYBitmap = 0,
			XYPixmap = 1,
			ZPixmap = 2
		}

		/// <summary>The classes of a visual (X.h).</summary>
		public enum XVisualClass : int
		{
			StaticGray = 0,
			GrayScale = 1,
			StaticColor = 2,
			PseudoColor = 3,
			TrueColor = 4,
			DirectColor = 5
		}

		/// <summary>A visual (Visual, 56 bytes), read from the Visual* of a surface.</summary>
		[StructLayout (LayoutKind.Sequential)]
		public struct Visual
		{
			public IntPtr ext_data;
			public IntPtr visualid;
			public XVisualClass c_class;
			public TUlong red_mask;
			public TUlong green_mask;
			public TUlong blue_mask;
			public int bits_per_rgb;
			public int map_entries;
		}

		/// <summary>A client side image (XImage, 136 bytes); freed with XDestroyImage, which frees 'data' too.</summary>
		[StructLayout (LayoutKind.Sequential)]
		public struct XImage
		{
			public int width;
			public int height;
			public int xoffset;
			public XImageFormat format;
			public IntPtr data;
			public int byte_order;
			public int bitmap_unit;
			public int bitmap_bit_order;
			public int bitmap_pad;
			public int depth;
			public int bytes_per_line;
			public int bits_per_pixel;
			public TUlong red_mask;
			public TUlong green_mask;
			public TUlong blue_mask;
			public IntPtr obdata;
			public IntPtr create_image;
			public IntPtr destroy_image;
			public IntPtr get_pixel;
			public IntPtr put_pixel;
			public IntPtr sub_image;
			public IntPtr add_pixel;
		}

		#endregion Enums and structures

		#region Images

		/// <summary>Create an image (with 'data' IntPtr.Zero the data are set later); bytesPerLine 0 lets Xlib compute it.</summary>
		[DllImport (LIBRARY)]
		public static extern IntPtr XCreateImage (IntPtr display, IntPtr visual, TUint depth, XImageFormat format, TInt offset,
		                                          IntPtr data, TUint width, TUint height, TInt bitmapPad, TInt bytesPerLine);

		/// <summary>Read a rectangle of a drawable into a new image.</summary>
		[DllImport (LIBRARY)]
		public static extern IntPtr XGetImage (IntPtr display, IntPtr drawable, TInt x, TInt y, TUint width, TUint height,
		                                       TUlong planeMask, XImageFormat format);

		/// <summary>Draw a rectangle of an image into a drawable.</summary>
		[DllImport (LIBRARY)]
		public static extern TInt XPutImage (IntPtr display, IntPtr drawable, IntPtr gc, IntPtr image, TInt sourceX, TInt sourceY,
		                                     TInt destinationX, TInt destinationY, TUint width, TUint height);

		[DllImport (LIBRARY)]
		public static extern TInt XDestroyImage (IntPtr image);

		[DllImport (LIBRARY)]
		public static extern TPixel XGetPixel (IntPtr image, TInt x, TInt y);

		[DllImport (LIBRARY)]
		public static extern TInt XPutPixel (IntPtr image, TInt x, TInt y, TPixel pixel);

		#endregion Images
	}
}

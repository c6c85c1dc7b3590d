using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace X11
{
	/// <summary>
	/// A picture (an icon or image) on the X server: a pixmap with the picture's colours and, if
	/// the picture has transparent pixels, a bitmap that masks them out when the picture is drawn.
	/// It is made from an image file (read through System.Drawing, e.g. a .bmp or .png), from a
	/// System.Drawing.Bitmap, or as a stock icon.
	/// </summary>
	public class X11Graphic : X11IPicture
	{
		#region Types

		/// <summary>
		/// The stock icons. Their art is not part of the framework: each one is a blank (fully
		/// transparent) picture of its size, 48x48 for the names with "48", 16x16 for the others.
		/// </summary>
		public enum StockIcon
		{
			/// <summary>No icon (the default value).</summary>
			None = 0,
			ACCESSORIES_16X16,
			ADDRESS_16X16,
			ANCHOR_16X16,
			APPROVE_16X16,
			APPROVE_NO_16X16,
			APPROVE_YES_16X16,
			ARROW_LEFT_16X16,
			BASKETBALL_16X16,
			BOMB_16X16,
			BUG_48X48,
			CLOSE_LOCK_16X16,
			DISK_16X16,
			DOCUMENT_16X16,
			FAST_BACKWARD_16X16,
			FAST_FORWARD_16X16,
			FILE_16X16,
			FOLDER_16X16,
			FONT_16X16,
			FORMAT_INDENT_LESS_16X16,
			FORMAT_INDENT_MORE_16X16,
			FORMAT_JUSTIFY_CENTER_16X16,
			FORMAT_JUSTIFY_FILL_16X16,
			FORMAT_TEXT_BOLD_16X16,
			FORMAT_TEXT_ITALIC_16X16,
			FORMAT_TEXT_UNDERLINE_16X16,
			LIGHTBULB_16X16,
			MAPS_16X16,
			MAP_16X16,
			NEW_16X16,
			REMINDER_16X16,
			RESIZE_16X16,
			SYSTEM_LOGOUT_16X16,
			TYPE_SUB_16X16,
			TYPE_SUPER_16X16,
			TYPE_VERT_BOTTOM_16X16,
			TYPE_VERT_CENTER_16X16,
			TYPE_VERT_TOP_16X16,
			Apply,
			DeleteTool,
			DialogInfo,
			No,
			Refresh,
			Stop,
			Yes,
			CheckmarkMonochrom_16x16,
			MinusMonochrom_16x16,
			SpacerMonochrom_16x16
		}

		#endregion Types

		#region Fields

		private readonly IntPtr _display;
		private IntPtr _pixmap;
		private IntPtr _mask;
		private int _width;
		private int _height;

		#endregion Fields

		#region Construction

		/// <summary>Create a picture from an image file.</summary>
		/// <param name="display">The display.</param>
		/// <param name="screenNumber">The screen the picture is drawn on.</param>
		/// <param name="colormap">The colormap its colours are allocated on (for visuals without colour bit fields).</param>
		/// <param name="depth">The depth of the drawables it is drawn into.</param>
		/// <param name="filePath">The image file (.bmp, .png, .gif, .jpg ...).</param>
		/// <exception cref="System.IO.FileNotFoundException">The file does not exist.</exception>
		public X11Graphic (IntPtr display, TInt screenNumber, IntPtr colormap, TInt depth, string filePath)
		{
			_display = display;
			if (!System.IO.File.Exists (filePath))
				throw new System.IO.FileNotFoundException ("X11Graphic::X11Graphic () The image file does not exist.", filePath);

			using (Bitmap bitmap = new Bitmap (filePath))
				Init (screenNumber, colormap, depth, bitmap.Width, bitmap.Height, ReadArgb (bitmap));
		}

		/// <summary>Create a picture from a bitmap.</summary>
		/// <param name="display">The display.</param>
		/// <param name="screenNumber">The screen the picture is drawn on.</param>
		/// <param name="colormap">The colormap its colours are allocated on (for visuals without colour bit fields).</param>
		/// <param name="depth">The depth of the drawables it is drawn into.</param>
		/// <param name="bitmap">The bitmap; pixels with alpha below 128 are transparent.</param>
		public X11Graphic (IntPtr display, TInt screenNumber, IntPtr colormap, TInt depth, Bitmap bitmap)
		{
			if (bitmap == null)
				throw new ArgumentNullException ("bitmap");

			_display = display;
			Init (screenNumber, colormap, depth, bitmap.Width, bitmap.Height, ReadArgb (bitmap));
		}

		/// <summary>Create a picture from pixels.</summary>
		/// <param name="argb">The pixels, row by row, as 0xAARRGGBB; alpha below 128 is transparent.</param>
		internal X11Graphic (IntPtr display, TInt screenNumber, IntPtr colormap, TInt depth, int width, int height, int[] argb)
		{
			_display = display;
			Init (screenNumber, colormap, depth, width, height, argb);
		}

		/// <summary>Create a stock icon (a blank picture of the icon's size) for the default colormap.</summary>
		/// <param name="display">The display.</param>
		/// <param name="screenNumber">The screen the picture is drawn on.</param>
		/// <param name="depth">The depth of the drawables it is drawn into.</param>
		/// <param name="icon">The icon.</param>
		public X11Graphic (IntPtr display, TInt screenNumber, TInt depth, StockIcon icon)
		{
			_display = display;
			int size = StockIconSize (icon);
			// Every pixel is transparent (ARGB 0).
			Init (screenNumber, X11lib.XDefaultColormap (display, screenNumber), depth, size, size, new int[size * size]);
		}

		/// <summary>The edge length of a stock icon: 48 for the names with "48", 16 for the others, 0 for none.</summary>
		internal static int StockIconSize (StockIcon icon)
		{
			if (icon == StockIcon.None)
				return 0;
			return icon.ToString ().Contains ("48") ? 48 : 16;
		}

		/// <summary>Make the pixmap and (if any pixel is transparent) the mask.</summary>
		/// <param name="argb">The pixels, row by row, as 0xAARRGGBB.</param>
		private void Init (TInt screenNumber, IntPtr colormap, TInt depth, int width, int height, int[] argb)
		{
			_width = width;
			_height = height;
			if (width <= 0 || height <= 0)
				return;

			X11Surface root = new X11Surface (_display, screenNumber, X11lib.XRootWindow (_display, screenNumber),
			                                  X11lib.XDefaultVisual (_display, screenNumber), depth, colormap);
			_pixmap = root.CreatePixmap (width, height, (x, y) => ToColor (argb[y * width + x]));
			if (Array.Exists (argb, pixel => IsTransparent (pixel)))
				_mask = root.CreateBitmap (width, height, (x, y) => !IsTransparent (argb[y * width + x]));
		}

		/// <summary>Whether an ARGB pixel counts as transparent (alpha below 128).</summary>
		internal static bool IsTransparent (int argb)
		{
			return ((uint)argb >> 24) < 128;
		}

		/// <summary>The colour of an ARGB pixel.</summary>
		internal static TColor ToColor (int argb)
		{
			return TColor.FromARGB ((int)((uint)argb >> 24), (argb >> 16) & 0xFF, (argb >> 8) & 0xFF, argb & 0xFF);
		}

		/// <summary>Read the pixels of a bitmap, row by row, as 0xAARRGGBB.</summary>
		internal static int[] ReadArgb (Bitmap bitmap)
		{
			int[] argb = new int[bitmap.Width * bitmap.Height];
			BitmapData data = bitmap.LockBits (new Rectangle (0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly,
			                                   PixelFormat.Format32bppArgb);
			try
			{
				for (int y = 0; y < bitmap.Height; y++)
					Marshal.Copy (data.Scan0 + y * data.Stride, argb, y * bitmap.Width, bitmap.Width);
			}
			finally
			{
				bitmap.UnlockBits (data);
			}
			return argb;
		}

		#endregion Construction

		#region Properties

		/// <summary>The width in pixels.</summary>
		public int Width { get { return _width; } }

		/// <summary>The height in pixels.</summary>
		public int Height { get { return _height; } }

		/// <summary>The pixmap with the picture's colours; IntPtr.Zero for an empty picture.</summary>
		public IntPtr Pixmap { get { return _pixmap; } }

		/// <summary>The bitmap with the picture's opaque pixels set; IntPtr.Zero if every pixel is opaque.</summary>
		public IntPtr Mask { get { return _mask; } }

		#endregion Properties

		#region Methods

		/// <summary>
		/// Draw the picture with its top left corner at a position; transparent pixels leave the
		/// drawable as it is (the clip mask of the graphics context is reset afterwards).
		/// </summary>
		/// <param name="drawable">The window or pixmap to draw into (of the picture's depth).</param>
		/// <param name="gc">The graphics context to draw with.</param>
		/// <param name="x">The left edge.</param>
		/// <param name="y">The top edge.</param>
		public void Draw (IntPtr drawable, IntPtr gc, int x, int y)
		{
			if (_pixmap == IntPtr.Zero)
				return;

			if (_mask != IntPtr.Zero)
			{
				X11lib.XSetClipMask (_display, gc, _mask);
				X11lib.XSetClipOrigin (_display, gc, (TInt)x, (TInt)y);
			}
			X11lib.XCopyArea (_display, _pixmap, drawable, gc, (TInt)0, (TInt)0, (TUint)_width, (TUint)_height, (TInt)x, (TInt)y);
			if (_mask != IntPtr.Zero)
			{
				X11lib.XSetClipMask (_display, gc, X11lib.None);
				X11lib.XSetClipOrigin (_display, gc, (TInt)0, (TInt)0);
			}
		}

		/// <summary>Free the pixmap and the mask.</summary>
		public void Dispose ()
		{
			if (_pixmap != IntPtr.Zero)
				X11lib.XFreePixmap (_display, _pixmap);
			if (_mask != IntPtr.Zero)
				X11lib.XFreePixmap (_display, _mask);
			_pixmap = IntPtr.Zero;
			_mask = IntPtr.Zero;
		}

		#endregion Methods
	}
}

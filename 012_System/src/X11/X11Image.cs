using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace X11
{
	/// <summary>
	/// An image to draw into: a pixmap with a surface to draw on (lines, fills, text ...), which
	/// is drawn like a picture and read back as a System.Drawing.Bitmap. It starts white.
	/// </summary>
	public class X11Image : X11IPicture
	{
		#region Fields

		private readonly IntPtr _display;
		private IntPtr _pixmap;
		private readonly X11Surface _surface;
		private readonly int _width;
		private readonly int _height;

		#endregion Fields

		#region Construction

		/// <summary>Create a white image.</summary>
		/// <param name="display">The display.</param>
		/// <param name="screenNumber">The screen the image is drawn on.</param>
		/// <param name="colormap">The colormap colours are allocated on.</param>
		/// <param name="depth">The depth of the image (and of the drawables it is drawn into).</param>
		/// <param name="width">The width in pixels; at least 1.</param>
		/// <param name="height">The height in pixels; at least 1.</param>
		public X11Image (IntPtr display, TInt screenNumber, IntPtr colormap, TInt depth, int width, int height)
		{
			if (width <= 0 || height <= 0)
				throw new ArgumentException ("The image must be at least 1x1 pixels.");

			_display = display;
			_width = width;
			_height = height;
			_pixmap = X11lib.XCreatePixmap (display, X11lib.XRootWindow (display, screenNumber), (TUint)width, (TUint)height, (TUint)(uint)depth);
			_surface = new X11Surface (display, screenNumber, _pixmap, X11lib.XDefaultVisual (display, screenNumber), depth, colormap);

			IntPtr gc = X11lib.XCreateGC (display, _pixmap, (TUlong)0, IntPtr.Zero);
			_surface.FillRectangle (gc, 0, 0, width, height, TColor.FromRGB (255, 255, 255));
			X11lib.XFreeGC (display, gc);
		}

		#endregion Construction

		#region Properties

		/// <summary>The pixmap of the image; IntPtr.Zero once disposed.</summary>
		public IntPtr ImagePixmap { get { return _pixmap; } }

		/// <summary>The surface to draw into the image with (a graphics context of the image's depth).</summary>
		public X11Surface Surface { get { return _surface; } }

		/// <summary>The width in pixels.</summary>
		public int Width { get { return _width; } }

		/// <summary>The height in pixels.</summary>
		public int Height { get { return _height; } }

		#endregion Properties

		#region Methods

		/// <summary>Draw the image with its top left corner at a position.</summary>
		/// <param name="drawable">The window or pixmap to draw into (of the image's depth).</param>
		/// <param name="gc">The graphics context to draw with.</param>
		/// <param name="x">The left edge.</param>
		/// <param name="y">The top edge.</param>
		public void Draw (IntPtr drawable, IntPtr gc, int x, int y)
		{
			if (_pixmap == IntPtr.Zero)
				return;

			X11lib.XCopyArea (_display, _pixmap, drawable, gc, (TInt)0, (TInt)0, (TUint)_width, (TUint)_height, (TInt)x, (TInt)y);
		}

		/// <summary>Read the image back (XGetImage) as an opaque bitmap.</summary>
		/// <returns>The bitmap (32 bit ARGB); null if the image cannot be read.</returns>
		public Bitmap GetBitmap ()
		{
			if (_pixmap == IntPtr.Zero)
				return null;

			TColor[,] colors = _surface.ReadColors (0, 0, _width, _height);
			if (colors == null)
				return null;

			Bitmap bitmap = new Bitmap (_width, _height, PixelFormat.Format32bppArgb);
			BitmapData data = bitmap.LockBits (new Rectangle (0, 0, _width, _height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			int[] row = new int[_width];
			for (int y = 0; y < _height; y++)
			{
				for (int x = 0; x < _width; x++)
					row[x] = (int)(colors[y, x].ARGB | 0xFF000000);
				Marshal.Copy (row, 0, data.Scan0 + y * data.Stride, _width);
			}
			bitmap.UnlockBits (data);
			return bitmap;
		}

		/// <summary>Free the pixmap.</summary>
		public void Dispose ()
		{
			if (_pixmap != IntPtr.Zero)
				X11lib.XFreePixmap (_display, _pixmap);
			_pixmap = IntPtr.Zero;
		}

		#endregion Methods
	}
}

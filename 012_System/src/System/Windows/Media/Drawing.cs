using System;
using System.Drawing.Imaging;
using System.Windows.Media.Animation;
using X11;

namespace System.Windows.Media
{
	/// <summary>
	/// The base of the drawings: a geometry drawn with a brush and a pen, or a group of drawings.
	/// A drawing is drawn onto X11 drawables (the tile of a drawing brush, the pixmap of an image).
	/// </summary>
	public abstract class Drawing : Animatable
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Drawing"/> class.
		/// </summary>
		protected Drawing ()
		{
		}

		/// <summary>
		/// Gets the bounds of what the drawing paints, including the part of outlines that lies
		/// outside the geometries (<see cref="Rect.Empty"/> for a drawing that paints nothing).
		/// </summary>
		public abstract Rect GeometryBounds { get; }

		/// <summary>
		/// Draw the drawing: a point p of the drawing is drawn at
		/// (p + drawingOffset) * drawingScale + the location of the clip rectangle.
		/// </summary>
		/// <param name="pixmapPaintEventArgs">The graphics and the area to draw into.</param>
		/// <param name="drawingOffset">The offset the drawing is moved by first.</param>
		/// <param name="drawingScale">The factors the drawing is scaled by then.</param>
		public abstract void XrwDrawToPixmap (X11PaintEventArgs pixmapPaintEventArgs, Point drawingOffset, Point drawingScale);

		/// <summary>
		/// Draw the drawing into a bitmap as large as its <see cref="GeometryBounds"/>, whose top
		/// left corner becomes the bitmap's origin. It is drawn by the X server, on a pixmap like
		/// the surface, so that the colours match those the surface shows.
		/// </summary>
		/// <param name="surface">The surface whose display, screen, depth and colours are used.</param>
		/// <param name="transparentBackground">True to leave the pixels the drawing does not paint
		/// transparent, false to make them white.</param>
		/// <returns>The bitmap (one transparent or white pixel for a drawing that paints nothing).</returns>
		public System.Drawing.Bitmap XrwDrawToBitmap (X11Surface surface, bool transparentBackground)
		{
			if (surface == null)
				throw new ArgumentNullException ("surface");

			Rect bounds = GeometryBounds;
			bool empty = (bounds.IsEmpty || double.IsNaN (bounds.X) || double.IsNaN (bounds.Y) || bounds.Width <= 0 || bounds.Height <= 0);
			int width = (empty ? 1 : Math.Max (1, (int)Math.Ceiling (bounds.Width)));
			int height = (empty ? 1 : Math.Max (1, (int)Math.Ceiling (bounds.Height)));
			Point offset = (empty ? new Point (0, 0) : new Point (-bounds.X, -bounds.Y));

			TColor white = TColor.FromRGB (255, 255, 255);
			TColor[,] onWhite = DrawToColors (surface, width, height, white, offset, empty);
			// Drawn again on black: the pixels that differ are the background.
			TColor[,] onBlack = (transparentBackground ? DrawToColors (surface, width, height, TColor.Black, offset, empty) : null);

			System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap (width, height, PixelFormat.Format32bppArgb);
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					TColor color = (onWhite != null ? onWhite[y, x] : white);
					bool background = (onBlack == null ? false : onWhite == null || color.ARGB != onBlack[y, x].ARGB);
					bitmap.SetPixel (x, y, background ? System.Drawing.Color.Transparent : System.Drawing.Color.FromArgb (255, color.R, color.G, color.B));
				}
			}
			return bitmap;
		}

		/// <summary>
		/// Draw the drawing on a background colour into a pixmap like the surface and read the
		/// colours of the pixmap back.
		/// </summary>
		private TColor[,] DrawToColors (X11Surface surface, int width, int height, TColor background, Point offset, bool empty)
		{
			IntPtr display = surface.Display;
			IntPtr pixmap = X11lib.XCreatePixmap (display, surface.Drawable, (TUint)width, (TUint)height, (TUint)(uint)surface.Depth);
			IntPtr gc = X11lib.XCreateGC (display, pixmap, (TUlong)0, IntPtr.Zero);
			try
			{
				X11Surface pixmapSurface = new X11Surface (display, surface.ScreenNumber, pixmap, surface.Visual, surface.Depth, surface.Colormap);
				pixmapSurface.FillRectangle (gc, 0, 0, width, height, background);
				if (!empty)
					XrwDrawToPixmap (new X11PaintEventArgs (new X11Graphics (pixmapSurface, gc), new System.Drawing.Rectangle (0, 0, width, height)),
					                 offset, new Point (1, 1));
				return pixmapSurface.ReadColors (0, 0, width, height);
			}
			finally
			{
				X11lib.XFreeGC (display, gc);
				X11lib.XFreePixmap (display, pixmap);
			}
		}
	}
}

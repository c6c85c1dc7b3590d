using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace X11
{
	// Pixels and client side images: the conversion between colours and the pixels of the
	// surface's visual, and pixmaps and bitmaps made from colours computed per pixel.
	public partial class X11Surface
	{
		#region Pixels

		/// <summary>The visual of the surface, read from its Visual*.</summary>
		private X11lib.Visual VisualInfo
		{
			get { return (X11lib.Visual)Marshal.PtrToStructure (_visual, typeof (X11lib.Visual)); }
		}

		/// <summary>Whether the visual composes its pixels from red, green and blue bit fields.</summary>
		private static bool IsDecomposed (X11lib.Visual visual)
		{
			return visual.c_class == X11lib.XVisualClass.TrueColor || visual.c_class == X11lib.XVisualClass.DirectColor;
		}

		/// <summary>
		/// The conversion of colours to pixels: composed from the bit fields of a TrueColor
		/// visual, allocated on the colormap otherwise.
		/// </summary>
		internal Func<TColor, TPixel> PixelConverter ()
		{
			X11lib.Visual visual = VisualInfo;
			if (!IsDecomposed (visual))
				return PixelOf;

			BitField red = new BitField ((ulong)visual.red_mask);
			BitField green = new BitField ((ulong)visual.green_mask);
			BitField blue = new BitField ((ulong)visual.blue_mask);
			return color => (TPixel)(red.Compose (color.R) | green.Compose (color.G) | blue.Compose (color.B));
		}

		/// <summary>
		/// The conversion of pixels to (opaque) colours: from the bit fields of a TrueColor
		/// visual, queried from the colormap otherwise.
		/// </summary>
		internal Func<TPixel, TColor> ColorConverter ()
		{
			X11lib.Visual visual = VisualInfo;
			if (IsDecomposed (visual))
			{
				BitField red = new BitField ((ulong)visual.red_mask);
				BitField green = new BitField ((ulong)visual.green_mask);
				BitField blue = new BitField ((ulong)visual.blue_mask);
				return pixel => TColor.FromRGB (red.Extract ((ulong)pixel), green.Extract ((ulong)pixel), blue.Extract ((ulong)pixel));
			}
			return pixel =>
			{
				X11lib.XColor xcolor = new X11lib.XColor ();
				xcolor.pixel = pixel;
				X11lib.XQueryColor (_display, _colormap, ref xcolor);
				return TColor.FromRGB (xcolor.red >> 8, xcolor.green >> 8, xcolor.blue >> 8);
			};
		}

		/// <summary>The bit field of one colour channel in a pixel.</summary>
		private struct BitField
		{
			private readonly int _shift;
			private readonly ulong _max;

			public BitField (ulong mask)
			{
				_shift = 0;
				while (mask != 0 && ((mask >> _shift) & 1) == 0)
					_shift++;
				_max = mask >> _shift;
			}

			/// <summary>Scale a channel (0..255) into the field.</summary>
			public ulong Compose (byte channel)
			{
				return ((channel * _max + 127) / 255) << _shift;
			}

			/// <summary>Read a channel (0..255) from the field.</summary>
			public int Extract (ulong pixel)
			{
				return _max == 0 ? 0 : (int)((((pixel >> _shift) & _max) * 255 + _max / 2) / _max);
			}
		}

		#endregion Pixels

		#region Pixmaps and bitmaps

		/// <summary>
		/// Create a pixmap of the surface's depth whose pixels have the colours a function gives
		/// (alpha is ignored). The caller frees it with XFreePixmap.
		/// </summary>
		/// <param name="width">The width; at least 1.</param>
		/// <param name="height">The height; at least 1.</param>
		/// <param name="colorAt">The colour of the pixel (x, y).</param>
		internal IntPtr CreatePixmap (int width, int height, Func<int, int, TColor> colorAt)
		{
			IntPtr image = X11lib.XCreateImage (_display, _visual, (TUint)(uint)_depth, X11lib.XImageFormat.ZPixmap, (TInt)0, IntPtr.Zero,
			                                    (TUint)width, (TUint)height, (TInt)32, (TInt)0);
			if (image == IntPtr.Zero)
				throw new InvalidOperationException ("Can not create an image of " + width + "x" + height + " pixels.");

			X11lib.XImage info = (X11lib.XImage)Marshal.PtrToStructure (image, typeof (X11lib.XImage));
			IntPtr data = Marshal.AllocHGlobal (info.bytes_per_line * height);
			int dataOffset = (int)Marshal.OffsetOf (typeof (X11lib.XImage), "data");
			Marshal.WriteIntPtr (image, dataOffset, data);
			IntPtr pixmap = IntPtr.Zero;
			try
			{
				Func<TColor, TPixel> pixelOf = PixelConverter ();
				if (info.bits_per_pixel == 32 && IsDecomposed (VisualInfo))
				{
					// The usual 24 and 32 bit visuals: whole rows of 32 bit pixels.
					int[] row = new int[width];
					for (int y = 0; y < height; y++)
					{
						for (int x = 0; x < width; x++)
							row[x] = (int)(uint)(ulong)pixelOf (colorAt (x, y));
						Marshal.Copy (row, 0, data + y * info.bytes_per_line, width);
					}
				}
				else
				{
					for (int y = 0; y < height; y++)
						for (int x = 0; x < width; x++)
							X11lib.XPutPixel (image, (TInt)x, (TInt)y, pixelOf (colorAt (x, y)));
				}

				pixmap = X11lib.XCreatePixmap (_display, _drawable, (TUint)width, (TUint)height, (TUint)(uint)_depth);
				IntPtr gc = X11lib.XCreateGC (_display, pixmap, (TUlong)0, IntPtr.Zero);
				X11lib.XPutImage (_display, pixmap, gc, image, (TInt)0, (TInt)0, (TInt)0, (TInt)0, (TUint)width, (TUint)height);
				X11lib.XFreeGC (_display, gc);
			}
			finally
			{
				// The data are freed here, not by XDestroyImage.
				Marshal.WriteIntPtr (image, dataOffset, IntPtr.Zero);
				X11lib.XDestroyImage (image);
				Marshal.FreeHGlobal (data);
			}
			return pixmap;
		}

		/// <summary>
		/// Create a bitmap (depth 1) whose bits a function gives. The caller frees it with
		/// XFreePixmap.
		/// </summary>
		/// <param name="width">The width; at least 1.</param>
		/// <param name="height">The height; at least 1.</param>
		/// <param name="isSet">Whether the bit (x, y) is set.</param>
		internal IntPtr CreateBitmap (int width, int height, Func<int, int, bool> isSet)
		{
			// XBM data: rows padded to whole bytes, the least significant bit first.
			int bytesPerRow = (width + 7) / 8;
			byte[] bits = new byte[bytesPerRow * height];
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
					if (isSet (x, y))
						bits[y * bytesPerRow + x / 8] |= (byte)(1 << (x % 8));
			return X11lib.XCreateBitmapFromData (_display, _drawable, bits, (TUint)width, (TUint)height);
		}

		/// <summary>Read the colours of a rectangle of the surface's drawable (XGetImage), every step-th pixel each way.</summary>
		/// <returns>The colours, [row, column]; null if the rectangle cannot be read.</returns>
		internal TColor[,] ReadColors (int x, int y, int width, int height, int step = 1)
		{
			IntPtr image = X11lib.XGetImage (_display, _drawable, (TInt)x, (TInt)y, (TUint)width, (TUint)height, (TUlong)ulong.MaxValue,
			                                 X11lib.XImageFormat.ZPixmap);
			if (image == IntPtr.Zero)
				return null;

			Func<TPixel, TColor> colorOf = ColorConverter ();
			TColor[,] colors = new TColor[(height + step - 1) / step, (width + step - 1) / step];
			for (int row = 0; row < colors.GetLength (0); row++)
				for (int column = 0; column < colors.GetLength (1); column++)
					colors[row, column] = colorOf (X11lib.XGetPixel (image, (TInt)(column * step), (TInt)(row * step)));
			X11lib.XDestroyImage (image);
			return colors;
		}

		/// <summary>
		/// Blend a rectangle of the surface's drawable over a colour beneath it: each pixel keeps
		/// the opacity's share of its colour, the rest is the colour beneath (the look of a drawing
		/// seen through at that opacity). The rectangle must lie on the drawable (for a window, on
		/// the screen, too).
		/// </summary>
		/// <param name="gc">The graphics context to put the blended pixels with.</param>
		/// <param name="area">The rectangle.</param>
		/// <param name="beneath">The colour beneath.</param>
		/// <param name="opacity">The share of the drawing, 0..1.</param>
		internal void BlendRectangle (IntPtr gc, System.Drawing.Rectangle area, TColor beneath, double opacity)
		{
			if (area.Width <= 0 || area.Height <= 0)
				return;
			IntPtr image = X11lib.XGetImage (_display, _drawable, (TInt)area.X, (TInt)area.Y, (TUint)area.Width, (TUint)area.Height,
			                                 (TUlong)ulong.MaxValue, X11lib.XImageFormat.ZPixmap);
			if (image == IntPtr.Zero)
				return;

			Func<TPixel, TColor> colorOf = ColorConverter ();
			Func<TColor, TPixel> pixelOf = PixelConverter ();
			Func<int, int, int> mix = (channel, beneathChannel) => (int)Math.Round (beneathChannel + (channel - beneathChannel) * opacity);
			// A drawing has few colours: each is blended once.
			Dictionary<TPixel, TPixel> blended = new Dictionary<TPixel, TPixel> ();
			for (int y = 0; y < area.Height; y++)
			{
				for (int x = 0; x < area.Width; x++)
				{
					TPixel pixel = X11lib.XGetPixel (image, (TInt)x, (TInt)y), result;
					if (!blended.TryGetValue (pixel, out result))
					{
						TColor color = colorOf (pixel);
						result = pixelOf (TColor.FromRGB (mix (color.R, beneath.R), mix (color.G, beneath.G), mix (color.B, beneath.B)));
						blended[pixel] = result;
					}
					X11lib.XPutPixel (image, (TInt)x, (TInt)y, result);
				}
			}
			X11lib.XPutImage (_display, _drawable, gc, image, (TInt)0, (TInt)0, (TInt)area.X, (TInt)area.Y, (TUint)area.Width, (TUint)area.Height);
			X11lib.XDestroyImage (image);
		}

		#endregion Pixmaps and bitmaps
	}
}

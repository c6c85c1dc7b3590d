using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;

namespace X11
{
	/// <summary>
	/// A drawable (window or pixmap) of a display together with the screen, visual, depth and
	/// colormap it is drawn with. The drawing methods take the graphics context to draw with;
	/// the methods that take a colour set it as the foreground of that context first.
	/// Text and brush fills are in other parts of this partial class.
	/// </summary>
	public partial class X11Surface
	{
		#region Colour cache

		/// <summary>The pixels allocated so far, per display, colormap and requested 0xRRGGBB.</summary>
		private static readonly Dictionary<Tuple<IntPtr, IntPtr, int>, X11lib.XColor> _allocatedColors =
			new Dictionary<Tuple<IntPtr, IntPtr, int>, X11lib.XColor> ();

		#endregion Colour cache

		#region Fields

		private readonly IntPtr _display;
		private readonly TInt _screenNumber;
		private readonly IntPtr _drawable;
		private readonly IntPtr _visual;
		private readonly TInt _depth;
		private readonly IntPtr _colormap;

		#endregion Fields

		#region Construction

		/// <summary>Create a surface for a drawable of the default visual, depth and colormap of the screen.</summary>
		/// <param name="display">The display.</param>
		/// <param name="screenNumber">The screen number.</param>
		/// <param name="drawable">The window or pixmap.</param>
		public X11Surface (IntPtr display, TInt screenNumber, IntPtr drawable)
			: this (display, screenNumber, drawable, X11lib.XDefaultVisual (display, screenNumber),
			        X11lib.XDefaultDepth (display, screenNumber), X11lib.XDefaultColormap (display, screenNumber))
		{
		}

		/// <summary>Create a surface for a drawable.</summary>
		/// <param name="display">The display.</param>
		/// <param name="screenNumber">The screen number.</param>
		/// <param name="drawable">The window or pixmap.</param>
		/// <param name="visual">The visual of the drawable.</param>
		/// <param name="depth">The depth of the drawable.</param>
		/// <param name="colormap">The colormap colours are allocated on.</param>
		public X11Surface (IntPtr display, TInt screenNumber, IntPtr drawable, IntPtr visual, TInt depth, IntPtr colormap)
		{
			if (display == IntPtr.Zero)
				throw new ArgumentException ("The display must not be null.", "display");

			_display = display;
			_screenNumber = screenNumber;
			_drawable = drawable;
			_visual = visual;
			_depth = depth;
			_colormap = colormap;
		}

		#endregion Construction

		#region Properties

		/// <summary>The display (Display*).</summary>
		public IntPtr Display { get { return _display; } }

		/// <summary>The window or pixmap drawn on.</summary>
		public IntPtr Drawable { get { return _drawable; } }

		/// <summary>The screen number.</summary>
		public TInt ScreenNumber { get { return _screenNumber; } }

		/// <summary>The visual of the drawable (Visual*).</summary>
		public IntPtr Visual { get { return _visual; } }

		/// <summary>The depth of the drawable.</summary>
		public TInt Depth { get { return _depth; } }

		/// <summary>The colormap colours are allocated on.</summary>
		public IntPtr Colormap { get { return _colormap; } }

		#endregion Properties

		#region Colours

		/// <summary>
		/// Allocate the colour closest to a colour name on the colormap. The name is one of
		/// <see cref="TColor.FromName"/> (the "#..." forms with alpha included) or a name of the X
		/// server's colour database. An unknown name is logged and gives black.
		/// </summary>
		/// <param name="colorName">The colour name.</param>
		/// <returns>The allocated colour (the channels of the colour the colormap gives) with its pixel.</returns>
		public TColor AllocateClosestColor (string colorName)
		{
			TColor color;
			if (!string.IsNullOrEmpty (colorName) && !colorName.StartsWith ("#"))
			{
				X11lib.XColor parsed = new X11lib.XColor ();
				if (X11lib.XParseColor (_display, _colormap, colorName, ref parsed) != (TInt)0)
					return AllocateClosestColor (TColor.FromRGB (parsed.red >> 8, parsed.green >> 8, parsed.blue >> 8));
			}
			if (!TColor.TryParse (colorName, out color))
			{
				SimpleLog.LogLine (TraceEventType.Warning, "X11Surface::AllocateClosestColor () Unknown color name '" + (colorName ?? "null") + "'. Fall back to black.");
				color = TColor.Black;
			}
			return AllocateClosestColor (color);
		}

		/// <summary>
		/// Allocate the colour closest to a colour on the colormap. A colour that cannot be
		/// allocated is logged and gets the black pixel.
		/// </summary>
		/// <param name="color">The colour; its alpha is kept.</param>
		/// <returns>The allocated colour (the channels of the colour the colormap gives) with its pixel.</returns>
		public TColor AllocateClosestColor (TColor color)
		{
			int rgb = (color.R << 16) | (color.G << 8) | color.B;
			var key = Tuple.Create (_display, _colormap, rgb);
			X11lib.XColor xcolor;
			lock (_allocatedColors)
			{
				if (!_allocatedColors.TryGetValue (key, out xcolor))
				{
					xcolor = new X11lib.XColor ();
					xcolor.red = (ushort)(color.R * 257);
					xcolor.green = (ushort)(color.G * 257);
					xcolor.blue = (ushort)(color.B * 257);
					xcolor.flags = X11lib.XColorFlags.DoRed | X11lib.XColorFlags.DoGreen | X11lib.XColorFlags.DoBlue;
					if (X11lib.XAllocColor (_display, _colormap, ref xcolor) == (TInt)0)
					{
						SimpleLog.LogLine (TraceEventType.Warning, "X11Surface::AllocateClosestColor () Can not allocate color " + color.ColorHTMLNameRGB () + ". Fall back to black.");
						xcolor.pixel = X11lib.XBlackPixel (_display, _screenNumber);
						xcolor.red = xcolor.green = xcolor.blue = 0;
					}
					_allocatedColors[key] = xcolor;
				}
			}
			TColor result = TColor.FromARGB (color.A, xcolor.red >> 8, xcolor.green >> 8, xcolor.blue >> 8);
			result.P = xcolor.pixel;
			return result;
		}

		/// <summary>The pixel of a colour, allocated first if the colour has none.</summary>
		private TPixel PixelOf (TColor color)
		{
			return color.IsPixelInitialized ? color.P : AllocateClosestColor (color).P;
		}

		#endregion Colours

		#region Graphics context

		/// <summary>Set the foreground of a graphics context to a colour (allocated first if it has no pixel).</summary>
		/// <param name="gc">The graphics context.</param>
		/// <param name="color">The colour.</param>
		public void SetForeground (IntPtr gc, TColor color)
		{
			X11lib.XSetForeground (_display, gc, PixelOf (color));
		}

		/// <summary>Set the line attributes of a graphics context.</summary>
		/// <param name="gc">The graphics context.</param>
		/// <param name="width">The line width in pixels; 0 draws the fast one pixel lines.</param>
		/// <param name="lineStyle">Solid or dashed.</param>
		/// <param name="capStyle">The line ends.</param>
		/// <param name="joinStyle">The line joins.</param>
		public void SetLineAttributes (IntPtr gc, TUint width, X11lib.XGCLineStyle lineStyle, X11lib.XGCCapStyle capStyle, X11lib.XGCJoinStyle joinStyle)
		{
			X11lib.XSetLineAttributes (_display, gc, width, lineStyle, capStyle, joinStyle);
		}

		/// <summary>Set the line attributes of a graphics context.</summary>
		public void SetLineAttributes (IntPtr gc, uint width, X11lib.XGCLineStyle lineStyle, X11lib.XGCCapStyle capStyle, X11lib.XGCJoinStyle joinStyle)
		{
			SetLineAttributes (gc, (TUint)width, lineStyle, capStyle, joinStyle);
		}

		/// <summary>Set the line attributes of a graphics context; a negative width is taken as 0.</summary>
		public void SetLineAttributes (IntPtr gc, int width, X11lib.XGCLineStyle lineStyle, X11lib.XGCCapStyle capStyle, X11lib.XGCJoinStyle joinStyle)
		{
			SetLineAttributes (gc, (TUint)Math.Max (0, width), lineStyle, capStyle, joinStyle);
		}

		/// <summary>
		/// Set an even dash pattern: dashes and gaps of the same length. X11 takes lengths of 1 to
		/// 255 pixels; other lengths are clamped.
		/// </summary>
		/// <param name="gc">The graphics context.</param>
		/// <param name="offset">The offset of the pattern at the start of a line.</param>
		/// <param name="length">The length of a dash and of a gap.</param>
		public void SetDashAttributes (IntPtr gc, int offset, int length)
		{
			byte dash = (byte)Math.Max (1, Math.Min (255, length));
			X11lib.XSetDashes (_display, gc, (TInt)offset, new byte[] { dash, dash }, (TInt)2);
		}

		#endregion Graphics context

		#region Drawing

		/// <summary>Draw a line in the current foreground.</summary>
		public void DrawLine (IntPtr gc, int x1, int y1, int x2, int y2)
		{
			X11lib.XDrawLine (_display, _drawable, gc, x1, y1, x2, y2);
		}

		/// <summary>Draw a line in a colour.</summary>
		public void DrawLine (IntPtr gc, int x1, int y1, int x2, int y2, TColor color)
		{
			SetForeground (gc, color);
			X11lib.XDrawLine (_display, _drawable, gc, x1, y1, x2, y2);
		}

		/// <summary>Draw connected lines through points (rounded to whole pixels) in a colour.</summary>
		/// <param name="gc">The graphics context.</param>
		/// <param name="points">The points.</param>
		/// <param name="mode">Whether each point is absolute or relative to the previous point.</param>
		/// <param name="color">The colour.</param>
		public void DrawLines (IntPtr gc, System.Windows.Point[] points, X11lib.XCoordinateMode mode, TColor color)
		{
			if (points == null || points.Length == 0)
				return;

			SetForeground (gc, color);
			X11lib.XDrawLines (_display, _drawable, gc, ToXPoints (points), (TInt)points.Length, mode);
		}

		/// <summary>Fill a rectangle in a colour.</summary>
		public void FillRectangle (IntPtr gc, Rectangle rectangle, TColor color)
		{
			FillRectangle (gc, rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height, color);
		}

		/// <summary>Fill a rectangle in a colour; an empty or negative size draws nothing.</summary>
		public void FillRectangle (IntPtr gc, int x, int y, int width, int height, TColor color)
		{
			if (width <= 0 || height <= 0)
				return;

			SetForeground (gc, color);
			X11lib.XFillRectangle (_display, _drawable, gc, (TInt)x, (TInt)y, (TUint)width, (TUint)height);
		}

		/// <summary>Convert points to the 16 bit points of the X protocol, rounded and clamped.</summary>
		internal static X11lib.XPoint[] ToXPoints (System.Windows.Point[] points)
		{
			X11lib.XPoint[] xpoints = new X11lib.XPoint[points.Length];
			for (int i = 0; i < points.Length; i++)
				xpoints[i] = new X11lib.XPoint (ToShort (points[i].X), ToShort (points[i].Y));
			return xpoints;
		}

		/// <summary>Round a coordinate to the nearest 16 bit integer.</summary>
		internal static short ToShort (double value)
		{
			if (double.IsNaN (value))
				return 0;
			return (short)Math.Max (short.MinValue, Math.Min (short.MaxValue, Math.Round (value)));
		}

		#endregion Drawing
	}
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace X11
{
	/// <summary>
	/// What an area is filled with: a colour, a colour gradient, an image or hatch tile, or a
	/// drawing. <see cref="X11Surface.FillPolygon"/> and <see cref="X11Surface.FillRectangle(IntPtr, Rectangle, X11BrushInfo)"/>
	/// fill with it. The lowest, highest and median colours stand for the brush where one colour
	/// is needed (e.g. the dark and light shadows of a frame around it).
	/// </summary>
	public abstract class X11BrushInfo
	{
		#region Types

		/// <summary>The kinds of brushes (several names of the same kind are in use).</summary>
		public enum BrushType
		{
			/// <summary>One colour.</summary>
			Solid = 0,
			SolidColor = Solid,
			SolidColorBrush = Solid,
			/// <summary>A colour gradient along a line.</summary>
			LinearGradient = 1,
			Linear = LinearGradient,
			/// <summary>A colour gradient from an origin to the rim of an ellipse.</summary>
			RadialGradient = 2,
			/// <summary>An image or hatch tile.</summary>
			Image = 3,
			/// <summary>A drawing.</summary>
			Drawing = 4
		}

		/// <summary>The hatch patterns of an image brush (8x8 pixel patterns in the hatch colour on a transparent background).</summary>
		public enum HatchType
		{
			/// <summary>Both diagonals, one pixel lines 8 pixels apart.</summary>
			DiagonalGridHatch,
			/// <summary>Both diagonals, one pixel lines 4 pixels apart.</summary>
			DiagonalGridHatch2,
			/// <summary>Both diagonals, two pixel lines 8 pixels apart.</summary>
			DiagonalGridHatch3,
			/// <summary>A checkerboard of 4x4 pixel blocks.</summary>
			FourByFourBlocks,
			/// <summary>Arcs like fish scales.</summary>
			FishScales,
			/// <summary>Diamond outlines.</summary>
			FourDiamonds,
			/// <summary>Sparse dots, a light grey.</summary>
			GrayScale1
		}

		#endregion Types

		#region Properties

		/// <summary>The kind of the brush.</summary>
		public abstract BrushType Type { get; }

		/// <summary>The darkest colour of the brush.</summary>
		public abstract TColor LowestColor { get; }

		/// <summary>The brightest colour of the brush.</summary>
		public abstract TColor HighestColor { get; }

		/// <summary>The colour in the middle of the brush.</summary>
		public abstract TColor MedianColor { get; }

		/// <summary>The name ("#RRGGBB") of the brush's median colour.</summary>
		public virtual string ColorName { get { return MedianColor.ColorHTMLNameRGB (); } }

		#endregion Properties

		#region Static methods

		/// <summary>Create a solid brush from a colour name ("#RRGGBB", "#AARRGGBB", a colour name of <see cref="TColor.FromName"/>).</summary>
		/// <param name="colorName">The colour name; an unknown name gives black.</param>
		public static X11BrushInfo SolidBrushFromColorName (string colorName)
		{
			return new X11SolidColorBrushInfo (TColor.FromName (colorName));
		}

		/// <summary>Create a radial gradient brush.</summary>
		/// <param name="center">The centre of the ellipse, relative to the filled area (0..1).</param>
		/// <param name="radiusX">The horizontal radius, relative to the width of the filled area.</param>
		/// <param name="radiusY">The vertical radius, relative to the height of the filled area.</param>
		/// <param name="gradientOrigin">Where the gradient starts (offset 0), relative to the filled area.</param>
		/// <param name="gradientStops">The colours and their offsets (0 at the origin, 1 at the rim).</param>
		public static X11RadialGradientBrushInfo RadialGradientBrush (System.Windows.Point center, double radiusX, double radiusY,
		                                                              System.Windows.Point gradientOrigin, IList<X11IGradientStop> gradientStops)
		{
			return new X11RadialGradientBrushInfo (center, radiusX, radiusY, gradientOrigin, gradientStops);
		}

		/// <summary>The brightness of a colour (0..255000), to order colours from dark to bright.</summary>
		private static int Brightness (TColor color)
		{
			return color.R * 299 + color.G * 587 + color.B * 114;
		}

		/// <summary>The area a brush's mapping bounds give; the filled area where they are empty or not set.</summary>
		/// <param name="mappingBounds">The mapping bounds (drawable coordinates).</param>
		/// <param name="bounds">The bounding box of the filled shape.</param>
		protected static System.Windows.Rect MappedArea (System.Windows.Rect mappingBounds, Rectangle bounds)
		{
			if (!(mappingBounds.Width > 0 && mappingBounds.Height > 0) || double.IsNaN (mappingBounds.X) || double.IsNaN (mappingBounds.Y))
				return new System.Windows.Rect (bounds.X, bounds.Y, bounds.Width, bounds.Height);
			return mappingBounds;
		}

		/// <summary>The darkest of some colours; transparent if there are none.</summary>
		protected static TColor Darkest (IEnumerable<TColor> colors)
		{
			return colors.OrderBy (Brightness).DefaultIfEmpty (TColor.Transparent).First ();
		}

		/// <summary>The brightest of some colours; transparent if there are none.</summary>
		protected static TColor Brightest (IEnumerable<TColor> colors)
		{
			return colors.OrderBy (Brightness).DefaultIfEmpty (TColor.Transparent).Last ();
		}

		/// <summary>The opaque mean of some colours; transparent if there are none.</summary>
		protected static TColor Mean (IEnumerable<TColor> colors)
		{
			TColor[] all = colors.ToArray ();
			if (all.Length == 0)
				return TColor.Transparent;
			return TColor.FromRGB ((int)all.Average (c => c.R), (int)all.Average (c => c.G), (int)all.Average (c => c.B));
		}

		#endregion Static methods

		#region Filling

		/// <summary>
		/// Whether <see cref="Fill"/> uses its bounds (a tile of their size, or what lies there), so
		/// they are first cut to the part that lies on the drawable; a colour fill does not use them.
		/// </summary>
		internal virtual bool UsesBounds { get { return true; } }

		/// <summary>
		/// Set the graphics context up for the brush (foreground, fill style, tile, stipple and
		/// their origin) and fill a shape with it.
		/// </summary>
		/// <param name="surface">The surface to fill on.</param>
		/// <param name="gc">The graphics context.</param>
		/// <param name="bounds">The bounding box of the shape (not empty).</param>
		/// <param name="fillShape">Fills the shape with the graphics context.</param>
		internal abstract void Fill (X11Surface surface, IntPtr gc, Rectangle bounds, Action fillShape);

		#endregion Filling
	}
}

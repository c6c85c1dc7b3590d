using System;
using System.Drawing;
using System.Linq;

namespace X11
{
	/// <summary>
	/// Draws a drawing into a pixmap, e.g. the figures of a drawing through their
	/// XrwDrawToPixmap.
	/// </summary>
	/// <param name="pixmapPaintEventArgs">The graphics of the pixmap and the area to draw into.</param>
	/// <param name="drawingOffset">The offset the drawing is moved by.</param>
	/// <param name="drawingScale">The factors the drawing is scaled by.</param>
	public delegate void X11DrawingRenderer (X11PaintEventArgs pixmapPaintEventArgs, System.Windows.Point drawingOffset,
	                                         System.Windows.Point drawingScale);

	/// <summary>
	/// A brush that fills with a drawing: the drawing is drawn over the filled area (moved by the
	/// drawing offset, scaled by the drawing scale, into the mapping bounds), and shows where the
	/// filled shape lies. Where the drawing draws nothing, the shape keeps what lay beneath it.
	/// </summary>
	public class X11DrawingBrushInfo : X11BrushInfo
	{
		#region Fields

		private readonly X11DrawingRenderer _renderer;
		/// <summary>The colours of the last fill; none before the first fill.</summary>
		private TColor[] _lastColors = new TColor[0];

		#endregion Fields

		#region Construction

		/// <summary>Create a drawing brush.</summary>
		/// <param name="drawing">The drawing (e.g. a System.Windows.Media.Drawing).</param>
		/// <param name="renderer">Draws the drawing into a pixmap.</param>
		public X11DrawingBrushInfo (object drawing, X11DrawingRenderer renderer)
		{
			if (renderer == null)
				throw new ArgumentNullException ("renderer");

			Drawing = drawing;
			_renderer = renderer;
			DrawingScale = new System.Windows.Point (1, 1);
			MappingBounds = System.Windows.Rect.Empty;
		}

		#endregion Construction

		#region Properties

		public override BrushType Type { get { return BrushType.Drawing; } }

		/// <summary>The drawing.</summary>
		public object Drawing { get; private set; }

		/// <summary>The offset the drawing is moved by.</summary>
		public System.Windows.Point DrawingOffset { get; set; }

		/// <summary>The factors the drawing is scaled by (1, 1 unscaled).</summary>
		public System.Windows.Point DrawingScale { get; set; }

		/// <summary>The area (in drawable coordinates) the drawing is drawn into; empty for the filled area.</summary>
		public System.Windows.Rect MappingBounds { get; set; }

		/// <summary>The darkest colour the last fill showed (transparent before the first fill).</summary>
		public override TColor LowestColor
		{
			get { return Darkest (_lastColors); }
		}

		/// <summary>The brightest colour the last fill showed (transparent before the first fill).</summary>
		public override TColor HighestColor
		{
			get { return Brightest (_lastColors); }
		}

		/// <summary>The mean colour the last fill showed (transparent before the first fill).</summary>
		public override TColor MedianColor { get { return Mean (_lastColors); } }

		#endregion Properties

		#region Methods

		/// <summary>
		/// Fill with a tile of the filled area's size: what lies there, with the drawing drawn
		/// over it.
		/// </summary>
		internal override void Fill (X11Surface surface, IntPtr gc, Rectangle bounds, Action fillShape)
		{
			IntPtr display = surface.Display;
			IntPtr tile = X11lib.XCreatePixmap (display, surface.Drawable, (TUint)bounds.Width, (TUint)bounds.Height, (TUint)(uint)surface.Depth);
			IntPtr tileGc = X11lib.XCreateGC (display, tile, (TUlong)0, IntPtr.Zero);
			// Copying from parts of a window that are not visible must not send GraphicsExpose events.
			X11lib.XSetGraphicsExposures (display, tileGc, TBoolean.False);
			X11lib.XCopyArea (display, surface.Drawable, tile, tileGc, (TInt)bounds.X, (TInt)bounds.Y, (TUint)bounds.Width, (TUint)bounds.Height,
			                  (TInt)0, (TInt)0);

			System.Windows.Rect mapping = MappedArea (MappingBounds, bounds);
			X11Surface tileSurface = new X11Surface (display, surface.ScreenNumber, tile, surface.Visual, surface.Depth, surface.Colormap);
			Rectangle area = new Rectangle ((int)Math.Round (mapping.X) - bounds.X, (int)Math.Round (mapping.Y) - bounds.Y,
			                                (int)Math.Round (mapping.Width), (int)Math.Round (mapping.Height));
			_renderer (new X11PaintEventArgs (new X11Graphics (tileSurface, tileGc), area), DrawingOffset, DrawingScale);

			// The colours the brush stands for: at most about 32x32 samples.
			TColor[,] colors = tileSurface.ReadColors (0, 0, bounds.Width, bounds.Height, Math.Max (1, Math.Max (bounds.Width, bounds.Height) / 32));
			if (colors != null)
				_lastColors = colors.Cast<TColor> ().ToArray ();

			X11lib.XSetTile (display, gc, tile);
			X11lib.XSetTSOrigin (display, gc, (TInt)bounds.X, (TInt)bounds.Y);
			X11lib.XSetFillStyle (display, gc, X11lib.XGCFillStyle.FillTiled);
			fillShape ();
			X11lib.XFreeGC (display, tileGc);
			X11lib.XFreePixmap (display, tile);
		}

		#endregion Methods
	}
}

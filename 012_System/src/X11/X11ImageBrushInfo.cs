using System;
using System.Drawing;
using System.Linq;

namespace X11
{
	/// <summary>
	/// A brush that repeats a tile: an image (drawn opaque) or a hatch pattern (drawn in the hatch
	/// colour, its other pixels left as they are). The tile starts at the mapping offset and is
	/// turned by the tile rotation around it. The tile's picture on the X server
	/// (<see cref="TileGraphic"/>) is made by <see cref="InitTilePixmap"/>, or on the first fill.
	/// </summary>
	public class X11ImageBrushInfo : X11BrushInfo
	{
		#region Hatch patterns

		/// <summary>The 8x8 patterns of the hatch types ('X' set).</summary>
		private static readonly string[][] HATCH_PATTERNS = new string[][] {
			new string[] { "X......X", ".X....X.", "..X..X..", "...XX...", "...XX...", "..X..X..", ".X....X.", "X......X" },
			new string[] { "X..XX..X", ".XX..XX.", ".XX..XX.", "X..XX..X", "X..XX..X", ".XX..XX.", ".XX..XX.", "X..XX..X" },
			new string[] { "XX....XX", "XXX..XXX", ".XXXXXX.", "..XXXX..", "..XXXX..", ".XXXXXX.", "XXX..XXX", "XX....XX" },
			new string[] { "XXXX....", "XXXX....", "XXXX....", "XXXX....", "....XXXX", "....XXXX", "....XXXX", "....XXXX" },
			new string[] { "..XXXX..", ".X....X.", "X......X", "........", "XX....XX", "..X..X..", "...XX...", "........" },
			new string[] { "...X....", "..X.X...", ".X...X..", "X.....X.", ".X...X..", "..X.X...", "...X....", "........" },
			new string[] { "X.......", "........", "....X...", "........", "X.......", "........", "....X...", "........" }
		};

		#endregion Hatch patterns

		#region Fields

		private readonly bool _isHatch;
		private readonly TColor _hatchColor;
		private readonly int _tileWidth;
		private readonly int _tileHeight;
		/// <summary>The tile's pixels, row by row, as 0xAARRGGBB.</summary>
		private readonly int[] _tile;

		#endregion Fields

		#region Construction

		/// <summary>Create a hatch brush.</summary>
		/// <param name="hatch">The pattern.</param>
		/// <param name="color">The colour of the pattern.</param>
		public X11ImageBrushInfo (HatchType hatch, TColor color)
		{
			string[] pattern = HATCH_PATTERNS[(int)hatch];
			_isHatch = true;
			_hatchColor = color;
			_tileWidth = pattern[0].Length;
			_tileHeight = pattern.Length;
			_tile = new int[_tileWidth * _tileHeight];
			for (int y = 0; y < _tileHeight; y++)
				for (int x = 0; x < _tileWidth; x++)
					_tile[y * _tileWidth + x] = (pattern[y][x] == 'X') ? (int)(color.ARGB | 0xFF000000) : 0;
		}

		/// <summary>Create an image brush from a bitmap.</summary>
		/// <param name="bitmap">The tile.</param>
		public X11ImageBrushInfo (Bitmap bitmap)
		{
			if (bitmap == null)
				throw new ArgumentNullException ("bitmap");

			_tileWidth = bitmap.Width;
			_tileHeight = bitmap.Height;
			_tile = X11Graphic.ReadArgb (bitmap);
		}

		#endregion Construction

		#region Properties

		public override BrushType Type { get { return BrushType.Image; } }

		/// <summary>The tile's picture on the X server; null until <see cref="InitTilePixmap"/> or the first fill.</summary>
		public X11Graphic TileGraphic { get; private set; }

		/// <summary>Where (in drawable coordinates) the tile's top left corner lies.</summary>
		public System.Windows.Vector MappingOffset { get; set; }

		/// <summary>The angle (radians, clockwise on the screen) the tiles are turned by around the mapping offset.</summary>
		public double TileRotation { get; set; }

		/// <summary>The darkest opaque colour of the tile.</summary>
		public override TColor LowestColor { get { return Darkest (OpaqueColors ()); } }

		/// <summary>The brightest opaque colour of the tile.</summary>
		public override TColor HighestColor { get { return Brightest (OpaqueColors ()); } }

		/// <summary>The mean of the opaque colours of the tile (the hatch colour of a hatch brush).</summary>
		public override TColor MedianColor { get { return Mean (OpaqueColors ()); } }

		/// <summary>The opaque colours of the tile.</summary>
		private System.Collections.Generic.IEnumerable<TColor> OpaqueColors ()
		{
			return _tile.Where (argb => !X11Graphic.IsTransparent (argb)).Select (X11Graphic.ToColor);
		}

		#endregion Properties

		#region Methods

		/// <summary>Make the tile's picture on the X server (once; later calls keep it).</summary>
		/// <param name="display">The display.</param>
		/// <param name="screenNumber">The screen the brush fills on.</param>
		/// <param name="colormap">The colormap colours are allocated on.</param>
		/// <param name="depth">The depth of the drawables the brush fills.</param>
		public void InitTilePixmap (IntPtr display, TInt screenNumber, IntPtr colormap, TInt depth)
		{
			if (TileGraphic == null)
				TileGraphic = new X11Graphic (display, screenNumber, colormap, depth, _tileWidth, _tileHeight, _tile);
		}

		/// <summary>The tile's pixel that lies at a point of the drawable.</summary>
		private int TileArgbAt (double x, double y, double cos, double sin)
		{
			// Turn back by the rotation around the mapping offset, then repeat the tile.
			double dx = x - MappingOffset.X, dy = y - MappingOffset.Y;
			int tx = (int)Math.Floor (dx * cos + dy * sin), ty = (int)Math.Floor (-dx * sin + dy * cos);
			tx = ((tx % _tileWidth) + _tileWidth) % _tileWidth;
			ty = ((ty % _tileHeight) + _tileHeight) % _tileHeight;
			return _tile[ty * _tileWidth + tx];
		}

		/// <summary>
		/// Fill with the tile: a hatch as stipple in the hatch colour, an image as tile. A turned
		/// tile is first rendered into a stipple or tile of the filled area's size.
		/// </summary>
		internal override void Fill (X11Surface surface, IntPtr gc, Rectangle bounds, Action fillShape)
		{
			if (_tileWidth <= 0 || _tileHeight <= 0)
				return;
			InitTilePixmap (surface.Display, surface.ScreenNumber, surface.Colormap, surface.Depth);

			IntPtr display = surface.Display;
			bool turned = (TileRotation % (2 * Math.PI)) != 0;
			double cos = Math.Cos (TileRotation), sin = Math.Sin (TileRotation);
			IntPtr rendered = IntPtr.Zero;

			if (turned)
				X11lib.XSetTSOrigin (display, gc, (TInt)bounds.X, (TInt)bounds.Y);
			else
				X11lib.XSetTSOrigin (display, gc, (TInt)(int)Math.Round (MappingOffset.X), (TInt)(int)Math.Round (MappingOffset.Y));

			if (_isHatch)
			{
				if (turned)
					rendered = surface.CreateBitmap (bounds.Width, bounds.Height, (x, y) =>
						!X11Graphic.IsTransparent (TileArgbAt (bounds.X + x + 0.5, bounds.Y + y + 0.5, cos, sin)));
				surface.SetForeground (gc, _hatchColor);
				X11lib.XSetStipple (display, gc, turned ? rendered : TileGraphic.Mask);
				X11lib.XSetFillStyle (display, gc, X11lib.XGCFillStyle.FillStippled);
			}
			else
			{
				if (turned)
					rendered = surface.CreatePixmap (bounds.Width, bounds.Height, (x, y) =>
						X11Graphic.ToColor (TileArgbAt (bounds.X + x + 0.5, bounds.Y + y + 0.5, cos, sin)));
				X11lib.XSetTile (display, gc, turned ? rendered : TileGraphic.Pixmap);
				X11lib.XSetFillStyle (display, gc, X11lib.XGCFillStyle.FillTiled);
			}

			fillShape ();
			// The graphics context keeps its own reference to the tile or stipple.
			if (rendered != IntPtr.Zero)
				X11lib.XFreePixmap (display, rendered);
		}

		#endregion Methods
	}
}

using System;
using X11;

namespace System.Windows.Media
{
	/// <summary>
	/// Paints an area with a drawing: the drawing fills the <see cref="TileBrush.Viewport"/> and is
	/// repeated over the area as <see cref="TileBrush.TileMode"/> says.
	/// </summary>
	public sealed class DrawingBrush : TileBrush
	{
		/// <summary>
		/// The drawing.
		/// </summary>
		private Drawing _drawing;

		/// <summary>
		/// The X11 brush info, which draws the drawing through <see cref="Render"/>.
		/// </summary>
		private X11DrawingBrushInfo _brushInfo;

		/// <summary>
		/// Initializes a new instance of the <see cref="DrawingBrush"/> class without drawing.
		/// </summary>
		public DrawingBrush ()
		{
			_brushInfo = new X11DrawingBrushInfo (null, Render);
		}

		/// <summary>
		/// Gets or sets the drawing.
		/// </summary>
		public Drawing Drawing
		{
			get { return _drawing; }
			set
			{
				_drawing = value;
				X11DrawingBrushInfo brushInfo = new X11DrawingBrushInfo (value, Render);
				if (_brushInfo != null)
				{
					brushInfo.DrawingOffset = _brushInfo.DrawingOffset;
					brushInfo.DrawingScale = _brushInfo.DrawingScale;
					brushInfo.MappingBounds = _brushInfo.MappingBounds;
				}
				_brushInfo = brushInfo;
			}
		}

		public override X11BrushInfo X11BrushInfo
		{
			get { return _brushInfo; }
		}

		/// <summary>
		/// Draw the drawing into the area of the paint event: into the first tile, which lies at
		/// the viewport within the area, and, unless the tile mode is <see cref="TileMode.None"/>,
		/// into the tiles beside it all over the area (flipped ones mirrored).
		/// </summary>
		/// <param name="paintEventArgs">The graphics of the tile pixmap and the area to fill.</param>
		/// <param name="drawingOffset">The offset the drawing is moved by first.</param>
		/// <param name="drawingScale">The factors the drawing is scaled by then, to the tile size.</param>
		private void Render (X11PaintEventArgs paintEventArgs, Point drawingOffset, Point drawingScale)
		{
			Drawing drawing = _drawing;
			if (drawing == null)
				return;

			System.Drawing.Rectangle area = paintEventArgs.ClipRectangle;
			Rect viewport = Viewport;
			double tileWidth = viewport.Width * area.Width, tileHeight = viewport.Height * area.Height;
			double firstX = viewport.X * area.Width, firstY = viewport.Y * area.Height;
			if (TileMode == TileMode.None || !(tileWidth >= 1) || !(tileHeight >= 1))
			{
				DrawTile (drawing, paintEventArgs, area.X + firstX, area.Y + firstY, tileWidth, tileHeight, drawingOffset, drawingScale, false, false);
				return;
			}

			bool flipX = (TileMode == TileMode.FlipX || TileMode == TileMode.FlipXY);
			bool flipY = (TileMode == TileMode.FlipY || TileMode == TileMode.FlipXY);
			int startColumn = -(int)Math.Ceiling (firstX / tileWidth), startRow = -(int)Math.Ceiling (firstY / tileHeight);
			for (int row = startRow; firstY + row * tileHeight < area.Height; row++)
			{
				for (int column = startColumn; firstX + column * tileWidth < area.Width; column++)
				{
					DrawTile (drawing, paintEventArgs, area.X + firstX + column * tileWidth, area.Y + firstY + row * tileHeight, tileWidth, tileHeight,
					          drawingOffset, drawingScale, flipX && (column % 2 != 0), flipY && (row % 2 != 0));
				}
			}
		}

		/// <summary>
		/// Draw the drawing into one tile; a mirrored tile is drawn with the negated scale from its
		/// opposite edge.
		/// </summary>
		private static void DrawTile (Drawing drawing, X11PaintEventArgs paintEventArgs, double x, double y, double width, double height,
		                              Point drawingOffset, Point drawingScale, bool mirrorX, bool mirrorY)
		{
			double left = (mirrorX ? x + width : x), top = (mirrorY ? y + height : y);
			X11PaintEventArgs tileEventArgs = new X11PaintEventArgs (paintEventArgs.Graphics,
				new System.Drawing.Rectangle ((int)Math.Round (left), (int)Math.Round (top), (int)Math.Round (width), (int)Math.Round (height)));
			drawing.XrwDrawToPixmap (tileEventArgs, drawingOffset,
			                         new Point (mirrorX ? -drawingScale.X : drawingScale.X, mirrorY ? -drawingScale.Y : drawingScale.Y));
		}
	}
}

using System;
using System.Collections.Generic;
using X11;

namespace System.Windows.Media
{
	/// <summary>
	/// A geometry filled with a brush and outlined with a pen.
	/// </summary>
	public sealed class GeometryDrawing : Drawing
	{
		/// <summary>
		/// The largest distance of the drawn lines from curves.
		/// </summary>
		private const double TOLERANCE = 0.25;

		private Geometry _geometry;
		private Brush _brush;
		private Pen _pen;

		/// <summary>
		/// Initializes a new instance of the <see cref="GeometryDrawing"/> class without geometry,
		/// brush and pen.
		/// </summary>
		public GeometryDrawing ()
		{
		}

		/// <summary>
		/// Gets or sets the geometry.
		/// </summary>
		public Geometry Geometry
		{
			get { return _geometry; }
			set { _geometry = value; }
		}

		/// <summary>
		/// Gets or sets the brush the geometry is filled with; null fills nothing.
		/// </summary>
		public Brush Brush
		{
			get { return _brush; }
			set { _brush = value; }
		}

		/// <summary>
		/// Gets or sets the pen the geometry is outlined with; null outlines nothing.
		/// </summary>
		public Pen Pen
		{
			get { return _pen; }
			set { _pen = value; }
		}

		/// <summary>
		/// Gets whether the pen draws an outline.
		/// </summary>
		private bool HasOutline
		{
			get { return (_pen != null && _pen.Brush != null && _pen.Thickness > 0); }
		}

		/// <summary>
		/// Gets the bounds of the (transformed) geometry, grown by half the pen thickness when the
		/// pen draws an outline.
		/// </summary>
		public override Rect GeometryBounds
		{
			get
			{
				if (_geometry == null)
					return Rect.Empty;

				Rect bounds = Rect.Empty;
				foreach (Point[] outline in _geometry.FlattenedOutlines (TOLERANCE))
				{
					foreach (Point point in outline)
						bounds.ExpandToContain (point);
				}
				if (HasOutline)
					bounds.Inflate (_pen.Thickness / 2, _pen.Thickness / 2);
				return bounds;
			}
		}

		/// <summary>
		/// Fill each contour of the geometry with the brush, then outline it with the pen.
		/// </summary>
		public override void XrwDrawToPixmap (X11PaintEventArgs pixmapPaintEventArgs, Point drawingOffset, Point drawingScale)
		{
			if (_geometry == null)
				return;

			X11Surface surface = pixmapPaintEventArgs.Graphics.NativeSurface;
			IntPtr gc = pixmapPaintEventArgs.Graphics.NativeGC;
			double left = pixmapPaintEventArgs.ClipRectangle.X, top = pixmapPaintEventArgs.ClipRectangle.Y;

			List<Point[]> outlines = _geometry.FlattenedOutlines (TOLERANCE);
			Rect bounds = Rect.Empty;
			foreach (Point[] outline in outlines)
			{
				for (int i = 0; i < outline.Length; i++)
				{
					outline[i] = new Point ((outline[i].X + drawingOffset.X) * drawingScale.X + left, (outline[i].Y + drawingOffset.Y) * drawingScale.Y + top);
					bounds.ExpandToContain (outline[i]);
				}
			}
			if (outlines.Count == 0)
				return;

			X11BrushInfo fillInfo = (_brush != null ? _brush.X11BrushInfo : null);
			if (fillInfo != null)
			{
				MapBrushInfo (surface, fillInfo, bounds);
				foreach (Point[] outline in outlines)
					surface.FillPolygon (gc, outline, X11lib.XPolygonShape.Complex, fillInfo, true);
			}

			if (HasOutline)
			{
				Brush penBrush = _pen.Brush;
				TColor color = (penBrush is SolidColorBrush ? (penBrush as SolidColorBrush).Color.TColor : penBrush.X11BrushInfo.MedianColor);
				double scale = (Math.Abs (drawingScale.X) + Math.Abs (drawingScale.Y)) / 2;
				surface.SetLineAttributes (gc, (int)Math.Round (_pen.Thickness * scale), X11lib.XGCLineStyle.LineSolid, X11lib.XGCCapStyle.CapButt,
				                           LineJoinConverter.XCGJoinStyle (_pen.LineJoin));
				foreach (Point[] outline in outlines)
					surface.DrawLines (gc, outline, X11lib.XCoordinateMode.CoordModeOrigin, color);
				surface.SetLineAttributes (gc, 0, X11lib.XGCLineStyle.LineSolid, X11lib.XGCCapStyle.CapButt, X11lib.XGCJoinStyle.JoinMiter);
			}
		}

		/// <summary>
		/// Lay a brush that depends on the filled area (gradient, image, drawing) over the bounds
		/// of the drawn geometry.
		/// </summary>
		private static void MapBrushInfo (X11Surface surface, X11BrushInfo fillInfo, Rect bounds)
		{
			if (fillInfo is X11GradientBrushInfo)
			{
				(fillInfo as X11GradientBrushInfo).MappingBounds = bounds;
			}
			else if (fillInfo is X11DrawingBrushInfo)
			{
				(fillInfo as X11DrawingBrushInfo).MappingBounds = bounds;
			}
			else if (fillInfo is X11ImageBrushInfo)
			{
				X11ImageBrushInfo imageInfo = fillInfo as X11ImageBrushInfo;
				imageInfo.InitTilePixmap (surface.Display, surface.ScreenNumber, surface.Colormap, surface.Depth);
				imageInfo.MappingOffset = new Vector (bounds.Left, bounds.Top);
			}
		}
	}
}

using System;
using System.Drawing;

namespace X11
{
	// Fills with brushes: a solid brush fills with its colour, a gradient with its colour ramp,
	// an image brush with its tile, a hatch brush with its pattern, a drawing brush with its
	// drawing.
	public partial class X11Surface
	{
		/// <summary>The fill attributes of a graphics context that a brush fill changes and restores.</summary>
		private const X11lib.XGCValueMask BRUSH_ATTRIBUTES = X11lib.XGCValueMask.GCForeground | X11lib.XGCValueMask.GCBackground |
			X11lib.XGCValueMask.GCFillStyle | X11lib.XGCValueMask.GCTileStipXOrigin | X11lib.XGCValueMask.GCTileStipYOrigin;

		/// <summary>Fill a polygon with a brush.</summary>
		/// <param name="gc">The graphics context.</param>
		/// <param name="points">The corners (rounded to whole pixels).</param>
		/// <param name="shape">The shape hint of XFillPolygon.</param>
		/// <param name="brush">The brush; null fills nothing.</param>
		/// <param name="restoreGC">
		/// True to give the graphics context its foreground, background, fill style and tile or
		/// stipple origin back afterwards; false to leave it set up for the brush.
		/// </param>
		public void FillPolygon (IntPtr gc, System.Windows.Point[] points, X11lib.XPolygonShape shape, X11BrushInfo brush, bool restoreGC)
		{
			if (brush == null || points == null || points.Length < 3)
				return;

			X11lib.XPoint[] xpoints = ToXPoints (points);
			FillWithBrush (gc, brush, BoundsOf (xpoints), restoreGC, () =>
				X11lib.XFillPolygon (_display, _drawable, gc, xpoints, (TInt)xpoints.Length, shape, X11lib.XCoordinateMode.CoordModeOrigin));
		}

		/// <summary>Fill a polygon with a brush and draw its closed outline in a colour.</summary>
		/// <param name="gc">The graphics context; it keeps its fill attributes, its foreground becomes the outline colour.</param>
		/// <param name="points">The corners (rounded to whole pixels).</param>
		/// <param name="shape">The shape hint of XFillPolygon.</param>
		/// <param name="outlineColor">The colour of the outline.</param>
		/// <param name="brush">The brush; null draws the outline only.</param>
		public void FillAndDrawPolygon (IntPtr gc, System.Windows.Point[] points, X11lib.XPolygonShape shape, TColor outlineColor, X11BrushInfo brush)
		{
			if (points == null || points.Length == 0)
				return;

			FillPolygon (gc, points, shape, brush, true);

			System.Windows.Point[] closed = new System.Windows.Point[points.Length + 1];
			Array.Copy (points, closed, points.Length);
			closed[points.Length] = points[0];
			DrawLines (gc, closed, X11lib.XCoordinateMode.CoordModeOrigin, outlineColor);
		}

		/// <summary>Fill a rectangle with a brush; the graphics context keeps its fill attributes.</summary>
		/// <param name="gc">The graphics context.</param>
		/// <param name="rectangle">The rectangle; an empty one fills nothing.</param>
		/// <param name="brush">The brush; null fills nothing.</param>
		public void FillRectangle (IntPtr gc, Rectangle rectangle, X11BrushInfo brush)
		{
			if (brush == null || rectangle.Width <= 0 || rectangle.Height <= 0)
				return;

			FillWithBrush (gc, brush, rectangle, true, () =>
				X11lib.XFillRectangle (_display, _drawable, gc, (TInt)rectangle.X, (TInt)rectangle.Y, (TUint)rectangle.Width, (TUint)rectangle.Height));
		}

		/// <summary>
		/// Fill a shape with a brush: the brush is set up for the part of the shape's bounding box
		/// that lies on the drawable (the drawable's size is asked for only if the brush uses the
		/// bounds), then the shape is filled.
		/// </summary>
		private void FillWithBrush (IntPtr gc, X11BrushInfo brush, Rectangle bounds, bool restoreGC, Action fillShape)
		{
			if (brush.UsesBounds)
			{
				IntPtr root;
				TInt x, y;
				TUint width, height, border, depth;
				if (X11lib.XGetGeometry (_display, _drawable, out root, out x, out y, out width, out height, out border, out depth) != (TInt)0)
					bounds.Intersect (new Rectangle (0, 0, (int)(uint)width, (int)(uint)height));
				if (bounds.Width <= 0 || bounds.Height <= 0)
					return;
			}

			X11lib.XGCValues saved = new X11lib.XGCValues ();
			if (restoreGC)
				X11lib.XGetGCValues (_display, gc, BRUSH_ATTRIBUTES, ref saved);

			brush.Fill (this, gc, bounds, fillShape);

			if (restoreGC)
				X11lib.XChangeGC (_display, gc, BRUSH_ATTRIBUTES, ref saved);
		}

		/// <summary>The bounding box of points.</summary>
		private static Rectangle BoundsOf (X11lib.XPoint[] points)
		{
			int left = int.MaxValue, top = int.MaxValue, right = int.MinValue, bottom = int.MinValue;
			foreach (X11lib.XPoint point in points)
			{
				left = Math.Min (left, point.x);
				top = Math.Min (top, point.y);
				right = Math.Max (right, point.x);
				bottom = Math.Max (bottom, point.y);
			}
			return Rectangle.FromLTRB (left, top, right + 1, bottom + 1);
		}
	}
}

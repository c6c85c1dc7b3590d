using System;
using System.Collections.Generic;
using System.Windows;

namespace X11
{
	/// <summary>
	/// Choose the brush that the next fills, strokes and texts draw with: a colour, or a linear
	/// or radial gradient laid over a rectangle. Image and drawing brushes draw with their median
	/// colour.
	/// </summary>
	public class ShaderBrush : IShaderInstruction
	{
		private readonly X11BrushInfo _brush;
		private readonly Rect _bounds;

		/// <summary>Create the instruction.</summary>
		/// <param name="brush">The brush; null keeps the brush chosen before.</param>
		/// <param name="bounds">The rectangle the gradient's relative points refer to (0..1 of its width and height).</param>
		public ShaderBrush (X11BrushInfo brush, Rect bounds)
		{
			_brush = brush;
			_bounds = bounds;
		}

		public void Play (IGraphics graphics)
		{
			IntPtr cr = graphics.Context;
			X11LinearGradientBrushInfo linear = _brush as X11LinearGradientBrushInfo;
			X11RadialGradientBrushInfo radial = _brush as X11RadialGradientBrushInfo;

			if (linear != null)
			{
				IntPtr pattern = CairoLib.cairo_pattern_create_linear (
					_bounds.X + linear.StartPoint.X * _bounds.Width, _bounds.Y + linear.StartPoint.Y * _bounds.Height,
					_bounds.X + linear.EndPoint.X * _bounds.Width, _bounds.Y + linear.EndPoint.Y * _bounds.Height);
				SetGradientSource (cr, pattern, linear);
			}
			else if (radial != null)
			{
				double rx = radial.RadiusX * _bounds.Width, ry = radial.RadiusY * _bounds.Height;
				// Without an ellipse every point lies beyond the rim: the last stop's colour (none without stops).
				if (rx <= 0 || ry <= 0)
				{
					IList<X11IGradientStop> stops = radial.GradientStops;
					SetColorSource (cr, stops.Count > 0 ? stops[stops.Count - 1].Color : TColor.Transparent);
					return;
				}

				// In pattern space the ellipse is the unit circle around (0, 0); the ramp runs from
				// the origin (a circle of radius 0) to the rim.
				double cx = _bounds.X + radial.Center.X * _bounds.Width, cy = _bounds.Y + radial.Center.Y * _bounds.Height;
				IntPtr pattern = CairoLib.cairo_pattern_create_radial (
					(_bounds.X + radial.GradientOrigin.X * _bounds.Width - cx) / rx,
					(_bounds.Y + radial.GradientOrigin.Y * _bounds.Height - cy) / ry, 0, 0, 0, 1);
				CairoLib.CairoMatrix toPattern = new CairoLib.CairoMatrix { xx = 1 / rx, yy = 1 / ry, x0 = -cx / rx, y0 = -cy / ry };
				CairoLib.cairo_pattern_set_matrix (pattern, ref toPattern);
				SetGradientSource (cr, pattern, radial);
			}
			else if (_brush != null)
			{
				SetColorSource (cr, _brush.MedianColor);
			}
		}

		/// <summary>Add the stops to a gradient (it stays transparent without any; beyond the ends their colours go on) and draw with it.</summary>
		private static void SetGradientSource (IntPtr cr, IntPtr pattern, X11GradientBrushInfo gradient)
		{
			foreach (X11IGradientStop stop in gradient.GradientStops)
				CairoLib.cairo_pattern_add_color_stop_rgba (pattern, stop.Offset, stop.Color.R / 255.0, stop.Color.G / 255.0,
				                                            stop.Color.B / 255.0, stop.Color.A / 255.0);
			CairoLib.cairo_set_source (cr, pattern);
			// The context keeps its own reference.
			CairoLib.cairo_pattern_destroy (pattern);
		}

		private static void SetColorSource (IntPtr cr, TColor color)
		{
			CairoLib.cairo_set_source_rgba (cr, color.R / 255.0, color.G / 255.0, color.B / 255.0, color.A / 255.0);
		}
	}
}

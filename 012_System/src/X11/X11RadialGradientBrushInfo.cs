using System;
using System.Collections.Generic;
using System.Windows;

namespace X11
{
	/// <summary>
	/// A gradient from an origin (offset 0) to the rim of an ellipse (offset 1), along the rays
	/// from the origin. Centre, radii and origin are relative to the mapped area (0..1).
	/// </summary>
	public class X11RadialGradientBrushInfo : X11GradientBrushInfo
	{
		/// <summary>Create a radial gradient.</summary>
		/// <param name="center">The centre of the ellipse, relative to the mapped area.</param>
		/// <param name="radiusX">The horizontal radius, relative to the width of the mapped area.</param>
		/// <param name="radiusY">The vertical radius, relative to the height of the mapped area.</param>
		/// <param name="gradientOrigin">Where the ramp starts, relative to the mapped area.</param>
		/// <param name="gradientStops">The colours and their offsets.</param>
		public X11RadialGradientBrushInfo (Point center, double radiusX, double radiusY, Point gradientOrigin,
		                                   IEnumerable<X11IGradientStop> gradientStops)
			: base (gradientStops)
		{
			Center = center;
			RadiusX = radiusX;
			RadiusY = radiusY;
			GradientOrigin = gradientOrigin;
		}

		/// <summary>The centre of the ellipse, relative to the mapped area.</summary>
		public Point Center { get; set; }

		/// <summary>The horizontal radius, relative to the width of the mapped area.</summary>
		public double RadiusX { get; set; }

		/// <summary>The vertical radius, relative to the height of the mapped area.</summary>
		public double RadiusY { get; set; }

		/// <summary>Where the ramp starts, relative to the mapped area.</summary>
		public Point GradientOrigin { get; set; }

		public override BrushType Type { get { return BrushType.RadialGradient; } }

		/// <summary>
		/// How far the point lies from the origin towards the rim, along the ray from the origin
		/// through the point (beyond the rim 1).
		/// </summary>
		protected override double RampPosition (double x, double y, Rect mapping)
		{
			double rx = RadiusX * mapping.Width, ry = RadiusY * mapping.Height;
			if (rx <= 0 || ry <= 0)
				return 1.0;

			// In coordinates where the ellipse is the unit circle around (0, 0).
			double cx = mapping.X + Center.X * mapping.Width, cy = mapping.Y + Center.Y * mapping.Height;
			double ox = (mapping.X + GradientOrigin.X * mapping.Width - cx) / rx, oy = (mapping.Y + GradientOrigin.Y * mapping.Height - cy) / ry;
			double dx = (x - cx) / rx - ox, dy = (y - cy) / ry - oy;
			double a = dx * dx + dy * dy;
			if (a == 0)
				return 0.0;

			// The rim lies at origin + s * d with |origin + s * d| = 1; the point lies at s = 1.
			double b = ox * dx + oy * dy, c = ox * ox + oy * oy - 1;
			double root = b * b - a * c;
			if (root < 0)
				return 1.0;
			double s = (-b + Math.Sqrt (root)) / a;
			return s > 0 ? 1.0 / s : 1.0;
		}
	}
}

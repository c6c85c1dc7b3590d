using System;
using System.Collections.Generic;
using System.Windows;

namespace X11
{
	/// <summary>
	/// A gradient along the line from a start point to an end point: offset 0 at the start, 1 at
	/// the end, constant across the line. The points are relative to the mapped area (0..1).
	/// </summary>
	public class X11LinearGradientBrushInfo : X11GradientBrushInfo
	{
		/// <summary>Create a linear gradient.</summary>
		/// <param name="startPoint">The start of the ramp, relative to the mapped area.</param>
		/// <param name="endPoint">The end of the ramp, relative to the mapped area.</param>
		/// <param name="gradientStops">The colours and their offsets.</param>
		public X11LinearGradientBrushInfo (Point startPoint, Point endPoint, IEnumerable<X11IGradientStop> gradientStops)
			: base (gradientStops)
		{
			StartPoint = startPoint;
			EndPoint = endPoint;
		}

		/// <summary>Create a linear gradient of three colours: at the start, in the middle and at the end.</summary>
		/// <param name="startPoint">The start of the ramp, relative to the mapped area.</param>
		/// <param name="endPoint">The end of the ramp, relative to the mapped area.</param>
		/// <param name="startColor">The colour at the start.</param>
		/// <param name="middleColor">The colour in the middle.</param>
		/// <param name="endColor">The colour at the end.</param>
		public static X11LinearGradientBrushInfo From3Colors (Point startPoint, Point endPoint, TColor startColor, TColor middleColor, TColor endColor)
		{
			return new X11LinearGradientBrushInfo (startPoint, endPoint, new X11IGradientStop[] {
				new X11GradientStop (startColor, 0.0), new X11GradientStop (middleColor, 0.5), new X11GradientStop (endColor, 1.0) });
		}

		/// <summary>The start of the ramp, relative to the mapped area.</summary>
		public Point StartPoint { get; set; }

		/// <summary>The end of the ramp, relative to the mapped area.</summary>
		public Point EndPoint { get; set; }

		public override BrushType Type { get { return BrushType.LinearGradient; } }

		/// <summary>The projection of the point onto the line from start to end.</summary>
		protected override double RampPosition (double x, double y, Rect mapping)
		{
			double sx = mapping.X + StartPoint.X * mapping.Width, sy = mapping.Y + StartPoint.Y * mapping.Height;
			double dx = mapping.X + EndPoint.X * mapping.Width - sx, dy = mapping.Y + EndPoint.Y * mapping.Height - sy;
			double length2 = dx * dx + dy * dy;
			return length2 > 0 ? ((x - sx) * dx + (y - sy) * dy) / length2 : 0.0;
		}
	}
}

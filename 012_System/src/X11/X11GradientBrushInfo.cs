using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace X11
{
	/// <summary>A colour of a gradient and its position on the gradient's ramp (0 at the start, 1 at the end).</summary>
	public interface X11IGradientStop
	{
		/// <summary>The colour.</summary>
		TColor Color { get; }

		/// <summary>The position on the ramp (0..1).</summary>
		double Offset { get; }
	}

	/// <summary>A colour of a gradient and its position on the gradient's ramp.</summary>
	public class X11GradientStop : X11IGradientStop
	{
		/// <summary>Create a gradient stop.</summary>
		/// <param name="color">The colour.</param>
		/// <param name="offset">The position on the ramp (0..1).</param>
		public X11GradientStop (TColor color, double offset)
		{
			Color = color;
			Offset = offset;
		}

		public TColor Color { get; private set; }

		public double Offset { get; private set; }
	}

	/// <summary>
	/// A brush whose colour changes along a ramp: each pixel gets the colour of its position on
	/// the ramp, interpolated between the gradient stops (before the first stop the first colour,
	/// after the last the last). The ramp is laid over the mapping bounds, or over the filled
	/// area if no mapping bounds are set. Without stops nothing is filled.
	/// </summary>
	public abstract class X11GradientBrushInfo : X11BrushInfo
	{
		#region Fields

		private readonly List<X11IGradientStop> _stops;

		#endregion Fields

		#region Construction

		/// <summary>Initialize the gradient.</summary>
		/// <param name="gradientStops">The colours and their offsets; null counts as none.</param>
		protected X11GradientBrushInfo (IEnumerable<X11IGradientStop> gradientStops)
		{
			_stops = (gradientStops ?? new X11IGradientStop[0]).OrderBy (stop => stop.Offset).ToList ();
			MappingBounds = System.Windows.Rect.Empty;
		}

		#endregion Construction

		#region Properties

		/// <summary>The area (in drawable coordinates) the ramp is laid over; empty for the filled area.</summary>
		public System.Windows.Rect MappingBounds { get; set; }

		/// <summary>The stops of the ramp, ordered by offset.</summary>
		public IList<X11IGradientStop> GradientStops { get { return _stops.AsReadOnly (); } }

		public override TColor LowestColor
		{
			get { return Darkest (_stops.Select (stop => stop.Color)); }
		}

		public override TColor HighestColor
		{
			get { return Brightest (_stops.Select (stop => stop.Color)); }
		}

		/// <summary>The colour in the middle of the ramp (offset 0.5).</summary>
		public override TColor MedianColor { get { return ColorAt (0.5); } }

		#endregion Properties

		#region Methods

		/// <summary>The colour at a position of the ramp, interpolated between the stops.</summary>
		/// <param name="offset">The position (0..1).</param>
		private TColor ColorAt (double offset)
		{
			if (_stops.Count == 0)
				return TColor.Transparent;
			if (offset <= _stops[0].Offset)
				return _stops[0].Color;

			for (int i = 1; i < _stops.Count; i++)
			{
				if (offset > _stops[i].Offset)
					continue;

				TColor from = _stops[i - 1].Color, to = _stops[i].Color;
				double span = _stops[i].Offset - _stops[i - 1].Offset;
				double f = span > 0 ? (offset - _stops[i - 1].Offset) / span : 1.0;
				return TColor.FromARGB ((int)Math.Round (from.A + (to.A - from.A) * f), (int)Math.Round (from.R + (to.R - from.R) * f),
				                        (int)Math.Round (from.G + (to.G - from.G) * f), (int)Math.Round (from.B + (to.B - from.B) * f));
			}
			return _stops[_stops.Count - 1].Color;
		}

		/// <summary>The position of a point on the ramp.</summary>
		/// <param name="x">The x coordinate (drawable coordinates).</param>
		/// <param name="y">The y coordinate (drawable coordinates).</param>
		/// <param name="mapping">The area the ramp is laid over.</param>
		/// <returns>The position, 0..1.</returns>
		protected abstract double RampPosition (double x, double y, System.Windows.Rect mapping);

		/// <summary>Fill with a tile of the filled area's size that holds the gradient.</summary>
		internal override void Fill (X11Surface surface, IntPtr gc, Rectangle bounds, Action fillShape)
		{
			if (_stops.Count == 0)
				return;

			System.Windows.Rect mapping = MappedArea (MappingBounds, bounds);

			// The ramp in 256 steps is finer than the 8 bit channels need.
			TColor[] ramp = new TColor[256];
			for (int i = 0; i < ramp.Length; i++)
				ramp[i] = ColorAt (i / 255.0);

			IntPtr tile = surface.CreatePixmap (bounds.Width, bounds.Height, (x, y) =>
				ramp[(int)Math.Round (255 * Math.Max (0, Math.Min (1, RampPosition (bounds.X + x + 0.5, bounds.Y + y + 0.5, mapping))))]);
			X11lib.XSetTile (surface.Display, gc, tile);
			X11lib.XSetTSOrigin (surface.Display, gc, (TInt)bounds.X, (TInt)bounds.Y);
			X11lib.XSetFillStyle (surface.Display, gc, X11lib.XGCFillStyle.FillTiled);
			fillShape ();
			// The graphics context keeps its own reference to the tile.
			X11lib.XFreePixmap (surface.Display, tile);
		}

		#endregion Methods
	}
}

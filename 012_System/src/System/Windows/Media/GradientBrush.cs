using System;
using System.Collections.Generic;
using X11;

namespace System.Windows.Media
{
	/// <summary>
	/// The base of the brushes that paint a colour ramp through gradient stops. The stops live in
	/// <see cref="GradientStops"/>; whenever they change, the X11 gradient brush info is built
	/// again with them (an X11 gradient brush info takes its stops only when it is made).
	/// </summary>
	public abstract class GradientBrush : Brush
	{
		/// <summary>
		/// The X11 gradient brush info the brush fills with.
		/// </summary>
		protected X11GradientBrushInfo _brushInfo;

		/// <summary>
		/// The stops of the ramp.
		/// </summary>
		private GradientStopCollection _gradientStops;

		/// <summary>
		/// The opacity of the brush (0 transparent to 1 opaque).
		/// </summary>
		private double _opacity = 1.0;

		/// <summary>
		/// Initializes a new instance of the <see cref="GradientBrush"/> class.
		/// </summary>
		protected GradientBrush ()
		{
		}

		/// <summary>
		/// Gets or sets the stops of the ramp. Until it is set, the collection holds the stops of
		/// the brush info the brush was made with.
		/// </summary>
		public GradientStopCollection GradientStops
		{
			get
			{
				if (_gradientStops == null)
				{
					_gradientStops = new GradientStopCollection ();
					if (_brushInfo != null)
					{
						foreach (X11IGradientStop stop in _brushInfo.GradientStops)
							_gradientStops.Add (new GradientStop (Color.FromTColor (stop.Color), stop.Offset));
					}
					_gradientStops.Changed += OnGradientStopsChanged;
				}
				return _gradientStops;
			}
			set
			{
				if (_gradientStops != null)
					_gradientStops.Changed -= OnGradientStopsChanged;
				_gradientStops = value ?? new GradientStopCollection ();
				_gradientStops.Changed += OnGradientStopsChanged;
				UpdateBrushInfoStops ();
			}
		}

		/// <summary>
		/// Gets or sets the opacity of the brush (0 transparent to 1 opaque).
		/// </summary>
		public double Opacity
		{
			get { return _opacity; }
			set { _opacity = value; }
		}

		/// <summary>
		/// Gets the X11 gradient brush info the brush fills with.
		/// </summary>
		public override X11BrushInfo X11BrushInfo
		{
			get { return _brushInfo; }
		}

		/// <summary>
		/// Build the brush info again with the current stops.
		/// </summary>
		private void OnGradientStopsChanged (object sender, EventArgs e)
		{
			UpdateBrushInfoStops ();
		}

		/// <summary>
		/// Replace the brush info by one with the same geometry and mapping but the current stops.
		/// </summary>
		private void UpdateBrushInfoStops ()
		{
			if (_brushInfo == null)
				return;

			List<X11IGradientStop> stops = new List<X11IGradientStop> (_gradientStops);
			X11GradientBrushInfo updated = null;
			if (_brushInfo is X11LinearGradientBrushInfo)
			{
				X11LinearGradientBrushInfo linear = _brushInfo as X11LinearGradientBrushInfo;
				updated = new X11LinearGradientBrushInfo (linear.StartPoint, linear.EndPoint, stops);
			}
			else if (_brushInfo is X11RadialGradientBrushInfo)
			{
				X11RadialGradientBrushInfo radial = _brushInfo as X11RadialGradientBrushInfo;
				updated = new X11RadialGradientBrushInfo (radial.Center, radial.RadiusX, radial.RadiusY, radial.GradientOrigin, stops);
			}
			if (updated == null)
				return;

			updated.MappingBounds = _brushInfo.MappingBounds;
			_brushInfo = updated;
		}
	}
}

using System;
using System.Collections.Generic;
using X11;

namespace System.Windows.Media
{
	/// <summary>
	/// Paints an area with a colour ramp along a line. Start and end point are relative to the
	/// filled area: (0,0) is its top left corner, (1,1) its bottom right corner.
	/// </summary>
	public sealed class LinearGradientBrush : GradientBrush
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="LinearGradientBrush"/> class: a ramp from
		/// the top left to the bottom right corner, without stops.
		/// </summary>
		public LinearGradientBrush ()
		{
			_brushInfo = new X11LinearGradientBrushInfo (new Point (0, 0), new Point (1, 1), new List<X11IGradientStop> ());
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LinearGradientBrush"/> class that fills
		/// with an X11 brush info; its stops become the brush's stops.
		/// </summary>
		/// <param name="brushInfo">The X11 brush info.</param>
		public LinearGradientBrush (X11LinearGradientBrushInfo brushInfo)
		{
			if (brushInfo == null)
				throw new ArgumentNullException ("brushInfo");
			_brushInfo = brushInfo;
		}

		/// <summary>
		/// Gets the X11 brush info of the ramp.
		/// </summary>
		private X11LinearGradientBrushInfo X11LinearGradientBrushInfo
		{
			get { return _brushInfo as X11LinearGradientBrushInfo; }
		}

		/// <summary>
		/// Gets or sets the start of the ramp, relative to the filled area.
		/// </summary>
		public Point StartPoint
		{
			get { return X11LinearGradientBrushInfo.StartPoint; }
			set { X11LinearGradientBrushInfo.StartPoint = value; }
		}

		/// <summary>
		/// Gets or sets the end of the ramp, relative to the filled area.
		/// </summary>
		public Point EndPoint
		{
			get { return X11LinearGradientBrushInfo.EndPoint; }
			set { X11LinearGradientBrushInfo.EndPoint = value; }
		}
	}
}

using System;
using X11;

namespace System.Windows.Media
{
	/// <summary>
	/// Paints an area with a solid colour.
	/// </summary>
	public sealed class SolidColorBrush : Brush
	{
		/// <summary>
		/// The X11 brush info of the colour.
		/// </summary>
		private readonly X11SolidColorBrushInfo _brushInfo;

		/// <summary>
		/// Initializes a new instance of the <see cref="SolidColorBrush"/> class with a colour.
		/// </summary>
		/// <param name="color">The colour to paint with.</param>
		public SolidColorBrush (Color color)
		{
			_brushInfo = new X11SolidColorBrushInfo (color.TColor);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SolidColorBrush"/> class that fills with an
		/// X11 brush info.
		/// </summary>
		/// <param name="brushInfo">The X11 brush info.</param>
		public SolidColorBrush (X11SolidColorBrushInfo brushInfo)
		{
			if (brushInfo == null)
				throw new ArgumentNullException ("brushInfo");
			_brushInfo = brushInfo;
		}

		/// <summary>
		/// Gets the colour to paint with.
		/// </summary>
		public Color Color
		{
			get { return Color.FromTColor (_brushInfo.TColor); }
		}

		/// <summary>
		/// Gets the X11 brush info of the colour.
		/// </summary>
		public override X11BrushInfo X11BrushInfo
		{
			get { return _brushInfo; }
		}
	}
}

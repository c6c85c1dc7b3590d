using System;
using System.Drawing;

namespace X11
{
	/// <summary>A brush of one colour; a transparent colour (alpha 0) fills nothing.</summary>
	public class X11SolidColorBrushInfo : X11BrushInfo
	{
		private readonly TColor _color;

		/// <summary>Create a brush of one colour.</summary>
		/// <param name="color">The colour; its pixel is allocated on first use if it has none.</param>
		public X11SolidColorBrushInfo (TColor color)
		{
			_color = color;
		}

		/// <summary>The colour.</summary>
		public TColor TColor { get { return _color; } }

		public override BrushType Type { get { return BrushType.Solid; } }

		public override TColor LowestColor { get { return _color; } }

		public override TColor HighestColor { get { return _color; } }

		public override TColor MedianColor { get { return _color; } }

		internal override bool UsesBounds { get { return false; } }

		internal override void Fill (X11Surface surface, IntPtr gc, Rectangle bounds, Action fillShape)
		{
			if (_color.A == 0)
				return;

			surface.SetForeground (gc, _color);
			X11lib.XSetFillStyle (surface.Display, gc, X11lib.XGCFillStyle.FillSolid);
			fillShape ();
		}
	}
}

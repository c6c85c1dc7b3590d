using System;

namespace X11
{
	/// <summary>What an outline is drawn with: a colour and a line thickness.</summary>
	public class X11PenInfo
	{
		private X11PenInfo (TColor color, double thickness)
		{
			Color = color;
			Thickness = thickness;
		}

		/// <summary>Create a pen of a colour, one pixel thick.</summary>
		/// <param name="color">The colour.</param>
		public static X11PenInfo FromColor (TColor color)
		{
			return new X11PenInfo (color, 1.0);
		}

		/// <summary>The colour.</summary>
		public TColor Color { get; private set; }

		/// <summary>The line thickness in pixels.</summary>
		public double Thickness { get; private set; }
	}
}

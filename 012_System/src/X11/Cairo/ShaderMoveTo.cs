using System;

namespace X11
{
	/// <summary>Start a new part of the path at a point.</summary>
	public class ShaderMoveTo : IShaderInstruction
	{
		private readonly double _x;
		private readonly double _y;

		/// <summary>Create the instruction.</summary>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">The y coordinate.</param>
		public ShaderMoveTo (double x, double y)
		{
			_x = x;
			_y = y;
		}

		public void Play (IGraphics graphics)
		{
			CairoLib.cairo_move_to (graphics.Context, _x, _y);
		}
	}
}

using System;

namespace X11
{
	/// <summary>Add a line from the current point to a point to the path.</summary>
	public class ShaderLineTo : IShaderInstruction
	{
		private readonly double _x;
		private readonly double _y;

		/// <summary>Create the instruction.</summary>
		/// <param name="x">The x coordinate of the end.</param>
		/// <param name="y">The y coordinate of the end.</param>
		public ShaderLineTo (double x, double y)
		{
			_x = x;
			_y = y;
		}

		public void Play (IGraphics graphics)
		{
			CairoLib.cairo_line_to (graphics.Context, _x, _y);
		}
	}
}

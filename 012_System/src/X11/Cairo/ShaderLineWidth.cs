using System;

namespace X11
{
	/// <summary>Set the width of the lines that the next <see cref="ShaderStroke"/> draws.</summary>
	public class ShaderLineWidth : IShaderInstruction
	{
		private readonly double _width;

		/// <summary>Create the instruction.</summary>
		/// <param name="width">The line width.</param>
		public ShaderLineWidth (double width)
		{
			_width = width;
		}

		public void Play (IGraphics graphics)
		{
			CairoLib.cairo_set_line_width (graphics.Context, _width);
		}
	}
}

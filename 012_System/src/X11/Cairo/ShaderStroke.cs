using System;

namespace X11
{
	/// <summary>Draw the lines of the path with the current brush and line width, and start a new path.</summary>
	public class ShaderStroke : IShaderInstruction
	{
		public void Play (IGraphics graphics)
		{
			CairoLib.cairo_stroke (graphics.Context);
		}
	}
}

using System;

namespace X11
{
	/// <summary>Fill the path with the current brush and start a new path.</summary>
	public class ShaderFill : IShaderInstruction
	{
		public void Play (IGraphics graphics)
		{
			CairoLib.cairo_fill (graphics.Context);
		}
	}
}

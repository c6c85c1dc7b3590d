using System;
using System.Windows;

namespace X11
{
	/// <summary>Add a rectangle to the path (to fill it with <see cref="ShaderFill"/>).</summary>
	public class ShaderRectangle : IShaderInstruction
	{
		private readonly Rect _rect;

		/// <summary>Create the instruction.</summary>
		/// <param name="rect">The rectangle; an empty one adds nothing.</param>
		public ShaderRectangle (Rect rect)
		{
			_rect = rect;
		}

		public void Play (IGraphics graphics)
		{
			if (!_rect.IsEmpty)
				CairoLib.cairo_rectangle (graphics.Context, _rect.X, _rect.Y, _rect.Width, _rect.Height);
		}
	}
}

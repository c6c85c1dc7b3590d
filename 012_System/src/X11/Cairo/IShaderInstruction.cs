using System;

namespace X11
{
	/// <summary>
	/// One step of a visual's recorded drawing (build a path, choose the source, fill or stroke,
	/// draw a text), played onto the cairo context of a graphics.
	/// </summary>
	public interface IShaderInstruction
	{
		/// <summary>Play the step onto a graphics, in the coordinates of the visual.</summary>
		/// <param name="graphics">The graphics to draw on.</param>
		void Play (IGraphics graphics);
	}
}

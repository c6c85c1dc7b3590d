using System;

namespace X11
{
	/// <summary>
	/// What the shader pipes play their instructions onto: a cairo context on a surface, e.g. the
	/// X window of a XAML window (see <see cref="GraphicsHelper.CreateCairoGraphics"/>).
	/// </summary>
	public interface IGraphics
	{
		/// <summary>The cairo context (cairo_t*) to draw with.</summary>
		IntPtr Context { get; }

		/// <summary>End the drawing: hand what is drawn on to the surface and release the context and the surface.</summary>
		void Cleanup ();
	}
}

using System;

namespace X11
{
	/// <summary>Creates the graphics that the shader pipes are played onto.</summary>
	public static class GraphicsHelper
	{
		/// <summary>Create a cairo graphics that draws on an X drawable (e.g. the window of a XAML window).</summary>
		/// <param name="display">The display of the drawable.</param>
		/// <param name="drawable">The window or pixmap to draw on.</param>
		/// <param name="visual">The visual (Visual*) of the drawable.</param>
		/// <param name="width">The width of the drawable.</param>
		/// <param name="height">The height of the drawable.</param>
		/// <returns>The graphics; call <see cref="IGraphics.Cleanup"/> after drawing.</returns>
		public static IGraphics CreateCairoGraphics (IntPtr display, IntPtr drawable, IntPtr visual, int width, int height)
		{
			return new CairoGraphics (CairoLib.cairo_xlib_surface_create (display, drawable, visual, width, height), display);
		}
	}
}

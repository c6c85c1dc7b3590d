using System;

namespace X11
{
	/// <summary>A cairo context on a surface of its own; <see cref="Cleanup"/> releases both.</summary>
	internal class CairoGraphics : IGraphics
	{
		private IntPtr _surface;
		private IntPtr _context;
		/// <summary>The display of an X surface, to flush at the end; IntPtr.Zero for other surfaces.</summary>
		private readonly IntPtr _display;

		/// <summary>Create a context on a surface; the graphics takes the surface over.</summary>
		/// <param name="surface">The cairo surface (cairo_surface_t*).</param>
		/// <param name="display">The display of an X surface, or IntPtr.Zero.</param>
		internal CairoGraphics (IntPtr surface, IntPtr display)
		{
			_surface = surface;
			_display = display;
			_context = CairoLib.cairo_create (surface);
		}

		public IntPtr Context { get { return _context; } }

		/// <summary>Flush the drawing to the surface (and an X surface's requests to the server), and release context and surface; a second call does nothing.</summary>
		public void Cleanup ()
		{
			if (_context == IntPtr.Zero)
				return;

			CairoLib.cairo_destroy (_context);
			CairoLib.cairo_surface_flush (_surface);
			CairoLib.cairo_surface_destroy (_surface);
			if (_display != IntPtr.Zero)
				X11lib.XFlush (_display);
			_context = IntPtr.Zero;
			_surface = IntPtr.Zero;
		}
	}
}

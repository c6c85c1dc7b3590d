using System;

namespace X11
{
	/// <summary>
	/// What a paint handler draws with: the surface and the graphics context of the widget being
	/// painted. The graphics context belongs to the widget; this object does not free it.
	/// </summary>
	public class X11Graphics
	{
		private readonly X11Surface _surface;
		private readonly IntPtr _gc;

		/// <summary>Create the graphics of a surface and a graphics context.</summary>
		/// <param name="surface">The surface to draw on.</param>
		/// <param name="gc">The graphics context to draw with.</param>
		public X11Graphics (X11Surface surface, IntPtr gc)
		{
			if (surface == null)
				throw new ArgumentNullException ("surface");

			_surface = surface;
			_gc = gc;
		}

		/// <summary>The surface to draw on.</summary>
		public X11Surface Surface { get { return _surface; } }

		/// <summary>The surface to draw on (the same as <see cref="Surface"/>).</summary>
		public X11Surface NativeSurface { get { return _surface; } }

		/// <summary>The graphics context to draw with.</summary>
		public IntPtr GC { get { return _gc; } }

		/// <summary>The graphics context to draw with (the same as <see cref="GC"/>).</summary>
		public IntPtr NativeGC { get { return _gc; } }

		/// <summary>End the drawing: send the buffered drawing requests to the X server.</summary>
		public void Cleanup ()
		{
			X11lib.XFlush (_surface.Display);
		}
	}
}

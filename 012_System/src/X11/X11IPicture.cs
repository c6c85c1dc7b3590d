using System;

namespace X11
{
	/// <summary>A picture on the X server that a widget draws at a position.</summary>
	public interface X11IPicture : IDisposable
	{
		/// <summary>The width in pixels.</summary>
		int Width { get; }

		/// <summary>The height in pixels.</summary>
		int Height { get; }

		/// <summary>Draw the picture with its top left corner at a position.</summary>
		/// <param name="drawable">The window or pixmap to draw into (of the picture's depth).</param>
		/// <param name="gc">The graphics context to draw with.</param>
		/// <param name="x">The left edge.</param>
		/// <param name="y">The top edge.</param>
		void Draw (IntPtr drawable, IntPtr gc, int x, int y);
	}
}

using System;
using System.Drawing;

namespace X11
{
	/// <summary>The arguments of a paint (redraw) handler: the graphics and the area to paint.</summary>
	public class X11PaintEventArgs : EventArgs
	{
		private readonly X11Graphics _graphics;
		private readonly Rectangle _clipRectangle;

		/// <summary>Create the paint arguments.</summary>
		/// <param name="graphics">The graphics to draw with.</param>
		/// <param name="clipRectangle">The area to paint, in the coordinates of the surface.</param>
		public X11PaintEventArgs (X11Graphics graphics, Rectangle clipRectangle)
		{
			if (graphics == null)
				throw new ArgumentNullException ("graphics");

			_graphics = graphics;
			_clipRectangle = clipRectangle;
		}

		/// <summary>The graphics to draw with.</summary>
		public X11Graphics Graphics { get { return _graphics; } }

		/// <summary>The area to paint, in the coordinates of the surface.</summary>
		public Rectangle ClipRectangle { get { return _clipRectangle; } }
	}
}

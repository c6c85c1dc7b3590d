using System.Drawing;
using X11;

namespace Xrw
{
	/// <summary>
	/// The assigned size of a widget as the widget keeps it: a size whose width and height can be
	/// changed in place (by the widget's layout code) and that reads as a 'System.Drawing.Size'.
	/// A width or height of -1 means "not assigned yet".
	/// </summary>
	public class XrwMutableSize
	{
		/// <summary>Create a size that is not assigned yet (-1, -1).</summary>
		public XrwMutableSize ()
		{
			Width = -1;
			Height = -1;
		}

		/// <summary>Create a size of the indicated dimensions.</summary>
		/// <param name="size">The initial dimensions.</param>
		public XrwMutableSize (Size size)
		{
			Width = size.Width;
			Height = size.Height;
		}

		/// <summary>The width in pixels, -1 if not assigned.</summary>
		public int Width { get; set; }

		/// <summary>The height in pixels, -1 if not assigned.</summary>
		public int Height { get; set; }

		/// <summary>Take over both dimensions of a size.</summary>
		/// <param name="size">The size to take over.</param>
		public void Set (Size size)
		{
			Width = size.Width;
			Height = size.Height;
		}

		/// <summary>The dimensions as a 'System.Drawing.Size'.</summary>
		public Size ToSize ()
		{
			return new Size (Width, Height);
		}

		public static implicit operator Size (XrwMutableSize size)
		{
			return size.ToSize ();
		}

		public static implicit operator TSize (XrwMutableSize size)
		{
			return new TSize (size.Width, size.Height);
		}

		public override string ToString ()
		{
			return "{Width=" + Width + ",Height=" + Height + "}";
		}
	}
}

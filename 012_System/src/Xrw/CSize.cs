namespace Xrw
{
	/// <summary>
	/// A snapshot of a widget's assigned size (in pixels), compared against a preferred size to find
	/// out whether the widget wants another size.
	/// </summary>
	public struct CSize
	{
		/// <summary>The width in pixels, -1 if not assigned.</summary>
		public int Width;

		/// <summary>The height in pixels, -1 if not assigned.</summary>
		public int Height;

		/// <summary>Create a size.</summary>
		/// <param name="width">The width in pixels.</param>
		/// <param name="height">The height in pixels.</param>
		public CSize (int width, int height)
		{
			Width = width;
			Height = height;
		}

		/// <summary>The current dimensions of a widget's assigned size.</summary>
		public static implicit operator CSize (XrwMutableSize size)
		{
			return new CSize (size.Width, size.Height);
		}
	}
}

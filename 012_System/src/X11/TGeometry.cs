using System;

namespace X11
{
	/// <summary>An integer point in window coordinates (the geometry of the oldest widget API).</summary>
	public struct TPoint
	{
		public int X;
		public int Y;

		public TPoint (int x, int y)
		{
			X = x;
			Y = y;
		}

		public static implicit operator System.Drawing.Point (TPoint point)
		{
			return new System.Drawing.Point (point.X, point.Y);
		}

		public static implicit operator TPoint (System.Drawing.Point point)
		{
			return new TPoint (point.X, point.Y);
		}

		public override string ToString ()
		{
			return "{X=" + X + ",Y=" + Y + "}";
		}
	}

	/// <summary>An integer size in pixels (the geometry of the oldest widget API); -1 means "not set".</summary>
	public struct TSize
	{
		public int Width;
		public int Height;

		public TSize (int width, int height)
		{
			Width = width;
			Height = height;
		}

		/// <summary>Enlarge this size by the indicated amounts.</summary>
		/// <param name="width">The amount to add to the width.</param>
		/// <param name="height">The amount to add to the height.</param>
		public void Add (int width, int height)
		{
			Width += width;
			Height += height;
		}

		/// <summary>Reduce this size by the indicated amounts.</summary>
		/// <param name="width">The amount to subtract from the width.</param>
		/// <param name="height">The amount to subtract from the height.</param>
		public void Substract (int width, int height)
		{
			Add (-width, -height);
		}

		public static implicit operator System.Drawing.Size (TSize size)
		{
			return new System.Drawing.Size (size.Width, size.Height);
		}

		public static implicit operator TSize (System.Drawing.Size size)
		{
			return new TSize (size.Width, size.Height);
		}

		public override string ToString ()
		{
			return "{Width=" + Width + ",Height=" + Height + "}";
		}
	}

	/// <summary>An integer rectangle in window coordinates (the geometry of the oldest widget API).</summary>
	public struct TRectangle
	{
		public int X;
		public int Y;
		public int Width;
		public int Height;

		public TRectangle (int x, int y, int width, int height)
		{
			X = x;
			Y = y;
			Width = width;
			Height = height;
		}

		public TRectangle (TPoint location, TSize size)
			: this (location.X, location.Y, size.Width, size.Height)
		{
		}

		/// <summary>The x coordinate of the left edge.</summary>
		public int Left { get { return X; } }

		/// <summary>The y coordinate of the top edge.</summary>
		public int Top { get { return Y; } }

		/// <summary>The x coordinate just right of the rectangle (X + Width).</summary>
		public int Right { get { return X + Width; } }

		/// <summary>The y coordinate just below the rectangle (Y + Height).</summary>
		public int Bottom { get { return Y + Height; } }

		/// <summary>Grow the rectangle on every side; negative amounts shrink it.</summary>
		/// <param name="width">The amount to move the left and the right edge outwards.</param>
		/// <param name="height">The amount to move the top and the bottom edge outwards.</param>
		public void Inflate (int width, int height)
		{
			X -= width;
			Y -= height;
			Width += 2 * width;
			Height += 2 * height;
		}

		public static implicit operator System.Drawing.Rectangle (TRectangle rect)
		{
			return new System.Drawing.Rectangle (rect.X, rect.Y, rect.Width, rect.Height);
		}

		public static implicit operator TRectangle (System.Drawing.Rectangle rect)
		{
			return new TRectangle (rect.X, rect.Y, rect.Width, rect.Height);
		}

		public override string ToString ()
		{
			return "{X=" + X + ",Y=" + Y + ",Width=" + Width + ",Height=" + Height + "}";
		}
	}
}

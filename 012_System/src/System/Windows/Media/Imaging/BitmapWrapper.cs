using System;
using System.Drawing;

namespace System.Windows.Media.Imaging
{
	/// <summary>
	/// An image source around a bitmap that is already in memory.
	/// </summary>
	public sealed class BitmapWrapper : ImageSource
	{
		/// <summary>
		/// The bitmap.
		/// </summary>
		private readonly Bitmap _bitmap;

		/// <summary>
		/// Initializes a new instance of the <see cref="BitmapWrapper"/> class.
		/// </summary>
		/// <param name="bitmap">The bitmap.</param>
		public BitmapWrapper (Bitmap bitmap)
		{
			if (bitmap == null)
				throw new ArgumentNullException ("bitmap");
			_bitmap = bitmap;
		}

		/// <summary>
		/// Gets the bitmap.
		/// </summary>
		public Bitmap UnderlayingBitmap
		{
			get { return _bitmap; }
		}
	}
}

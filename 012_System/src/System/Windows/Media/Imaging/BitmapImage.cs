using System;
using System.Drawing;

namespace System.Windows.Media.Imaging
{
	/// <summary>
	/// An image loaded from a file; its bitmap can be made into an X11 graphic or tile.
	/// </summary>
	public sealed class BitmapImage : ImageSource
	{
		/// <summary>
		/// The location of the image file.
		/// </summary>
		private readonly Uri _uriSource;

		/// <summary>
		/// The image, loaded on first use.
		/// </summary>
		private Bitmap _bitmap;

		/// <summary>
		/// Initializes a new instance of the <see cref="BitmapImage"/> class.
		/// </summary>
		/// <param name="uriSource">The location of the image file.</param>
		public BitmapImage (Uri uriSource)
		{
			if (uriSource == null)
				throw new ArgumentNullException ("uriSource");
			_uriSource = uriSource;
		}

		/// <summary>
		/// Gets the location of the image file.
		/// </summary>
		public Uri UriSource
		{
			get { return _uriSource; }
		}

		/// <summary>
		/// Gets the image, loaded from the file on first use.
		/// </summary>
		/// <exception cref="System.IO.FileNotFoundException">The file does not exist.</exception>
		public Bitmap UnderlayingBitmap
		{
			get
			{
				if (_bitmap == null)
				{
					string path = (_uriSource.IsAbsoluteUri ? _uriSource.LocalPath : _uriSource.OriginalString);
					if (!System.IO.File.Exists (path))
						throw new System.IO.FileNotFoundException ("BitmapImage::UnderlayingBitmap The image file does not exist.", path);
					_bitmap = new Bitmap (path);
				}
				return _bitmap;
			}
		}
	}
}

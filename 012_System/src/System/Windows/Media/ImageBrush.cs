using System;
using System.Windows.Media.Imaging;
using X11;

namespace System.Windows.Media
{
	/// <summary>
	/// Paints an area with a repeated image: a bitmap or a hatch pattern in a colour.
	/// </summary>
	public sealed class ImageBrush : TileBrush
	{
		/// <summary>
		/// The image.
		/// </summary>
		private ImageSource _imageSource;

		/// <summary>
		/// The X11 brush info of the image.
		/// </summary>
		private X11ImageBrushInfo _brushInfo;

		/// <summary>
		/// Initializes a new instance of the <see cref="ImageBrush"/> class without image; it fills
		/// nothing until <see cref="ImageSource"/> is set.
		/// </summary>
		public ImageBrush ()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ImageBrush"/> class with an image.
		/// </summary>
		/// <param name="imageSource">The image, a <see cref="BitmapImage"/> or a <see cref="BitmapWrapper"/>.</param>
		public ImageBrush (ImageSource imageSource)
		{
			ImageSource = imageSource;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ImageBrush"/> class with a hatch pattern.
		/// </summary>
		/// <param name="hatch">The pattern.</param>
		/// <param name="color">The colour of the pattern; the gaps are left unpainted.</param>
		public ImageBrush (X11BrushInfo.HatchType hatch, Color color)
		{
			_brushInfo = new X11ImageBrushInfo (hatch, color.TColor);
		}

		/// <summary>
		/// Gets or sets the image, a <see cref="BitmapImage"/> or a <see cref="BitmapWrapper"/>.
		/// </summary>
		/// <exception cref="ArgumentException">The image is no bitmap.</exception>
		public ImageSource ImageSource
		{
			get { return _imageSource; }
			set
			{
				if (value is BitmapImage)
					_brushInfo = new X11ImageBrushInfo ((value as BitmapImage).UnderlayingBitmap);
				else if (value is BitmapWrapper)
					_brushInfo = new X11ImageBrushInfo ((value as BitmapWrapper).UnderlayingBitmap);
				else if (value != null)
					throw new ArgumentException ("The image source of an image brush must be of type 'BitmapImage' or 'BitmapWrapper' but is '" +
					                             value.GetType ().Name + "'.");
				else
					_brushInfo = null;
				_imageSource = value;
			}
		}

		/// <summary>
		/// Gets the X11 brush info of the image (null without image).
		/// </summary>
		public X11ImageBrushInfo X11ImageBrushInfo
		{
			get { return _brushInfo; }
		}

		public override X11BrushInfo X11BrushInfo
		{
			get { return _brushInfo; }
		}
	}
}

using System;
using System.Windows.Media.Animation;

namespace System.Windows.Media
{
	/// <summary>
	/// The base of the sources of images: bitmaps and drawings.
	/// </summary>
	public abstract class ImageSource : Animatable
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ImageSource"/> class.
		/// </summary>
		protected ImageSource ()
		{
		}
	}
}

using System;

namespace System.Windows.Media
{
	/// <summary>
	/// An image drawn from a <see cref="Drawing"/>; see <see cref="Drawing.XrwDrawToBitmap"/>.
	/// </summary>
	public sealed class DrawingImage : ImageSource
	{
		/// <summary>
		/// The drawing of the image.
		/// </summary>
		private Drawing _drawing;

		/// <summary>
		/// Initializes a new instance of the <see cref="DrawingImage"/> class without drawing.
		/// </summary>
		public DrawingImage ()
		{
		}

		/// <summary>
		/// Gets or sets the drawing of the image.
		/// </summary>
		public Drawing Drawing
		{
			get { return _drawing; }
			set { _drawing = value; }
		}
	}
}

using System;
using System.Drawing;
using System.Windows;

namespace Xrw
{
	/// <summary>
	/// The rectangle helpers of the widgets' drawing code (the pixel rectangles of System.Drawing).
	/// </summary>
	public static class XrwRectangleExtension
	{
		/// <summary>
		/// The area inside a thickness (a margin) within a rectangle: each side moves inwards by the
		/// thickness of that side; width and height never become negative. The widgets draw their
		/// border there ('paintEventArgs.ClipRectangle.Inflate (Margin)').
		/// </summary>
		/// <param name="rectangle">The rectangle.</param>
		/// <param name="thickness">The thickness of each side.</param>
		public static Rectangle Inflate (this Rectangle rectangle, Thickness thickness)
		{
			return new Rectangle (rectangle.X + thickness.LeftAsInt, rectangle.Y + thickness.TopAsInt,
			                      Math.Max (0, rectangle.Width - thickness.LeftAsInt - thickness.RightAsInt),
			                      Math.Max (0, rectangle.Height - thickness.TopAsInt - thickness.BottomAsInt));
		}
	}
}

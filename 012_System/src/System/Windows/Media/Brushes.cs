using System;

namespace System.Windows.Media
{
	/// <summary>
	/// The predefined brushes.
	/// </summary>
	public static class Brushes
	{
		/// <summary>
		/// The shared brush that paints nothing; the default of background and border brushes.
		/// </summary>
		private static readonly SolidColorBrush _transparent = new SolidColorBrush (Color.Transparent);

		/// <summary>
		/// Gets the brush that paints nothing (alpha 0).
		/// </summary>
		public static SolidColorBrush Transparent
		{
			get { return _transparent; }
		}
	}
}

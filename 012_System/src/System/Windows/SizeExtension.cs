using System;

namespace System.Windows
{
	/// <summary>
	/// Helpers for sizes: the "no size available" value of the layout and in-place additions on the
	/// pixel sizes of the Xrw widgets.
	/// </summary>
	public static class SizeExtension
	{
		/// <summary>
		/// Returns a size whose width and height are not a number: "no available size given", what
		/// a widget gets when asked for its preferred size without any constraint.
		/// </summary>
		public static Size NanSize ()
		{
			return new Size (double.NaN, double.NaN);
		}

		/// <summary>
		/// Stores size + summand in result. Called as <c>size.Add (ref size, summand)</c> it adds the
		/// summand to size in place.
		/// </summary>
		public static void Add (this System.Drawing.Size size, ref System.Drawing.Size result, System.Drawing.Size summand)
		{
			result = new System.Drawing.Size (size.Width + summand.Width, size.Height + summand.Height);
		}

		/// <summary>
		/// Stores size + (width, height) in result. Called as <c>size.Add (ref size, w, h)</c> it
		/// grows size in place.
		/// </summary>
		public static void Add (this System.Drawing.Size size, ref System.Drawing.Size result, int width, int height)
		{
			result = new System.Drawing.Size (size.Width + width, size.Height + height);
		}

		/// <summary>
		/// Stores size - (width, height) in result. Called as <c>size.Subtract (ref size, w, h)</c> it
		/// shrinks size in place.
		/// </summary>
		public static void Subtract (this System.Drawing.Size size, ref System.Drawing.Size result, int width, int height)
		{
			result = new System.Drawing.Size (size.Width - width, size.Height - height);
		}
	}
}

using System;

namespace System.Windows
{
	/// <summary>
	/// Comparisons of doubles that tolerate rounding errors, and the conversion of layout values to
	/// whole pixels.
	/// </summary>
	internal static class DoubleUtil
	{
		/// <summary>
		/// Relative tolerance of the comparisons, a few ulps of a double.
		/// </summary>
		internal const double DBL_EPSILON = 2.2204460492503131e-016;

		/// <summary>
		/// Returns whether value1 and value2 are equal apart from rounding errors. Two values that
		/// are not a number count as equal (both "not set").
		/// </summary>
		public static bool AreClose (double value1, double value2)
		{
			if (value1 == value2)
				return true;
			if (double.IsNaN (value1) || double.IsNaN (value2))
				return double.IsNaN (value1) && double.IsNaN (value2);

			double eps = (Math.Abs (value1) + Math.Abs (value2) + 10.0) * DBL_EPSILON;
			double delta = value1 - value2;
			return (-eps < delta) && (eps > delta);
		}

		/// <summary>
		/// Returns whether width and height of both sizes are close.
		/// </summary>
		public static bool AreClose (Size size1, Size size2)
		{
			return AreClose (size1.Width, size2.Width) && AreClose (size1.Height, size2.Height);
		}

		/// <summary>
		/// Returns whether position and size of both rectangles are close; two empty rectangles are.
		/// </summary>
		public static bool AreClose (Rect rect1, Rect rect2)
		{
			if (rect1.IsEmpty || rect2.IsEmpty)
				return rect1.IsEmpty && rect2.IsEmpty;

			return AreClose (rect1.X, rect2.X) && AreClose (rect1.Y, rect2.Y) &&
			       AreClose (rect1.Width, rect2.Width) && AreClose (rect1.Height, rect2.Height);
		}

		/// <summary>
		/// Returns whether value1 is greater than value2 by more than a rounding error.
		/// </summary>
		public static bool GreaterThan (double value1, double value2)
		{
			return (value1 > value2) && !AreClose (value1, value2);
		}

		/// <summary>
		/// Returns whether value is finite and not negative, unless the flags allow it.
		/// </summary>
		internal static bool IsValid (double value, bool allowNegative, bool allowNaN, bool allowPositiveInfinity, bool allowNegativeInfinity)
		{
			if (double.IsNaN (value))
				return allowNaN;
			if (double.IsPositiveInfinity (value))
				return allowPositiveInfinity;
			if (double.IsNegativeInfinity (value))
				return allowNegativeInfinity;
			return allowNegative || value >= 0.0;
		}

		/// <summary>
		/// Rounds a layout value to whole pixels; NaN and infinite values give notSet, values beyond
		/// the int range are clipped.
		/// </summary>
		internal static int ToPixel (double value, int notSet)
		{
			if (double.IsNaN (value) || double.IsInfinity (value))
				return notSet;

			double rounded = Math.Round (value, MidpointRounding.AwayFromZero);
			if (rounded >= int.MaxValue)
				return int.MaxValue;
			if (rounded <= int.MinValue)
				return int.MinValue;
			return (int)rounded;
		}
	}
}

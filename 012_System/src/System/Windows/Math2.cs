using System;

namespace System.Windows
{
	/// <summary>
	/// Arithmetic helpers of the layout.
	/// </summary>
	public static class Math2
	{
		/// <summary>Rounds a value to the nearest integer (halves away from zero).</summary>
		/// <param name="value">The value.</param>
		/// <returns>The nearest integer.</returns>
		public static int ToInteger (double value)
		{
			return (int)Math.Round (value, MidpointRounding.AwayFromZero);
		}
	}
}

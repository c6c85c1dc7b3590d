using System;
using System.Globalization;

namespace System.Windows
{
	/// <summary>
	/// Reads the list of numbers of a XAML attribute value ("1,2,3,4", "1 2 3 4" or "1, 2").
	/// </summary>
	internal static class XamlNumbers
	{
		/// <summary>
		/// Returns the numbers of source, which are separated by commas and/or white space and
		/// written in the invariant culture.
		/// </summary>
		/// <exception cref="FormatException">A part is not a number; the message names target.</exception>
		internal static double[] Parse (string source, Type target)
		{
			string[] parts = source.Split (new char[] { ',', ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
			double[] values = new double[parts.Length];
			for (int i = 0; i < parts.Length; i++)
			{
				if (!double.TryParse (parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out values[i]))
					throw new FormatException ("'" + source + "' is not a valid " + target.Name + ": '" + parts[i] + "' is no number.");
			}
			return values;
		}
	}
}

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
		/// Returns the parts of source that are separated by commas and/or white space.
		/// </summary>
		internal static string[] Split (string source)
		{
			return source.Split (new char[] { ',', ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
		}

		/// <summary>
		/// Returns the numbers of source, which are separated by commas and/or white space and
		/// written in the invariant culture.
		/// </summary>
		/// <exception cref="FormatException">A part is not a number; the message names target.</exception>
		internal static double[] Parse (string source, Type target)
		{
			string[] parts = Split (source);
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

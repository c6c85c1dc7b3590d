using System;

namespace System.Windows
{
	/// <summary>
	/// Converts the XAML text of a thickness into a <see cref="Thickness"/>: one number for all
	/// sides ("10"), two for left/right and top/bottom ("10,5") or four for left, top, right and
	/// bottom ("1,2,3,4"), separated by commas or white space.
	/// </summary>
	public sealed class ThicknessConverter : XamlTextConverter
	{
		/// <exception cref="FormatException">The text is not one, two or four numbers.</exception>
		protected override object ConvertFromText (string source)
		{
			double[] values = XamlNumbers.Parse (source, typeof (Thickness));
			switch (values.Length)
			{
				case 1:
					return new Thickness (values[0]);
				case 2:
					return new Thickness (values[0], values[1], values[0], values[1]);
				case 4:
					return new Thickness (values[0], values[1], values[2], values[3]);
				default:
					throw new FormatException ("'" + source + "' is not a valid thickness, expected 1, 2 or 4 numbers.");
			}
		}
	}
}

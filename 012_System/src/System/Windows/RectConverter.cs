using System;

namespace System.Windows
{
	/// <summary>
	/// Converts the XAML text of a rectangle ("x,y,width,height", also separated by white space,
	/// or "Empty") into a <see cref="Rect"/>.
	/// </summary>
	public sealed class RectConverter : XamlTextConverter
	{
		/// <exception cref="FormatException">The text is not four numbers or "Empty".</exception>
		protected override object ConvertFromText (string source)
		{
			if (source.Trim () == "Empty")
				return Rect.Empty;

			double[] values = XamlNumbers.Parse (source, typeof (Rect));
			if (values.Length != 4)
				throw new FormatException ("'" + source + "' is not a valid rectangle, expected 'x,y,width,height'.");
			return new Rect (values[0], values[1], values[2], values[3]);
		}
	}
}

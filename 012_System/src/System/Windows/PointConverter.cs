using System;

namespace System.Windows
{
	/// <summary>
	/// Converts the XAML text of a point ("10,20") into a <see cref="Point"/>.
	/// </summary>
	public sealed class PointConverter : XamlTextConverter
	{
		/// <exception cref="FormatException">The text is not a point.</exception>
		protected override object ConvertFromText (string source)
		{
			return Point.Parse (source);
		}
	}
}

using System;
using System.ComponentModel;
using System.Globalization;

namespace System.Windows
{
	/// <summary>
	/// Converts the XAML text of a point ("10,20") into a <see cref="Point"/>.
	/// </summary>
	public sealed class PointConverter : TypeConverter
	{
		public override bool CanConvertFrom (ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof (string) || base.CanConvertFrom (context, sourceType);
		}

		/// <exception cref="FormatException">The text is not a point.</exception>
		public override object ConvertFrom (ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string source = value as string;
			if (source == null)
				return base.ConvertFrom (context, culture, value);
			return Point.Parse (source);
		}
	}
}

using System;
using System.ComponentModel;
using System.Globalization;

namespace System.Windows.Media
{
	/// <summary>
	/// Converts the text of a brush in markup, a colour such as "#FFFFFFFF" or "SkyBlue", into a
	/// <see cref="SolidColorBrush"/>.
	/// </summary>
	public sealed class BrushConverter : TypeConverter
	{
		public override bool CanConvertFrom (ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof (string) || base.CanConvertFrom (context, sourceType);
		}

		/// <summary>
		/// Converts a colour text into a solid colour brush.
		/// </summary>
		/// <exception cref="FormatException">The text is no colour.</exception>
		public override object ConvertFrom (ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string source = value as string;
			if (source == null)
				return base.ConvertFrom (context, culture, value);

			return new SolidColorBrush ((Color)ColorConverter.ConvertFromString (source));
		}
	}
}

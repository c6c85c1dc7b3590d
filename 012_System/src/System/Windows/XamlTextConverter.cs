using System;
using System.ComponentModel;
using System.Globalization;

namespace System.Windows
{
	/// <summary>
	/// The base of the converters that read a value from its XAML text: a string is converted by
	/// <see cref="ConvertFromText"/>, any other value is left to <see cref="TypeConverter"/>.
	/// </summary>
	public abstract class XamlTextConverter : TypeConverter
	{
		public override bool CanConvertFrom (ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof (string) || base.CanConvertFrom (context, sourceType);
		}

		public override object ConvertFrom (ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string source = value as string;
			if (source == null)
				return base.ConvertFrom (context, culture, value);
			return ConvertFromText (source);
		}

		/// <summary>
		/// Converts the text (never null) into the value.
		/// </summary>
		protected abstract object ConvertFromText (string source);
	}
}

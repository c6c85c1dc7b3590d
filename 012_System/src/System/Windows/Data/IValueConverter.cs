using System;
using System.Globalization;

namespace System.Windows.Data
{
	/// <summary>
	/// Converts a value of a binding source into the type of the target and back.
	/// </summary>
	public interface IValueConverter
	{
		/// <summary>
		/// Converts a source value into targetType.
		/// </summary>
		object Convert (object value, Type targetType, object parameter, CultureInfo culture);

		/// <summary>
		/// Converts a target value back into the type of the source, targetType.
		/// </summary>
		object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture);
	}
}

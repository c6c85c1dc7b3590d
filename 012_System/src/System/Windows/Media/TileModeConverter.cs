using System;
using System.ComponentModel;
using System.Globalization;

namespace System.Windows.Media
{
	/// <summary>
	/// Converts the XAML text of a tile mode ("None", "Tile", "FlipX", "FlipY", "FlipXY") into a
	/// <see cref="TileMode"/>.
	/// </summary>
	public sealed class TileModeConverter : TypeConverter
	{
		public override bool CanConvertFrom (ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof (string) || base.CanConvertFrom (context, sourceType);
		}

		/// <exception cref="FormatException">The text names no tile mode.</exception>
		public override object ConvertFrom (ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string source = value as string;
			if (source == null)
				return base.ConvertFrom (context, culture, value);

			string name = source.Trim ();
			foreach (TileMode mode in Enum.GetValues (typeof (TileMode)))
			{
				if (string.Equals (mode.ToString (), name, StringComparison.OrdinalIgnoreCase))
					return mode;
			}
			throw new FormatException ("'" + source + "' is not a valid tile mode.");
		}
	}
}

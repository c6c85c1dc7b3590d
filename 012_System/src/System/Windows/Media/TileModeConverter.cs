using System;

namespace System.Windows.Media
{
	/// <summary>
	/// Converts the XAML text of a tile mode ("None", "Tile", "FlipX", "FlipY", "FlipXY") into a
	/// <see cref="TileMode"/>.
	/// </summary>
	public sealed class TileModeConverter : XamlTextConverter
	{
		/// <exception cref="FormatException">The text names no tile mode.</exception>
		protected override object ConvertFromText (string source)
		{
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

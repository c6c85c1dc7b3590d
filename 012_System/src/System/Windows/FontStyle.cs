namespace System.Windows
{
	/// <summary>
	/// The slant of a font. An enum (not a struct as in WPF): the X11 font name (XLFD) is built from its values.
	/// </summary>
	public enum FontStyle
	{
		/// <summary>
		/// Upright (XLFD slant "r").
		/// </summary>
		Normal,
		/// <summary>
		/// Italic (XLFD slant "i").
		/// </summary>
		Italic,
		/// <summary>
		/// Slanted upright font (XLFD slant "o").
		/// </summary>
		Oblique,
	}
}

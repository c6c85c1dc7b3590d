namespace System.Windows
{
	/// <summary>
	/// The width of a font relative to its normal aspect ratio. An enum (not a struct as in WPF): <c>ToString ().ToLower ()</c> is the XLFD set width name, Medium is written "normal".
	/// </summary>
	public enum FontStretch
	{
		/// <summary>
		/// Narrowest width.
		/// </summary>
		UltraCondensed,
		/// <summary>
		/// Extra condensed width.
		/// </summary>
		ExtraCondensed,
		/// <summary>
		/// Condensed width.
		/// </summary>
		Condensed,
		/// <summary>
		/// Semi condensed width.
		/// </summary>
		SemiCondensed,
		/// <summary>
		/// Normal width.
		/// </summary>
		Medium,
		/// <summary>
		/// Semi expanded width.
		/// </summary>
		SemiExpanded,
		/// <summary>
		/// Expanded width.
		/// </summary>
		Expanded,
		/// <summary>
		/// Extra expanded width.
		/// </summary>
		ExtraExpanded,
		/// <summary>
		/// Widest width.
		/// </summary>
		UltraExpanded,
	}
}

namespace System.Windows
{
	/// <summary>
	/// The weight of a font. An enum (not a struct as in WPF): <c>ToString ().ToLower ()</c> is the XLFD weight name, Regular is written "medium".
	/// </summary>
	public enum FontWeight
	{
		/// <summary>
		/// Light weight.
		/// </summary>
		Light,
		/// <summary>
		/// Normal weight.
		/// </summary>
		Regular,
		/// <summary>
		/// Medium weight.
		/// </summary>
		Medium,
		/// <summary>
		/// Bold weight.
		/// </summary>
		Bold,
	}
}

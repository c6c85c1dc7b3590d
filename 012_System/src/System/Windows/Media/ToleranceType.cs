namespace System.Windows.Media
{
	/// <summary>
	/// How a tolerance for flattening geometry is measured.
	/// </summary>
	public enum ToleranceType
	{
		/// <summary>
		/// The tolerance is a distance.
		/// </summary>
		Absolute,
		/// <summary>
		/// The tolerance is a fraction of the geometry's size.
		/// </summary>
		Relative,
	}
}

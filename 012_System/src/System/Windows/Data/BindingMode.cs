namespace System.Windows.Data
{
	/// <summary>
	/// The direction of the data flow of a binding.
	/// </summary>
	public enum BindingMode
	{
		/// <summary>
		/// Source to target and target to source.
		/// </summary>
		TwoWay,
		/// <summary>
		/// Source to target only.
		/// </summary>
		OneWay,
		/// <summary>
		/// The default mode of the target property.
		/// </summary>
		Default,
	}
}

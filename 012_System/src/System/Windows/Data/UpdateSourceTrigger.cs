namespace System.Windows.Data
{
	/// <summary>
	/// When a two-way binding writes the target value back to its source.
	/// </summary>
	public enum UpdateSourceTrigger
	{
		/// <summary>
		/// The default trigger of the target property.
		/// </summary>
		Default,
		/// <summary>
		/// On every change of the target property.
		/// </summary>
		PropertyChanged,
		/// <summary>
		/// When the target element loses the focus.
		/// </summary>
		LostFocus,
	}
}

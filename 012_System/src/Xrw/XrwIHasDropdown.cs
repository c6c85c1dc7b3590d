namespace Xrw
{
	/// <summary>
	/// A widget that pops up a drop-down (a menu shell of its own) when it is pressed.
	/// </summary>
	public interface XrwIHasDropdown
	{
		/// <summary>The drop-down the widget pops up.</summary>
		XrwOverrideShell DropDownBase { get; }
	}
}

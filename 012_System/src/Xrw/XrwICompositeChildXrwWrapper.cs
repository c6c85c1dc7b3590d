namespace Xrw
{
	/// <summary>
	/// Marks a child wrapper that is an Xrw object itself (a figure), not an element of the XAML
	/// layer; its 'Unwrap' returns the object itself.
	/// </summary>
	public interface XrwICompositeChildXrwWrapper : XrwICompositeChildWrapper
	{
	}
}

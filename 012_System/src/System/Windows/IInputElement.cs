namespace System.Windows
{
	/// <summary>
	/// An element that takes part in input: the mouse device reports such an element as its
	/// target or capture owner, and hit testing reports the input element under a point. The
	/// framework's input element is <see cref="UIElement"/>; the events are raised through it.
	/// </summary>
	public interface IInputElement
	{
	}
}

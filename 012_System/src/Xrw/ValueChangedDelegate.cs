namespace Xrw
{
	/// <summary>
	/// Raised by a text field whose text has been changed, with the new text.
	/// </summary>
	public delegate void ValueChangedDelegate(XrwRectObj source, string newValue);
}

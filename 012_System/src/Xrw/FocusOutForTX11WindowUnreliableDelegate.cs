/*
 * Focus-out callback signature: receives the source object and focus-change event.
 */
namespace Xrw
{
	public delegate void FocusOutForTX11WindowUnreliableDelegate(XrwRectObj source, XrwFocusChangeEvent e);
}

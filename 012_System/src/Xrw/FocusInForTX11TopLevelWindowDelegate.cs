/*
 * Focus-in callback signature: receives the source object and focus-change event.
 */
using X11;
using X11.Text;

namespace Xrw
{
	public delegate void FocusInForTX11TopLevelWindowDelegate(XrwRectObj source, XrwFocusChangeEvent e);
}

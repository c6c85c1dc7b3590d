using X11;

namespace Xrw
{
	/// <summary>
	/// The argument of the ClientMessage events of Xrw widgets and shells: the X client message (window manager protocols, value-changed and timer notifications).
	/// </summary>
	public class XrwClientMessageEvent
	{
		/// <summary>
		/// The X event as the server sent it (a field, so it can be passed on by reference).
		/// </summary>
		public XClientMessageEvent Event;

		/// <summary>
		/// Set by a handler that has processed the event: non-zero means processed, and the event
		/// is not passed on (to further widgets or to a default action).
		/// </summary>
		public int Result = 0;

		/// <summary>
		/// Wrap an X event.
		/// </summary>
		/// <param name="x11Event">The X event; it is copied.</param>
		public XrwClientMessageEvent (ref XClientMessageEvent x11Event)
		{
			Event = x11Event;
		}
	}
}

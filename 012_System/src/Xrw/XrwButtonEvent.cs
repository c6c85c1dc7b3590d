using X11;

namespace Xrw
{
	/// <summary>
	/// The argument of the ButtonPress and ButtonRelease events of an Xrw widget: the X button event, with its position in the coordinates of the window the widget is drawn in.
	/// </summary>
	public class XrwButtonEvent
	{
		/// <summary>
		/// The X event as the server sent it (a field, so it can be passed on by reference).
		/// </summary>
		public XButtonEvent Event;

		/// <summary>
		/// Set by a handler that has processed the event: non-zero means processed, and the event
		/// is not passed on (to further widgets or to a default action).
		/// </summary>
		public int Result = 0;

		/// <summary>
		/// Wrap an X event.
		/// </summary>
		/// <param name="x11Event">The X event; it is copied.</param>
		public XrwButtonEvent (ref XButtonEvent x11Event)
		{
			Event = x11Event;
		}
	}
}

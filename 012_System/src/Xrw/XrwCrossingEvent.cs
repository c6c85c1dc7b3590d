using X11;

namespace Xrw
{
	/// <summary>
	/// The argument of the Enter and Leave events of an Xrw widget: the X crossing event (for a widget without own window a synthesized one, built when the pointer moves onto or off the widget).
	/// </summary>
	public class XrwCrossingEvent
	{
		/// <summary>
		/// The X event as the server sent it (a field, so it can be passed on by reference).
		/// </summary>
		public XCrossingEvent Event;

		/// <summary>
		/// Set by a handler that has processed the event: non-zero means processed, and the event
		/// is not passed on (to further widgets or to a default action).
		/// </summary>
		public int Result = 0;

		/// <summary>
		/// Wrap an X event.
		/// </summary>
		/// <param name="x11Event">The X event; it is copied.</param>
		public XrwCrossingEvent (ref XCrossingEvent x11Event)
		{
			Event = x11Event;
		}
	}
}

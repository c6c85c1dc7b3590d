using X11;

namespace Xrw
{
	/// <summary>
	/// The argument of the keyboard focus events of an Xrw shell: the X FocusIn or FocusOut event of the shell's window.
	/// </summary>
	public class XrwFocusChangeEvent
	{
		/// <summary>
		/// The X event as the server sent it (a field, so it can be passed on by reference).
		/// </summary>
		public XFocusChangeEvent Event;

		/// <summary>
		/// Set by a handler that has processed the event: non-zero means processed, and the event
		/// is not passed on (to further widgets or to a default action).
		/// </summary>
		public int Result = 0;

		/// <summary>
		/// Wrap an X event.
		/// </summary>
		/// <param name="x11Event">The X event; it is copied.</param>
		public XrwFocusChangeEvent (ref XFocusChangeEvent x11Event)
		{
			Event = x11Event;
		}
	}
}

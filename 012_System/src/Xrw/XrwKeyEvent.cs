using X11;

namespace Xrw
{
	/// <summary>
	/// The argument of the KeyPress and KeyRelease events of an Xrw widget: the X key event, and
	/// the buffers a handler passes to 'XwcLookupString' (together with the input context the event
	/// hands over) to learn the key symbol and the characters typed.
	/// </summary>
	public class XrwKeyEvent
	{
		/// <summary>The size of <see cref="LookupStringBuffer"/> in characters.</summary>
		public const int LOOKUP_STRING_BUFFER_SIZE = 32;

		/// <summary>
		/// The X event as the server sent it (a field, so it can be passed by reference to
		/// 'XwcLookupString').
		/// </summary>
		public XKeyEvent Event;

		/// <summary>
		/// The key symbol: a field, so it can be the 'out' argument of 'XwcLookupString'; preset to
		/// the symbol of the key without modifiers.
		/// </summary>
		public X11lib.XKeySym KeySym;

		/// <summary>The buffer for the characters (UCS-4) 'XwcLookupString' reports.</summary>
		public TWchar[] LookupStringBuffer = new TWchar[LOOKUP_STRING_BUFFER_SIZE];

		/// <summary>
		/// Set by a handler that has processed the event: non-zero means processed, and the event
		/// is not passed on.
		/// </summary>
		public int Result = 0;

		/// <summary>
		/// Wrap an X key event.
		/// </summary>
		/// <param name="x11Event">The X event; it is copied.</param>
		public XrwKeyEvent (ref XKeyEvent x11Event)
		{
			Event = x11Event;
			KeySym = X11lib.XLookupKeysym (ref Event, (TInt)0);
		}
	}
}

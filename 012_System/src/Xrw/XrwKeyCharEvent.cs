using System.Windows.Input;
using X11;

namespace Xrw
{
	/// <summary>
	/// The argument of the KeyPressChar and KeyReleaseChar events of an Xrw widget: a key event
	/// already looked up, as the key symbol, the character typed (if any) and the modifier keys.
	/// </summary>
	public class XrwKeyCharEvent
	{
		private readonly X11lib.XKeySym _keySym;
		private readonly char _character;
		private readonly ModifierKeys _modifiers;
		private readonly TUlong _time;

		/// <summary>
		/// Set by a handler that has processed the event: non-zero means processed, and the event
		/// is not passed on to the parent widgets.
		/// </summary>
		public int Result = 0;

		/// <summary>
		/// Create the arguments of a looked up key event.
		/// </summary>
		/// <param name="keySym">The key symbol.</param>
		/// <param name="character">The character typed, '\0' for keys that type none.</param>
		/// <param name="modifiers">The modifier keys held down.</param>
		/// <param name="time">The X server time of the event.</param>
		public XrwKeyCharEvent (X11lib.XKeySym keySym, char character, ModifierKeys modifiers, TUlong time)
		{
			_keySym = keySym;
			_character = character;
			_modifiers = modifiers;
			_time = time;
		}

		/// <summary>The key symbol.</summary>
		public X11lib.XKeySym KeySym { get { return _keySym; } }

		/// <summary>The character typed, '\0' for keys that type none (cursor keys, modifiers ...).</summary>
		public char Character { get { return _character; } }

		/// <summary>The modifier keys held down.</summary>
		public ModifierKeys Modifiers { get { return _modifiers; } }

		/// <summary>The X server time of the event (milliseconds).</summary>
		public TUlong Time { get { return _time; } }
	}
}

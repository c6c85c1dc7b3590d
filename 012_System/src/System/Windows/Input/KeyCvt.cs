using XKeySym = X11.X11lib.XKeySym;

namespace System.Windows.Input
{
	/// <summary>
	/// Converts the key symbol of an X key event to a <see cref="Key"/>; the counterpart of
	/// <see cref="KeyConverter.KeyToKeySym"/>, with the same (German) keyboard layout for the
	/// shifted digits.
	/// </summary>
	public static class KeyCvt
	{
		/// <summary>
		/// Converts a looked up X key event to the key that was pressed. Letters map to their key
		/// whether shifted or not. With Shift held down, the symbols that KeyConverter produces for
		/// Shift+digit (and '*' for Shift+'+') map back to the digit (and '+') key. A key symbol
		/// without a key falls back to the character typed, if it is a letter or digit. The
		/// modifiers are also recorded as the modifier state of the primary keyboard device, so
		/// key gestures can match the key event.
		/// </summary>
		/// <param name="keySym">The key symbol of the event.</param>
		/// <param name="character">The character typed, '\0' for keys that type none.</param>
		/// <param name="modifiers">The modifier keys held down.</param>
		/// <returns>The key, or Key.None if the key is unknown.</returns>
		public static Key ToKey (XKeySym keySym, char character, ModifierKeys modifiers)
		{
			InputManager.Current.PrimaryKeyboardDevice.Modifiers = modifiers;

			Key key = ((modifiers & ModifierKeys.Shift) == ModifierKeys.Shift) ? ShiftedSymbolToKey (keySym) : Key.None;
			if (key == Key.None)
				key = KeySymToKey (keySym);
			if (key == Key.None)
				key = CharacterToKey (character);

			return key;
		}

		/// <summary>
		/// The keys whose symbol, key symbols and keys run in parallel ranges (keysymdef.h).
		/// </summary>
		private static Key KeySymToKey (XKeySym keySym)
		{
			ulong value = (ulong) keySym;

			if (value >= (ulong) XKeySym.XK_lowercase_a && value <= (ulong) XKeySym.XK_lowercase_z)
				return Key.A + (int) (value - (ulong) XKeySym.XK_lowercase_a);
			// XK_A ... XK_Z, the shifted letters.
			if (value >= 0x41 && value <= 0x5a)
				return Key.A + (int) (value - 0x41);
			if (value >= (ulong) XKeySym.XK_0 && value <= (ulong) XKeySym.XK_9)
				return Key.D0 + (int) (value - (ulong) XKeySym.XK_0);
			if (value >= (ulong) XKeySym.XK_F1 && value <= (ulong) XKeySym.XK_F24)
				return Key.F1 + (int) (value - (ulong) XKeySym.XK_F1);
			if (value >= (ulong) XKeySym.XK_KP_0 && value <= (ulong) XKeySym.XK_KP_9)
				return Key.NumPad0 + (int) (value - (ulong) XKeySym.XK_KP_0);

			switch (keySym) {
				case XKeySym.XK_KP_Multiply: return Key.Multiply;
				case XKeySym.XK_KP_Add: return Key.Add;
				case XKeySym.XK_KP_Separator: return Key.Separator;
				case XKeySym.XK_KP_Subtract: return Key.Subtract;
				case XKeySym.XK_KP_Divide: return Key.Divide;
				case XKeySym.XK_Shift_L: return Key.LeftShift;
				case XKeySym.XK_Shift_R: return Key.RightShift;
				case XKeySym.XK_Control_L: return Key.LeftCtrl;
				case XKeySym.XK_Control_R: return Key.RightCtrl;
				case XKeySym.XK_Alt_L: return Key.LeftAlt;
				case XKeySym.XK_Alt_R: return Key.RightAlt;
				case XKeySym.XK_lowercase_plus: return Key.OemPlus;
				case XKeySym.XK_comma: return Key.OemComma;
				case XKeySym.XK_minus: return Key.OemMinus;
				default: return Key.None;
			}
		}

		/// <summary>
		/// The symbols that Shift gives on the digit and '+' keys of a German keyboard.
		/// </summary>
		private static Key ShiftedSymbolToKey (XKeySym keySym)
		{
			switch (keySym) {
				case XKeySym.XK_equal: return Key.D0;
				case XKeySym.XK_exclam: return Key.D1;
				case XKeySym.XK_quotedbl: return Key.D2;
				case XKeySym.XK_section: return Key.D3;
				case XKeySym.XK_dollar: return Key.D4;
				case XKeySym.XK_percent: return Key.D5;
				case XKeySym.XK_ampersand: return Key.D6;
				case XKeySym.XK_slash: return Key.D7;
				case XKeySym.XK_parenleft: return Key.D8;
				case XKeySym.XK_parenright: return Key.D9;
				case XKeySym.XK_asterisk: return Key.OemPlus;
				default: return Key.None;
			}
		}

		private static Key CharacterToKey (char character)
		{
			if (character >= 'a' && character <= 'z')
				return Key.A + (character - 'a');
			if (character >= 'A' && character <= 'Z')
				return Key.A + (character - 'A');
			if (character >= '0' && character <= '9')
				return Key.D0 + (character - '0');
			return Key.None;
		}
	}
}

namespace System.Windows.Input
{
	/// <summary>
	/// The keys of the keyboard; System.Windows.Input.KeyConverter maps them to X11 key symbols.
	/// </summary>
	public enum Key
	{
		/// <summary>
		/// No key.
		/// </summary>
		None,
		/// <summary>
		/// The A key.
		/// </summary>
		A,
		/// <summary>
		/// The B key.
		/// </summary>
		B,
		/// <summary>
		/// The C key.
		/// </summary>
		C,
		/// <summary>
		/// The D key.
		/// </summary>
		D,
		/// <summary>
		/// The E key.
		/// </summary>
		E,
		/// <summary>
		/// The F key.
		/// </summary>
		F,
		/// <summary>
		/// The G key.
		/// </summary>
		G,
		/// <summary>
		/// The H key.
		/// </summary>
		H,
		/// <summary>
		/// The I key.
		/// </summary>
		I,
		/// <summary>
		/// The J key.
		/// </summary>
		J,
		/// <summary>
		/// The K key.
		/// </summary>
		K,
		/// <summary>
		/// The L key.
		/// </summary>
		L,
		/// <summary>
		/// The M key.
		/// </summary>
		M,
		/// <summary>
		/// The N key.
		/// </summary>
		N,
		/// <summary>
		/// The O key.
		/// </summary>
		O,
		/// <summary>
		/// The P key.
		/// </summary>
		P,
		/// <summary>
		/// The Q key.
		/// </summary>
		Q,
		/// <summary>
		/// The R key.
		/// </summary>
		R,
		/// <summary>
		/// The S key.
		/// </summary>
		S,
		/// <summary>
		/// The T key.
		/// </summary>
		T,
		/// <summary>
		/// The U key.
		/// </summary>
		U,
		/// <summary>
		/// The V key.
		/// </summary>
		V,
		/// <summary>
		/// The W key.
		/// </summary>
		W,
		/// <summary>
		/// The X key.
		/// </summary>
		X,
		/// <summary>
		/// The Y key.
		/// </summary>
		Y,
		/// <summary>
		/// The Z key.
		/// </summary>
		Z,
		/// <summary>
		/// The 0 key of the main keyboard.
		/// </summary>
		D0,
		/// <summary>
		/// The 1 key of the main keyboard.
		/// </summary>
		D1,
		/// <summary>
		/// The 2 key of the main keyboard.
		/// </summary>
		D2,
		/// <summary>
		/// The 3 key of the main keyboard.
		/// </summary>
		D3,
		/// <summary>
		/// The 4 key of the main keyboard.
		/// </summary>
		D4,
		/// <summary>
		/// The 5 key of the main keyboard.
		/// </summary>
		D5,
		/// <summary>
		/// The 6 key of the main keyboard.
		/// </summary>
		D6,
		/// <summary>
		/// The 7 key of the main keyboard.
		/// </summary>
		D7,
		/// <summary>
		/// The 8 key of the main keyboard.
		/// </summary>
		D8,
		/// <summary>
		/// The 9 key of the main keyboard.
		/// </summary>
		D9,
		/// <summary>
		/// The F1 key.
		/// </summary>
		F1,
		/// <summary>
		/// The F2 key.
		/// </summary>
		F2,
		/// <summary>
		/// The F3 key.
		/// </summary>
		F3,
		/// <summary>
		/// The F4 key.
		/// </summary>
		F4,
		/// <summary>
		/// The F5 key.
		/// </summary>
		F5,
		/// <summary>
		/// The F6 key.
		/// </summary>
		F6,
		/// <summary>
		/// The F7 key.
		/// </summary>
		F7,
		/// <summary>
		/// The F8 key.
		/// </summary>
		F8,
		/// <summary>
		/// The F9 key.
		/// </summary>
		F9,
		/// <summary>
		/// The F10 key.
		/// </summary>
		F10,
		/// <summary>
		/// The F11 key.
		/// </summary>
		F11,
		/// <summary>
		/// The F12 key.
		/// </summary>
		F12,
		/// <summary>
		/// The F13 key.
		/// </summary>
		F13,
		/// <summary>
		/// The F14 key.
		/// </summary>
		F14,
		/// <summary>
		/// The F15 key.
		/// </summary>
		F15,
		/// <summary>
		/// The F16 key.
		/// </summary>
		F16,
		/// <summary>
		/// The F17 key.
		/// </summary>
		F17,
		/// <summary>
		/// The F18 key.
		/// </summary>
		F18,
		/// <summary>
		/// The F19 key.
		/// </summary>
		F19,
		/// <summary>
		/// The F20 key.
		/// </summary>
		F20,
		/// <summary>
		/// The F21 key.
		/// </summary>
		F21,
		/// <summary>
		/// The F22 key.
		/// </summary>
		F22,
		/// <summary>
		/// The F23 key.
		/// </summary>
		F23,
		/// <summary>
		/// The F24 key.
		/// </summary>
		F24,
		/// <summary>
		/// The 0 key of the numeric keypad.
		/// </summary>
		NumPad0,
		/// <summary>
		/// The 1 key of the numeric keypad.
		/// </summary>
		NumPad1,
		/// <summary>
		/// The 2 key of the numeric keypad.
		/// </summary>
		NumPad2,
		/// <summary>
		/// The 3 key of the numeric keypad.
		/// </summary>
		NumPad3,
		/// <summary>
		/// The 4 key of the numeric keypad.
		/// </summary>
		NumPad4,
		/// <summary>
		/// The 5 key of the numeric keypad.
		/// </summary>
		NumPad5,
		/// <summary>
		/// The 6 key of the numeric keypad.
		/// </summary>
		NumPad6,
		/// <summary>
		/// The 7 key of the numeric keypad.
		/// </summary>
		NumPad7,
		/// <summary>
		/// The 8 key of the numeric keypad.
		/// </summary>
		NumPad8,
		/// <summary>
		/// The 9 key of the numeric keypad.
		/// </summary>
		NumPad9,
		/// <summary>
		/// The + key of the numeric keypad.
		/// </summary>
		Add,
		/// <summary>
		/// The - key of the numeric keypad.
		/// </summary>
		Subtract,
		/// <summary>
		/// The * key of the numeric keypad.
		/// </summary>
		Multiply,
		/// <summary>
		/// The / key of the numeric keypad.
		/// </summary>
		Divide,
		/// <summary>
		/// The decimal key of the numeric keypad.
		/// </summary>
		Decimal,
		/// <summary>
		/// The separator key of the numeric keypad.
		/// </summary>
		Separator,
		/// <summary>
		/// The left Shift key.
		/// </summary>
		LeftShift,
		/// <summary>
		/// The right Shift key.
		/// </summary>
		RightShift,
		/// <summary>
		/// The left Ctrl key.
		/// </summary>
		LeftCtrl,
		/// <summary>
		/// The right Ctrl key.
		/// </summary>
		RightCtrl,
		/// <summary>
		/// The left Alt key.
		/// </summary>
		LeftAlt,
		/// <summary>
		/// The right Alt key.
		/// </summary>
		RightAlt,
		/// <summary>
		/// The + key of the main keyboard.
		/// </summary>
		OemPlus,
		/// <summary>
		/// The , key of the main keyboard.
		/// </summary>
		OemComma,
		/// <summary>
		/// The - key of the main keyboard.
		/// </summary>
		OemMinus,
	}
}

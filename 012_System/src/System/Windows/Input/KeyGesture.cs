namespace System.Windows.Input
{
	/// <summary>
	/// A key together with the modifier keys that must be held down with it, e.g. Shift+F5.
	/// </summary>
	public class KeyGesture : InputGesture
	{
		private Key _key;
		private ModifierKeys _modifiers;

		/// <summary>
		/// Initializes a new key gesture.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="modifiers">The modifier keys held down with the key.</param>
		public KeyGesture (Key key, ModifierKeys modifiers)
		{
			_key = key;
			_modifiers = modifiers;
		}

		/// <summary>
		/// Gets the key.
		/// </summary>
		public Key Key {
			get { return _key; }
		}

		/// <summary>
		/// Gets the modifier keys held down with the key.
		/// </summary>
		public ModifierKeys Modifiers {
			get { return _modifiers; }
		}

		/// <summary>
		/// Tells whether a key event is this gesture: the key must be the gesture's key, and the
		/// modifier keys held down (as the event's keyboard device recorded them) exactly the
		/// gesture's modifiers.
		/// </summary>
		/// <param name="targetElement">The element the event is delivered to (not looked at).</param>
		/// <param name="inputEventArgs">The input event.</param>
		/// <returns>True if the event is a key event of this gesture.</returns>
		public override bool Matches (object targetElement, InputEventArgs inputEventArgs)
		{
			KeyEventArgs keyEventArgs = inputEventArgs as KeyEventArgs;

			if (keyEventArgs == null || keyEventArgs.Key != _key)
				return false;

			ModifierKeys modifiers = (keyEventArgs.KeyboardDevice != null) ? keyEventArgs.KeyboardDevice.Modifiers : ModifierKeys.None;
			return modifiers == _modifiers;
		}
	}
}

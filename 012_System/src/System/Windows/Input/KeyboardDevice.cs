namespace System.Windows.Input
{
	/// <summary>
	/// The keyboard: the element that key events are delivered to (target) and the modifier keys
	/// held down with the last key event.
	/// </summary>
	public sealed class KeyboardDevice : InputDevice
	{
		private IInputElement _target = null;
		private ModifierKeys _modifiers = ModifierKeys.None;

		/// <summary>
		/// Initializes a new keyboard device with no target; the input manager owns the primary one.
		/// </summary>
		internal KeyboardDevice ()
		{
		}

		/// <summary>
		/// Gets the element key events are delivered to, or null.
		/// </summary>
		public override IInputElement Target {
			get { return _target; }
		}

		/// <summary>
		/// Gets the modifier keys held down with the last key event (recorded by
		/// <see cref="KeyCvt.ToKey"/>).
		/// </summary>
		public ModifierKeys Modifiers {
			get { return _modifiers; }
			internal set { _modifiers = value; }
		}

		/// <summary>
		/// Directs the keyboard to another element.
		/// </summary>
		/// <param name="target">The element key events are delivered to now, or null.</param>
		internal void SetTarget (IInputElement target)
		{
			_target = target;
		}
	}
}

namespace System.Windows.Input
{
	/// <summary>
	/// Event data of a key press or release.
	/// </summary>
	public class KeyEventArgs : InputEventArgs
	{
		private Key _key;

		/// <summary>
		/// Initializes a new instance of the KeyEventArgs class.
		/// </summary>
		/// <param name="keyboard">The keyboard device that produced the input; null is allowed.</param>
		/// <param name="inputSource">The presentation source the input came from; X input comes from
		/// the Xrw widget of the element, so callers pass null and it is not kept.</param>
		/// <param name="timestamp">The time the input occurred, in milliseconds.</param>
		/// <param name="key">The key that was pressed or released.</param>
		public KeyEventArgs (KeyboardDevice keyboard, object inputSource, int timestamp, Key key) : base (keyboard, timestamp)
		{
			_key = key;
		}

		/// <summary>
		/// Gets the key that was pressed or released.
		/// </summary>
		public Key Key {
			get { return _key; }
		}

		/// <summary>
		/// Gets the keyboard device that produced the input.
		/// </summary>
		public KeyboardDevice KeyboardDevice {
			get { return (KeyboardDevice) Device; }
		}

		/// <summary>
		/// Calls a KeyEventHandler directly, other handlers as the base class does.
		/// </summary>
		protected override void InvokeEventHandler (Delegate genericHandler, object genericTarget)
		{
			KeyEventHandler handler = genericHandler as KeyEventHandler;

			if (handler != null)
				handler (genericTarget, this);
			else
				base.InvokeEventHandler (genericHandler, genericTarget);
		}
	}
}

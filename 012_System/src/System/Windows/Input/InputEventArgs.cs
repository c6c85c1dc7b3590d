namespace System.Windows.Input
{
	/// <summary>
	/// Routed event data of an input event: the device that produced the input and the time it
	/// occurred.
	/// </summary>
	public class InputEventArgs : RoutedEventArgs
	{
		private InputDevice _inputDevice;
		private int _timestamp;

		/// <summary>
		/// Initializes a new instance of the InputEventArgs class.
		/// </summary>
		/// <param name="inputDevice">The device that produced the input; null is allowed.</param>
		/// <param name="timestamp">The time the input occurred, in milliseconds.</param>
		public InputEventArgs (InputDevice inputDevice, int timestamp)
		{
			_inputDevice = inputDevice;
			_timestamp = timestamp;
		}

		/// <summary>
		/// Gets the device that produced the input.
		/// </summary>
		public InputDevice Device {
			get { return _inputDevice; }
		}

		/// <summary>
		/// Gets the time the input occurred, in milliseconds (X server time for X events).
		/// </summary>
		public int Timestamp {
			get { return _timestamp; }
		}
	}
}

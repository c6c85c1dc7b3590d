namespace System.Windows.Input
{
	/// <summary>
	/// Routed event data of a mouse event. The position is kept in window coordinates (relative to
	/// the top level element), so it can be handed out relative to any element.
	/// </summary>
	public class MouseEventArgs : InputEventArgs
	{
		private StylusDevice _stylusDevice;
		private Point _position = new Point (0, 0);

		/// <summary>
		/// Initializes a new instance of the MouseEventArgs class.
		/// </summary>
		/// <param name="mouse">The mouse device that produced the input; null is allowed.</param>
		/// <param name="timestamp">The time the input occurred, in milliseconds.</param>
		public MouseEventArgs (MouseDevice mouse, int timestamp) : base (mouse, timestamp)
		{
			// Until SetPosition is called, the event reports the device's last known position.
			if (mouse != null)
				_position = mouse.GetPosition (null);
		}

		/// <summary>
		/// Initializes a new instance of the MouseEventArgs class for input that came through a
		/// stylus.
		/// </summary>
		/// <param name="mouse">The mouse device that produced the input; null is allowed.</param>
		/// <param name="timestamp">The time the input occurred, in milliseconds.</param>
		/// <param name="stylusDevice">The stylus device that goes with the input.</param>
		public MouseEventArgs (MouseDevice mouse, int timestamp, StylusDevice stylusDevice) : this (mouse, timestamp)
		{
			_stylusDevice = stylusDevice;
		}

		/// <summary>
		/// Gets the mouse device that produced the input.
		/// </summary>
		public MouseDevice MouseDevice {
			get { return (MouseDevice) Device; }
		}

		/// <summary>
		/// Gets the stylus device that goes with the input, or null.
		/// </summary>
		public StylusDevice StylusDevice {
			get { return _stylusDevice; }
		}

		/// <summary>
		/// Sets the position of the mouse pointer. The position is also the new position of the
		/// mouse device.
		/// </summary>
		/// <param name="position">The position, relative to the upper left corner of relativeTo.</param>
		/// <param name="relativeTo">The element the position is relative to, or null for the window.</param>
		public void SetPosition (Point position, IInputElement relativeTo)
		{
			UIElement element = relativeTo as UIElement;

			_position = (element != null) ? position + element.AggregatedVisualOffset : position;

			if (MouseDevice != null)
				MouseDevice.UpdatePosition (_position);
		}

		/// <summary>
		/// Gets the position of the mouse pointer relative to the indicated element.
		/// </summary>
		/// <param name="relativeTo">The element the position is relative to, or null for the window.</param>
		/// <returns>The position relative to the upper left corner of relativeTo.</returns>
		public Point GetPosition (IInputElement relativeTo)
		{
			UIElement element = relativeTo as UIElement;

			return (element != null) ? _position - element.AggregatedVisualOffset : _position;
		}

		/// <summary>
		/// Calls a MouseEventHandler directly, other handlers as the base class does.
		/// </summary>
		protected override void InvokeEventHandler (Delegate genericHandler, object genericTarget)
		{
			MouseEventHandler handler = genericHandler as MouseEventHandler;

			if (handler != null)
				handler (genericTarget, this);
			else
				base.InvokeEventHandler (genericHandler, genericTarget);
		}
	}
}

using System.Collections.Generic;

namespace System.Windows.Input
{
	/// <summary>
	/// The mouse: the element it points at (target), the element that captured it, its position
	/// in window coordinates and the state of its five buttons. The element layer keeps the state
	/// up to date while it raises mouse events.
	/// </summary>
	public sealed class MouseDevice : InputDevice
	{
		private IInputElement _target = null;
		private IInputElement _captured = null;
		private int _capturedTimeStamp = 0;
		private Point _position = new Point (0, 0);
		private Dictionary<MouseButton, MouseButtonState> _buttonStates = new Dictionary<MouseButton, MouseButtonState> ();

		/// <summary>
		/// Initializes a new mouse device with no target and all buttons released.
		/// </summary>
		public MouseDevice ()
		{
		}

		/// <summary>
		/// Gets the element the mouse points at, or null.
		/// </summary>
		public override IInputElement Target {
			get { return _target; }
		}

		/// <summary>
		/// Gets the element that captured the mouse, or null.
		/// </summary>
		public IInputElement Captured {
			get { return _captured; }
		}

		/// <summary>
		/// Gets the time (Environment.TickCount) of the last change of the capture.
		/// </summary>
		internal int CapturedTimeStamp {
			get { return _capturedTimeStamp; }
		}

		/// <summary>
		/// Gets the state of the left button.
		/// </summary>
		public MouseButtonState LeftButton {
			get { return GetButtonState (MouseButton.Left); }
		}

		/// <summary>
		/// Gets the state of the middle button.
		/// </summary>
		public MouseButtonState MiddleButton {
			get { return GetButtonState (MouseButton.Middle); }
		}

		/// <summary>
		/// Gets the state of the right button.
		/// </summary>
		public MouseButtonState RightButton {
			get { return GetButtonState (MouseButton.Right); }
		}

		/// <summary>
		/// Gets the state of the first extended button.
		/// </summary>
		public MouseButtonState XButton1 {
			get { return GetButtonState (MouseButton.XButton1); }
		}

		/// <summary>
		/// Gets the state of the second extended button.
		/// </summary>
		public MouseButtonState XButton2 {
			get { return GetButtonState (MouseButton.XButton2); }
		}

		/// <summary>
		/// Captures the mouse to an element, or releases the capture.
		/// </summary>
		/// <param name="element">The element that captures the mouse, or null to release the capture.</param>
		/// <param name="captureMode">The mode; None releases the capture whatever element is given.</param>
		/// <returns>True if the capture changed as asked; false if a disabled element was to capture the mouse.</returns>
		public bool Capture (IInputElement element, CaptureMode captureMode)
		{
			if (captureMode == CaptureMode.None)
				element = null;

			// Disabled elements take no input, so they can not hold the mouse either.
			UIElement uiElement = element as UIElement;
			if (uiElement != null && !uiElement.IsEnabled)
				return false;

			_captured = element;
			_capturedTimeStamp = Environment.TickCount;
			return true;
		}

		/// <summary>
		/// Gets the position of the mouse relative to an element.
		/// </summary>
		/// <param name="relativeTo">The element the position is relative to, or null for the window.</param>
		/// <returns>The position relative to the upper left corner of relativeTo.</returns>
		public Point GetPosition (IInputElement relativeTo)
		{
			UIElement element = relativeTo as UIElement;

			return (element != null) ? _position - element.AggregatedVisualOffset : _position;
		}

		/// <summary>
		/// Points the mouse at another element.
		/// </summary>
		/// <param name="target">The element the mouse points at now, or null.</param>
		/// <param name="timestamp">The time of the input that moved the mouse; the target changes at once.</param>
		internal void SetTarget (IInputElement target, int timestamp)
		{
			_target = target;
		}

		/// <summary>
		/// Records the position of the mouse.
		/// </summary>
		/// <param name="windowPosition">The position in window coordinates.</param>
		internal void UpdatePosition (Point windowPosition)
		{
			_position = windowPosition;
		}

		/// <summary>
		/// Records a button press or release.
		/// </summary>
		internal void UpdateButtonState (MouseButton button, MouseButtonState state)
		{
			_buttonStates [button] = state;
		}

		/// <summary>
		/// A button that was never pressed is released.
		/// </summary>
		private MouseButtonState GetButtonState (MouseButton button)
		{
			MouseButtonState state;

			return _buttonStates.TryGetValue (button, out state) ? state : MouseButtonState.Released;
		}
	}
}

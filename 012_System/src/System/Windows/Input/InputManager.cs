using System.Collections.Generic;

namespace System.Windows.Input
{
	/// <summary>
	/// Owns the primary mouse and keyboard devices. While an element raises an event that came
	/// from its Xrw widget, the element attaches the device: the device then targets the element,
	/// and detaching gives the device back the target it had before. Attachments nest, as an event
	/// handler may raise further events.
	/// </summary>
	public sealed class InputManager
	{
		private static readonly InputManager _current = new InputManager ();

		private MouseDevice _primaryMouseDevice = new MouseDevice ();
		private KeyboardDevice _primaryKeyboardDevice = new KeyboardDevice ();
		private Stack<IInputElement> _mouseTargetsBeforeAttach = new Stack<IInputElement> ();
		private Stack<IInputElement> _keyboardTargetsBeforeAttach = new Stack<IInputElement> ();

		private InputManager ()
		{
		}

		/// <summary>
		/// Gets the input manager of the application.
		/// </summary>
		public static InputManager Current {
			get { return _current; }
		}

		/// <summary>
		/// Gets the primary mouse device.
		/// </summary>
		public MouseDevice PrimaryMouseDevice {
			get { return _primaryMouseDevice; }
		}

		/// <summary>
		/// Gets the primary keyboard device.
		/// </summary>
		public KeyboardDevice PrimaryKeyboardDevice {
			get { return _primaryKeyboardDevice; }
		}

		/// <summary>
		/// Points the primary mouse device at an element for the event it is about to raise.
		/// </summary>
		/// <param name="target">The element that raises the mouse event.</param>
		/// <returns>The primary mouse device.</returns>
		public MouseDevice XrwXamlAttachPrimaryMouseDevice (IInputElement target)
		{
			_mouseTargetsBeforeAttach.Push (_primaryMouseDevice.Target);
			_primaryMouseDevice.SetTarget (target, Environment.TickCount);
			return _primaryMouseDevice;
		}

		/// <summary>
		/// Gives the primary mouse device back the target it had before the last attach.
		/// </summary>
		/// <exception cref="InvalidOperationException">The mouse device is not attached.</exception>
		public void XrwXamlDetachPrimaryMouseDevice ()
		{
			_primaryMouseDevice.SetTarget (_mouseTargetsBeforeAttach.Pop (), Environment.TickCount);
		}

		/// <summary>
		/// Directs the primary keyboard device to an element for the event it is about to raise.
		/// </summary>
		/// <param name="target">The element that raises the key event.</param>
		/// <returns>The primary keyboard device.</returns>
		public KeyboardDevice XrwXamlAttachPrimaryKeyboardDevice (IInputElement target)
		{
			_keyboardTargetsBeforeAttach.Push (_primaryKeyboardDevice.Target);
			_primaryKeyboardDevice.SetTarget (target);
			return _primaryKeyboardDevice;
		}

		/// <summary>
		/// Gives the primary keyboard device back the target it had before the last attach.
		/// </summary>
		/// <exception cref="InvalidOperationException">The keyboard device is not attached.</exception>
		public void XrwXamlDetachPrimaryKeyboardDevice ()
		{
			_primaryKeyboardDevice.SetTarget (_keyboardTargetsBeforeAttach.Pop ());
		}
	}
}

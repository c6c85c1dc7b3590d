using System.Windows.Input;
using X11;

namespace Xrw.Utils
{
	/// <summary>
	/// Binds a key gesture (a key with modifier keys) to a command: added to a shell's
	/// 'InputReceiver', pressing the key within the shell executes the command (an accelerator).
	/// </summary>
	public class KeyGestureBinding
	{
		private readonly ICommand _command;
		private readonly object _commandParameter;
		private readonly object _commandTarget;
		private readonly X11lib.XKeySym _key;
		private readonly ModifierKeys _modifiers;

		/// <summary>Create a key gesture binding.</summary>
		/// <param name="command">The command to execute.</param>
		/// <param name="commandParameter">The parameter the command gets.</param>
		/// <param name="commandTarget">The object the command acts on, null if it needs none.</param>
		/// <param name="key">The key symbol of the key.</param>
		/// <param name="modifiers">The modifier keys held down together with the key.</param>
		public KeyGestureBinding (ICommand command, object commandParameter, object commandTarget, X11lib.XKeySym key, ModifierKeys modifiers)
		{
			_command = command;
			_commandParameter = commandParameter;
			_commandTarget = commandTarget;
			_key = key;
			_modifiers = modifiers;
		}

		/// <summary>The command to execute.</summary>
		public ICommand Command { get { return _command; } }

		/// <summary>The parameter the command gets.</summary>
		public object CommandParameter { get { return _commandParameter; } }

		/// <summary>The object the command acts on, null if it needs none.</summary>
		public object CommandTarget { get { return _commandTarget; } }

		/// <summary>The key symbol of the key.</summary>
		public X11lib.XKeySym Key { get { return _key; } }

		/// <summary>The modifier keys held down together with the key.</summary>
		public ModifierKeys Modifiers { get { return _modifiers; } }
	}
}

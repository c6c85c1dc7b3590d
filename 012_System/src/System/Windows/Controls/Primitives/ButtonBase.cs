using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;

using X11;

namespace System.Windows.Controls.Primitives
{
	/// <summary>
	/// Base of the buttons: the Click event, when a click happens (press, release or hover), and
	/// the command the button executes. The framework element raises Click and executes the
	/// command for the mouse events of the button's widget.
	/// </summary>
	public abstract class ButtonBase : ContentControl, ICommandSource
	{
		private static DependencyObjectType _dType;

		/// <summary>Identifies the Click routed event.</summary>
		public static readonly RoutedEvent ClickEvent;

		/// <summary>Identifies the ClickMode dependency property.</summary>
		public static readonly DependencyProperty ClickModeProperty;

		/// <summary>The command and its parameter.</summary>
		protected CommandData _commandData;

		static ButtonBase ()
		{
			_dType = DependencyObjectType.FromClrType (typeof (ButtonBase));
			ClickEvent = EventManager.RegisterRoutedEvent ("Click", RoutingStrategy.Bubble, typeof (RoutedEventHandler), typeof (ButtonBase));
			ClickModeProperty = DependencyProperty.Register ("ClickMode", typeof (ClickMode), typeof (ButtonBase),
				new FrameworkPropertyMetadata (ClickMode.Release));
		}

		internal override DependencyObjectType ThemeStyleKey
		{
			get { return _dType; }
		}

		/// <summary>Occurs when the button is clicked.</summary>
		public event RoutedEventHandler Click
		{
			add { AddHandler (ClickEvent, value, false); }
			remove { RemoveHandler (ClickEvent, value); }
		}

		/// <summary>Gets or sets when Click occurs: on the press, on the release or when the mouse enters the button.</summary>
		[Bindable (true), Category ("Behavior")]
		public ClickMode ClickMode
		{
			get { return (ClickMode)GetValue (ClickModeProperty); }
			set { SetValue (ClickModeProperty, value); }
		}

		/// <summary>Gets the command the button executes when it is clicked.</summary>
		public ICommand Command
		{
			get { return _commandData.Command; }
		}

		/// <summary>Gets the parameter the command is executed with.</summary>
		public object CommandParameter
		{
			get { return _commandData.Parameter; }
		}

		/// <summary>
		/// Sets the command of this button.
		/// </summary>
		/// <param name="instance">The object that holds the command property; must not be null.</param>
		/// <param name="commandName">The name of the command property; must not be null or empty.</param>
		/// <param name="parameter">The parameter the command is executed with.</param>
		public void SetCommand (object instance, string commandName, object parameter)
		{
			SetCommand (ref _commandData, GetType ().Name, instance, commandName, parameter);
		}

		/// <summary>
		/// Sets the command of a button or a <see cref="MenuItem"/>: the command that the property
		/// commandName of instance holds, with its parameter. A wrong argument is logged (under
		/// typeName) and leaves commandData as it was, so does a property that holds no command.
		/// </summary>
		internal static void SetCommand (ref CommandData commandData, string typeName, object instance, string commandName, object parameter)
		{
			if (instance == null) {
				SimpleLog.LogLine (TraceEventType.Error, typeName + "::SetCommand() Argument 'instance' must not be null!");
				return;
			}
			if (String.IsNullOrEmpty (commandName)) {
				SimpleLog.LogLine (TraceEventType.Error, typeName + "::SetCommand() Argument 'commandName' must not be null or empty!");
				return;
			}
			System.Reflection.PropertyInfo commandProperty = instance.GetType ().GetProperty (commandName);
			if (commandProperty == null) {
				SimpleLog.LogLine (TraceEventType.Error, typeName + "::SetCommand() Argument 'instance' has no property '" + commandName + "'!");
				return;
			}
			ICommand command = commandProperty.GetValue (instance, null) as ICommand;
			if (command != null) {
				commandData.Command = command;
				commandData.Parameter = parameter;
			}
		}

		/// <summary>
		/// Sets a command of this button that is looked up when it is executed (see <see cref="DeferredCommand"/>).
		/// </summary>
		/// <param name="instance">The object that holds the command property, or whose data context holds it.</param>
		/// <param name="commandName">The name of the command property.</param>
		/// <param name="parameter">The parameter the command is executed with.</param>
		public void SetDeferredCommand (object instance, string commandName, object parameter)
		{
			_commandData.Command = new DeferredCommand (instance, commandName, parameter);
			_commandData.Parameter = parameter;
		}
	}
}

using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;

using X11;

namespace System.Windows.Input
{
	/// <summary>
	/// A command that is looked up only when it is executed: the command property of an object
	/// (or of its data context) that may not be set yet when the command is assigned, e.g. a view
	/// model that becomes the data context of a window after the window has been built.
	/// </summary>
	public class DeferredCommand : ICommand
	{
		/// <summary>The object that holds the command property, or whose data context holds it.</summary>
		private object _instance;

		/// <summary>The name of the command property.</summary>
		private string _commandName;

		/// <summary>The parameter the command is executed with if the caller gives none.</summary>
		private object _parameter;

		/// <summary>
		/// Initializes a new instance of the DeferredCommand class.
		/// </summary>
		/// <param name="instance">The object that holds the command property, or whose data context holds it.</param>
		/// <param name="commandName">The name of the command property.</param>
		/// <param name="parameter">The parameter the command is executed with if the caller gives none.</param>
		public DeferredCommand (object instance, string commandName, object parameter)
		{
			_instance = instance;
			_commandName = commandName;
			_parameter = parameter;
		}

		/// <summary>Occurs when the command that is looked up reports a change of its executability.</summary>
		public event EventHandler CanExecuteChanged;

		/// <summary>
		/// Finds the command: the property of the instance, else the property of the instance's
		/// data context.
		/// </summary>
		/// <returns>The command, or null if neither has a command property of that name.</returns>
		private ICommand FindCommand ()
		{
			if (_instance == null || String.IsNullOrEmpty (_commandName))
				return null;

			PropertyInfo commandProperty = _instance.GetType ().GetProperty (_commandName);
			if (commandProperty != null)
				return commandProperty.GetValue (_instance, null) as ICommand;

			object dataContext = (_instance is FrameworkElement) ? (_instance as FrameworkElement).DataContext : null;
			if (dataContext == null)
				return null;

			commandProperty = dataContext.GetType ().GetProperty (_commandName);
			return (commandProperty != null) ? commandProperty.GetValue (dataContext, null) as ICommand : null;
		}

		/// <summary>
		/// Determines whether the command that is looked up can execute.
		/// </summary>
		/// <param name="parameter">The parameter; null takes the one given at construction.</param>
		/// <returns>False if no command is found.</returns>
		public bool CanExecute (object parameter)
		{
			ICommand command = FindCommand ();

			return (command != null) ? command.CanExecute (parameter ?? _parameter) : false;
		}

		/// <summary>
		/// Looks the command up and executes it; a missing command is logged.
		/// </summary>
		/// <param name="parameter">The parameter; null takes the one given at construction.</param>
		public void Execute (object parameter)
		{
			ICommand command = FindCommand ();

			if (command == null) {
				SimpleLog.LogLine (TraceEventType.Error, GetType ().Name + "::Execute () Neither '" + (_instance != null ? _instance.GetType ().Name : "null") +
					"' nor its data context has a command property '" + _commandName + "'!");
				return;
			}

			command.Execute (parameter ?? _parameter);
		}
	}
}

using System;
using System.Windows.Input;

namespace Xrw.Utils
{
	/// <summary>
	/// A command that relays its execution (and the test whether it can execute) to delegates, so a
	/// widget or view model can hand a method on as command (to key gesture bindings, buttons ...).
	/// </summary>
	public class RelayCommand : ICommand
	{
		private readonly Action<object> _execute;
		private readonly Predicate<object> _canExecute;

		/// <summary>Create a command that can always execute.</summary>
		/// <param name="execute">What the command does; gets the command parameter.</param>
		public RelayCommand (Action<object> execute)
			: this (execute, null)
		{
		}

		/// <summary>Create a command.</summary>
		/// <param name="execute">What the command does; gets the command parameter.</param>
		/// <param name="canExecute">Whether the command can execute for a command parameter; null: always.</param>
		public RelayCommand (Action<object> execute, Predicate<object> canExecute)
		{
			if (execute == null)
				throw new ArgumentNullException ("execute");

			_execute = execute;
			_canExecute = canExecute;
		}

		/// <summary>Whether the result of <see cref="CanExecute"/> may have changed.</summary>
		public event EventHandler CanExecuteChanged;

		/// <summary>Whether the command can execute for a command parameter.</summary>
		public bool CanExecute (object parameter)
		{
			return _canExecute == null || _canExecute (parameter);
		}

		/// <summary>Execute the command for a command parameter.</summary>
		public void Execute (object parameter)
		{
			_execute (parameter);
		}
	}
}

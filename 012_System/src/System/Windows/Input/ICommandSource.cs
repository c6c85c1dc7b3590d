namespace System.Windows.Input
{
	/// <summary>
	/// An element that invokes a command; a framework element that is a command source executes
	/// <see cref="Command"/> with <see cref="CommandParameter"/> when it is clicked.
	/// </summary>
	public interface ICommandSource
	{
		/// <summary>
		/// Gets the command that is executed when the source is invoked.
		/// </summary>
		ICommand Command { get; }

		/// <summary>
		/// Gets the value that is passed to the command when it is executed.
		/// </summary>
		object CommandParameter { get; }
	}
}

namespace System.Windows.Input
{
	// //     Associates a command with the event handlers that implement the command, and
	// //     that enable or disable the command. System.Windows.Input.CommandBinding itself
	// //     is not a framework-level element. As such CommandBinding is not a class-registered
	// //     input binding. Instead, instances of CommandBinding are added to the System.Windows.Baseframe.CommandBindings
	// //     collection of an element.
	public class CommandBinding {
		/// <summary>
		/// Carries no command or handlers yet; it exists only so the collection has an element
		/// type.
		/// </summary>
		public CommandBinding() {
		}
    }
}

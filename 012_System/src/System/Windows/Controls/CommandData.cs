using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;


using MS.Internal;

namespace System.Windows.Controls
{
	/// <summary>
    /// Holds a command and the parameter to pass to it.
	/// </summary>
	public struct CommandData
	{
		/// <summary>
		/// Command to execute when ButtonBase is invoked
		/// </summary>
		public ICommand Command;
		
		/// <summary>
		/// Command parameter to pass to the command when it is executed.
		/// </summary>
		public object Parameter;
	}
}

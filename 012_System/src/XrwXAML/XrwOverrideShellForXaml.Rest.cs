using System.Windows;

using Xrw;

namespace XrwXAML
{
	/// <summary>The rest of the override shell for XAML: its construction.</summary>
	internal partial class XrwOverrideShellForXaml
	{
		/// <summary>
		/// Create the shell of a popup window (unmapped) for the indicated application shell. The
		/// position and size the shell takes are handed back.
		/// </summary>
		/// <param name="parent">The application shell the popup belongs to.</param>
		/// <param name="wrapper">The popup window (XAML) this shell lies under.</param>
		/// <param name="assignedPosition">The position on the screen.</param>
		/// <param name="assignedSize">The size; (-1, -1) until it is assigned.</param>
		public XrwOverrideShellForXaml (XrwApplicationShell parent, FrameworkElement wrapper,
		                                ref System.Windows.Point assignedPosition, ref System.Windows.Size assignedSize)
			: this (parent, wrapper, (System.Drawing.Point)assignedPosition, (System.Drawing.Size)assignedSize)
		{
			assignedPosition = AssignedPosition;
			assignedSize = AssignedSize;
		}

		/// <summary>Create the shell from a position and size passed by value.</summary>
		private XrwOverrideShellForXaml (XrwApplicationShell parent, FrameworkElement wrapper,
		                                 System.Drawing.Point assignedPosition, System.Drawing.Size assignedSize)
			: base (parent, ref assignedPosition, ref assignedSize)
		{
			_xamlWrapper = wrapper;
		}
	}
}

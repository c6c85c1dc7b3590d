using System.Drawing;

namespace Xrw
{
	/// <summary>
	/// The constructor and fields of the tool tip shell.
	/// </summary>
	public partial class XrwToolTipShell
	{
		/// <summary>The label that shows the tool tip's text.</summary>
		private XrwLabel _labelWidget = null;

		/// <summary>Create a tool tip shell with a label that shows a text.</summary>
		/// <param name="parent">The parent widget.</param>
		/// <param name="assignedPosition">The initial position on the screen.</param>
		/// <param name="assignedSize">The initial size, (-1, -1) to take it from the text.</param>
		/// <param name="label">The text of the tool tip.</param>
		public XrwToolTipShell (XrwCore parent, ref Point assignedPosition, ref Size assignedSize, string label)
			: base (parent, ref assignedPosition, ref assignedSize)
		{
			InitializeToolTipResources (label);
		}
	}
}

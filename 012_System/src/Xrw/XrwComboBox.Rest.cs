using System.Drawing;

using X11;


namespace Xrw
{
	public partial class XrwComboBox
	{
		/// <summary>
		/// The drop-down whose items are the choices: a spin menu, so a long list scrolls.
		/// </summary>
		protected new XrwSpinMenu	_dropdown = null;
		
		/// <summary>
		/// The index of the selected item among the drop-down's items (navigators not counted);
		/// -1 while nothing is selected, then the box shows its own label.
		/// </summary>
		protected int	_selection = -1;
		
		/// <summary>
		/// Create a combo box with an empty drop-down.
		/// </summary>
		/// <param name="parent">The parent widget.</param>
		/// <param name="hasOwnWindow">True for a widget with a window of its own, false for a gadget drawn in its parent's window.</param>
		/// <param name="assignedPosition">The initial position, in the coordinates of the window the widget is drawn in.</param>
		/// <param name="assignedSize">The initial size, (-1, -1) if the parent's layout assigns it later.</param>
		/// <param name="label">The text shown while no item is selected.</param>
		public XrwComboBox (XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Size assignedSize, string label)
			: base (parent, hasOwnWindow, ref assignedPosition, ref assignedSize, label)
		{
			InitializeComboBoxRessources ();
		}
	}
}

using System.Drawing;

using X11;

namespace Xrw
{
	/// <summary>
	/// A box whose children scroll: slots 0 and 1 of the children hold the Back and Forth
	/// navigator buttons, the user children follow; when not all of them fit, the navigators are
	/// shown and scroll the row (or column) by one child per click.
	/// </summary>
	public partial class XrwSpinBox
	{
		/// <summary>Whether the navigators are shown even if every child fits.</summary>
		protected bool _forceNavigators = false;

		/// <summary>The number of user children scrolled past on the start side.</summary>
		protected int _preferredSpinOffset = 0;

		/// <summary>
		/// Create a horizontal spin box with its navigator buttons in slots 0 and 1 of the children.
		/// </summary>
		/// <param name="parent">The parent widget.</param>
		/// <param name="hasOwnWindow">True for a widget with a window of its own, false for a gadget drawn in its parent's window.</param>
		/// <param name="assignedPosition">The initial position, in the coordinates of the window the widget is drawn in.</param>
		/// <param name="assignedSize">The initial size, (-1, -1) if the parent's layout assigns it later.</param>
		public XrwSpinBox(XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Size assignedSize)
			: base(parent, hasOwnWindow, ref assignedPosition, ref assignedSize)
		{
			var back = XrwCommand.NewCommandWidget(this, TextToArrowString.Left);
			back.Clicked += this.HandleBackButtonClickedDefault;
			this.AddChild(back);
			var forth = XrwCommand.NewCommandWidget(this, TextToArrowString.Right);
			forth.Clicked += this.HandleForthButtonClickedDefault;
			this.AddChild(forth);
		}

		/// <summary>
		/// The navigators point along the orientation, which the factories set after construction;
		/// their arrows are chosen when the box gets its geometry.
		/// </summary>
		public override void SetAssignedGeometry(Point assignedPosition, Size assignedSize)
		{
			string backLabel = (this._orientation == TOrientation.Horizontal) ? TextToArrowString.Left : TextToArrowString.Up;
			if (this.Back.LabelText != backLabel) {
				this.Back.Label = backLabel;
				this.Forth.Label = (this._orientation == TOrientation.Horizontal) ? TextToArrowString.Right : TextToArrowString.Down;
			}
			base.SetAssignedGeometry(assignedPosition, assignedSize);
		}
	}
}

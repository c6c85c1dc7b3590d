using System;
using Xrw;

namespace X11
{
	/// <summary>
	/// The fields and the constructor of <see cref="SimpleDrawDialogShell"/>.
	/// </summary>
	public partial class SimpleDrawDialogShell
	{
		#region Fields

		/// <summary>The canvas the figures are drawn on (filling the dialog's middle).</summary>
		private XrwCanvas _canvas = null;

		/// <summary>The menu bar at the top.</summary>
		private XrwBox _boxMenu = null;

		/// <summary>The "Dialog" menu of the menu bar.</summary>
		private XrwMenuButton _menuFile = null;

		/// <summary>The status line at the bottom.</summary>
		private XrwLabel _lblStatus = null;

		/// <summary>The commands that add figures (left of the canvas).</summary>
		private XrwBox _boxLeftTools = null;

		/// <summary>The commands that act on the selected figures (right of the canvas).</summary>
		private XrwBox _boxRightTools = null;

		private XrwCommand _cmdDelete = null;
		private XrwCommand _cmdReFill = null;
		private XrwCommand _cmdMvUp = null;
		private XrwCommand _cmdMvDown = null;
		private XrwCommand _cmdMvLeft = null;
		private XrwCommand _cmdMvRight = null;
		private XrwCommand _cmdRotateClock = null;
		private XrwCommand _cmdRotateCounterclock = null;

		/// <summary>The source of the random positions, sizes and colours of new figures.</summary>
		private Random _randomizer = new Random ();

		#endregion Fields

		#region Construction

		/// <summary>
		/// Create the dialog (its widgets are built by <see cref="BuildWidgetHierarchy"/>); closing
		/// its window ends it.
		/// </summary>
		/// <param name="parent">The application shell the dialog belongs to.</param>
		/// <param name="assignedPosition">The position of the dialog's window on the screen.</param>
		/// <param name="assignedSize">The size of the dialog's window.</param>
		/// <param name="title">The title of the dialog's window.</param>
		public SimpleDrawDialogShell (XrwApplicationShell parent, ref System.Drawing.Point assignedPosition, ref System.Drawing.Size assignedSize, string title)
			: base (parent, ref assignedPosition, ref assignedSize, title)
		{
			WmShellClose += HandleDialogClose;
		}

		#endregion Construction
	}
}

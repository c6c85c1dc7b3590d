using System;
using Xrw;

namespace X11
{
	/// <summary>
	/// The fields and the constructor of <see cref="SimplePixmapDialogShell"/>.
	/// </summary>
	public partial class SimplePixmapDialogShell
	{
		#region Fields

		/// <summary>The image the random lines are drawn on.</summary>
		private X11Image _graphicImage = null;

		/// <summary>The widget that shows <see cref="_graphicImage"/>.</summary>
		private XrwImage _imageTest = null;

		/// <summary>The widget that shows the last copy of the image.</summary>
		private XrwImage _imageCopy = null;

		/// <summary>The source of the random lines and colours.</summary>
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
		public SimplePixmapDialogShell (XrwApplicationShell parent, ref System.Drawing.Point assignedPosition, ref System.Drawing.Size assignedSize, string title)
			: base (parent, ref assignedPosition, ref assignedSize, title)
		{
			WmShellClose += HandleDialogClose;
		}

		#endregion Construction
	}
}

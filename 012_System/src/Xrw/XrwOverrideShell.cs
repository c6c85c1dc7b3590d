using System;
using X11;

using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Xrw
{
	/// <summary>
	/// A popup shell (menus, tool tips, cell editors): a top-level window the window manager does
	/// not handle (override redirect). It lies exactly where it is put: on the screen at its
	/// assigned position, in its assigned size, above the other windows while it is realized.
	/// </summary>
	public class XrwOverrideShell : XrwShell
	{
		#region Construction

		/// <summary>
		/// Create a popup shell and its override-redirect window (unmapped).
		/// </summary>
		/// <param name="parent">The widget the popup belongs to.</param>
		/// <param name="assignedPosition">The position of the popup on the screen.</param>
		/// <param name="assignedSize">The size of the popup; (-1, -1) until it is assigned.</param>
		public XrwOverrideShell (XrwCore parent, ref Point assignedPosition, ref Size assignedSize)
			: base (parent, ref assignedPosition, ref assignedSize)
		{
		}

		#endregion

		#region Window

		/// <summary>The window manager does not handle the window of a popup.</summary>
		protected override bool OverrideRedirect
		{
			get { return true; }
		}

		/// <summary>A popup places its window itself: it is moved and resized to the assigned geometry.</summary>
		protected override void MoveResizeWindow (Point assignedPosition, Size assignedSize)
		{
			X11lib.XMoveResizeWindow (_display, _window, (TInt)assignedPosition.X, (TInt)assignedPosition.Y,
			                          (TUint)assignedSize.Width, (TUint)assignedSize.Height);
		}

		/// <summary>
		/// Move the popup to a position on the screen and give it a size: the window follows and
		/// the children are laid out anew; a shown popup is redrawn.
		/// </summary>
		/// <param name="assignedPosition">The position on the screen.</param>
		/// <param name="assignedSize">The size.</param>
		public void MoveResize (Point assignedPosition, Size assignedSize)
		{
			SetAssignedGeometry (assignedPosition, assignedSize);
			InvokeRedraw ();
		}

		#endregion

		#region Realization

		/// <summary>
		/// Show the popup: its window is put to the assigned geometry first (it may have been moved
		/// while hidden), then the children are realized and the window is mapped on top.
		/// </summary>
		public override void Realize ()
		{
			if (_realized)
				return;

			Size size = _assignedSize.ToSize ();
			if (size.Width > 0 && size.Height > 0)
				MoveResizeWindow (_assignedPosition, size);
			base.Realize ();
		}

		#endregion
	}
}

using System;
using System.Diagnostics;
using X11;

using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Xrw
{
	/// <summary>
	/// A dialog: a window manager shell that is transient for the application shell and runs
	/// modal. <see cref="Run"/> shows the dialog and processes the events of the application (on
	/// the application shell's <see cref="XrwApplicationShell.DoEvent"/>) until the dialog ends:
	/// a button of the dialog sets the result and closes it, closing the window cancels it.
	/// </summary>
	public class XrwDialogShell : XrwWmShell
	{
		#region Types

		/// <summary>The result a dialog ends with.</summary>
		public enum Result
		{
			/// <summary>The dialog is confirmed (OK).</summary>
			XRW_RESULT_OK,
			/// <summary>The dialog is cancelled (Cancel, or its window is closed).</summary>
			XRW_RESULT_CANCEL
		}

		#endregion

		#region Fields

		/// <summary>Whether the dialog has ended (the modal loop of <see cref="Run"/> stops).</summary>
		protected bool _done = false;

		/// <summary>The result the dialog ends with; cancel unless a button confirms it.</summary>
		protected Result _dialogResult = Result.XRW_RESULT_CANCEL;

		#endregion

		#region Construction

		/// <summary>
		/// Create a dialog shell: its top-level window (not yet shown) with a title.
		/// </summary>
		/// <param name="parent">The application shell the dialog belongs to.</param>
		/// <param name="assignedPosition">The position of the window on the screen.</param>
		/// <param name="assignedSize">The size of the window; (-1, -1) until it is assigned.</param>
		/// <param name="title">The title of the window.</param>
		public XrwDialogShell (XrwApplicationShell parent, ref Point assignedPosition, ref Size assignedSize, string title)
			: base (parent, ref assignedPosition, ref assignedSize)
		{
			Title = title;
		}

		#endregion

		#region Modal loop

		/// <summary>The dialog has ended; the data is the result it ended with.</summary>
		public event DialogShellEndDelegate DialogShellEnd;

		/// <summary>
		/// Show the dialog, transient for the application shell, and process the events of the
		/// application until the dialog ends.
		/// </summary>
		/// <returns>The result the dialog ended with.</returns>
		public Result Run ()
		{
			XrwApplicationShell applicationShell = ApplicationShell;
			if (applicationShell == null)
			{
				SimpleLog.LogLine (TraceEventType.Error, GetType ().Name + "::Run () Failed to determine the application shell!");
				return Result.XRW_RESULT_CANCEL;
			}

			_done = false;
			_dialogResult = Result.XRW_RESULT_CANCEL;
			applicationShell.AddTransientShell (this);
			CalculateChildLayout (AssignedPosition, AssignedSize);
			Realize ();

			while (!_done && !applicationShell.IsDisposed)
				applicationShell.DoEvent ();
			return _dialogResult;
		}

		/// <summary>
		/// The dialog ends: the modal loop stops and <see cref="DialogShellEnd"/> is raised.
		/// </summary>
		/// <param name="result">The result the dialog ends with.</param>
		protected void OnEnd (object result)
		{
			_done = true;
			DialogShellEndDelegate handler = DialogShellEnd;
			if (handler != null)
				handler (this, result);
		}

		/// <summary>
		/// The default close of a dialog: the dialog is done (with the result set so far, cancel if
		/// none) and hidden.
		/// </summary>
		/// <returns>True (the dialog is closed).</returns>
		public override bool DefaultClose ()
		{
			_done = true;
			return base.DefaultClose ();
		}

		#endregion

		#region Geometry

		/// <summary>
		/// Move the dialog's window to a position on the screen and give it a size: the window is
		/// resized and the children are laid out within it. A size that is not positive in both
		/// dimensions is ignored.
		/// </summary>
		/// <param name="assignedPosition">The position on the screen.</param>
		/// <param name="assignedSize">The size.</param>
		public void MoveResize (Point assignedPosition, Size assignedSize)
		{
			if (assignedSize.Width < 1 || assignedSize.Height < 1)
				return;

			SetAssignedGeometry (assignedPosition, assignedSize);
			X11lib.XMoveWindow (_display, _window, (TInt)assignedPosition.X, (TInt)assignedPosition.Y);
		}

		/// <summary>
		/// Lay out children one below the other, each as wide as the dialog within its border: the
		/// children above and below take their preferred heights, the filling child (a list that
		/// scrolls) takes the height left between them, however long its content is.
		/// </summary>
		/// <param name="availableSize">The size of the dialog.</param>
		/// <param name="above">The children above the filling one, from the top.</param>
		/// <param name="filling">The child that fills the height left.</param>
		/// <param name="below">The children below the filling one, from the top.</param>
		protected void LayOutColumn (Size availableSize, XrwCore[] above, XrwCore filling, XrwCore[] below)
		{
			int border = XrwTheme.DlgShellPrimaryChildBorderWidth;
			int spacing = XrwTheme.DlgShellPrimaryChildSpacing;
			int width = Math.Max (0, availableSize.Width - 2 * border);
			int top = border;
			foreach (XrwCore child in above)
			{
				int height = child.PreferredSize ().Height;
				GeometryManagerAccess.SetAssignedGeometry (child, new Point (border, top), new Size (width, height));
				top += height + spacing;
			}
			int bottom = availableSize.Height - border;
			for (int i = below.Length - 1; i >= 0; i--)
			{
				int height = below[i].PreferredSize ().Height;
				bottom -= height;
				GeometryManagerAccess.SetAssignedGeometry (below[i], new Point (border, bottom), new Size (width, height));
				bottom -= spacing;
			}
			GeometryManagerAccess.SetAssignedGeometry (filling, new Point (border, top), new Size (width, Math.Max (0, bottom - top)));
		}

		#endregion
	}
}

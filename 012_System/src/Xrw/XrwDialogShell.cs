using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Input;
using X11;
using Xrw.Utils;

using Key = X11.X11lib.XKeySym;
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
		/// End the dialog: set the result, hide the dialog and raise <see cref="DialogShellEnd"/>.
		/// </summary>
		/// <param name="result">The result the dialog ends with.</param>
		/// <param name="data">The data <see cref="DialogShellEnd"/> hands on.</param>
		protected void End (Result result, object data)
		{
			_dialogResult = result;
			DefaultClose ();
			OnEnd (data);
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

		#region Content

		/// <summary>
		/// Add the row of the Cancel and OK buttons (right aligned, of equal width) after the
		/// children added so far, and their keys: Escape cancels, Return and the keypad's Enter
		/// confirm.
		/// </summary>
		/// <param name="cancel">What Cancel does.</param>
		/// <param name="confirm">What OK does.</param>
		/// <returns>The row of the buttons.</returns>
		protected XrwBox AddCancelOkButtons (Action<object> cancel, Action<object> confirm)
		{
			XrwBox buttonBox = XrwBox.NewHBoxGadget (this);
			buttonBox.ChildAlign = 1.0f;
			buttonBox.HorzSpacing = XrwTheme.DlgShellPrimaryChildSpacing;
			AddChild (buttonBox);

			XrwCommand cancelButton = XrwCommand.NewCommandWidget (buttonBox, "Cancel",
				XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.DeleteTool), true, null, false);
			cancelButton.ExpandToMaxSiblingWidth = true;
			cancelButton.Clicked += (source) => cancel (null);
			buttonBox.AddChild (cancelButton);

			XrwCommand okButton = XrwCommand.NewCommandWidget (buttonBox, "OK",
				XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.Apply), true, null, false);
			okButton.ExpandToMaxSiblingWidth = true;
			okButton.Clicked += (source) => confirm (null);
			buttonBox.AddChild (okButton);

			ICommand confirmCommand = new RelayCommand (confirm);
			_inputReceiver.Add (new KeyGestureBinding (new RelayCommand (cancel), null, null, Key.XK_Escape, ModifierKeys.None));
			_inputReceiver.Add (new KeyGestureBinding (confirmCommand, null, null, Key.XK_Return, ModifierKeys.None));
			_inputReceiver.Add (new KeyGestureBinding (confirmCommand, null, null, Key.XK_KP_Enter, ModifierKeys.None));
			return buttonBox;
		}

		/// <summary>Add an entry to a list of the dialog: a flat button with an icon that carries a value (its tag).</summary>
		/// <param name="box">The list.</param>
		/// <param name="label">The label of the entry.</param>
		/// <param name="value">The value the entry carries.</param>
		/// <param name="icon">The icon of the entry.</param>
		/// <param name="clicked">What a click on the entry does.</param>
		protected void AddEntry (XrwBox box, string label, object value, X11Graphic.StockIcon icon, ClickedDelegate clicked)
		{
			XrwCommand entry = XrwCommand.NewCommandWidget (box, label,
				XrwTheme.GetGraphic (_display, _screenNumber, icon), true, null, false);
			entry.Tag = value;
			entry.FrameType = TFrameType.Flat;
			entry.HorzTextAlign = 0.0f;
			entry.ExpandToAvailableWidth = true;
			entry.Clicked += clicked;
			box.AddChild (entry);
		}

		/// <summary>Remove every entry of a list of the dialog and dispose it.</summary>
		/// <param name="box">The list.</param>
		protected void RemoveEntries (XrwBox box)
		{
			foreach (XrwICompositeChildWrapper entry in new List<XrwICompositeChildWrapper> (box.ChildrenFullAccess))
			{
				box.RemoveChild (entry);
				IDisposable disposable = entry.Unwrap () as IDisposable;
				if (disposable != null)
					disposable.Dispose ();
			}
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

using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using Key = X11.X11lib.XKeySym;
using X11;
using Xrw.Utils;

namespace Xrw
	{
	/// <summary>
	/// Class <c>XrwMessageBox</c> represents a simple grab dialog box which enables
	/// text to be displayed with a title together with a user reply buttons selection.
	/// </summary>
	public partial class XrwMessageBox : XrwDialogShell
		{
		//--------------------------------------------------------------------------------------
		//	METHODS.
		//--------------------------------------------------------------------------------------

		/// <summary>
		/// Method <c>InitializeMessageBoxResources</c> initialises the message box widgets
		/// and assigns the data required to get the message box to display correctly.
		/// </summary>
		public
		void InitializeMessageBoxResources ()
			{
			// Main box container to hold the message text and user response buttons.
			XrwBox mainBox = XrwBox.NewVBoxGadget (this);
			// The vertical box is the dialog's single primary child and holds the message row
			// above the button row.
			mainBox.BorderWidth = XrwTheme.DlgShellPrimaryChildBorderWidth;
			mainBox.BorderColor = this._backgroundColorDark;
			mainBox.VertSpacing = XrwTheme.DlgShellPrimaryChildSpacing;
			AddChild (mainBox);

			// -------- Message text display area widgets.
			XrwBox msgBox = XrwBox.NewHBoxGadget (mainBox);
			// The message row takes spare height so that the button row keeps its preferred
			// height.
			msgBox.ExpandToAvailableHeight = true;
			mainBox.AddChild (msgBox);

			X11Graphic image = null;
			// The default StockIcon value means no icon, in which case the label is created
			// without a graphic.
			if (this._image != default (X11Graphic.StockIcon))
				{
				image = new X11Graphic (this._surface.Display, this._surface.ScreenNumber,
					(TInt) ApplicationShell.Surface.Depth, _image);
				}	// if (this._image != default (X11Graphic.StockIcon))

			// The label is left-aligned and expands in both directions to fill the message row.
			XrwLabel msgLabel = XrwLabel.NewLabelWidget (msgBox, 12, this._message, image,
				false, null, false);
			msgLabel.FrameType = TFrameType.Plate;
			msgLabel.FrameWidth = XrwTheme.InteractiveFrameWidth;
			msgLabel.HorzTextAlign = 0.0f;
			msgLabel.ExpandToAvailableWidth = true;
			msgLabel.ExpandToAvailableHeight = true;
			msgBox.AddChild (msgLabel);

			// -------- User display area widgets.
			XrwBox btnBox = XrwBox.NewHBoxGadget (mainBox);
			btnBox.BorderWidth = 2;
			// A ChildAlign of 1.0 right-aligns the buttons within their row.
			btnBox.ChildAlign = 1.0f;
			btnBox.HorzSpacing = XrwTheme.DlgShellPrimaryChildSpacing;
			btnBox.BorderColor = btnBox.BackgroundColorDark;
			mainBox.AddChild (btnBox);

			XrwCommand messageButton1 = null;
			XrwCommand messageButton2 = null;
			XrwCommand messageButton3 = null;
			X11Graphic hButton1Graphic = null;
			X11Graphic hButton2Graphic = null;
			X11Graphic hButton3Graphic = null;

			// Button 1.
			switch (this._buttons)
				{
				// Slot 0 is the leftmost button and exists only for AbortRetryIgnore (Ignore) and
				// YesNoCancel (Cancel); ProcessButton0Action maps its result.
				case MessageBoxButton.AbortRetryIgnore:
					// Ignore.
					hButton1Graphic = XrwTheme.GetGraphic (this._surface.Display,
						this._surface.ScreenNumber, X11Graphic.StockIcon.DialogInfo);
					messageButton1 = XrwCommand.NewCommandWidget (btnBox, "Ignore", hButton1Graphic, true, null, false);
					messageButton1.ExpandToMaxSiblingWidth = true; messageButton1.HorzTextAlign = 0.5f;
					messageButton1.ButtonRelease += this.HandleButton0Release;
					messageButton1.KeyPress += this.HandleButton0KeyPress;
					btnBox.AddChild (messageButton1);
					break;
				
				// Only in YesNoCancel does Escape go to slot 0. In the other layouts that have a
				// Cancel button, it sits in slot 1, where Escape is bound instead.
				case MessageBoxButton.YesNoCancel:
					// Cancel.
					hButton1Graphic = XrwTheme.GetGraphic (this._surface.Display,
						this._surface.ScreenNumber, X11Graphic.StockIcon.DeleteTool);
					messageButton1 = XrwCommand.NewCommandWidget (btnBox, "Cancel", hButton1Graphic, true, null, false);
					messageButton1.ExpandToMaxSiblingWidth = true; messageButton1.HorzTextAlign = 0.5f;
					messageButton1.ButtonRelease += this.HandleButton0Release;
					messageButton1.KeyPress += this.HandleButton0KeyPress;
					btnBox.AddChild (messageButton1);

					// Escape is bound at dialog level, so it works whichever button has focus.
					ICommand hProcessButton2Action1 = new RelayCommand (this.ProcessButton0Action);
					KeyGestureBinding hKeyBinding01 = new KeyGestureBinding
						(hProcessButton2Action1, null, null, Key.XK_Escape, ModifierKeys.None);
					this._inputReceiver.Add (hKeyBinding01);
					break;
				}	// switch (this._buttons)

			// Button 2.
			switch (this._buttons)
				{
				// In OKCancel and RetryCancel, slot 1 is Cancel and also takes Escape.
				case MessageBoxButton.OKCancel:
				case MessageBoxButton.RetryCancel:
					// Cancel.
					hButton2Graphic = XrwTheme.GetGraphic (this._surface.Display,
						this._surface.ScreenNumber, X11Graphic.StockIcon.DeleteTool);
					messageButton2 = XrwCommand.NewCommandWidget (btnBox, "Cancel", hButton2Graphic, true, null, false);
					messageButton2.ExpandToMaxSiblingWidth = true; messageButton2.HorzTextAlign = 0.5f;
					messageButton2.ButtonRelease += this.HandleButton1Release;
					messageButton2.KeyPress += this.HandleButton1KeyPress;
					btnBox.AddChild (messageButton2);

					ICommand hProcessButton2Action2 = new RelayCommand (this.ProcessButton1Action);
					KeyGestureBinding hKeyBinding11 = new KeyGestureBinding
						(hProcessButton2Action2, null, null, Key.XK_Escape, ModifierKeys.None);
					this._inputReceiver.Add (hKeyBinding11);
					break;

				case MessageBoxButton.YesNo:
				case MessageBoxButton.YesNoCancel:
					// No.
					hButton2Graphic = XrwTheme.GetGraphic (this._surface.Display,
						this._surface.ScreenNumber, X11Graphic.StockIcon.No);
					messageButton2 = XrwCommand.NewCommandWidget (btnBox, "No", hButton2Graphic, true, null, false);
					messageButton2.ExpandToMaxSiblingWidth = true; messageButton2.HorzTextAlign = 0.5f;
					messageButton2.ButtonRelease += this.HandleButton1Release;
					messageButton2.KeyPress += this.HandleButton1KeyPress;
					btnBox.AddChild (messageButton2);
					break;

				// In AbortRetryIgnore, slot 1 is Retry; in RetryCancel, Retry is in slot 3
				// instead.
				case MessageBoxButton.AbortRetryIgnore:
					// Retry.
					hButton2Graphic = XrwTheme.GetGraphic (this._surface.Display,
						this._surface.ScreenNumber, X11Graphic.StockIcon.Refresh);
					messageButton2 = XrwCommand.NewCommandWidget (btnBox, "Retry", hButton2Graphic, true, null, false);
					messageButton2.ExpandToMaxSiblingWidth = true; messageButton2.HorzTextAlign = 0.5f;
					messageButton2.ButtonRelease += this.HandleButton1Release;
					messageButton2.KeyPress += this.HandleButton1KeyPress;
					btnBox.AddChild (messageButton2);
					break;
				}	// switch (this._buttons)

			// Button 3.
			switch (this._buttons)
				{
				// Slot 3 is the rightmost button. Return and keypad Enter are bound to it only for
				// OK and OKCancel.
				case MessageBoxButton.OK:
				case MessageBoxButton.OKCancel:
					// OK.
					hButton3Graphic = XrwTheme.GetGraphic (this._surface.Display,
						this._surface.ScreenNumber, X11Graphic.StockIcon.Apply);
					messageButton3 = XrwCommand.NewCommandWidget (btnBox, "OK", hButton3Graphic, true, null, false);
					messageButton3.ExpandToMaxSiblingWidth = true; messageButton3.HorzTextAlign = 0.5f;
					messageButton3.ButtonRelease += this.HandleButton2Release;
					messageButton3.KeyPress += this.HandleButton2KeyPress;
					btnBox.AddChild (messageButton3);

					// Both keys share one command instance, so either key gives the same OK
					// result.
					ICommand hProcessButton2Action = new RelayCommand (this.ProcessButton2Action);
					KeyGestureBinding hKeyBinding21 = new KeyGestureBinding
						(hProcessButton2Action, null, null, Key.XK_Return, ModifierKeys.None);
					KeyGestureBinding hKeyBinding22 = new KeyGestureBinding
						(hProcessButton2Action, null, null, Key.XK_KP_Enter, ModifierKeys.None);
					this._inputReceiver.Add (hKeyBinding21);
					this._inputReceiver.Add (hKeyBinding22);
					break;

				case MessageBoxButton.YesNo:
				case MessageBoxButton.YesNoCancel:
					// Yes.
					hButton3Graphic = XrwTheme.GetGraphic (this._surface.Display,
						this._surface.ScreenNumber, X11Graphic.StockIcon.Yes);
					messageButton3 = XrwCommand.NewCommandWidget (btnBox, "Yes", hButton3Graphic, true, null, false);
					messageButton3.ExpandToMaxSiblingWidth = true; messageButton3.HorzTextAlign = 0.5f;
					messageButton3.ButtonRelease += this.HandleButton2Release;
					messageButton3.KeyPress += this.HandleButton2KeyPress;
					btnBox.AddChild (messageButton3);
					break;

				case MessageBoxButton.AbortRetryIgnore:
					// Abort.
					hButton3Graphic = XrwTheme.GetGraphic (this._surface.Display,
						this._surface.ScreenNumber, X11Graphic.StockIcon.Stop);
					messageButton3 = XrwCommand.NewCommandWidget (btnBox, "Abort", hButton3Graphic, true, null, false);
					messageButton3.ExpandToMaxSiblingWidth = true; messageButton3.HorzTextAlign = 0.5f;
					messageButton3.ButtonRelease += this.HandleButton2Release;
					messageButton3.KeyPress += this.HandleButton2KeyPress;
					btnBox.AddChild (messageButton3);
					break;

				case MessageBoxButton.RetryCancel:
					// Retry.
					hButton3Graphic = XrwTheme.GetGraphic (this._surface.Display,
						this._surface.ScreenNumber, X11Graphic.StockIcon.Refresh);
					messageButton3 = XrwCommand.NewCommandWidget (btnBox, "Retry", hButton3Graphic, true, null, false);
					messageButton3.ExpandToMaxSiblingWidth = true; messageButton3.HorzTextAlign = 0.5f;
					messageButton3.ButtonRelease += this.HandleButton2Release;
					messageButton3.KeyPress += this.HandleButton2KeyPress;
					btnBox.AddChild (messageButton3);
					break;
				}	// switch (this._buttons)

			//--------------------------------------------------------------------------------------
			// Assign the default window size.

			this._assignedSize.Set (mainBox.PreferredSize ());
			// Children are laid out against the size just taken from mainBox before the window
			// itself is resized.
			this.CalculateChildLayout (this.AssignedPosition, this.AssignedSize);
			
			// The dialog is placed at the origin; any later placement is left to the shell or
			// window manager.
			System.Drawing.Point position = new System.Drawing.Point (0, 0);
			this.MoveResize (position, this._assignedSize.ToSize ());

			// Window icon - this is derived from the assiciated application shell.
			// Failure to locate an icon is not critical.
			if (ApplicationShell != null && !string.IsNullOrEmpty (ApplicationShell.AppIconFilePath))
					 this.SetWmShellIcon (ApplicationShell.AppIconFilePath);
			else SimpleLog.LogLine (TraceEventType.Error,
				"XrwMessageBox::InitializeMessageBoxResources () Failed to determinre application shell!");

			// Title caption.
			X11lib.XSetWMName (this._surface.Display, this._surface.Drawable, this._title);
			
			// Done.
			this.Realize ();
			}	// End InitializeMessageBoxResources

		//--------------------------------------------------------------------------------------

		/// <summary>
		/// Method <c>Show</c> is a static method used to one off launch a message box widget.
		/// </summary>
		/// <param name="parent">
		/// The <c>parent</c> represents the application shell which will hold the message box widget.
		/// </param>
		/// <param name="message">
		/// The <c>message</c> is the text content of the message box.
		/// </param>
		/// <param name="title">
		/// The <c>text</c> is the title text caption of the message box.
		/// </param>
		/// <param name="buttons">
		/// The <c>buttons</c> specify which buttons to display for the user to interact with.
		/// </param>
		/// <param name="icon">
		/// The <c>icon</c> specifies the type of icon to display.
		/// </param>
		/// <returns>
		/// A enumerated constant is returned indicate which button was pressed.
		/// </returns>
		public static
		MessageBoxResult Show (XrwApplicationShell parent, string message, string title,
			MessageBoxButton buttons, MessageBoxImage icon)
			{
			// Position (0,0) and size (-1,-1) are passed by reference to the constructor, which
			// may overwrite them.
			System.Drawing.Point position = new System.Drawing.Point (System.Drawing.Point.Empty.X, System.Drawing.Point.Empty.Y);
			System.Drawing.Size size = new System.Drawing.Size (-1, -1);
			XrwMessageBox msgDlg = new XrwMessageBox (parent, ref position, ref size,
				message, title, buttons, icon);
			// This call blocks until the user makes a choice or the box is closed.
			return msgDlg.Run ();
			}	// End Show

		//--------------------------------------------------------------------------------------

		/// <summary>
		/// Method <c>Run</c> launches the message box.
		/// </summary>
		/// <returns>
		/// A <see cref="System.Windows.MessageBoxResult"/> value is returned indicating which
		/// button was pressed, or otherwise.
		/// </returns>
		public
		MessageBoxResult Run ()
			{
			// Registering as a transient shell ties the dialog to its application window.
			if (this.ApplicationShell != null)
				{
				this.ApplicationShell.AddTransientShell (this);
				}	// if (this.ApplicationShell != null)
			else SimpleLog.LogLine (TraceEventType.Error,
					"XrwMessageBox::InitializeMessageBoxResources () Failed to determinre application shell!");

			// Layout and realize are repeated here so that a box built but not shown by Show is
			// displayed too.
			this.CalculateChildLayout (this.AssignedPosition, this.AssignedSize);
			this.Realize ();

			while (this._result == MessageBoxResult.None) this.ApplicationShell.DoEvent ();
			return this._result;
			}	// End Run

		//--------------------------------------------------------------------------------------
		//	WIDGET OVERRIDES.
		//--------------------------------------------------------------------------------------

		/// <summary>
		/// Method <c>DefaultClose</c> assigns a cancel result, if no result has been set yet,
		/// and closes the message box.
		/// </summary>
		public override
		bool DefaultClose ()
			{
			// Closing through the window manager counts as Cancel, but a result a button has
			// already chosen is kept.
			if (this._result == MessageBoxResult.None) this._result = MessageBoxResult.Cancel;
			return base.DefaultClose ();
			}	// End DefaultClose

		//--------------------------------------------------------------------------------------
		//	EVENT CALLBACK OVERRIDES.
		//--------------------------------------------------------------------------------------

		/// <summary>
		/// Method <c>HandleDialogClose</c> receives the close notification of a message box
		/// widget shell, closes the message box and signals the end with the result.
		/// </summary>
		/// <param name="source">
		/// The <c>source</c> identifies the source of the event method invocation.
		/// </param>
		/// <param name="e">
		/// The <c>e</c> contains the event data.
		/// </param>
		private
		void HandleDialogClose (XrwRectObj source, XrwClientMessageEvent e)
			{
			// DefaultClose runs first so that _result holds its final value, at least Cancel,
			// before OnEnd reports it.
			this.DefaultClose ();
			e.Result = 1;
			this.OnEnd (this._result);
			}	// End HandleDialogClose

		//--------------------------------------------------------------------------------------

		private
		void HandleButton0KeyPress (XrwRectObj source, XrwKeyEvent e, IntPtr inputContext)
			{
			e.Result = 1;
			ProcessButton0Action (null);
			}	// End HandleButton0KeyPress

		private
		void HandleButton0Release (XrwRectObj source, XrwButtonEvent e)
			{
			// A release over a button that lacks focus is ignored, so a press started elsewhere
			// does not trigger it.
			if ((source is XrwCommand) && !(source as XrwCommand).Focused) return;

			e.Result = 1;
			ProcessButton0Action (null);
			}	// End HandleButton0Release

		/// <summary>
		/// The result starts at Cancel and is overridden per layout: Ignore for AbortRetryIgnore,
		/// Cancel for YesNoCancel.
		/// </summary>
		private
		void ProcessButton0Action (object o)
			{
			this._result = MessageBoxResult.Cancel;
			if (this._buttons == MessageBoxButton.AbortRetryIgnore) this._result = MessageBoxResult.Ignore;
			else if (this._buttons == MessageBoxButton.YesNoCancel) this._result = MessageBoxResult.Cancel;

			// The result is set before DefaultClose, so the Cancel fallback there does not replace
			// it.
			this.DefaultClose ();
			this.OnEnd (this._result);
			}	// End ProcessButton0Action
		
		//--------------------------------------------------------------------------------------
		private
		void HandleButton1KeyPress (XrwRectObj source, XrwKeyEvent e, IntPtr inputContext)
			{
			e.Result = 1;
			ProcessButton1Action (null);
			}	// End HandleButton1KeyPress

		private
		void HandleButton1Release (XrwRectObj source, XrwButtonEvent e)
			{
			if ((source is XrwCommand) && !(source as XrwCommand).Focused) return;

			e.Result = 1;
			ProcessButton1Action (null);
			}	// End HandleButton1Release

		/// <summary>
		/// The result starts at Cancel: Retry for AbortRetryIgnore, No for YesNo and YesNoCancel,
		/// Cancel for OKCancel and RetryCancel.
		/// </summary>
		private
		void ProcessButton1Action (object o)
			{
			this._result = MessageBoxResult.Cancel;
			if (this._buttons == MessageBoxButton.AbortRetryIgnore) this._result = MessageBoxResult.Retry;
			else if ((this._buttons == MessageBoxButton.YesNo) || (this._buttons == MessageBoxButton.YesNoCancel))
				this._result = MessageBoxResult.No;
			else if ((this._buttons == MessageBoxButton.OKCancel) || (this._buttons == MessageBoxButton.RetryCancel))
				this._result = MessageBoxResult.Cancel;

			this.DefaultClose ();
			this.OnEnd (this._result);
			}	// End ProcessButton1Action

		//--------------------------------------------------------------------------------------
		private
		void HandleButton2KeyPress (XrwRectObj source, XrwKeyEvent e, IntPtr inputContext)
			{
			e.Result = 1;
			ProcessButton2Action (null);
			}	// End HandleButton2KeyPress

		private
		void HandleButton2Release (XrwRectObj source, XrwButtonEvent e)
			{
			if ((source is XrwCommand) && !(source as XrwCommand).Focused) return;

			e.Result = 1;
			ProcessButton2Action (null);
			}	// End HandleButton2Release

		/// <summary>
		/// The result starts at OK: OK for OK and OKCancel, Yes for YesNo and YesNoCancel, Abort
		/// for AbortRetryIgnore, Retry for RetryCancel.
		/// </summary>
		private
		void ProcessButton2Action (object o)
			{
			this._result = MessageBoxResult.OK;
			if ((this._buttons == MessageBoxButton.OK) || (this._buttons == MessageBoxButton.OKCancel))
				this._result = MessageBoxResult.OK;

			else if ((this._buttons == MessageBoxButton.YesNo) || (this._buttons == MessageBoxButton.YesNoCancel))
				this._result = MessageBoxResult.Yes;

			else if (this._buttons == MessageBoxButton.AbortRetryIgnore)
				this._result = MessageBoxResult.Abort;

			else if (this._buttons == MessageBoxButton.RetryCancel) this._result = MessageBoxResult.Retry;

			// Setting _result to a value other than None ends the wait loop in Run on its next
			// pass.
			this.DefaultClose ();
			this.OnEnd (this._result);
			}	// End ProcessButton2Action
		}	// XrwMessageBox
	}	// Xrw

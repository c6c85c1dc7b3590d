using System;
using System.Diagnostics;
using System.Linq;
using System.Drawing;
using X11;
using Xrw.Utils;
using Key = X11.X11lib.XKeySym;

namespace Xrw
	{
	/// <summary>
	/// Class <c>XrwMenuButton</c> defines the derived type of a <see cref="Xrw.XrwCommand"/>
	/// widget, which will pop a menu up when the button is pressed. The menu is created
	/// together with the widget and is accessible through the <c>Menu</c> property.
	/// </summary>
	public partial class XrwMenuButton : XrwCommand
		{
		//--------------------------------------------------------------------------------------

		/// <summary>
		/// Method <c>NewMenuButtonWidget</c> creates a new <c>XrwMenuButton</c> widget.
		/// </summary>
		/// <param name="parent">
		/// The <c>parent</c> is the widget for which the <c>XrwMenuButton</c> is a child.
		/// </param>
		/// <param name="label">
		/// The <c>label</c> optional text string used as a mnemonic for the widget.
		/// </param>
		/// <param name="leftBitmap">
		/// An optional graphic which will be displayed on the left side of the widget.
		/// </param>
		/// <param name="leftShared">
		/// Specify <c>true</c> if the assigned left graphic is a shared/static graphic.
		/// </param>
		/// <param name="rightBitmap">
		/// An optional graphic which will be displayed on the right side of the widget.
		/// </param>
		/// <param name="rightShared">
		/// Specify <c>true</c> if the assigned right graphic is a shared/static graphic.
		/// </param>
		/// <returns>
		/// If successful, a reference to the new <c>XrwMenuButton</c> is returned.
		/// </returns>
		public static XrwMenuButton NewMenuButtonWidget (XrwCore parent, string label,
			X11Graphic leftBitmap, bool leftShared, X11Graphic rightBitmap, bool rightShared)
			{
			// Position (0,0) and size (-1,-1) are passed by reference to the constructor, which
			// may overwrite them.
			Point position = new Point (Point.Empty.X, Point.Empty.Y);
			Size size = new Size (-1, -1);

			XrwMenuButton result = new XrwMenuButton (parent, true, ref position, ref size,
				label, leftBitmap,  leftShared, rightBitmap, rightShared);
			
			// The drop-down position is only an initial value; HandleClickDefault moves and
			// resizes the menu to sit below the button before every display.
			Point dropDownPosition = new Point (20, 20);
			Size dropDownSize = new Size (-1, -1);
			// The menu is created as a child of the button's parent, not of the button, so
			// disposing the button must dispose the menu explicitly.
			result._dropdown = XrwSimpleMenu.NewSimpleMenu (parent, ref dropDownPosition, ref dropDownSize);
			result.Enter += new EnterDelegate (result.HandleEnterDefault);
			result.Leave += new LeaveDelegate (result.HandleLeaveDefault);
			// Pressing runs the execute action directly, which raises Clicked, so the menu opens
			// on press rather than on release.
			result.ButtonPress += new ButtonPressDelegate (result.HandleButtonPressDefault);
			result.ButtonRelease += new ButtonReleaseDelegate (result.HandleButtonReleaseDefault);
			result.Clicked += new ClickedDelegate (result.HandleClickDefault);
			// The default command shares its action and can-execute test with the press handler,
			// so both paths open the menu the same way.
			result._execute_CommandDefault = new RelayCommand (result.MenuButton_Execute_ActionDefault,
				result.MenuButton_Execute_CanActionDefault);

			return result;

			}	// End NewMenuButtonWidget

		//--------------------------------------------------------------------------------------

		/// <summary>
		/// Method <c>Dispose</c> is called when a client application has finished with the
		/// current widget and wishes to release all resources assigned to the widget.
		/// </summary>
		public
		override void Dispose ()
			{
			SimpleLog.LogLine (TraceEventType.Verbose, "XrwMenuButton::Dispose ()");
			DisposeByParent (true);
			GC.SuppressFinalize (this);
			}	// End Dispose

		/// <summary>
		/// Method <c>DisposeByParent</c> delete all resources allocated to the item, however
		/// it does not invoke the garbage collection finalizer if the object is attached to
		/// a parent, child hierarchy and the parent was explicitly disposed.
		/// </summary>
		/// <param name="disposing">
		/// Specify <c>true</c> if and only if the <c>Dispose</c> method was directly called,
		/// or <c>false</c> if the method was called by the garbage collector finalizer.
		/// </param>
		protected
		override void DisposeByParent (bool disposing)
			{
			// The guard makes repeated Dispose calls a no-op once _disposed is set.
			if (!this._disposed)
				{
				// Destroy the drop down popup.
				if (disposing)
					{
					if (_dropdown != null)
						{
						// The popup is unrealized before disposal so its window is withdrawn
						// first.
						if (_dropdown.IsRealized) _dropdown.Unrealize ();
						_dropdown.Dispose (); _dropdown = null;
						}	// if (this._dropdown != null)
					}	// if (disposing)

				// Destroy own elements.
				// NONE.

				base.DisposeByParent (true);
				// Set only after the base cleanup has run, so a failure in the base leaves the
				// object marked as not disposed.
				_disposed = true;
				}	// if (!this._disposed)
			}	// End DisposeByParent

		//--------------------------------------------------------------------------------------

		/// <summary>
		/// Property <c>Menu</c> returns a reference to the <see cref="XrwSimpleMenu"/>
		/// which is used by the widget.
		/// </summary>
		public
		XrwSimpleMenu Menu
			{ get { return this._dropdown; }
			}	// End Menu

		//--------------------------------------------------------------------------------------

		protected
		void HandleClickDefault (XrwRectObj source)
			{
			// The menu is shown by default; only a close that happened within 150 ms suppresses
			// it.
			bool show = true;
			if (_dropdown != null)
				{
				// If there was a deliberate choice from the menu using the mouse, the popup
				// being used by the MenuButton will have disappeard. The subsequent 'Clicked'
				// signal sent is emitted to allow the menu button to go into a 'non-pressed'
				// state when it ceases to use the popup menu, but we do not want to show the
				// menu at this stage. Very quick mouse clicks of short duration should get
				// ignored - knowing that <Solicit events> poll the X11 server (30 times a
				// second appears to be the mechanism used), a duration of 150 milliseconds is
				// far more than sufficient to Solicit the event with which to send the 'Clicked'
				// signal, unless the user is holding the mouse down (unrealistic human).
				DateTime now = DateTime.Now;
				// Milliseconds since the start of the month, built from day-of-month and time of
				// day. For example, day 2 at 01:00:00.250 gives 250 + 3600000 + 2 × 86400000 =
				// 176400250. The value falls back at month rollover or if the clock is set back;
				// the unsigned subtraction below then wraps to a large number, so the menu is
				// shown.
				ulong time = (ulong) (now.Millisecond + now.Second * 1000 +
					now.Minute * 60000 + now.Hour * 3600000) + (ulong) now.Day * 86400000;
				// Within 150 ms of the popup closing, this click only releases the button and does
				// not reopen the menu.
				if ((time - _dropdown.UnrealizeTimeStamp) < 150) show = false;
				}	// if (_dropdown != null)

			if ((_dropdown != null) && (show != false))
				{
				// The popup is placed just below the button by adding the button's own height to
				// the preferred popup position.
				Point position = this.PreferredPopupPosition ();
				position.Y += this._assignedSize.Height;
				Size size = _dropdown.PreferredSize ();
				// Children are laid out at the menu's local origin with its preferred size before
				// the window is moved and shown.
				_dropdown.CalculateChildLayout (new Point (0, 0), size);
				_dropdown.MoveResize (position, size);
				_dropdown.Realize ();
				}	// if ((this._dropdown != null) && (show != false))


			// Sanity check.
			else if (_dropdown == null) SimpleLog.LogLine (TraceEventType.Error,
				"XrwMenuButton::HandleButtonPress () No menu registered.");
			}	// End HandleClickDefault

		//--------------------------------------------------------------------------------------

		protected
		void HandleButtonPressDefault (XrwRectObj source, XrwButtonEvent e)
			{
			// An insensitive button neither enters the pressed state nor opens its menu, but it is
			// still redrawn.
			if (this._sensitive)
				{
				this._pressed = true;
				if (this.MenuButton_Execute_CanActionDefault (null)) this.MenuButton_Execute_ActionDefault (null);
				}	// if (this._sensitive)

			this.InvokeRedraw ();
			// Setting Result to 1 marks the event as handled.
			e.Result = 1;
			}	// End HandleButtonPress

		//--------------------------------------------------------------------------------------

		protected
		void HandleButtonReleaseDefault (XrwRectObj source, XrwButtonEvent e)
			{
			// Only a sensitive button could have been set pressed, so only a sensitive button
			// clears the flag.
			if (this._sensitive) this._pressed = false;
			this.InvokeRedraw ();
			e.Result = 1;
			}	// End HandleButtonRelease

		//--------------------------------------------------------------------------------------
		//	INTERNAL METHODS.
		//--------------------------------------------------------------------------------------

		protected
		void MenuButton_Execute_ActionDefault (object o)
			{
			// Raising Clicked leads to HandleClickDefault, which shows or suppresses the menu.
			this.OnClicked ();
			}	// End MenuButton_Execute_ActionDefault

		/// <summary>
		/// The action is allowed only when the button is both realized and sensitive.
		/// </summary>
		protected
		bool MenuButton_Execute_CanActionDefault (object o)
			{
			if (this.IsRealized && this.Sensitive) return true; else return false;
			}	// End MenuButton_Execute_CanActionDefault

		}	// XrwMenuButton
	}	// Xrw

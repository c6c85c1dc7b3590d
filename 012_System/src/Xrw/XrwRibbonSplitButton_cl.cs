/*
 * Implements a ribbon button with a dropdown menu. The factory validates the bitmaps and returns
 * null on failure, otherwise it builds the button, attaches an XrwSimpleMenu and wires a press
 * handler. On press, the menu is laid out and realized just below the button, unless it was
 * unrealized less than 150 ms earlier. Redraw paints the button according to its size mode and
 * marks a separate 12 px dropdown area with a separator line and a down arrow. Disposal unrealizes
 * and disposes the menu.
 */
using System;
using System.Diagnostics;

using System.Diagnostics.CodeAnalysis;

using System.Drawing;

using X11;
namespace Xrw
{
	public partial class XrwRibbonSplitButton : XrwRibbonButton, XrwIHasDropdown {
		#region Initialize
		protected virtual void InitializeRibbonSplitButtonRessources ()
		{
		}
		/// <summary>
		/// The menu is created with this button's Parent as its parent. Its initial position and
		/// size are replaced by MoveResize each time it is popped up in HandleButtonPressDefault.
		/// </summary>
		private void CreateMenu ()
		{
			Point position = new Point (20, 20);
			Size size = new Size (-1, -1);
			_dropdown = XrwSimpleMenu.NewSimpleMenu (Parent, ref position, ref size);
		}
		/// <summary>
		/// The small bitmap is mandatory and must be 16x16. The large bitmap is optional but, when
		/// given, must be LARGE_BITMAP_SIZE square. Any failure logs an error and returns null, so
		/// callers must check the result. The menu is created before the handler is registered, so
		/// the handler always finds it.
		/// </summary>
		public static XrwRibbonSplitButton NewRibbonSplitButton (XrwCore parent, String text, X11Graphic largeBitmap, Boolean largeShared, X11Graphic smallBitmap, Boolean smallShared)
		{
			if (smallBitmap == null) {
				SimpleLog.LogLine (TraceEventType.Error, typeof (XrwRibbonSplitButton).Name + "::NewXrwRibbonSplitButton() Paramerter \'smallBitmap\' null.");
				return null;
			}
			if (smallBitmap.Width != 16 || smallBitmap.Height != 16) {
				SimpleLog.LogLine (TraceEventType.Error, typeof (XrwRibbonSplitButton).Name + "::NewXrwRibbonSplitButton() Paramerter \'smallBitmap\' not of size 16x16.");
				return null;
			}
			if (largeBitmap != null) {
				if (largeBitmap.Width != LARGE_BITMAP_SIZE || largeBitmap.Height != LARGE_BITMAP_SIZE) {
					SimpleLog.LogLine (TraceEventType.Error, typeof (XrwRibbonSplitButton).Name + "::NewXrwRibbonSplitButton() Paramerter \'bigBitmap\' not of size {0}x{1}.", LARGE_BITMAP_SIZE, LARGE_BITMAP_SIZE);
					return null;
				}
			}
			Point position = new Point (0, 0);
			Size size = new Size (-1, -1);
			XrwRibbonSplitButton newInstance = new XrwRibbonSplitButton (parent, false, ref position, ref size, text, largeBitmap, largeShared, smallBitmap, smallShared);
			newInstance.CreateMenu ();
			RegisterDefaultEvents (newInstance);
			return newInstance;
		}
		/// <summary>
		/// Only a press handler is wired, so the menu opens on press rather than on release.
		/// </summary>
		protected static void RegisterDefaultEvents (XrwRibbonSplitButton r)
		{
			r.ButtonPress += r.HandleButtonPressDefault;
		}
		#endregion

		#region IDisposable
		public override void Dispose ()
		{
			SimpleLog.LogLine (TraceEventType.Verbose, this.GetType().Name + "::Dispose ()");
			DisposeByParent (true);
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// A realized menu is unrealized before it is disposed, then the reference is dropped and
		/// the text styles are cleared before the base cleanup runs.
		/// </summary>
		protected override void DisposeByParent (bool disposing)
		{
			if (this._disposed == false)
			{
				if (disposing)
				{
					//DROPDOWN
					if (_dropdown != null) { //PopupMenu has no StandAlone 'Destroy'.
						if (_dropdown.IsRealized) {
							_dropdown.Unrealize();
						}
						_dropdown.Dispose();
						_dropdown = null; //PopupMenu has no StandAlone 'Destroy'.
					}
					//STYLES
					_styles.Clear ();
				}
				base.DisposeByParent (true);
				this._disposed = true;
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// This property and Menu return the same menu instance, exposed under two different types.
		/// </summary>
		public XrwOverrideShell DropDownBase {
			get {
				return _dropdown;
			}
		}
		public XrwSimpleMenu Menu {
			get {
				return _dropdown;
			}
		}
		#endregion
		#region XrwSimple
		/// <summary>
		/// The dropdown area is a 12 px strip along the bottom in Large mode and along the right
		/// edge in Medium mode. Small mode draws no indicator.
		/// </summary>
		protected override void Redraw (X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper)
		{
			if (_assignedSize.Width < 1 || _assignedSize.Height < 1) {
				return;
			}
			//the size fopr the Dropdownindicator
			Int32 dropdownIndicatorSize = 12;
			//Background
			if (Focused == true) {
				// In Large mode the focus background is painted in two pieces. For example, with a
				// clip height of 66, the body covers the first 54 rows and the strip covers the 12
				// rows starting at Y + 54.
				if (_currentSizeMode == RibbonPanelSizePolicy.Large) {
					// Sonderbehandlung
					Rectangle buttonRectangle = paintEventArgs.ClipRectangle;
					buttonRectangle.Height -= dropdownIndicatorSize;
					DrawBackground (paintEventArgs.Graphics, buttonRectangle, TFrameTypeExt.None, 0, 0, FocusedBackgroundBrush);
					buttonRectangle.Y += paintEventArgs.ClipRectangle.Height - dropdownIndicatorSize;
					buttonRectangle.Height = dropdownIndicatorSize;
					DrawBackground (paintEventArgs.Graphics, buttonRectangle, TFrameTypeExt.None, 0, 0, FocusedBackgroundBrush);
				} else {
					DrawBackground (paintEventArgs.Graphics, paintEventArgs.ClipRectangle, TFrameTypeExt.None, 0, 0, FocusedBackgroundBrush);
				}
			}
			// The large bitmap is centered horizontally within the preferred width, 2 px below the
			// top. The label goes in the area below it, starting LARGE_BITMAP_SIZE + 4 px down,
			// centered horizontally and aligned to the top.
			if (_currentSizeMode == RibbonPanelSizePolicy.Large) {
				Size preferredsize = PreferredSize (System.Windows.SizeExtension.NanSize());
				Int32 spacing = 2;
				if (_largeBitmap != null) {
					Int32 distance = (preferredsize.Width - _largeBitmap.Width) / 2;
					_largeBitmap.Draw (this._surface.Drawable, _gc, this._assignedPosition.X + distance, this._assignedPosition.Y + spacing);
				}
				Rectangle rect = new Rectangle(_assignedPosition.X, _assignedPosition.Y + LARGE_BITMAP_SIZE + spacing * 2, preferredsize.Width, _assignedSize.Height - LARGE_BITMAP_SIZE - spacing * 2);
				paintEventArgs.Graphics.Surface.SetForeground (_gc, TextColor);
				DrawTextLines (paintEventArgs.Graphics.Surface, _gc, _styles, false, _label, rect, 0.5f, 0f);
				
			} else if (_currentSizeMode == RibbonPanelSizePolicy.Medium) {
				// The small bitmap is vertically centered in a ROW_HEIGHT row. The label starts
				// ROW_HEIGHT + 2 px to the right, is 81 px wide, and is vertically centered.
				Int32 spacing = 2;
				if (_smallBitmap != null) {
					Int32 distance = (ROW_HEIGHT - _smallBitmap.Height) / 2;
					_smallBitmap.Draw (paintEventArgs.Graphics.Surface.Drawable, paintEventArgs.Graphics.GC, this._assignedPosition.X + spacing, this._assignedPosition.Y + distance);
				}
				Rectangle rect = new Rectangle(_assignedPosition.X + ROW_HEIGHT + spacing, _assignedPosition.Y, 83 - spacing, ROW_HEIGHT);
				paintEventArgs.Graphics.Surface.SetForeground (paintEventArgs.Graphics.GC, TextColor);
				DrawTextLineCliped (paintEventArgs.Graphics.Surface, paintEventArgs.Graphics.GC, _styles, false, _label, 0, rect, 0, 0.5f, false);

			} else if (_currentSizeMode == RibbonPanelSizePolicy.Small) {
				// Small mode shows only the icon, offset by SPACING; the factory guarantees that
				// the small bitmap is not null.
				_smallBitmap.Draw (paintEventArgs.Graphics.Surface.Drawable, paintEventArgs.Graphics.GC, this._assignedPosition.X + SPACING, this._assignedPosition.Y + SPACING);
			}
			// The separator sits one pixel above the strip. For example, with clip Y = 10 and
			// height 66, the line is at y = 63 and the arrow strip spans y = 64 to 75.
			if (_currentSizeMode == RibbonPanelSizePolicy.Large) {
				paintEventArgs.Graphics.Surface.DrawLine (paintEventArgs.Graphics.GC, paintEventArgs.ClipRectangle.X, paintEventArgs.ClipRectangle.Y + paintEventArgs.ClipRectangle.Height - dropdownIndicatorSize - 1, paintEventArgs.ClipRectangle.X + paintEventArgs.ClipRectangle.Width, paintEventArgs.ClipRectangle.Y + paintEventArgs.ClipRectangle.Height - dropdownIndicatorSize - 1, InactiveTextColor);
				Rectangle dropdownBoundings = paintEventArgs.ClipRectangle;
				dropdownBoundings.Y += dropdownBoundings.Height - dropdownIndicatorSize;
				dropdownBoundings.Height = dropdownIndicatorSize;

				paintEventArgs.Graphics.Surface.SetForeground (paintEventArgs.Graphics.GC, this.TextColor);
				DrawArrow (paintEventArgs.Graphics.Surface, paintEventArgs.Graphics.GC, dropdownBoundings, TArrowOrientation.Down);
				
			} else if (_currentSizeMode == RibbonPanelSizePolicy.Medium) {
				// The vertical separator is placed at X + Width - 13, and the arrow is centered in
				// the 12 px column to its right.
				paintEventArgs.Graphics.Surface.DrawLine (paintEventArgs.Graphics.GC, paintEventArgs.ClipRectangle.X + paintEventArgs.ClipRectangle.Width - dropdownIndicatorSize - 1, paintEventArgs.ClipRectangle.Y, paintEventArgs.ClipRectangle.X + paintEventArgs.ClipRectangle.Width - dropdownIndicatorSize - 1, paintEventArgs.ClipRectangle.Y + paintEventArgs.ClipRectangle.Height, InactiveTextColor);
				Rectangle dropdownBoundings = paintEventArgs.ClipRectangle;
				dropdownBoundings.X += dropdownBoundings.Width - dropdownIndicatorSize;
				dropdownBoundings.Width = dropdownIndicatorSize;

				paintEventArgs.Graphics.Surface.SetForeground (paintEventArgs.Graphics.GC, this.TextColor);
				DrawArrow (paintEventArgs.Graphics.Surface, paintEventArgs.Graphics.GC, dropdownBoundings, TArrowOrientation.Down);
			}
		}
		#endregion
		
		#region handle events
		/// <summary>
		/// Builds a millisecond count from the day of the month down to the millisecond and
		/// compares it with the menu's UnrealizeTimeStamp. A press within 150 ms of the menu
		/// closing is treated as coming from the click that closed it, so the menu is not reopened.
		/// </summary>
		private void HandleButtonPressDefault (XrwRectObj source, XrwButtonEvent e)
		{
			/// the timestamps are there to enable the case, in which the Button-Press-Event is fired because of a Button release event of the menu.
			Boolean callDropdown = true;
			if (_dropdown != null) {
				/// there are B-E-P and B-E-R events generated for X11 events.
				/// The menu generates a B-E-W for popups. Xrw calculates out of this a Unrealize event.
				/// The menu generates a B-E-P, B-E-R peer event for menu-items being selected.
				/// same for Combobox class.
				/// X11 generates B-E-P and B-E-R events.

				DateTime t = DateTime.Now;
				UInt64 currentTime = (UInt64)(t.Millisecond + t.Second * 1000 + t.Minute * 60000 + t.Hour * 3600000) + ((UInt64)t.Day * 86400000ul);
				if ((currentTime - _dropdown.UnrealizeTimeStamp) < 150) {
					callDropdown = false;
				}
			}
			// The menu is placed 3 px below the button's bottom edge. Its layout is computed at
			// the origin, then it is moved and sized, and only after that realized, so it appears
			// with its final geometry.
			if (_dropdown != null && callDropdown == true) {
				//position
				Point assignedPos1 = this.PreferredPopupPosition(); //relative to root window.
				//calculate Position
				assignedPos1.Y += _assignedSize.Height + 3;
				Size availableSize1 = _dropdown.PreferredSize (System.Windows.SizeExtension.NanSize()); //relative to desktop
				
				//confirm this child
				_dropdown.CalculateChildLayout (new Point(0, 0), availableSize1);

				//set position
				_dropdown.MoveResize (assignedPos1, availableSize1);
				
				//realize
				_dropdown.Realize ();
			} else if (_dropdown == null) {
				// Without a menu, a press only logs a warning. The event is still marked Finished
				// in every case.
				SimpleLog.LogLine (TraceEventType.Warning, this.GetType().Name + "::HandleButtonPress () No menu registered.");
			}
			e.Result = XrwResultType.Finished;
		}
		#endregion
	}
}

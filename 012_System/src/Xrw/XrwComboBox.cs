/*
 * Implements a drop-down selector: the closed widget draws the currently selected entry of an
 * XrwSpinMenu, or its own label, next to a down arrow. InitializeComboBoxRessources creates that
 * spin menu on the application shell and wires the enter, leave and press handlers, so it must run
 * before Selection, sizing or drawing, which all read _dropdown. A button press marks the selected
 * item, places the popup so the selected item lies over the combo, scrolls its visibility window
 * to keep it on screen, and realizes it. Releasing an item stores its index in _selection and
 * redraws, and RedrawContent then copies that item's bitmaps, margins and text.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

using X11;

using X = X11.X11lib;


namespace Xrw
{
	public partial class XrwComboBox : XrwLabelBase
	{
		/// <summary>
		/// Applies the interactive frame and colour theme, then creates the dropdown with its
		/// child-added hook before any items exist, so every item added later passes through
		/// HandleChildAddedDefault.
		/// </summary>
		private void InitializeComboBoxRessources ()
		{
			// basic configuration:
			_frameWidth		= XrwTheme.InteractiveFrameWidth;
			_frameType		= XrwTheme.InteractiveFrameType;
			
			_backgroundColorLight		= AllocateClosestColor (XrwTheme.InteractiveBackgroundColorLight);
			_backgroundColorMedium		= AllocateClosestColor (XrwTheme.InteractiveBackgroundColorMedium);
			_backgroundColorDark		= AllocateClosestColor (XrwTheme.InteractiveBackgroundColorDark);
			_focusedBackgroundColorLight	= AllocateClosestColor (XrwTheme.InteractiveFocusedBackgroundColorLight);
			_focusedBackgroundColorMedium	= AllocateClosestColor (XrwTheme.InteractiveFocusedBackgroundColorMedium);
			_focusedBackgroundColorDark		= AllocateClosestColor (XrwTheme.InteractiveFocusedBackgroundColorDark);
			
			_delimiterColorLight			= AllocateClosestColor (XrwTheme.InverseTextColor);
			_delimiterColorDark				= AllocateClosestColor (XrwTheme.TextColor);
			
			System.Drawing.Point	mp = new System.Drawing.Point (20, 20);
			System.Drawing.Size	ms = new System.Drawing.Size (-1, -1);
			// The dropdown is attached to the application shell rather than to this widget's
			// parent.
			_dropdown = XrwSpinMenu.NewSpinMenu (_parent.ApplicationShell, ref mp, ref ms);
			_dropdown.ChildAdded += new ChildAddedDelegate (HandleChildAddedDefault);
			this.Enter += new EnterDelegate (HandleEnterDefault);
			this.Leave += new LeaveDelegate (HandleLeaveDefault);
			this.ButtonPress += new ButtonPressDelegate (HandleButtonPressDefault);
		}
		
		/// <summary>
		/// Creates a combo at position (0,0) whose label is "?"; RedrawContent shows that label
		/// whenever _selection does not point at an XrwSme item.
		/// </summary>
		public static XrwComboBox NewComboBoxWidget (XrwCore parent)
		{
			System.Drawing.Point p = new System.Drawing.Point (0, 0);
			System.Drawing.Size s = new System.Drawing.Size (-1, -1);
			
			return new XrwComboBox (parent, true, ref p, ref s, "?");
		}
		
		public override void Dispose ()
		{
			if (XrwApplicationSettings.VERBOSE_OUTPUT_TO_CONSOLE) System.Console.WriteLine ("VERBOSE: XrwComboBox::Dispose ()");
			DisposeByParent (true);
			System.GC.SuppressFinalize (this);
		}

		/// <summary>
		/// _disposed makes this run once. The dropdown is unrealized before it is disposed, and the
		/// field is nulled so RequiredSize takes its no-dropdown branch afterwards.
		/// </summary>
		protected override void DisposeByParent (bool disposing)
		{
			if (!_disposed) {
				if (disposing) {
					// Free other state (managed objects).
					if (_dropdown != null) {
						if (_dropdown.IsRealized) {
							_dropdown.Unrealize ();
						}
						
						_dropdown.Dispose ();
						_dropdown = null;
					}
				}
				
				base.DisposeByParent (true);
				
				_disposed = true;
			}
		}

		
		public int LeftMargin {
			get {
				return _leftMargin;
			}
			set {
				_leftMargin = value;
			}
		}
		public int RightMargin {
			get {
				return _rightMargin;
			}
			set {
				_rightMargin = value;
			}
		}
		public X11.TColor	FocusedBackgroundColorLight {
			get {
				return _focusedBackgroundColorLight;
			}
			set {
				_focusedBackgroundColorLight = value;
			}
		}
		public X11.TColor	FocusedBackgroundColorMedium {
			get {
				return _focusedBackgroundColorMedium;
			}
			set {
				_focusedBackgroundColorMedium = value;
			}
		}
		public X11.TColor	FocusedBackgroundColorDark {
			get {
				return _focusedBackgroundColorDark;
			}
			set {
				_focusedBackgroundColorDark = value;
			}
		}
		public X11.TColor	DelimiterColorLight {
			get {
				return _delimiterColorLight;
			}
			set {
				_delimiterColorLight = value;
			}
		}
		public X11.TColor	DelimiterColorDark {
			get {
				return _delimiterColorDark;
			}
			set {
				_delimiterColorDark = value;
			}
		}
		/// <summary>
		/// Tracks pointer crossing only: HandleEnterDefault sets it and HandleLeaveDefault clears
		/// it.
		/// </summary>
		public bool Focused {
			get {
				return _focused;
			}
		}
		/// <summary>
		/// Assigning the current value skips the redraw; a change makes Redraw swap the frame
		/// style.
		/// </summary>
		public bool Pressed {
			get {
				return _pressed;
			}
			set {
				if (value != _pressed) {
					_pressed = value;
					Redraw ();
				}
			}
		}
		public XrwSpinMenu Dropdown {
			get {
				return _dropdown;
			}
		}
		/// <summary>
		/// Clamps into 0..item count-1: with 5 items, 7 becomes 4 and -3 becomes 0; with no items
		/// the result is -1. HandleChildButtonRelease writes _selection directly and bypasses this
		/// clamp.
		/// </summary>
		public int Selection {
			get {
				return _selection;
			}
			set {
				if (value != _selection) {
					_selection = Math.Min (Math.Max (0, value), _dropdown.ChildCountWithoutNavigarors - 1);
					Redraw ();
				}
			}
		}
		

		/// <summary>
		/// Reserves a 16x16 text area plus margins, gap, arrow, border and frame.
		/// </summary>
		public override System.Drawing.Size MinimumSize ()
		{
			return RequiredSize (16, 16);
		}
		
		/// <summary>
		/// The measured label size is used as the text minimum, but never less than 16 in either
		/// direction.
		/// </summary>
		public override System.Drawing.Size PreferredSize (System.Windows.Size availableSize)
		{
			X11.TSize	labelSize = MeasureLabel ();
			return RequiredSize (Math.Max (16, labelSize.Width), Math.Max (16, labelSize.Height));
		}
		
		/// <summary>
		/// Width is left margin + text + 4-pixel gap + 16-pixel arrow + right margin; e.g. margins
		/// 2 and 2 with 16 text give 40, and border 1 with frame 2 add 6 for 46. When items exist,
		/// the widest item and the tallest single item win instead of the label text.
		/// </summary>
		private X11.TSize RequiredSize (int minTextWidth, int minTextHeight)
		{
			X11.TSize	labelSize = new X11.TSize (_leftMargin + minTextWidth + 4 + 16 + _rightMargin, minTextHeight);
			if (_dropdown != null  &&  _dropdown.ChildCountWithoutNavigarors > 0) {
				System.Windows.Size	t = new System.Windows.Size (-1, -1);
				// PreferredSize widens t to the largest item width and height; only t.Height is
				// used, so the combo is as tall as its tallest entry, not the whole list.
				X11.TSize	dropdownSize = (System.Drawing.Size)_dropdown.PreferredSize (ref t);
				labelSize.Width = Math.Max (labelSize.Width, dropdownSize.Width);
				labelSize.Height = Math.Max (labelSize.Height, (int)t.Height);
			} else {
				X11.TSize	textLinesSize = MeasureLabel ();
				labelSize.Width = Math.Max (labelSize.Width, _leftMargin + textLinesSize.Width + 4 + 16 + _rightMargin);
				labelSize.Height = Math.Max (labelSize.Height, textLinesSize.Height);
			}
			labelSize.Add (_borderWidth * 2 + _frameWidth * 2, _borderWidth * 2 + _frameWidth * 2);
			return labelSize;
		}
		
		
		protected void HandleEnterDefault (XrwRectObj source, XrwCrossingEvent e)
		{
			_focused = true;
			InvokeRedraw ();
			e.Result = 1;
		}
		
		protected void HandleLeaveDefault (XrwRectObj source, XrwCrossingEvent e)
		{
			_focused = false;
			InvokeRedraw ();
			e.Result = 1;
		}
		
		/// <summary>
		/// Opens the dropdown unless it was closed within the last 150 ms. It marks the selected
		/// item, positions and clips the popup against the screen top and bottom by moving the spin
		/// menu's visibility window, realizes it, and focuses the item under the press point.
		/// </summary>
		protected void HandleButtonPressDefault (XrwRectObj source, XrwButtonEvent e)
		{
			int			dropdownOffset = 0;
			bool	toggleDropdown = true;
			if (_dropdown != null) {
				DateTime	now = DateTime.Now;
				// Adds the time of day and the day of month into one millisecond count for
				// comparison with UnrealizeTimeStamp; a press arriving less than 150 ms after the
				// popup was unrealized leaves it closed.
				ulong	milliseconds = (ulong) (now.Millisecond + now.Second * 1000 + now.Minute * 60000 + now.Hour * 3600000) + ((ulong) now.Day * 86400000);
				if (milliseconds - _dropdown.UnrealizeTimeStamp < 150) {	// within 150ms
					toggleDropdown = false;
				}
			}
			
			if (_dropdown != null  &&  toggleDropdown != false) {
				// prepare menu items
				ReadOnlyCollection<XrwCore>	children = _dropdown.Children.Select (c => c.Unwrap ().AsRealizable).ToList ().AsReadOnly ();
				for (int i = 0;  i < children.Count;  i++) {
					XrwSme	menuItem = children [i] as XrwSme;
					if (menuItem != null  &&  i == _selection) {
						menuItem.Selected = true;
					} else if (menuItem != null) {
						menuItem.Selected = false;
					}
				}
				
				// calculate dropdown position and size
				X11.TPoint	dropdownPosition = PreferredPopupPosition ();
				// Keeps the popup's unshifted Y so the hit test at the end can map the press into
				// popup coordinates.
				dropdownOffset = dropdownPosition.Y;
				X11.TSize	dropdownSize = _dropdown.PreferredSize ();
				X11.TSize	gadgetSize = AssignedSize;
				// The popup takes the combo's width; the first layout covers every item, with
				// window 0..Count-1.
				dropdownSize.Width = gadgetSize.Width;
				_dropdown.VisibilityStartOffset = 0;
				_dropdown.VisibilityEndOffset = children.Count - 1;
				_dropdown.CalculateChildLayout (dropdownPosition, dropdownSize);
				
				// Lifts the popup by the heights of the items before the selection, so the
				// selected item sits over the combo: with selection 2 and 20-pixel items, Y drops
				// by 40.
				if (_selection > 0  &&  _selection < children.Count) {
					for (int i = 0;  i < _selection  &&  i < children.Count;  i++) {
						dropdownPosition.Y -= children [i].AssignedSize.Height;
					}
				}
				_dropdown.VisibilityStartOffset = 0;
				
				// When the top ends up above 5 pixels, the window start advances past leading
				// items, moving Y down and shrinking the height by each one while the first two
				// items plus the current one still fit. Afterwards the popup grows upward by one
				// row (addHeight) and by two rows plus spacing (startHeight) for the navigators.
				if (dropdownPosition.Y < 5  &&  children.Count > 1) {
					int		addHeight = children [0].AssignedSize.Height + _dropdown.VertSpacing;
					int		startHeight = children [0].AssignedSize.Height + children [1].AssignedSize.Height + _dropdown.VertSpacing * 2;
					for (int i = 0;  i < _selection  &&  i < children.Count - 1;  i++) {
						if (dropdownPosition.Y < 5 + addHeight) {
							if (dropdownSize.Height >= startHeight + children [i].AssignedSize.Height) {
								dropdownPosition.Y += children [i].AssignedSize.Height;
								dropdownSize.Height -= children [i].AssignedSize.Height;
								_dropdown.VisibilityStartOffset = i + 1;
							} else {
								break;
							}
						} else {
							break;
						}
					}
					dropdownPosition.Y -= addHeight;
					dropdownSize.Height += startHeight;
				}
				
				// Uses the root window height to detect a popup that runs below the screen. Items
				// are then dropped from the end, pulling the window end in to i-1, until it ends
				// at least 5 pixels above the bottom including a navigator row. Finally the popup
				// is extended by the first two items' heights plus spacing.
				_dropdown.VisibilityEndOffset = children.Count - 1;
				IntPtr	root = X.XRootWindow (Display, Screen);
				if (root != IntPtr.Zero) {
					X11.X11lib.XWindowAttributes	a = new X11.X11lib.XWindowAttributes ();
					if (X11.X11lib.XGetWindowAttributes (Display, root, ref a) != 0) {
						int		rootHeight = a.height;
						if (dropdownPosition.Y + dropdownSize.Height > rootHeight  &&  children.Count > 1) {
							int		rolledUpHeight;
							rolledUpHeight = children [0].AssignedSize.Height + _dropdown.VertSpacing;
							int		rolledDownHeight;
							rolledDownHeight = children [1].AssignedSize.Height + _dropdown.VertSpacing;
							for (int i = children.Count - 1;  i > 1;  i--) {
								if (rootHeight < 5 + dropdownPosition.Y + dropdownSize.Height + rolledDownHeight) {
									if (dropdownSize.Height >= rolledUpHeight + rolledDownHeight + children [i].AssignedSize.Height) {
										dropdownSize.Height -= children [i].AssignedSize.Height;
										_dropdown.VisibilityEndOffset = i - 1;
									} else {
										break;
									}
								} else {
									break;
								}
							}
							dropdownPosition.Y -= rolledUpHeight;
							dropdownSize.Height += (rolledUpHeight + rolledDownHeight);
						}
					}
				}

				// Geometry is assigned before Realize because the spin menu's Realize reads the
				// visibility window to decide which items to realize.
				GeometryManagerAccess.SetAssignedGeometry (_dropdown, dropdownPosition, dropdownSize);
				_dropdown.Realize ();
				for (int i = 0;  i < children.Count;  i++) {
					if (children [i].IsRealized) {
						X11.TRectangle	childRect = new X11.TRectangle (children [i].AssignedPosition, children [i].AssignedSize);
						// x is compared with the item rectangle directly, while the press y,
						// shifted by dropdownOffset, is compared with the rectangle shifted by the
						// popup's final Y.
						if (e.Event.x >= childRect.Left  &&  e.Event.x <= childRect.Right  &&  dropdownOffset + e.Event.y >= dropdownPosition.Y + childRect.Top  &&  dropdownOffset + e.Event.y <= dropdownPosition.Y + childRect.Bottom) {
							XrwSme	sme = children [i] as XrwSme;
							sme.Focused = true;
						}
					}
				}
			} else {
				System.Console.WriteLine ("ERROR: XrwComboBox::HandleButtonPress () No dropdown registered.");
			}
			
			e.Result = 1;
		}
		
		/// <summary>
		/// Only XrwSme items are hooked. The spin menu's release handler is added first, so it runs
		/// before HandleChildButtonRelease, and each added item's RightMargin grows by 20.
		/// </summary>
		private void HandleChildAddedDefault (XrwCore source, XrwICompositeChildWrapper added)
		{
			XrwSme	sme = added as XrwSme;
			if (sme == null) {
				return;
			}
			
			sme.ButtonRelease += new ButtonReleaseDelegate (_dropdown.HandleChildButtonReleaseDefault);
			sme.ButtonRelease += new ButtonReleaseDelegate (HandleChildButtonRelease);
			sme.RightMargin += 20;
		}
		
		private void HandleChildButtonRelease (XrwRectObj source, XrwButtonEvent e)
		{
			// Navigators and unknown sources map to -1, which RedrawContent treats as no
			// selection.
			_selection = _dropdown.IndexOfWithoutNavigarors (source as XrwCore);
			InvokeRedraw ();
			e.Result = 1;
		}
		
		internal override void OnExpose (XrwExposeEvent e)
		{
			// Exposes before realization are ignored.
			if (!_realized) {
				return;
			}
			
			Redraw ();
			e.Result = 1;
		}
		/// <summary>
		/// Zero-sized widgets are skipped. For any flat rounded frame, the clip rectangle is first
		/// filled with the parent's gradient and the interactive gradient is drawn inset by the
		/// frame width, so corners outside the rounding show the parent background; other frame
		/// types fill the whole rectangle. _focused selects the focused colour set.
		/// </summary>
		protected override void Redraw (X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper)
		{
			if (_assignedSize.Width < 1  ||  _assignedSize.Height < 1) {
				return;
			}
			
			X11.TRectangle	r = paintEventArgs.ClipRectangle;
			X11.TRectangle	inner;
			if (_focused) {
				if (_frameType == TFrameTypeExt.FlatRounded  ||  _frameType == TFrameTypeExt.FlatRoundedTopStraight  ||  _frameType == TFrameTypeExt.FlatRoundedBottomStraight  ||  _frameType == TFrameTypeExt.FlatRoundedLeftStraight  ||  _frameType == TFrameTypeExt.FlatRoundedRightStraight) {
					DrawRectangleVGradient (paintEventArgs.Graphics, r, _parent.BackgroundColorLight, _parent.BackgroundColorMedium, _parent.BackgroundColorDark);
					inner = r;
					inner.Inflate (-_frameWidth, -_frameWidth);
					DrawRectangleVGradient (paintEventArgs.Graphics, inner, _focusedBackgroundColorLight, _focusedBackgroundColorMedium, _focusedBackgroundColorDark);
				} else {
					DrawRectangleVGradient (paintEventArgs.Graphics, r, _focusedBackgroundColorLight, _focusedBackgroundColorMedium, _focusedBackgroundColorDark);
				}
			} else {
				if (_frameType == TFrameTypeExt.FlatRounded  ||  _frameType == TFrameTypeExt.FlatRoundedTopStraight  ||  _frameType == TFrameTypeExt.FlatRoundedBottomStraight  ||  _frameType == TFrameTypeExt.FlatRoundedLeftStraight  ||  _frameType == TFrameTypeExt.FlatRoundedRightStraight) {
					DrawRectangleVGradient (paintEventArgs.Graphics, r, _parent.BackgroundColorLight, _parent.BackgroundColorMedium, _parent.BackgroundColorDark);
					inner = r;
					inner.Inflate (-_frameWidth, -_frameWidth);
					DrawRectangleVGradient (paintEventArgs.Graphics, inner, _backgroundColorLight, _backgroundColorMedium, _backgroundColorDark);
				} else {
					DrawRectangleVGradient (paintEventArgs.Graphics, r, _backgroundColorLight, _backgroundColorMedium, _backgroundColorDark);
				}
			}
			
			if (_borderWidth > 0) {
				X.XSetForeground (_display, _gc, _borderColor);
				DrawBorder (paintEventArgs.Graphics, r, _borderWidth, _borderColor);
			}
			
			X11.TRectangle	clientArea = ClientArea ();
			if (_frameType != TFrameTypeExt.None) {
				TFrameTypeExt	defaultType = _frameType;
				// While pressed, raised and sunken swap, and chiseled and ledged swap; other frame
				// types draw unchanged.
				if (_pressed  &&  defaultType == TFrameTypeExt.Raised) {
					defaultType = TFrameTypeExt.Sunken;
				} else if (_pressed  &&  defaultType == TFrameTypeExt.Sunken) {
					defaultType = TFrameTypeExt.Raised;
				} else if (_pressed  &&  defaultType == TFrameTypeExt.Chiseled) {
					defaultType = TFrameTypeExt.Ledged;
				} else if (_pressed  &&  defaultType == TFrameTypeExt.Ledged) {
					defaultType = TFrameTypeExt.Chiseled;
				}
				DrawFrame (paintEventArgs.Graphics, clientArea, defaultType, _frameWidth, _frameCornerRadius, _shadowColorDark, _shadowColorLight);
			}
			
			RedrawContent (paintEventArgs);
		}
		
		protected override void RedrawContent (X11PaintEventArgs paintEventArgs)
		{
			if (_assignedSize.Width < 1  ||  _assignedSize.Height < 1) {
				return;
			}
			
			X11.TRectangle	contentArea = ContentArea ();
			X.XSetForeground (_display, _gc, _textColor);
			// Places a 16x16 arrow at the right edge, inset by _rightMargin and vertically
			// centred; the dark and light lines at arrowArea.Left and Left+1 form a two-pixel
			// separator that stops 4 pixels short of the top and bottom.
			X11.TRectangle	arrowArea = new X11.TRectangle (contentArea.X + contentArea.Width - 16 - _rightMargin, contentArea.Y + contentArea.Height / 2 - 8, 16, 16);
			DrawArrow (_surface, _gc, arrowArea, TArrowOrientation.Down);
			X.XSetForeground (_display, _gc, _delimiterColorDark);
			X.XDrawLine (_display, _window, _gc, arrowArea.Left - 2 + 2, contentArea.Y + 4, arrowArea.Left - 2 + 2, contentArea.Bottom - 4);
			X.XSetForeground (_display, _gc, _delimiterColorLight);
			X.XDrawLine (_display, _window, _gc, arrowArea.Left - 2 + 3, contentArea.Y + 4, arrowArea.Left - 2 + 3, contentArea.Bottom - 4);
			
			ReadOnlyCollection<XrwCore>	children = _dropdown.Children.Select (c => c.Unwrap ().AsRealizable).ToList ().AsReadOnly ();
			XrwSme	childMenuItem = null;
			// The range check guards against -1 and against a selection beyond the current items.
			if (_selection >= 0  &&  _selection < children.Count  &&  children [_selection] != null) {
				childMenuItem = children [_selection] as XrwSme;
			}
			if (childMenuItem != null) {
				if (childMenuItem.LeftBitmap != null) {
					// Positions the bitmap inside the spare height by its alignment factor:
					// content 24, bitmap 16, space 2 and align 0.5 give (24-16-4)*0.5 = 2.
					int		offset = (int) ((contentArea.Height - childMenuItem.LeftBitmap.Height - childMenuItem.Space * 2) * childMenuItem.LeftBitmapVertAlign);
					childMenuItem.LeftBitmap.Draw (_window, _gc, contentArea.X + childMenuItem.LeftMargin, contentArea.Y + childMenuItem.Space + offset);
					contentArea.X = contentArea.X + (childMenuItem.LeftBitmap.Width + childMenuItem.LeftMargin + childMenuItem.Space);
					contentArea.Width = contentArea.Width - (childMenuItem.LeftBitmap.Width + childMenuItem.LeftMargin + childMenuItem.Space);
				} else {
					contentArea.X = contentArea.X + childMenuItem.LeftMargin;
					contentArea.Width = contentArea.Width - childMenuItem.LeftMargin;
				}
				if (childMenuItem.RightBitmap != null) {
					int		offset = (int) ((contentArea.Height - childMenuItem.RightBitmap.Height - childMenuItem.Space * 2) * childMenuItem.RightBitmapVertAlign);
					childMenuItem.RightBitmap.Draw (_window, _gc, contentArea.Right - childMenuItem.RightBitmap.Width - childMenuItem.RightMargin, contentArea.Y + childMenuItem.Space + offset);
					contentArea.Width = contentArea.Width - (childMenuItem.RightBitmap.Width + childMenuItem.Space + childMenuItem.RightMargin);
				} else {
					contentArea.Width = contentArea.Width - childMenuItem.RightMargin;
				}
				contentArea.Y = contentArea.Y + childMenuItem.Space;
				contentArea.Height = contentArea.Height - childMenuItem.Space * 2;
				
				// An insensitive combo draws the text in the dark shadow colour.
				if (!_sensitive) {
					X.XSetForeground (_display, _gc, _shadowColorDark);
				} else {
					X.XSetForeground (_display, _gc, _textColor);
				}
				DrawTextLines (_surface, _gc, Styles, false, childMenuItem.Lines, contentArea, childMenuItem.HorzTextAlign, childMenuItem.VertTextAlign);
			} else {
				// With no item to mirror, the combo's own label is drawn inside its margins, with
				// the 4-pixel gap before the arrow excluded.
				contentArea.X = contentArea.X + _leftMargin;
				contentArea.Width = contentArea.Width - (_leftMargin + _rightMargin + 4);
				DrawTextLines (_surface, _gc, Styles, false, _label, contentArea, _horzTextAlign, _vertTextAlign);
			}
		}
	}
}

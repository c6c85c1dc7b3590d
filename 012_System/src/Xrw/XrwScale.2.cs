/*
 * A scale (slider) widget that shows a value between a minimum and a maximum with a thumb that the
 * user can drag. Factory methods build the horizontal or vertical variant and subscribe the
 * default enter, leave and motion handlers. A motion event with button 1 held near the thumb turns
 * the pixel movement into a value change, clamps it to the range, raises ThumbMoved and asks for a
 * redraw. Redraw paints the background, border and frame, then RedrawContent draws the track and
 * the thumb. Both come from SlideArea and ThumbArea, which use the same content area and thumb
 * size, so the thumb stays aligned with the track.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using X11;

namespace Xrw {
	public partial class XrwScale : XrwRange {
		#region Events
		/// <summary>
		/// Raised through OnThumbMoved with the previous value, the current value and the thumb
		/// minimum and maximum.
		/// </summary>
		public event ThumbMovedDelegate ThumbMoved;

		/// <summary>
		/// Sets the frame type and frame width that RedrawContent uses when it frames the slide
		/// track.
		/// </summary>
		private void InitializeScaleRessources ()
		{
			this._slideAreaFrameType = X11.TFrameType.BaoContainer2FrameType;
			this._slideAreaFrameWidth = XrwTheme.InteractiveFrameWidth;
		}

		/// <summary>
		/// Builds a horizontal scale that stretches across the available width, because
		/// PreferredSize reports only the minimum. The step width is the value span divided by
		/// INITIAL_THUMB_MAX_VALUE.
		/// </summary>
		public static XrwScale NewHScaleWidget (XrwCore parent, float thumbMinValue, float thumbMaxValue)
		{
			Point location = new Point (0, 0);
			Size size = new Size (-1, -1);
			XrwScale w = new XrwScale (parent, true, ref location, ref size, thumbMinValue, thumbMaxValue);
			// The orientation flag drives MinimumSize, ThumbArea, SlideArea and the drag axis, so
			// it must be set before the widget is measured or drawn.
			w._isHorizontal = true;
			w.ExpandToAvailableWidth = true;
			w._rangeStepWidth = (thumbMaxValue - thumbMinValue) / INITIAL_THUMB_MAX_VALUE;
			RegisterDefaultEvents (w);
			return w;
		}

		/// <summary>
		/// Vertical counterpart of NewHScaleWidget: it stretches across the available height
		/// instead.
		/// </summary>
		public static XrwScale NewVScaleWidget (XrwCore parent, float thumbMinValue, float thumbMaxValue)
		{
			Point location = new Point (0, 0);
			Size size = new Size (-1, -1);
			XrwScale w = new XrwScale (parent, true, ref location, ref size, thumbMinValue, thumbMaxValue);
			w._isHorizontal = false;
			w.ExpandToAvailableHeight = true;
			w._rangeStepWidth = (thumbMaxValue - thumbMinValue) / INITIAL_THUMB_MAX_VALUE;
			RegisterDefaultEvents (w);
			return w;
		}

		/// <summary>
		/// Handlers are added with +=, so calling this twice on one scale registers each handler
		/// twice and every motion event is processed twice.
		/// </summary>
		protected static void RegisterDefaultEvents (XrwScale s)
		{
			s.Enter += new EnterDelegate (s.HandleEnterDefault);
			s.Leave += new LeaveDelegate (s.HandleLeaveDefault);
			s.Motion += new MotionDelegate (s.HandleMotionDefault);
		}
		#endregion Events

		#region Dispose
		public override void Dispose()
		{
			SimpleLog.LogLine(TraceEventType.Verbose, GetType().Name + "::Dispose ()");
			DisposeByParent (true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The _disposed flag makes repeated calls do nothing. The base call and the flag update
		/// happen only on the first call.
		/// </summary>
		protected override void DisposeByParent (bool disposing)
		{
			if (_disposed == false) {
				if (disposing) {
				}

				base.DisposeByParent (true);
				_disposed = true;
			}
		}
		#endregion Dispose

		#region Properties
		/// <summary>toolkit internal usage</summary>
		public bool Focused {
			get { return _focused; }
			protected set { _focused = value; }
		}

		/// <summary>
		/// Used by RedrawContent as the frame type of the slide track.
		/// </summary>
		public X11.TFrameType SlideAreaFrameType {
			get { return _slideAreaFrameType; }
			set { _slideAreaFrameType = value; }
		}

		public int SlideAreaFrameWidth {
			get { return _slideAreaFrameWidth; }
			set { _slideAreaFrameWidth = value; }
		}
		#endregion Properties

		#region Public Functions
		/// <summary>
		/// The starting size is 16x16, with 48 added along the orientation axis. For each
		/// dimension, a fixed size wins only if it is larger than the assumed size plus margin plus
		/// twice the border and frame spacing. Otherwise that spacing is added. Example: a
		/// horizontal scale with border 1, frame 2, zero margin and no fixed size gives 64+6 = 70
		/// by 16+6 = 22.
		/// </summary>
		public override Size MinimumSize()
		{
			int internalSpacing = _borderStyle.Width + AttributeStore.FrameWidth;
			int internalSpacing2 = internalSpacing * 2;
			// Minimum
			Size assumedSize = new Size (16, 16);
			if (_isHorizontal)
				assumedSize.Width += 48;
			else
				assumedSize.Height += 48;
			// Is it fixed?
			if (_fixedSize.Width > 0 && _fixedSize.Width > (assumedSize.Width + Margin.WidthAsInt + internalSpacing2)) {
				assumedSize.Width = _fixedSize.Width;
			} else {
				assumedSize.Width += Margin.WidthAsInt + internalSpacing2;
			}
			if (_fixedSize.Height > 0 && _fixedSize.Height > (assumedSize.Height + Margin.HeightAsInt + internalSpacing2)) {
				assumedSize.Height = _fixedSize.Height;
			} else {
				assumedSize.Height += Margin.HeightAsInt + internalSpacing2;
			}
			return assumedSize;
		}

		/// <summary>
		/// Ignores availableSize. Any growth comes from the expand flags that the factories set.
		/// </summary>
		public override Size PreferredSize (System.Windows.Size availableSize)
		{
			return MinimumSize ();
		}

		/// <summary>
		/// The thumb is a 10-pixel square in both orientations.
		/// </summary>
		private int ThumbSize ()
		{
			if (_isHorizontal)
				return 10;
			else
				return 10;
		}

		/// <summary>
		/// The thumb is centred across the cross axis and placed along the travel axis in
		/// proportion to the value. The range maximum must differ from the minimum, because the
		/// span is the divisor.
		/// </summary>
		private Rectangle ThumbArea (int thumbSize, Rectangle contentArea)
		{
			Rectangle r = new Rectangle ();
			int pos = 0;
			if (_isHorizontal) {
				// Thumb left edge maps linearly onto a travel of width minus thumb minus 4 (2
				// pixels of inset per side), rounded by +0.5. Example: width 110, thumb 10, range
				// 0..100, value 50 gives (110-10-4)*50/100 = 48, so the thumb starts at x
				// contentArea.X + 50.
				pos = (int)(((float)(contentArea.Width - thumbSize - (2 << 1)) * (ThumbValue - _rangeMinValue)) / (_rangeMaxValue - _rangeMinValue) + 0.5f);
				// The +2 is the inset. At the minimum value the thumb starts at X+2, and at the
				// maximum its right edge sits at X+Width-2.
				r = new Rectangle (contentArea.X + pos + 2, contentArea.Y + (contentArea.Height / 2 - thumbSize / 2), thumbSize, thumbSize);
			} else {
				// Same mapping along the height, with the thumb centred horizontally.
				pos = (int)(((float)(contentArea.Height - thumbSize - (2 << 1)) * (ThumbValue - _rangeMinValue)) / (_rangeMaxValue - _rangeMinValue) + 0.5f);
				r = new Rectangle (contentArea.X + (contentArea.Width / 2 - thumbSize / 2), contentArea.Y + pos + 2, thumbSize, thumbSize);
			}
			return r;
		}

		/// <summary>
		/// The track is half the thumb size thick and is centred by subtracting a quarter of the
		/// thumb size. It starts half a thumb plus 2 pixels in and has the same length as the thumb
		/// travel. With thumb 10 it runs from X+7 to X+Width-7, matching the thumb centre at the
		/// minimum and maximum values, which keeps the drag conversion consistent.
		/// </summary>
		private Rectangle SlideArea (int thumbSize, Rectangle contentArea)
		{
			Rectangle r;
			if (_isHorizontal)
				r = new Rectangle (contentArea.X + thumbSize / 2 + 2,
				                     contentArea.Y + (contentArea.Height / 2 - thumbSize / 4),
				                     contentArea.Width - thumbSize - (2 << 1),
				                     thumbSize / 2);
			else
				r = new Rectangle (contentArea.X + (contentArea.Width / 2 - thumbSize / 4),
				                     contentArea.Y + thumbSize / 2 + 2,
				                     thumbSize / 2,
				                     contentArea.Height - thumbSize - (2 << 1));
			return r;
		}
		#endregion Public Functions

		#region Callbacks
		/// <summary>
		/// Does nothing while _ignoreEventDelegates is set. The delegate is copied to a local
		/// before the null check, so an unsubscribe between the check and the call cannot leave a
		/// null to invoke.
		/// </summary>
		internal virtual void OnThumbMoved (float oldValue)
		{
			// Ignore the event on always selection
			if (_ignoreEventDelegates)
				return;

			ThumbMovedDelegate eh = ThumbMoved;
			if (eh != null) {
				eh (this, oldValue, ThumbValue, ThumbMinValue, ThumbMaxValue);
			}
		}
		#endregion Callbacks

		#region Event Handler
		/// <summary>
		/// Marks the widget focused so RedrawContent uses the focused track colour.
		/// </summary>
		protected void HandleEnterDefault (XrwRectObj source, XrwCrossingEvent e)
		{
			_focused = true;
			InvokeRedraw (AsXrwICompositeChildWrapper);

			e.Result = 1;
		}

		protected void HandleLeaveDefault (XrwRectObj source, XrwCrossingEvent e)
		{
			_focused = false;
			InvokeRedraw (AsXrwICompositeChildWrapper);

			e.Result = 1;
		}

		protected void HandleMotionDefault (XrwRectObj source, XrwMotionEvent e)
		{
			bool needsRedraw = false;
			int x = e.Event.x;
			int y = e.Event.y;
			Rectangle contentArea = ContentArea ();
			int thumbSize = ThumbSize ();
			Rectangle thumbArea = ThumbArea (thumbSize, contentArea);

			// Move thumb?
			if ((int)(e.Event.state & XModifierMask.Button1Mask) == (int)XModifierMask.Button1Mask) {
				Rectangle slideArea = SlideArea (thumbSize, contentArea);
				if ((_isHorizontal && (x >= (thumbArea.Left - 5) && x <= (thumbArea.Right + 5))) ||
				    (!_isHorizontal && (y >= (thumbArea.Top - 5) && y <= (thumbArea.Bottom + 5)))) {
					// Calculate delta (mouse moving from last processed coordinate to this point)
					int delta;
					// The delta is measured from the position stored at the end of the previous
					// motion event.
					if (_isHorizontal)
						delta = (e.Event.x - _lastProcessedPointerPosition.X);
					else
						delta = (e.Event.y - _lastProcessedPointerPosition.Y);
					// Calculate scale delta
					float valueDelta = (((float)(_rangeMaxValue - _rangeMinValue) * (float)delta) / (_isHorizontal ? slideArea.Width : slideArea.Height));
					// Calculate new thumb value
					float oldThumbValue = ThumbValue;
					float newThumbValue = (ThumbValue += valueDelta);
					// The new value is clamped to the range. The event and redraw happen only if
					// the clamped value differs from the old one, so dragging past an end while
					// already there raises nothing.
					if (newThumbValue < _rangeMinValue)
						newThumbValue = _rangeMinValue;
					if (newThumbValue > _rangeMaxValue)
						newThumbValue = _rangeMaxValue;
					if (oldThumbValue != newThumbValue) {
						ThumbValue = newThumbValue;
						OnThumbMoved (oldThumbValue);
						needsRedraw = true;
					}
				}
			}

			// The hover highlight changes, and a redraw is requested, only when the pointer
			// crosses the thumb boundary.
			if (thumbArea.Contains (x, y)) {
				if (!_thumbFocused) {
					_thumbFocused = true;
					needsRedraw = true;
				}
			} else {
				if (_thumbFocused) {
					_thumbFocused = false;
					needsRedraw = true;
				}
			}

			if (needsRedraw) {
				InvokeRedraw (AsXrwICompositeChildWrapper);
			}

			// Stored after every motion event, dragging or not, so the next delta is relative to
			// this event.
			_lastProcessedPointerPosition = new Point (x, y);
			e.Result = 1;
		}
		#endregion Event Handler

		#region Xt Event Handler
		/// <summary>This implementes exposure for default Xt-based drawing. Multiple Xrw implementations do not call this function.</summary>
		/// <param name="e">Event parameter</param>
		internal override void OnExpose (XrwExposeEvent e)
		{
			// Drawing is skipped until the widget is realized and has a non-empty size. The
			// graphics object wraps the widget surface and GC and is clipped to ClipArea.
			if (_realized == false)
				return;

			if (_assignedSize.Width < 1 || _assignedSize.Height < 1)
				return;

			X11PaintEventArgs paintEventArgs = new X11PaintEventArgs (new X11Graphics (_surface, _gc), ClipArea ());
			Redraw (paintEventArgs, AsXrwICompositeChildWrapper);

			e.Result = 1;
		}
		#endregion Xt Event Handler

		#region Redraw
		/// <summary>
		/// Paints in this order: flat background over the clip rectangle, border on the clip
		/// rectangle inflated by the margin, frame on the client area unless transparent, then the
		/// content. When the shell lacks focus, MouseOver and Focused are cleared so the widget
		/// draws as inactive.
		/// </summary>
		protected override void Redraw (X11.X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper)
		{
			if (_assignedSize.Width < 1 || _assignedSize.Height < 1)
				return;

			// Showing of inactive button
			if (WmShell != null) {
				if (WmShell.HasFocus == false) {
					MouseOver = false;
					Focused = false;
				}
			}

			X11BrushInfo usedBrush = null;
			if (this.Sensitive == false) {
				usedBrush = this.BackgroundBrush;
			} else {
				usedBrush = this.BackgroundBrush;
			}
			TColor shadowColorDark = AttributeStore.ShadowColorDark;
			TColor shadowColorLight = AttributeStore.ShadowColorLight;

			// Apply triggers
			XrwICompositeChildXamlWrapper wc = wrapper as XrwICompositeChildXamlWrapper;
			// Triggers come from the XAML wrapper, either directly or through the object's
			// XamlWrapper. They may replace the brush and the shadow colours used below.
			if (wc == null && wrapper is XrwXAML.XrwIObjectForXaml)
				wc = (wrapper as XrwXAML.XrwIObjectForXaml).XamlWrapper;
			if (wc != null)
				XrwCore.ApplyTriggers (wc, Sensitive, false, MouseOver, false, ref usedBrush, ref shadowColorDark, ref shadowColorLight);

			// Background
			DrawRectangleFlat (paintEventArgs.Graphics, paintEventArgs.ClipRectangle, usedBrush.MedianColor);

			// Border and frame
			if (this._borderStyle.Width > 0)
				DrawBorder (paintEventArgs.Graphics, paintEventArgs.ClipRectangle.Inflate (Margin), _borderStyle.Width, _borderStyle.Color);
			Rectangle clientArea = ClientArea ();
			if (FrameType != TFrameType.BaoTransparentFrameType)
				DrawFrame (paintEventArgs.Graphics, clientArea, _frameType, AttributeStore.FrameWidth, _frameCornerRadius, shadowColorDark, shadowColorLight);

			// Content
			RedrawContent (paintEventArgs);
		}

		/// <summary>
		/// The track colour follows Focused, and the thumb colours follow _thumbFocused. The thumb
		/// gradient runs across the travel axis: vertical for a horizontal scale, horizontal for a
		/// vertical one. The thumb frame is drawn last so it sits over the gradient.
		/// </summary>
		protected virtual void RedrawContent (X11.X11PaintEventArgs paintEventArgs)
		{
			if (_assignedSize.Width < 1 || _assignedSize.Height < 1)
				return;

			Rectangle contentArea = ContentArea ();

			// Range
			int thumbSize = ThumbSize ();
			// Range slide area
			Rectangle slideArea = SlideArea (thumbSize, contentArea);
			if (this.Focused)
				DrawRectangleFlat (paintEventArgs.Graphics, slideArea, _rangeFocusedBackgroundColor);
			else
				DrawRectangleFlat (paintEventArgs.Graphics, slideArea, _rangeBackgroundColor);
			DrawFrame (paintEventArgs.Graphics, slideArea, _slideAreaFrameType, _slideAreaFrameWidth, 0, AttributeStore.ShadowColorDark, AttributeStore.ShadowColorLight);
			// Range thumb area
			Rectangle thumbArea = ThumbArea (thumbSize, contentArea);
			if (_thumbFocused) {
				if (_isHorizontal)
					DrawRectangleVGradient (paintEventArgs.Graphics, thumbArea, _rangeFocusedBackgroundColorLight, _rangeFocusedBackgroundColorMedium, _rangeFocusedBackgroundColorDark);
				else
					DrawRectangleHGradient (paintEventArgs.Graphics, thumbArea, _rangeFocusedBackgroundColorLight, _rangeFocusedBackgroundColorMedium, _rangeFocusedBackgroundColorDark);
			} else {
				if (_isHorizontal)
					DrawRectangleVGradient (paintEventArgs.Graphics, thumbArea, _rangeBackgroundColorLight, _rangeBackgroundColorMedium, _rangeBackgroundColorDark);
				else
					DrawRectangleHGradient (paintEventArgs.Graphics, thumbArea, _rangeBackgroundColorLight, _rangeBackgroundColorMedium, _rangeBackgroundColorDark);
			}
			DrawFrame (paintEventArgs.Graphics, thumbArea, _rangeFrameType, _rangeFrameWidth, _frameCornerRadius, AttributeStore.ShadowColorDark, AttributeStore.ShadowColorLight);
		}
		#endregion Redraw
	}
}

using System;
using System.Diagnostics;
using System.Drawing;

using X11;

namespace Xrw
{
	/// <summary>
	/// A scale.
	/// </summary>
	public class XrwScale : XrwRange
		{
		/// Declare this class's name.
		public const string CLASS_NAME = "XrwScale";

		/// How many pixels the mouse pointer may be away from the thumb while it is still dragged.
		private const int EPSILON_PIXEL = 5;

		/// Define the lower boundary of scale.
		public const float INITIAL_THUMB_MIN_VALUE = 0.0f;

		/// Define the upper boundary of scale.
		public const float INITIAL_THUMB_MAX_VALUE = 100.0f;

		/// Distance of thumb and slide area
		public const int _space = 2;

		/// Last pointer position that was processed by the default motion handler.
		protected Point _lastProcessedPointerPosition;

		/// Record if the thumb is focused or not.
		protected bool _thumbFocused = false;

		/// Frame style for the slide area.
		protected TFrameType _slideAreaFrameType = TFrameType.FrameInRaised;

		/// Frame width for the slide area.
		protected int _slideAreaFrameWidth = 1;

		//----------------------------------------------------------------------
		// Constructor(s), Destructor and Finalizer
		//----------------------------------------------------------------------

		/// <summary>
		/// Create a scale with the given attributes.
		/// </summary>
		/// <param name = "parent">Parent object.</param>
		/// <param name = "hasOwnWindow">Has the object its own window?</param>
		/// <param name = "assignedPosition">Initial position.</param>
		/// <param name = "assignedSize">Initial size.</param>
		protected XrwScale(XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Size assignedSize)
			: base(parent, hasOwnWindow, ref assignedPosition, ref assignedSize)
			{
			// Use default values.
			this._thumbValue = XrwScale.INITIAL_THUMB_MIN_VALUE;
			// The default range 0 to 100 with step 1 means one hundred steps from minimum to
			// maximum, the same step count the other constructor derives.
			this._thumbMinValue = XrwScale.INITIAL_THUMB_MIN_VALUE;
			this._thumbMaxValue = XrwScale.INITIAL_THUMB_MAX_VALUE;
			this._thumbStepWidth = 1.0f;
			
			// Initialize required resources.
			InitializeScaleRessources();
			}

		/// <summary>
		/// Create a scale with the given attributes.
		/// </summary>
		/// <param name = "parent">Parent object.</param>
		/// <param name = "hasOwnWindow">Has the object its own window?</param>
		/// <param name = "assignedPosition">Initial position.</param>
		/// <param name = "assignedSize">Initial size.</param>
		/// <param name = "thumbMinValue">Lower boundary of scale.</param>
		/// <param name = "thumbMaxValue">Upper boundary of scale.</param>
		protected XrwScale(XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Size assignedSize, 
			float thumbMinValue, float thumbMaxValue)
			: base(parent, hasOwnWindow, ref assignedPosition, ref assignedSize)
			{
			// A reversed range would make the thumb position formula run backwards, so it is
			// logged and repaired instead of thrown. For example, minimum 50 and maximum 10 become
			// the range 50 to 150.
			if (thumbMaxValue < thumbMinValue)
				{
				SimpleLog.LogLine (TraceEventType.Error, "XrwScale::ctr () The argument 'thumbMinValue' (" +
					thumbMinValue.ToString () + ") must be smaller than the argument 'thumbMaxValue' (" +
					thumbMaxValue.ToString () + ")!");

				// Correct upper boundary.
				thumbMaxValue = thumbMinValue + XrwScale.INITIAL_THUMB_MAX_VALUE;
				}

			// Set initial values.
			this._thumbValue = thumbMinValue;
			// The value starts at the lower boundary, so a new scale always draws its thumb at the
			// start of the slide area.
			this._thumbMinValue = thumbMinValue;
			this._thumbMaxValue = thumbMaxValue;
			// The step width splits the range into one hundred steps. For example, the range 0 to
			// 200 gives a step width of 2.
			this._thumbStepWidth = (thumbMaxValue - thumbMinValue) / XrwScale.INITIAL_THUMB_MAX_VALUE;

			// Initialize required resources.
			InitializeScaleRessources();
			}

		/// <summary>
		/// Fires if the thumb has changed.
		/// </summary>
		public event ThumbMovedDelegate ThumbMoved;

		/// <summary>
		/// Initialize required ressources.
		/// </summary>
		private void InitializeScaleRessources()
			{
			// These frame settings are applied after the base constructor, so the theme's frame
			// width replaces the field initializer for every instance.
			this._slideAreaFrameType = TFrameType.FrameInRaised;
			this._slideAreaFrameWidth = XrwTheme.InteractiveFrameWidth;
			}

		//----------------------------------------------------------------------
		// Public Methods
		//----------------------------------------------------------------------

		/// <summary>
		/// Create an XrwScale which is configured as horizontal scale by default.
		/// </summary>
		/// <param name = "parent">Parent object.</param>
		/// <param name = "thumbMinValue">Lower boundary of scale.</param>
		/// <param name = "thumbMaxValue">Upper boundary of scale.</param>
		public static XrwScale NewHScaleWidget(XrwCore parent, float thumbMinValue, float thumbMaxValue)
			{
			// A size of -1 x -1 leaves the real size to layout. ExpandToAvailableWidth then
			// stretches the scale along its sliding axis.
			Point p = new Point(0, 0);
			Size s = new Size(-1, -1);
			XrwScale newScale = new XrwScale(
				parent, true, ref p, ref s, thumbMinValue, thumbMaxValue);
			newScale._isHorizontal = true;
			newScale.ExpandToAvailableWidth = true;
			// This recomputes the same step width as the constructor, from the original arguments.
			newScale._thumbStepWidth = (thumbMaxValue - thumbMinValue) / XrwScale.INITIAL_THUMB_MAX_VALUE;

			// Register default callbacks.
			XrwScale.RegisterDefaultEvents(newScale);

			return newScale;
			}

		/// <summary>
		/// Create an XrwScale which is configured as vertical scale by default.
		/// </summary>
		/// <param name = "parent">Parent object.</param>
		/// <param name = "thumbMinValue">Lower boundary of scale.</param>
		/// <param name = "thumbMaxValue">Upper boundary of scale.</param>
		public static XrwScale NewVScaleWidget(XrwCore parent, float thumbMinValue, float thumbMaxValue)
			{
			// A size of -1 x -1 leaves the real size to layout. ExpandToAvailableHeight then
			// stretches the scale along its sliding axis.
			Point p = new Point(0, 0);
			Size s = new Size(-1, -1);
			XrwScale newScale = new XrwScale(
				parent, true, ref p, ref s, thumbMinValue, thumbMaxValue);
			newScale._isHorizontal = false;
			newScale.ExpandToAvailableHeight = true;
			newScale._thumbStepWidth = (thumbMaxValue - thumbMinValue) / XrwScale.INITIAL_THUMB_MAX_VALUE;

			// Register default callbacks.
			XrwScale.RegisterDefaultEvents(newScale);

			return newScale;
			}

		/// <summary>
		/// Register default callbacks.
		/// </summary>
		/// <param name = "s">XrwScale.</param>
		protected static void RegisterDefaultEvents(XrwScale s)
			{
			// Enter and Leave only toggle the slide area highlight. Motion does both the dragging
			// and the thumb highlight. Every handler sets e.Result to 1, so no more specific
			// handler runs after it.
			s.Enter += new EnterDelegate(s.HandleEnterDefault);
			s.Leave += new LeaveDelegate(s.HandleLeaveDefault);
			s.Motion += new MotionDelegate(s.HandleMotionDefault);
			}

		//----------------------------------------------------------------------
		// Destructor and Finalizer are inherited from XrwCore
		//----------------------------------------------------------------------

		/// <summary>
		/// Free dynamic allocated ressources.
		/// </summary>
		public override void Dispose()
			{
			SimpleLog.LogLine(TraceEventType.Verbose, "XrwScale::Dispose ()");
			// Finalization is suppressed only after the resources have been released through
			// DisposeByParent.
			DisposeByParent(true);
			System.GC.SuppressFinalize(this);
			}

		/// <summary>
		/// Free dynamic allocated ressources.
		/// </summary>
		/// <param name = "disposing">State of disposing.</param>
		protected override void DisposeByParent(bool disposing)
			{
			// The _disposed flag makes repeated Dispose calls a no-op after the first one.
			if (!this._disposed)
				{
				if (disposing)
					{
					// Free other ressources.
					}

				// Call alse the base class ressource handler.
				base.DisposeByParent (true);

				// The flag is set only after the base class has released its resources.
				this._disposed = true;
				}
			}


		/// <summary>
		/// Determine the slide area frame style.
		/// </summary>
		/// <value>The slide area frame style.</value>
		public TFrameType SlideAreaFrameType
			{
			get
				{
				return this._slideAreaFrameType;
				}
			set
				{
				this._slideAreaFrameType = value;
				}
			}

		/// <summary>
		/// Determine the slide area frame width.
		/// </summary>
		/// <value>The slide area frame width.</value>
		public int SlideAreaFrameWidth
			{
			get
				{
				return this._slideAreaFrameWidth;
				}
			set
				{
				this._slideAreaFrameWidth = value;
				}
			}

		/// <summary>
		/// Inquire the minimum size of the scale.
		/// </summary>
		/// <returns>The minimum size of the scale.</returns>
		public override Size MinimumSize()
			{
			// Base minimum size is 16x16.
			Size minSize = new Size(16, 16);

			// Consider also additional space for the slide area.
			if (this._isHorizontal)
				minSize.Width += 48;
			else
				minSize.Height += 48;

			// Consider the border width.
			if (this._fixedSize.Width > 0 &&
				this._fixedSize.Width > minSize.Width + this._borderStyle.Width * 2 + this._frameWidth * 2)
				minSize.Width = this._fixedSize.Width;
			else
				minSize.Width += this._borderStyle.Width * 2 + this._frameWidth * 2;

			// A fixed size counts only when it is larger than the computed minimum plus border and
			// frame. For example, a horizontal scale with border 1 and frame 1 needs 16+48+4 by
			// 16+4, which is 68 x 20. A fixed height of 30 would give 68 x 30.
			if (this._fixedSize.Height > 0 &&
				this._fixedSize.Height > minSize.Height + this._borderStyle.Width * 2 + this._frameWidth * 2)
				minSize.Height = this._fixedSize.Height;
			else
				minSize.Height += this._borderStyle.Width * 2 + this._frameWidth * 2;

			// Return minimum size.
			return minSize;
			}
		/// <summary>
		/// Inquire the preferred size of the scale.
		/// </summary>
		/// <returns>The preferred size of the scale.</returns>
		public override Size PreferredSize()
			{
			// The scale has no preferred size beyond its minimum. Any growth comes from the
			// ExpandToAvailable flags.
			return MinimumSize();
			}


		/// <summary>
		/// Inquire the thumb size.
		/// </summary>
		/// <returns>Thumb size.</returns>
		private int ThumbSize()
			{
			// Both orientations use the same 10 pixel thumb. ThumbArea and SlideArea derive all
			// offsets from this value.
			return this._isHorizontal ? 10 : 10;
			}

		/// <summary>
		/// Inquire the thumb dimensions for the actual value.
		/// </summary>
		/// <param name = "thumbSize">Thumb size.</param>
		/// <param name = "contentArea">ContentArea</param>
		/// <returns>Thumb dimensions.</returns>
		private Rectangle ThumbArea(int thumbSize, Rectangle contentArea)
			{
			// The thumb travels over the content length minus the thumb size minus 4 pixels, which
			// is the same length the slide area spans. The sum + 0.5f rounds to the nearest pixel.
			// For example, width 100 and value 50 in 0..100 give (86 * 0.5) + 0.5 = 43.5,
			// truncated to 43, so the thumb's X position is 45 after adding _space.
			Rectangle thumbArea = new Rectangle();
			int slideCoord = 0;
			if (this._isHorizontal)
				{
				// Get assigned slide coordinates.
				slideCoord = (int)(
					(contentArea.Width - thumbSize - 4) * (this._thumbValue - this._thumbMinValue) /
					(this._thumbMaxValue - this._thumbMinValue) + 0.5f);

				// Set Thumb area.
				thumbArea.Set(ref thumbArea,
					slideCoord + XrwScale._space, contentArea.Y + (contentArea.Height) / 2 - thumbSize / 2,
					thumbSize, thumbSize);
				}
			else
				{
				// Get assigned slide coordinates.
				slideCoord = (int)((contentArea.Height - thumbSize - 4) * (this._thumbValue - this._thumbMinValue) /
					(this._thumbMaxValue - this._thumbMinValue) + 0.5f);

				// Set Thumb area.
				thumbArea.Set(ref thumbArea,
					(contentArea.X) + (contentArea.Width) / 2 - thumbSize / 2,
					slideCoord + XrwScale._space, thumbSize, thumbSize);
				}
			
			// Return sliding area.
			return thumbArea;
			}
		/// <summary>
		/// Inquire the slide area dimensions of the scale.
		/// </summary>
		/// <param name = "thumbSize">Thumb size.</param>
		/// <param name = "contentArea">ContentArea</param>
		/// <returns>Sliding area dimensions.</returns>
		private Rectangle SlideArea(int thumbSize, Rectangle contentArea)
			{
			// Determine slide area depending of the orientation.
			Rectangle scaleSlide = this._isHorizontal ?
				scaleSlide = new Rectangle(
					contentArea.X + thumbSize / 2 + XrwScale._space,
					contentArea.Y + contentArea.Height / 2 - thumbSize / 4,
					contentArea.Width - thumbSize - 4, thumbSize / 2) :
				scaleSlide = new Rectangle(
					contentArea.X + contentArea.Width / 2 - thumbSize / 4,
					(contentArea.Y + thumbSize / 2) + XrwScale._space,
					thumbSize / 2, contentArea.Height - thumbSize - 4);
			
			// Return sliding area.
			return scaleSlide;
			}


		//----------------------------------------------------------------------
		// Methods to drive events
		//----------------------------------------------------------------------

		/// <summary>
		/// Event handler for 'Slide Changed'.
		/// </summary>
		/// <param name = "oldValue">Old value.</param>
		internal virtual void OnThumbMoved(float oldValue)
			{
			// Suppressed events skip only the ThumbMoved delegate. The value has already changed
			// by the time this runs.
			if (this._ignoreEventDelegates)
				return;

			// Invoke the delegate?
			ThumbMovedDelegate thumbMovedDelegate = this.ThumbMoved;
			// The event is copied to a local first, so a handler removed on another thread between
			// the test and the call cannot cause a null invocation.
			if (thumbMovedDelegate != null)
				thumbMovedDelegate(this, oldValue, this._thumbValue, this.ThumbMinValue, this.ThumbMaxValue);
			return;
			}

		/// <summary>
		/// Event handler for 'Enter'.
		/// </summary>
		/// <param name = "source">Source of the event.</param>
		/// <param name = "e">Event data 'XrwCrossingEvent'.</param>
		protected void HandleEnterDefault(XrwRectObj source, XrwCrossingEvent e)
			{
			// Set focused.
			this._focused = true;

			// Redraw.
			InvokeRedraw();

			// Don't continue with more specific handlers.
			e.Result = 1;
			return;
			}

		/// <summary>
		/// Event handler for 'Leave'.
		/// </summary>
		/// <param name = "source">Source of the event.</param>
		/// <param name = "e">Event data 'XrwCrossingEvent'.</param>
		protected void HandleLeaveDefault(XrwRectObj source, XrwCrossingEvent e)
			{
			// Reset the focused flag.
			this._focused = false;

			// Redraw.
			InvokeRedraw();

			// Don't continue with more specific handlers.
			e.Result = 1;
			return;
			}

		/// <summary>
		/// Event handler for 'Motion'.
		/// </summary>
		/// <param name = "source">Source of the event.</param>
		/// <param name = "e">Event data 'XrwMotionEvent'.</param>
		protected void HandleMotionDefault(XrwRectObj source, XrwMotionEvent e)
			{
			// Init.
			bool redrawNeeded = false;
			// The pointer position is in window coordinates, the same space ContentArea and
			// ThumbArea use.
			int motionX = (int)e.Event.x;
			int motionY = (int)e.Event.y;

			// Determine dimensions.
			Rectangle content = this.ContentArea();
			int thumbSize = this.ThumbSize();
			Rectangle scaleArea = this.SlideArea(thumbSize, content);
			// The thumb area is computed from the value before this motion. Both the drag hit test
			// and the focus test below use that position.
			Rectangle thumbArea = this.ThumbArea(thumbSize, content);

			// Check if thumb is moving.
			if (((int)e.Event.state & 256) == 256)
				{
				// Calculate new slide coordinates.
				if (((this._isHorizontal) && (
					motionX >= thumbArea.Left - EPSILON_PIXEL &&
					motionX <= thumbArea.Right + EPSILON_PIXEL)) ||
					((!this._isHorizontal) &&(
					motionY >= thumbArea.Top - EPSILON_PIXEL &&
					motionY <= thumbArea.Bottom + EPSILON_PIXEL)))
					{
					// Calculate new value.
					int moveDelta = (!this._isHorizontal) ? (int)(e.Event.y - this._lastProcessedPointerPosition.Y) : (int)(e.Event.x - this._lastProcessedPointerPosition.X);
					// Bit 256 of the X11 state mask is Button1Mask, so the thumb is dragged only
					// while the first mouse button is held. The drag stays active while the
					// pointer is within EPSILON_PIXEL of the thumb along the sliding axis. The
					// pixel delta since the last processed motion is scaled by range per slide
					// length. For example, 10 pixels on an 86 pixel slide over 0..100 adds about
					// 11.63.
					float thumbDelta = ((this._thumbMaxValue - this._thumbMinValue) * moveDelta) / ((float)((!this._isHorizontal) ? scaleArea.Height : scaleArea.Width));

					// Determine value change.
					float oldValue = this._thumbValue;
					// Clamping keeps the value inside the range even when the pointer overshoots.
					// ThumbMoved fires only if the clamped value really changed.
					this._thumbValue += thumbDelta ;
					if (this._thumbValue < this._thumbMinValue) this._thumbValue = this._thumbMinValue;
					if (this._thumbValue > this._thumbMaxValue) this._thumbValue = this._thumbMaxValue;

					// Handle change.
					if (oldValue != this._thumbValue)
						{
						// Fire event.
						this.OnThumbMoved(oldValue);

						// Redraw.
						redrawNeeded = true;
						}
					}
				}

			// Check focus.
			if (thumbArea.Contained(motionX, motionY))
				{
				// Thumb gets focused.
				if (!this._thumbFocused)
					{
					// A redraw is requested only when the thumb highlight flips, not on every
					// motion inside the thumb.
					this._thumbFocused = true;
					redrawNeeded = true;
					}
				}
			else
				{
				// Reset focused.
				if (this._thumbFocused)
					{
					this._thumbFocused = false;
					redrawNeeded = true;
					}
				}

			// Redraw if needed.
			if (redrawNeeded)
				{
				// There is at most one redraw per motion event, even if both the value and the
				// focus changed.
				InvokeRedraw();
				}

			// Store position.
			_lastProcessedPointerPosition = new Point(motionX, motionY);

			// Don't continue with more specific handlers.
			e.Result = 1;
			return;
			}

		//----------------------------------------------------------------------
		// Drawing Functions
		//----------------------------------------------------------------------

		/// <summary>
		/// Event handler for 'Expose'.
		/// </summary>
		/// <param name = "e">Event data 'XrwExposeEvent'.</param>
		internal override void OnExpose(XrwExposeEvent e)
			{
			// Is Widget currently visible?
			if (!this._realized) return;

			// Perhaps some parents lives in undefined dimensions.
			if (this._assignedSize.Width < 1 || this._assignedSize.Height < 1) return;

			// Create paint event args.
			X11PaintEventArgs paintEventArgs =
				new X11PaintEventArgs(new X11Graphics(this._surface, this._gc), this.ClipArea());

			// Redraw box.
			this.Redraw(paintEventArgs);

			// This event was handled, don't continue with more specific handlers.
			e.Result = 1;
			return;
			}

		/// <summary>
		/// Redraw the widget.
		/// </summary>
		/// <param name = "paintEventArgs">Event information for a redraw process.</param>
		protected override void Redraw(X11PaintEventArgs paintEventArgs)
			{
			// Perhaps some parents lives in undefined dimensions.
			if (this._assignedSize.Width < 1 || this._assignedSize.Height < 1) return;

			// Background.
			this.DrawRectangleFlat(
				paintEventArgs.Graphics, paintEventArgs.ClipRectangle, this._backgroundColorMedium);

			// Border area.
			if (this._borderStyle.Width > 0)
				this.DrawBorder(paintEventArgs.Graphics, paintEventArgs.ClipRectangle,
				this._borderStyle.Width, this._borderStyle.Color);

			// Client area
			Rectangle clientArea = this.ClientArea();

			// Any frame?
			if (this._frameType != TFrameType.FrameNone)
				this.DrawFrame(paintEventArgs.Graphics, clientArea, this._frameType,
					this._frameWidth, this._shadowColorDark, this._shadowColorLight);

			// Redraw content
			this.RedrawContent(paintEventArgs);
			return;
			}

		/// <summary>
		/// Redraw the content of the box. This method was intended to use by inheritor's.
		/// </summary>
		/// <param name = "paintEventArgs">Event information for a redraw process.</param>
		protected virtual void RedrawContent(X11PaintEventArgs paintEventArgs)
			{
			// Perhaps some parents lives in undefined dimensions.
			if (this._assignedSize.Width < 1 || this._assignedSize.Height < 1) return;

			// Determine dimensions.
			Rectangle content = this.ContentArea();
			// The slide area and thumb come from the same content area and thumb size as the
			// motion handler, so the hit tests match what is drawn.
			int thumbSize = this.ThumbSize();
			Rectangle slideArea = this.SlideArea(thumbSize, content);

			// 'Sliding' region color differs between states.
			if (this._focused)
				// Fill scale background as focused.
				this.DrawRectangleFlat(
					paintEventArgs.Graphics, slideArea, this._slideFocusedBackgroundColor);
			else
				// Fill scale background as non focused.
				this.DrawRectangleFlat(
					paintEventArgs.Graphics, slideArea, this._slideBackgroundColor);

			// Draw frame of slidearea.
			this.DrawFrame(paintEventArgs.Graphics, slideArea, this._slideAreaFrameType,
				this._slideAreaFrameWidth, this._shadowColorDark, this._shadowColorLight);

			// 'Thumb' region color differs between states.
			Rectangle thumbArea = this.ThumbArea(thumbSize, content);
			// The thumb is drawn after the slide area so it paints over it. The gradient runs
			// across the sliding axis: vertical for a horizontal scale and horizontal for a
			// vertical one.
			if (this._thumbFocused)
				{
				// Fill thumb background as focused.
				if (this._isHorizontal)
					this.DrawRectangleVGradient(
						paintEventArgs.Graphics, thumbArea,
						this._thumbFocusedBackgroundColorLight,
						this._thumbFocusedBackgroundColorMedium,
						this._thumbFocusedBackgroundColorDark);
				else
					this.DrawRectangleHGradient(
						paintEventArgs.Graphics, thumbArea,
						this._thumbFocusedBackgroundColorLight,
						this._thumbFocusedBackgroundColorMedium,
						this._thumbFocusedBackgroundColorDark);
				}
			else
				{
				// Fill thumb background as non focused.
				if (this._isHorizontal)
					this.DrawRectangleVGradient(
						paintEventArgs.Graphics, thumbArea,
						this._thumbBackgroundColorLight,
						this._thumbBackgroundColorMedium,
						this._thumbBackgroundColorDark);
				else
					this.DrawRectangleHGradient(
						paintEventArgs.Graphics, thumbArea,
						this._thumbBackgroundColorLight,
						this._thumbBackgroundColorMedium,
						this._thumbBackgroundColorDark);
				}

			// Frame.
			this.DrawFrame(paintEventArgs.Graphics, thumbArea, this._thumbFrameType,
				this._thumbFrameWidth, this._shadowColorDark, this._shadowColorLight);
			return;
			}
		}

	}

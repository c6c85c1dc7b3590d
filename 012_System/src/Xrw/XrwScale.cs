/*
 * Implements a horizontal or vertical slider widget on top of XrwRange. The two factories set
 * orientation, expansion and step width, then hook default enter, leave and motion handlers. While
 * button 1 is held near the thumb, each motion event turns the pointer delta since the previous
 * event into a value change, clamps it to the range, raises ThumbMoved and asks for a redraw.
 * Exposure builds X11 graphics and paints background, border, frame, then the track and thumb,
 * whose rectangles ThumbArea and SlideArea derive from the content area and one shared thumb size.
 */
using System;
using System.Diagnostics;
using System.Windows;
using X11;
using X11.X;

namespace Xrw
{
	public class XrwScale : XrwRange
	{
		// default values
		protected static void RegisterDefaultEvents(XrwScale s)
		{
			// Both factories call this after construction, so every scale they create reacts to
			// pointer crossing and motion without further wiring.
			s.Enter += s.HandleEnterDefault;
			s.Leave += s.HandleLeaveDefault;
			s.Motion += s.HandleMotionDefault;
		}

		/// <summary>
		/// Gives the slide track a sunken frame with the theme's interactive frame width; the
		/// SlideAreaFrameType and SlideAreaFrameWidth setters can replace both values.
		/// </summary>
		private void InitializeScaleRessources()
		{
			_slideAreaFrameType = TFrameType.XmSHADOW_IN;
			_slideAreaFrameWidth = XrwTheme.InteractiveFrameWidth;
		}

		// Constructors

		public static XrwScale NewHScaleWidget(XrwCore parent,
		                                       float thumbMinValue, float thumbMaxValue)
		{
			Point location = new Point(0.0, 0.0);
			Size size = new Size(-1.0, -1.0);
			XrwScale widget = new XrwScale(parent, true, ref location, ref size,
			                               thumbMinValue, thumbMaxValue);
			widget._isHorizontal = true;
			widget.ExpandToAvailableWidth = true;
			// Splits the value span into INITIAL_THUMB_MAX_VALUE steps, so a range of 0..50
			// divided into N steps gives 50 / N per step.
			widget._rangeStepWidth = (thumbMaxValue - thumbMinValue) / INITIAL_THUMB_MAX_VALUE;
			RegisterDefaultEvents(widget);
			return widget;
		}

		public static XrwScale NewVScaleWidget(XrwCore parent,
		                                       float thumbMinValue, float thumbMaxValue)
		{
			Point location = new Point(0.0, 0.0);
			Size size = new Size(-1.0, -1.0);
			XrwScale widget = new XrwScale(parent, true, ref location, ref size,
			                               thumbMinValue, thumbMaxValue);
			widget._isHorizontal = false;
			// A vertical scale stretches along its height, the axis its thumb travels, just as the
			// horizontal one stretches along its width.
			widget.ExpandToAvailableHeight = true;
			widget._rangeStepWidth = (thumbMaxValue - thumbMinValue) / INITIAL_THUMB_MAX_VALUE;
			RegisterDefaultEvents(widget);
			return widget;
		}

		// Events/Callbacks

		public event ThumbMovedDelegate ThumbMoved;

		// Other

		public override void Dispose()
		{
			SimpleLog.LogLine(TraceEventType.Verbose, GetType().Name + "::Dispose ()");
			// Runs the managed cleanup path; finalization is then suppressed because nothing is
			// left for a finalizer to do.
			this.DisposeByParent(true);
			System.GC.SuppressFinalize(this);
		}

		protected override void DisposeByParent(bool disposing)
		{
			// The flag makes repeated disposal a no-op, so base cleanup runs at most once.
			if (!_disposed)
			{
				if (disposing)
				{
				}
				base.DisposeByParent(true);
				_disposed = true;
			}
		}

		// Properties

		public bool Focused
		{
			// Set by the enter and leave handlers and cleared in Redraw when the shell loses
			// focus; it picks the track colour in RedrawContent.
			get { return _focused; }
			protected set { _focused = value; }
		}

		public TFrameType SlideAreaFrameType
		{
			get { return _slideAreaFrameType; }
			set { _slideAreaFrameType = value; }
		}

		public int SlideAreaFrameWidth
		{
			get { return _slideAreaFrameWidth; }
			set { _slideAreaFrameWidth = value; }
		}


		// Methods

		public override Size MinimumSize()
		{
			// Border and frame widths count once per side and are then doubled, e.g. border 1 plus
			// frame 2 gives 3 per side and 6 in total.
			double borderDouble = (double)(_borderStyle.Width + AttributeStore.FrameWidth);
			double borderx2Double = borderDouble + borderDouble;

			// intialize with smallest possible widget
			Size intrinsicMin = new Size(16.0, 16.0);

			// the actual slide area has a minimum size itself
			if (_isHorizontal)
				intrinsicMin.Width += 48.0;
			else
				intrinsicMin.Height += 48.0;

			// check for explicit sizes
			if (_fixedSize.Width > 0.0 &&
			    _fixedSize.Width > intrinsicMin.Width + Margin.Width + borderx2Double)
			{
				// A fixed size wins only when it exceeds the intrinsic size plus margin and both
				// borders. For a horizontal scale with margin 0 and 6 of border in total, the
				// computed width is 16 + 48 + 6 = 70, so a fixed width of 80 is used and one of 60
				// yields 70.
				intrinsicMin.Width = _fixedSize.Width;
			}
			else
			{
				intrinsicMin.Width += Margin.Width + borderx2Double;
			}

			// Height follows the same rule; for that horizontal scale the computed height is 16 +
			// 6 = 22.
			if (_fixedSize.Height > 0.0 &&
			    _fixedSize.Height > intrinsicMin.Height + Margin.Height + borderx2Double)
			{
				intrinsicMin.Height = _fixedSize.Height;
			}
			else
			{
				intrinsicMin.Height += Margin.Height + borderx2Double;
			}

			return intrinsicMin;
		}

		/// <summary>
		/// The available size is ignored, so layout always gets the minimum size.
		/// </summary>
		public override Size PreferredSize(Size availableSize)
		{
			// Scales cannot grow (yet). This might be fine-tuned with a ExpandTo... property, later on.
			return MinimumSize();
		}

		/// <summary>
		/// Both orientations return the same edge length; thumb placement, the track and drag hit
		/// testing all derive from this one value.
		/// </summary>
		private double ThumbSize()
		{
			if (_isHorizontal)
				return 10.666666666666666;
			else
				return 10.666666666666666;
		}

		private Rect ThumbArea(double thumbSize, Rect contentArea)
		{
			Rect thumbArea = new Rect();

			int location = 0;

			if (_isHorizontal)
			{
				// Maps ThumbValue linearly onto the travel length (content minus thumb minus a 2
				// px gap at each end), rounding to the nearest pixel. For example, with width 100,
				// thumb 10.67 and range 0..100 at value 50, this gives (85.33 * 50) / 100 + 0.5,
				// which truncates to 43, drawn at x = contentArea.X + 45. The range must not be
				// empty, since max minus min is the divisor.
				location = (int)(((contentArea.Width - thumbSize - 4.0) * (ThumbValue - _rangeMinValue)) /
					 (_rangeMaxValue - _rangeMinValue) + 0.5);

				thumbArea = new Rect(
					contentArea.X + (double)(location + 2),
					contentArea.Y + contentArea.Height / 2 - thumbSize / 2,
					thumbSize,
					thumbSize);
			}
			else
			{
				// Mirrors the horizontal mapping along the height, so the minimum value sits at
				// the top and larger values move the thumb down.
				location = (int)(((contentArea.Height - thumbSize - 4.0) * (ThumbValue - _rangeMinValue)) /
					   (_rangeMaxValue - _rangeMinValue) + 0.5);
				thumbArea = new Rect(
					contentArea.X + contentArea.Width / 2 - thumbSize / 2,
					contentArea.Y + (double)(location + 2),
					thumbSize,
					thumbSize);
			}

			return thumbArea;
		}

		private Rect SlideArea(double thumbSize, Rect contentArea)
		{
			Rect slideArea;
			if (_isHorizontal)
			{
				// The track starts half a thumb plus 2 px in and is exactly the thumb's travel
				// length. The thumb's centre therefore lands on the track's start at the minimum
				// and on its end at the maximum. The track is half a thumb thick and centred
				// across the content.
				slideArea = new Rect(
					contentArea.X + thumbSize / 2.0 + 2.0,
					contentArea.Y + contentArea.Height / 2.0 - thumbSize / 4.0,
					contentArea.Width - thumbSize - 4.0,
					thumbSize / 2.0);
			}
			else
			{
				slideArea = new Rect(
					contentArea.X + contentArea.Width / 2.0 - thumbSize / 4.0,
					contentArea.Y + thumbSize / 2.0 + 2.0,
					thumbSize / 2.0,
					contentArea.Height - thumbSize - 4.0);
			}
			return slideArea;
		}

		internal virtual void OnThumbMoved(float oldValue)
		{
			// While delegates are being ignored, value changes happen silently.
			if (_ignoreEventDelegates)
				return;
			// Copying the delegate to a local keeps it from becoming null between the check and
			// the call if the last subscriber detaches.
			ThumbMovedDelegate handler = ThumbMoved;
			if (handler != null)
			{
				handler(this, oldValue, ThumbValue, ThumbMinValue, ThumbMaxValue);
			}
		}

		protected void HandleEnterDefault(XrwRectObj source, XrwCrossingEvent e)
		{
			_focused = true;
			InvokeRedraw(AsXrwICompositeChildWrapper);
			// Setting Result to 1 marks the crossing as handled, as the motion and expose handlers
			// do.
			e.Result = 1;
		}

		protected void HandleLeaveDefault(XrwRectObj source, XrwCrossingEvent e)
		{
			_focused = false;
			InvokeRedraw(AsXrwICompositeChildWrapper);
			e.Result = 1;
		}

		protected void HandleMotionDefault(XrwRectObj source, XrwMotionEvent e)
		{
			bool needRedraw = false;
			// Get mouse position within scale
			int x = (int)(e.Event.x);
			int y = (int)(e.Event.y);

			// Determine the scale's current layout
			Rect content = ContentArea();
			double thumbSize = ThumbSize();
			Rect thumb = ThumbArea(thumbSize, content);

			// Dragging happens only while button 1 is held during the motion, per the event's
			// state mask.
			if ((e.Event.state & (uint)EventMask.Button1MotionMask) == (uint)EventMask.Button1MotionMask)
			{
				// Move thumb: Drag
				Rect slide = SlideArea(thumbSize, content);
				// Update thumb
				if ((_isHorizontal && x >= thumb.Left - 5.0 && x <= thumb.Right + 5.0) ||
				   (!_isHorizontal && y >= thumb.Top - 5.0 && y <= thumb.Bottom + 5.0))
				{
					// The delta is measured from the position stored at the end of the previous
					// motion event, and only along the scale's axis. The pointer must stay within
					// 5 px of the thumb's edges on that axis.
					double change =
						(!_isHorizontal ? (int)e.Event.y - _lastProcessedPointerPosition.Y
						: (int)e.Event.x - _lastProcessedPointerPosition.X);

					// Recalculate new value of thumb to add amount of pointer move
					float amount = (float)((_rangeMaxValue - _rangeMinValue) * change)
						/ (float)(_isHorizontal ? slide.Width : slide.Height);

					float valueOld = ThumbValue;
					float valueNew = ThumbValue = ThumbValue + amount;
					// Clamps the result into the range; when the clamped value equals the old one,
					// no event is raised and no redraw is requested for the drag.
					if (valueNew < _rangeMinValue) valueNew = _rangeMinValue;
					if (valueNew > _rangeMaxValue) valueNew = _rangeMaxValue;
					if (valueOld != valueNew)
					{
						ThumbValue = valueNew;
						OnThumbMoved(valueOld);
						needRedraw = true;
					}
				}
			}
			// focus change handling
			if (thumb.Contained(x, y))
			{
				// we are over the thumb
				if (!_thumbFocused)
				{
					// The hover highlight changes state only on transitions, so crossing in or out
					// of the thumb triggers one redraw and not one per motion.
					_thumbFocused = true; // change focus state
					needRedraw = true;
				}
			}
			else
			{
				if (_thumbFocused)
				{
					_thumbFocused = false; // change focus state
					needRedraw = true;
				}
			}

			// redraw if needed
			if (needRedraw)
			{
				InvokeRedraw(AsXrwICompositeChildWrapper);
			}
			// store x/y for diff processing of position in next motion event
			_lastProcessedPointerPosition = new Point(x, y);
			// default processing above: stop event from being offered to parent composite
			e.Result = 1;
		}

		// Xrw methods

		internal override void OnExpose(XrwExposeEvent e)
		{
			// Ignore exposures until we are realized.
			if (!_realized) return;
			// A widget with less than one pixel in either dimension has nothing to paint.
			if (_assignedSize.Width < 1.0 || _assignedSize.Height < 1.0)
				return;

			// Paints onto the widget's own surface and GC, limited to its clip area.
			X11PaintEventArgs args = new X11PaintEventArgs(
					new X11Graphics(_surface, _gc),
					ClipArea()
				);
			Redraw(args, AsXrwICompositeChildWrapper);

			// stop event from being offered to parent composite
			e.Result = 1;
		}

		protected override void Redraw(X11PaintEventArgs paintEventArgs,
									  XrwICompositeChildWrapper wrapper
			)
		{
			IGraphics gin = GraphicsHelper.CreateX11Graphics(paintEventArgs.Graphics.NativeSurface, paintEventArgs.Graphics.NativeGC);
			if (_assignedSize.Width < 1.0 || _assignedSize.Height < 1.0)
				return;

			// When the shell has lost focus, hover and focus are cleared before painting, so no
			// stale highlight is drawn.
			if (WmShell != null)
				if (!WmShell.HasFocus)
				{
					MouseOver = false;
					Focused = false;
				}

			X11BrushInfo surroundingArea = null;

			if (!Sensitive)
				surroundingArea = BackgroundBrush;
			else
				surroundingArea = BackgroundBrush;

			TColor shadowDark = AttributeStore.ShadowColorDark;
			TColor shadowLight = AttributeStore.ShadowColorLight;

			// XAML triggering:
			XrwICompositeChildXamlWrapper wrapperXamlWrapper = wrapper as XrwICompositeChildXamlWrapper;
			// A wrapper may carry its XAML wrapper indirectly; triggers can then replace the
			// background brush and both shadow colours by reference before any drawing.
			if (null == wrapperXamlWrapper && wrapper is XrwXAML.XrwIObjectForXaml)
				wrapperXamlWrapper = ((XrwXAML.XrwIObjectForXaml)wrapper).XamlWrapper;
			if (null != wrapperXamlWrapper)
				XrwCore.ApplyTriggers(wrapperXamlWrapper, Sensitive, false, MouseOver, false, ref surroundingArea, ref shadowDark, ref shadowLight);

			// Fills the whole clip rectangle with the brush's median colour, clearing earlier
			// thumb positions before the new layout is drawn.
			DrawRectangleFlat(paintEventArgs.Graphics, paintEventArgs.ClipRectangle,
				surroundingArea.MedianColor);

			// Draw outer border.
			if ((int)(_borderStyle.Width) > 0)
				DrawBorder(paintEventArgs.Graphics,
							Rect.Inflate(paintEventArgs.ClipRectangle, Margin), _borderStyle.Width,
							_borderStyle.Color);

			Rect aa = ClientArea();
			// Draw outer frame of scale edge
			if (_frameType != TFrameType.XmNO_FRAME)
				DrawFrame(paintEventArgs.Graphics, aa, _frameType,
						 AttributeStore.FrameWidth,
				   _frameCornerRadius,
				   shadowDark, shadowLight);

			// Draw inner area
			RedrawContent(paintEventArgs);
			gin.Cleanup();
		}

		protected virtual void RedrawContent(X11PaintEventArgs paintEventArgs)
		{
			// The track is drawn before the thumb, so the thumb paints over it.
			if (_assignedSize.Width < 1.0 || _assignedSize.Height < 1.0)
				return;

			// Determine the scale's current layout
			Rect content = ContentArea();
			double thumbSize = ThumbSize();
			Rect slide = SlideArea(thumbSize, content);

			// draw slide area
			if (Focused)
				DrawRectangleFlat(paintEventArgs.Graphics, slide, _rangeFocusedBackgroundColor);
			else
				DrawRectangleFlat(paintEventArgs.Graphics, slide, _rangeBackgroundColor);
			DrawFrame(paintEventArgs.Graphics, slide,
				  _slideAreaFrameType, _slideAreaFrameWidth,
				  0,
				  AttributeStore.ShadowColorDark,
				  AttributeStore.ShadowColorLight);

			// draw thumb area
			Rect thumb = ThumbArea(thumbSize, content);
			// The gradient runs across the direction of travel: vertical bands for a horizontal
			// scale and horizontal bands for a vertical one, with separate colours while the
			// pointer is over the thumb.
			if (_thumbFocused)
				if (_isHorizontal)
					DrawRectangleVGradient(paintEventArgs.Graphics, thumb,
										   _rangeFocusedBackgroundColorLight,
										   _rangeFocusedBackgroundColorMedium,
										   _rangeFocusedBackgroundColorDark);
				else
					DrawRectangleHGradient(paintEventArgs.Graphics, thumb,
										   _rangeFocusedBackgroundColorLight,
										   _rangeFocusedBackgroundColorMedium,
										   _rangeFocusedBackgroundColorDark);
			else if (_isHorizontal)
				DrawRectangleVGradient(paintEventArgs.Graphics, thumb,
									   _rangeBackgroundColorLight,
									   _rangeBackgroundColorMedium,
									   _rangeBackgroundColorDark);
			else
				DrawRectangleHGradient(paintEventArgs.Graphics, thumb,
									   _rangeBackgroundColorLight,
									   _rangeBackgroundColorMedium,
									   _rangeBackgroundColorDark);
			// The thumb frame uses the widget's corner radius, while the track frame above is
			// drawn with square corners.
			DrawFrame(paintEventArgs.Graphics, thumb,
					  _rangeFrameType, _rangeFrameWidth,
					  _frameCornerRadius,
					  AttributeStore.ShadowColorDark,
					  AttributeStore.ShadowColorLight);
		}
	}
}

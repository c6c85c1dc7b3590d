using System;
using System.Drawing;
using X11;

using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Xrw
{
	/// <summary>
	/// A scrollbar: a range with an arrow button at each end and a thumb in the trough between
	/// them. The thumb is as long (in values) as <see cref="ThumbWidth"/>; its position shows the
	/// value. A click on an arrow moves the value by the step, a click into the trough beside the
	/// thumb by the page (<see cref="ThumbPageWidth"/>), dragging the thumb moves it with the
	/// pointer. Every move by the user raises <see cref="ThumbMoved"/>.
	/// </summary>
	public class XrwScrollbar : XrwRange
	{
		#region Constants

		/// <summary>The thickness of the scrollbar and the length of its arrow buttons, in pixels.</summary>
		public const int ARROW_SIZE = 16;

		/// <summary>The smallest length of the thumb, in pixels.</summary>
		public const int MIN_THUMB_LENGTH = 8;

		#endregion

		#region Fields

		/// <summary>The length of the thumb, in values.</summary>
		protected float _thumbWidth = 10.0f;

		/// <summary>The page the value moves by on a click into the trough, in values.</summary>
		protected float _thumbPageWidth = 10.0f;

		/// <summary>Whether the thumb is being dragged.</summary>
		protected bool _dragging = false;

		/// <summary>Where the drag of the thumb has started (along the scrollbar, in pixels).</summary>
		protected int _dragStartPosition = 0;

		/// <summary>The value when the drag of the thumb has started.</summary>
		protected float _dragStartValue = 0.0f;

		#endregion

		#region Construction

		/// <summary>
		/// Create a scrollbar (0 to 100, value 0).
		/// </summary>
		/// <param name="parent">The parent widget.</param>
		/// <param name="hasOwnWindow">True for a widget with a window of its own, false for a gadget drawn in its parent's window.</param>
		/// <param name="assignedPosition">The initial position, in the coordinates of the window the widget is drawn in.</param>
		/// <param name="assignedSize">The initial size, (-1, -1) if the parent's layout assigns it later.</param>
		/// <param name="horizontal">True for a horizontal scrollbar, false for a vertical one.</param>
		public XrwScrollbar (XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Size assignedSize, bool horizontal)
			: base (parent, hasOwnWindow, ref assignedPosition, ref assignedSize)
		{
			_isHorizontal = horizontal;
			_frameType = TFrameTypeExt.Sunken;
			AttributeStore.FrameWidth = 1;
		}

		/// <summary>Create a horizontal scrollbar gadget (drawn in its parent's window) with the default event handlers.</summary>
		/// <param name="parent">The parent widget.</param>
		public static XrwScrollbar NewHScrollbarGadget (XrwCore parent)
		{
			return NewScrollbarGadget (parent, true);
		}

		/// <summary>Create a vertical scrollbar gadget (drawn in its parent's window) with the default event handlers.</summary>
		/// <param name="parent">The parent widget.</param>
		public static XrwScrollbar NewVScrollbarGadget (XrwCore parent)
		{
			return NewScrollbarGadget (parent, false);
		}

		/// <summary>Create a scrollbar gadget with the default event handlers.</summary>
		private static XrwScrollbar NewScrollbarGadget (XrwCore parent, bool horizontal)
		{
			Point position = new Point (0, 0);
			Size size = new Size (-1, -1);
			XrwScrollbar scrollbar = new XrwScrollbar (parent, false, ref position, ref size, horizontal);
			scrollbar.ButtonPress += scrollbar.HandleButtonPressDefault;
			scrollbar.ButtonRelease += scrollbar.HandleButtonReleaseDefault;
			scrollbar.Motion += scrollbar.HandleMotionDefault;
			return scrollbar;
		}

		#endregion

		#region Properties

		/// <summary>The length of the thumb, in values (not negative).</summary>
		public float ThumbWidth
		{
			get { return _thumbWidth; }
			set
			{
				_thumbWidth = Math.Max (0.0f, value);
				InvokeRedraw ();
			}
		}

		/// <summary>The page the value moves by on a click into the trough, in values (not negative).</summary>
		public float ThumbPageWidth
		{
			get { return _thumbPageWidth; }
			set { _thumbPageWidth = Math.Max (0.0f, value); }
		}

		#endregion

		#region Events

		/// <summary>The user has moved the thumb (by an arrow, a click into the trough or a drag).</summary>
		public event ThumbMovedDelegate ThumbMoved;

		/// <summary>Set the value as the user asks for and raise <see cref="ThumbMoved"/> if it has changed.</summary>
		/// <param name="value">The value asked for (it is kept within the range).</param>
		protected void MoveThumb (float value)
		{
			float oldValue = ThumbValue;
			ThumbValue = value;
			if (ThumbValue == oldValue || _ignoreEventDelegates)
				return;

			ThumbMovedDelegate handler = ThumbMoved;
			if (handler != null)
				handler (this, oldValue, ThumbValue, ThumbMinValue, ThumbMaxValue);
		}

		#endregion

		#region Geometry

		/// <summary>The extent along the scrollbar.</summary>
		private int Along (Rectangle area)
		{
			return (_isHorizontal ? area.Width : area.Height);
		}

		/// <summary>The first arrow button (left or top).</summary>
		private Rectangle DecreaseArea (Rectangle content)
		{
			int size = Math.Min (ARROW_SIZE, Along (content) / 2);
			return (_isHorizontal ? new Rectangle (content.X, content.Y, size, content.Height)
			                      : new Rectangle (content.X, content.Y, content.Width, size));
		}

		/// <summary>The second arrow button (right or bottom).</summary>
		private Rectangle IncreaseArea (Rectangle content)
		{
			int size = Math.Min (ARROW_SIZE, Along (content) / 2);
			return (_isHorizontal ? new Rectangle (content.Right - size, content.Y, size, content.Height)
			                      : new Rectangle (content.X, content.Bottom - size, content.Width, size));
		}

		/// <summary>The trough between the arrow buttons.</summary>
		private Rectangle TroughArea (Rectangle content)
		{
			int size = Math.Min (ARROW_SIZE, Along (content) / 2);
			return (_isHorizontal ? new Rectangle (content.X + size, content.Y, Math.Max (0, content.Width - 2 * size), content.Height)
			                      : new Rectangle (content.X, content.Y + size, content.Width, Math.Max (0, content.Height - 2 * size)));
		}

		/// <summary>The length of the thumb in pixels within a trough.</summary>
		private int ThumbLength (Rectangle trough)
		{
			float range = _thumbMaxValue - _thumbMinValue;
			int length = (range > 0.0f ? (int)(Along (trough) * Math.Min (1.0f, _thumbWidth / range)) : Along (trough));
			return Math.Min (Along (trough), Math.Max (MIN_THUMB_LENGTH, length));
		}

		/// <summary>The thumb: its position within the trough shows the value.</summary>
		private Rectangle ThumbArea (Rectangle trough)
		{
			float range = _thumbMaxValue - _thumbMinValue;
			int length = ThumbLength (trough);
			int offset = (range > 0.0f ? (int)((Along (trough) - length) * (_thumbValue - _thumbMinValue) / range + 0.5f) : 0);
			return (_isHorizontal ? new Rectangle (trough.X + offset, trough.Y, length, trough.Height)
			                      : new Rectangle (trough.X, trough.Y + offset, trough.Width, length));
		}

		/// <summary>The smallest size: two arrow buttons and the smallest thumb along, one arrow button across, with border and frame.</summary>
		public override Size MinimumSize ()
		{
			Size content = (_isHorizontal ? new Size (2 * ARROW_SIZE + MIN_THUMB_LENGTH, ARROW_SIZE)
			                              : new Size (ARROW_SIZE, 2 * ARROW_SIZE + MIN_THUMB_LENGTH));
			return ApplyFixedSize (DecorationSize (content));
		}

		#endregion

		#region Redraw

		/// <summary>Draw the scrollbar: the trough, the arrow buttons and the thumb within border and frame.</summary>
		/// <param name="paintEventArgs">The graphics and the area to draw.</param>
		/// <param name="wrapper">The wrapper the scrollbar is drawn for.</param>
		protected override void Redraw (X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper)
		{
			if (_assignedSize.Width < 1 || _assignedSize.Height < 1)
				return;

			X11Graphics graphics = paintEventArgs.Graphics;
			DrawRectangleFlat (graphics, paintEventArgs.ClipRectangle, _focused ? _rangeFocusedBackgroundColor : _rangeBackgroundColor);
			if (_borderStyle.Width > 0)
				DrawBorder (graphics, paintEventArgs.ClipRectangle.Inflate (Margin), _borderStyle.Width, _borderStyle.Color);
			DrawFrame (graphics, ClientArea (), _frameType, AttributeStore.FrameWidth, _frameCornerRadius,
			           AttributeStore.ShadowColorDark, AttributeStore.ShadowColorLight);

			Rectangle content = ContentArea ();
			if (content.Width < 1 || content.Height < 1)
				return;

			TColor arrowColor = AllocateClosestColor (_sensitive ? XrwTheme.TextColor : XrwTheme.InsensitiveTextColor);
			Rectangle[] buttons = new Rectangle[] { DecreaseArea (content), IncreaseArea (content) };
			TArrowOrientation[] directions = (_isHorizontal ? new TArrowOrientation[] { TArrowOrientation.Left, TArrowOrientation.Right }
			                                                : new TArrowOrientation[] { TArrowOrientation.Up, TArrowOrientation.Down });
			for (int i = 0; i < 2; i++)
			{
				DrawRectangleFlat (graphics, buttons[i], _rangeBackgroundColorMedium);
				DrawFrame (graphics, buttons[i], _rangeFrameType, _rangeFrameWidth, 0, AttributeStore.ShadowColorDark, AttributeStore.ShadowColorLight);
				graphics.Surface.SetForeground (graphics.GC, arrowColor);
				DrawArrow (graphics.Surface, graphics.GC, buttons[i], directions[i]);
			}

			Rectangle thumb = ThumbArea (TroughArea (content));
			if (thumb.Width < 1 || thumb.Height < 1)
				return;
			if (_isHorizontal)
				DrawRectangleVGradient (graphics, thumb, _rangeBackgroundColorLight, _rangeBackgroundColorMedium, _rangeBackgroundColorDark);
			else
				DrawRectangleHGradient (graphics, thumb, _rangeBackgroundColorLight, _rangeBackgroundColorMedium, _rangeBackgroundColorDark);
			DrawFrame (graphics, thumb, _rangeFrameType, _rangeFrameWidth, 0, AttributeStore.ShadowColorDark, AttributeStore.ShadowColorLight);
		}

		#endregion

		#region Event handlers

		/// <summary>
		/// A mouse button has been pressed: on an arrow button the value moves by a step, in the
		/// trough beside the thumb by a page, on the thumb a drag begins.
		/// </summary>
		protected void HandleButtonPressDefault (XrwRectObj source, XrwButtonEvent e)
		{
			e.Result = 1;
			if (!_sensitive)
				return;

			Point pointer = new Point (e.Event.x, e.Event.y);
			Rectangle content = ContentArea ();
			Rectangle trough = TroughArea (content);
			Rectangle thumb = ThumbArea (trough);
			int along = (_isHorizontal ? pointer.X : pointer.Y);

			if (DecreaseArea (content).Contains (pointer))
				MoveThumb (_thumbValue - _thumbStepWidth);
			else if (IncreaseArea (content).Contains (pointer))
				MoveThumb (_thumbValue + _thumbStepWidth);
			else if (thumb.Contains (pointer))
			{
				_dragging = true;
				_dragStartPosition = along;
				_dragStartValue = _thumbValue;
			}
			else if (trough.Contains (pointer))
				MoveThumb (along < (_isHorizontal ? thumb.X : thumb.Y) ? _thumbValue - _thumbPageWidth : _thumbValue + _thumbPageWidth);
		}

		/// <summary>A mouse button has been released: a drag of the thumb ends.</summary>
		protected void HandleButtonReleaseDefault (XrwRectObj source, XrwButtonEvent e)
		{
			_dragging = false;
			e.Result = 1;
		}

		/// <summary>The pointer has moved: while the thumb is dragged, it follows the pointer.</summary>
		protected void HandleMotionDefault (XrwRectObj source, XrwMotionEvent e)
		{
			if (!_dragging)
				return;

			Rectangle trough = TroughArea (ContentArea ());
			int free = Along (trough) - ThumbLength (trough);
			if (free > 0)
			{
				int along = (_isHorizontal ? e.Event.x : e.Event.y);
				MoveThumb (_dragStartValue + (along - _dragStartPosition) * (_thumbMaxValue - _thumbMinValue) / free);
			}
			e.Result = 1;
		}

		#endregion
	}
}

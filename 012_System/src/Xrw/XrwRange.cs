using System;
using X11;

using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Xrw
{
	/// <summary>
	/// The base of the widgets that set a value within a range by a thumb (scales, scrollbars):
	/// the range (minimum and maximum value), the value of the thumb (always within the range),
	/// the step the value moves by, the orientation, and the look of the range and its thumb. A
	/// change of the value raises <see cref="RangeValueChanged"/>.
	/// </summary>
	public class XrwRange : XrwSimple
	{
		#region Fields

		/// <summary>The smallest value of the thumb (the start of the range).</summary>
		protected float _thumbMinValue = 0.0f;

		/// <summary>The largest value of the thumb (the end of the range).</summary>
		protected float _thumbMaxValue = 100.0f;

		/// <summary>The value of the thumb.</summary>
		protected float _thumbValue = 0.0f;

		/// <summary>The step the value moves by.</summary>
		protected float _thumbStepWidth = 1.0f;

		/// <summary>Whether the range lies horizontally (else vertically).</summary>
		protected bool _isHorizontal = true;

		/// <summary>The colour of the range (the slide) and the gradient colours of its thumb.</summary>
		protected TColor _rangeBackgroundColor;
		protected TColor _rangeBackgroundColorLight;
		protected TColor _rangeBackgroundColorMedium;
		protected TColor _rangeBackgroundColorDark;

		/// <summary>The colour of the range (the slide) and the gradient colours of its thumb while focused.</summary>
		protected TColor _rangeFocusedBackgroundColor;
		protected TColor _rangeFocusedBackgroundColorLight;
		protected TColor _rangeFocusedBackgroundColorMedium;
		protected TColor _rangeFocusedBackgroundColorDark;

		/// <summary>The frame style of the thumb.</summary>
		protected TFrameTypeExt _rangeFrameType = TFrameTypeExt.Raised;

		/// <summary>The frame width of the thumb.</summary>
		protected int _rangeFrameWidth = 1;

		#endregion

		#region Construction

		/// <summary>
		/// Create a range (0 to 100, value 0, step 1, horizontal).
		/// </summary>
		/// <param name="parent">The parent widget.</param>
		/// <param name="hasOwnWindow">True for a widget with a window of its own, false for a gadget drawn in its parent's window.</param>
		/// <param name="assignedPosition">The initial position, in the coordinates of the window the widget is drawn in.</param>
		/// <param name="assignedSize">The initial size, (-1, -1) if the parent's layout assigns it later.</param>
		public XrwRange (XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Size assignedSize)
			: base (parent, hasOwnWindow, ref assignedPosition, ref assignedSize)
		{
			_rangeBackgroundColor = AllocateClosestColor (XrwTheme.InteractiveBackgroundColorMedium);
			_rangeBackgroundColorLight = AllocateClosestColor (XrwTheme.InteractiveBackgroundColorLight);
			_rangeBackgroundColorMedium = AllocateClosestColor (XrwTheme.InteractiveBackgroundColorMedium);
			_rangeBackgroundColorDark = AllocateClosestColor (XrwTheme.InteractiveBackgroundColorDark);
			_rangeFocusedBackgroundColor = AllocateClosestColor (XrwTheme.InteractiveFocusedBackgroundColorMedium);
			_rangeFocusedBackgroundColorLight = AllocateClosestColor (XrwTheme.InteractiveFocusedBackgroundColorLight);
			_rangeFocusedBackgroundColorMedium = AllocateClosestColor (XrwTheme.InteractiveFocusedBackgroundColorMedium);
			_rangeFocusedBackgroundColorDark = AllocateClosestColor (XrwTheme.InteractiveFocusedBackgroundColorDark);
		}

		#endregion

		#region Range aliases (the field names the widget code reads them by)

		/// <summary>The start of the range (the smallest value of the thumb).</summary>
		protected float _rangeMinValue
		{
			get { return _thumbMinValue; }
			set { _thumbMinValue = value; }
		}

		/// <summary>The end of the range (the largest value of the thumb).</summary>
		protected float _rangeMaxValue
		{
			get { return _thumbMaxValue; }
			set { _thumbMaxValue = value; }
		}

		/// <summary>The step the value moves by.</summary>
		protected float _rangeStepWidth
		{
			get { return _thumbStepWidth; }
			set { _thumbStepWidth = value; }
		}

		#endregion

		#region Properties

		/// <summary>The smallest value of the thumb; the value is kept within the range.</summary>
		public float ThumbMinValue
		{
			get { return _thumbMinValue; }
			set
			{
				_thumbMinValue = value;
				ThumbValue = _thumbValue;
			}
		}

		/// <summary>The largest value of the thumb; the value is kept within the range.</summary>
		public float ThumbMaxValue
		{
			get { return _thumbMaxValue; }
			set
			{
				_thumbMaxValue = value;
				ThumbValue = _thumbValue;
			}
		}

		/// <summary>
		/// The value of the thumb, kept within the range (a value beyond an end becomes that end).
		/// A change redraws the widget and raises <see cref="RangeValueChanged"/>.
		/// </summary>
		public float ThumbValue
		{
			get { return _thumbValue; }
			set
			{
				float newValue = Math.Max (Math.Min (_thumbMinValue, _thumbMaxValue), Math.Min (Math.Max (_thumbMinValue, _thumbMaxValue), value));
				if (newValue == _thumbValue)
					return;

				float oldValue = _thumbValue;
				_thumbValue = newValue;
				InvokeRedraw ();
				OnRangeValueChanged (oldValue, newValue);
			}
		}

		/// <summary>The step the value moves by (not negative).</summary>
		public float ThumbStepWidth
		{
			get { return _thumbStepWidth; }
			set { _thumbStepWidth = Math.Max (0.0f, value); }
		}

		#endregion

		#region Events

		/// <summary>The value of the thumb has changed.</summary>
		public event RangeValueChangedDelegate RangeValueChanged;

		/// <summary>Raise <see cref="RangeValueChanged"/> (unless the event delegates are ignored).</summary>
		/// <param name="oldValue">The value before the change.</param>
		/// <param name="newValue">The value after the change.</param>
		protected virtual void OnRangeValueChanged (float oldValue, float newValue)
		{
			if (_ignoreEventDelegates)
				return;

			RangeValueChangedDelegate handler = RangeValueChanged;
			if (handler != null)
				handler (this, oldValue, newValue);
		}

		#endregion
	}
}

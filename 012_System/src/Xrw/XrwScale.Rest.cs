using System.Drawing;
using System.Diagnostics;
using X11;

namespace Xrw {
	/// <summary>
	/// A scale: a thumb that is dragged along a slide area to set a value within a range.
	/// </summary>
	public partial class XrwScale {
		#region Fields
		/// <summary>Define the upper boundary of scale.</summary>
		public const float INITIAL_THUMB_MAX_VALUE = 100.0f;

		/// <summary>Last pointer position that was processed by the default motion handler.</summary>
		protected Point _lastProcessedPointerPosition;

		/// <summary>Record if the thumb is focused or not.</summary>
		protected bool _thumbFocused = false;

		/// <summary>Frame style for the slide area.</summary>
		protected TFrameType _slideAreaFrameType = TFrameType.FrameInRaised;

		/// <summary>Frame width for the slide area.</summary>
		protected int _slideAreaFrameWidth = 1;
		#endregion Fields

		#region Constructor
		/// <summary>
		/// Create a scale with the given attributes.
		/// </summary>
		/// <param name="parent">Parent object.</param>
		/// <param name="hasOwnWindow">Has the object its own window?</param>
		/// <param name="assignedPosition">Initial position.</param>
		/// <param name="assignedSize">Initial size.</param>
		/// <param name="thumbMinValue">Lower boundary of scale.</param>
		/// <param name="thumbMaxValue">Upper boundary of scale.</param>
		protected XrwScale (XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Size assignedSize,
			float thumbMinValue, float thumbMaxValue)
			: base (parent, hasOwnWindow, ref assignedPosition, ref assignedSize)
		{
			// A reversed range would make the thumb position formula run backwards, so it is
			// logged and repaired instead of thrown. For example, minimum 50 and maximum 10 become
			// the range 50 to 150.
			if (thumbMaxValue < thumbMinValue) {
				SimpleLog.LogLine (TraceEventType.Error, "XrwScale::ctr () The argument 'thumbMinValue' (" +
					thumbMinValue.ToString () + ") must be smaller than the argument 'thumbMaxValue' (" +
					thumbMaxValue.ToString () + ")!");
				thumbMaxValue = thumbMinValue + INITIAL_THUMB_MAX_VALUE;
			}

			// The value starts at the lower boundary, so a new scale draws its thumb at the start
			// of the slide area. The step width splits the range into one hundred steps.
			_thumbValue = thumbMinValue;
			_thumbMinValue = thumbMinValue;
			_thumbMaxValue = thumbMaxValue;
			_thumbStepWidth = (thumbMaxValue - thumbMinValue) / INITIAL_THUMB_MAX_VALUE;

			InitializeScaleRessources ();
		}
		#endregion Constructor
	}
}

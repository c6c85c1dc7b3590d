using System;

namespace X11
{
	/// <summary>
	/// The extended frame styles a widget draws around its content. The "...Only" styles draw one
	/// side of the frame, the "...Open" styles all sides but one; the "FlatRounded..." styles draw
	/// a flat frame with rounded corners, the "...Straight" variants with one straight side.
	/// </summary>
	public enum TFrameTypeExt : int
	{
		None = 0,
		Raised = 1,
		Sunken = 2,
		Chiseled = 3,
		Ledged = 4,
		Flat = 5,

		RaisedTopOnly = 10,
		RaisedBottomOnly = 11,
		RaisedLeftOnly = 12,
		RaisedRightOnly = 13,
		RaisedTopOpen = 14,
		RaisedBottomOpen = 15,
		RaisedLeftOpen = 16,
		RaisedRightOpen = 17,

		SunkenTopOnly = 20,
		SunkenBottomOnly = 21,
		SunkenLeftOnly = 22,
		SunkenRightOnly = 23,
		SunkenTopOpen = 24,
		SunkenBottomOpen = 25,
		SunkenLeftOpen = 26,
		SunkenRightOpen = 27,

		FlatRounded = 30,
		FlatRoundedTopStraight = 31,
		FlatRoundedBottomStraight = 32,
		FlatRoundedLeftStraight = 33,
		FlatRoundedRightStraight = 34
	}

	/// <summary>
	/// The basic frame styles. Every member has the value of the <see cref="TFrameTypeExt"/>
	/// member that draws it, so a cast converts one into the other. The code of several
	/// generations names the same styles differently; the aliases keep these names.
	/// </summary>
	public enum TFrameType : int
	{
		None = TFrameTypeExt.None,
		Raised = TFrameTypeExt.Raised,
		Sunken = TFrameTypeExt.Sunken,
		Chiseled = TFrameTypeExt.Chiseled,
		Ledged = TFrameTypeExt.Ledged,
		Flat = TFrameTypeExt.Flat,

		// No frame.
		FrameNone = None,
		FRAME_NONE = None,
		XmNO_FRAME = None,
		BaoTransparentFrameType = None,

		// Raised frame.
		FT_RAISED = Raised,
		RAISED = Raised,
		FRAME_RAISED = Raised,
		Normal = Raised,

		// Sunken frame.
		FT_SUNKEN = Sunken,
		IN = Sunken,
		XmSHADOW_IN = Sunken,
		Sunken3d = Sunken,
		FrameInRaised = Sunken,
		BaoContainer2FrameType = Sunken,

		// Chiseled frame.
		FT_CHISELED = Chiseled,

		// Flat frame (a single line).
		FT_FLAT = Flat,
		Plate = Flat,
		_1D = Flat
	}

	/// <summary>The orientation of a box, spin box or scale.</summary>
	public enum TOrientation : int
	{
		Horizontal = 0,
		Vertical = 1,

		HORIZONTAL = Horizontal,
		OrientHorizontal = Horizontal,
		XOrientHorizontal = Horizontal,

		VERTICAL = Vertical,
		ORIENTATION_VERTICAL = Vertical,
		OrientVertical = Vertical,
		XOrientVertical = Vertical,
		XrwLayoutVertical = Vertical,
		XrwVertical = Vertical,
		VerticalMajorLeftToRight = Vertical
	}
}

namespace Xrw
{
	/// <summary>
	/// What a widget does with a text line that is wider than the space it has.
	/// </summary>
	public enum TextOverflowBehaviour
	{
		/// <summary>The line is cut off at the edge.</summary>
		Clip = 0,
		/// <summary>The line ends with "..." where it reaches the edge.</summary>
		Ellipsis = 1,
		/// <summary>The text is broken into lines; a line that still does not fit ends with "...".</summary>
		AutolinebreakEllipsis = 2
	}
}

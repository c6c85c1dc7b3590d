namespace Xrw
{
	/// <summary>
	/// Raised by a scale whose thumb has been dragged: the value before the move, the value after
	/// it and the range the values lie in.
	/// </summary>
	public delegate void ThumbMovedDelegate(XrwRectObj source, float oldValue, float newValue, float minValue, float maxValue);
}

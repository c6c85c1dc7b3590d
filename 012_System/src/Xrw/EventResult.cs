namespace Xrw
{
	/// <summary>
	/// Values an event handler sets as 'Result' of the Xrw event arguments (collection widgets).
	/// </summary>
	public static class EventResult
	{
		/// <summary>The event has been handled; it is not passed on.</summary>
		public const int Handled = 1;
	}
}

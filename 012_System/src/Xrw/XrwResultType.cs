namespace Xrw
{
	/// <summary>
	/// Values an event handler sets as 'Result' of the Xrw event arguments (ribbon controls).
	/// </summary>
	public static class XrwResultType
	{
		/// <summary>The handler has finished the processing of the event; it is not passed on.</summary>
		public const int Finished = 1;
	}
}

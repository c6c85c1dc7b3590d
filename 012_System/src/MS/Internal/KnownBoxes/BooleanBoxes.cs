using System;

namespace MS.Internal.KnownBoxes
{
	/// <summary>
	/// One shared boxed true and one shared boxed false, so storing booleans as object values of
	/// dependency properties does not allocate a new box each time.
	/// </summary>
	internal static class BooleanBoxes
	{
		/// <summary>
		/// The boxed true.
		/// </summary>
		internal static object TrueBox = true;

		/// <summary>
		/// The boxed false.
		/// </summary>
		internal static object FalseBox = false;

		/// <summary>
		/// Returns the shared box of value.
		/// </summary>
		internal static object Box (bool value)
		{
			return value ? TrueBox : FalseBox;
		}
	}
}

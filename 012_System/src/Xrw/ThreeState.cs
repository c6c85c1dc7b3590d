namespace Xrw
{
	/// <summary>
	/// A boolean value that may also be unset; the value of check boxes that show "on", "off" or
	/// neither (for example a column of a list whose selected items disagree).
	/// </summary>
	public struct ThreeState
	{
		/// <summary>The text of the 'on' state.</summary>
		public const string OnString = "on";

		/// <summary>The text of the 'off' state.</summary>
		public const string OffString = "off";

		/// <summary>The text of the unset state.</summary>
		public const string UnsetString = "unset";

		/// <summary>Neither on nor off (the default value).</summary>
		public static readonly ThreeState unset = new ThreeState (0);

		/// <summary>The state 'on'.</summary>
		public static readonly ThreeState on = new ThreeState (1);

		/// <summary>The state 'off'.</summary>
		public static readonly ThreeState off = new ThreeState (2);

		private readonly int _value;

		private ThreeState (int value)
		{
			_value = value;
		}

		/// <summary>
		/// Read a state from its text: "on" and "true" give 'on', "off" and "false" give 'off', both
		/// without regard to case; any other text gives 'unset' and the result false.
		/// </summary>
		/// <param name="text">The text to read.</param>
		/// <param name="state">The state read, 'unset' if the text is none of the above.</param>
		/// <returns>True if the text named 'on' or 'off'.</returns>
		public static bool TryParse (string text, out ThreeState state)
		{
			string t = (text ?? "").Trim ().ToLowerInvariant ();
			if (t == OnString || t == "true")
			{
				state = on;
				return true;
			}
			if (t == OffString || t == "false")
			{
				state = off;
				return true;
			}
			state = unset;
			return false;
		}

		public static bool operator == (ThreeState left, ThreeState right)
		{
			return left._value == right._value;
		}

		public static bool operator != (ThreeState left, ThreeState right)
		{
			return left._value != right._value;
		}

		public override bool Equals (object obj)
		{
			return obj is ThreeState && ((ThreeState)obj)._value == _value;
		}

		public override int GetHashCode ()
		{
			return _value;
		}

		/// <summary>The text of the state: "on", "off" or "unset".</summary>
		public override string ToString ()
		{
			return _value == 1 ? OnString : (_value == 2 ? OffString : UnsetString);
		}
	}
}

namespace Xrw
{
	/// <summary>
	/// The texts that stand for arrows on text-only buttons (for example the scroll entries at the
	/// top and the bottom of a spin menu). The glyphs are those of the ISO 10646 core fonts.
	/// </summary>
	public static class TextToArrowString
	{
		/// <summary>An arrow (triangle) pointing up.</summary>
		public const string Up = "\u25B2";

		/// <summary>An arrow (triangle) pointing down.</summary>
		public const string Down = "\u25BC";

		/// <summary>An arrow (triangle) pointing left.</summary>
		public const string Left = "\u25C0";

		/// <summary>An arrow (triangle) pointing right.</summary>
		public const string Right = "\u25B6";
	}
}

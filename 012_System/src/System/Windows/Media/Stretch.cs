namespace System.Windows.Media
{
	/// <summary>
	/// How content is sized to fill the room it is given.
	/// </summary>
	public enum Stretch
	{
		/// <summary>
		/// Keeps its original size.
		/// </summary>
		None,
		/// <summary>
		/// Fills the room, the aspect ratio is not kept.
		/// </summary>
		Fill,
		/// <summary>
		/// Fits into the room, the aspect ratio is kept.
		/// </summary>
		Uniform,
		/// <summary>
		/// Fills the room, the aspect ratio is kept and the content is clipped.
		/// </summary>
		UniformToFill,
	}
}

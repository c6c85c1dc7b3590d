namespace System.Windows.Media
{
	/// <summary>
	/// How a tile brush repeats its content.
	/// </summary>
	public enum TileMode
	{
		/// <summary>
		/// The content is painted once.
		/// </summary>
		None,
		/// <summary>
		/// Tiles are repeated, every second column flipped horizontally.
		/// </summary>
		FlipX,
		/// <summary>
		/// Tiles are repeated, every second row flipped vertically.
		/// </summary>
		FlipY,
		/// <summary>
		/// Tiles are repeated and flipped in both directions.
		/// </summary>
		FlipXY,
		/// <summary>
		/// Tiles are repeated unchanged.
		/// </summary>
		Tile,
	}
}

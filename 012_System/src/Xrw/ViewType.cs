namespace Xrw
{
	/// <summary>
	/// How a grid view (a list) shows its items.
	/// </summary>
	public enum ViewType
	{
		/// <summary>One row per item with one cell per column, below a header.</summary>
		Detail,
		/// <summary>The items in columns, each with a small icon left of its text.</summary>
		List,
		/// <summary>The items in rows, each with a large icon above its text.</summary>
		LargeIcon,
		/// <summary>The items in rows, each with a small icon left of its text.</summary>
		SmallIcon
	}
}

using X11;

namespace Xrw
{
	/// <summary>
	/// The border a widget draws outside its frame: a plain line of the indicated width and colour.
	/// A width of 0 means no border.
	/// </summary>
	public class XrwBorderStyle
	{
		/// <summary>Create a border of width 0 (none) in black.</summary>
		public XrwBorderStyle ()
		{
			Width = 0;
			Color = TColor.Black;
		}

		/// <summary>The width of the border in pixels (0: no border).</summary>
		public int Width { get; set; }

		/// <summary>The colour of the border.</summary>
		public TColor Color { get; set; }
	}
}

using System;

namespace X11.Text
{
	/// <summary>The look of a text: what every text style provides.</summary>
	public interface ITextStyle
	{
		/// <summary>The colour the letters are drawn in.</summary>
		TColor ForeColor { get; set; }
	}
}

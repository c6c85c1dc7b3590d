using System;
using System.Collections.Generic;

namespace X11.Text
{
	/// <summary>
	/// The text styles of a widget. The first style is the default style: a
	/// <see cref="StyleText"/> is measured and drawn in it.
	/// </summary>
	public class StyleList : List<Style>
	{
	}
}

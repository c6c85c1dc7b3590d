using System.Collections.Generic;

namespace Xrw
{
	/// <summary>
	/// The columns of a grid view; column 0 holds the first cell of every item.
	/// </summary>
	public class XrwGridViewColumnCollection : List<XrwGridViewColumn>
	{
	}
}

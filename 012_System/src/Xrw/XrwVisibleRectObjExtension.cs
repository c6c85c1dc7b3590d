using System;

namespace Xrw
{
	/// <summary>
	/// The graphics context of a visible rect object as a property ('widget.GC', 'this.GC'). It is
	/// an extension property, not a member of the class: a member named 'GC' would hide System.GC
	/// within every widget class, where 'GC.SuppressFinalize (this)' must keep working.
	/// </summary>
	public static class XrwVisibleRectObjExtension
	{
		extension (XrwVisibleRectObj visibleRectObj)
		{
			/// <summary>The graphics context the object draws with.</summary>
			public IntPtr GC
			{
				get { return ((XrwIVisibleRectObj)visibleRectObj).GC; }
			}
		}
	}
}

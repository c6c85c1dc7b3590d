using System.Diagnostics;
using System.Drawing;

namespace Xrw
{
	/// <summary>
	/// The door through which a parent's layout (geometry management) hands a child its position
	/// and size. Every composite uses it from its 'CalculateChildLayout' for every child it places.
	/// </summary>
	public static class GeometryManagerAccess
	{
		/// <summary>
		/// Assign a child its position and size. The position is given in the coordinates of the
		/// window the child is drawn in (the parent's own window, or the window the parent is drawn
		/// in); the child then lays out its own children.
		/// </summary>
		/// <param name="child">The child to place; a null child is ignored.</param>
		/// <param name="assignedPosition">The position of the child's upper left corner.</param>
		/// <param name="assignedSize">The size of the child.</param>
		public static void SetAssignedGeometry (XrwRectObj child, Point assignedPosition, Size assignedSize)
		{
			if (child == null)
			{
				X11.SimpleLog.LogLine (TraceEventType.Warning, "GeometryManagerAccess::SetAssignedGeometry () No child to assign a geometry to.");
				return;
			}
			child.SetAssignedGeometry (assignedPosition, assignedSize);
		}
	}
}

using System;
using X11;

using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Xrw
{
	/// <summary>
	/// A composite whose layout places its children by constraints (the containers: canvas,
	/// porthole, viewport, grids, ribbon tabs ...): each child's constraints (an object of the
	/// container's own 'ChildConstraints' class, see 'XrwICompositeChild.Constraints') and the
	/// spacing the container keeps between its children.
	/// </summary>
	public class XrwConstraint : XrwComposite
	{
		/// <summary>The default horizontal and vertical spacing between the children, in pixels.</summary>
		public const int DEFAULT_SPACING = 2;

		/// <summary>The horizontal spacing between the children, in pixels.</summary>
		protected int _horzSpacing = DEFAULT_SPACING;

		/// <summary>The vertical spacing between the children, in pixels.</summary>
		protected int _vertSpacing = DEFAULT_SPACING;

		/// <summary>
		/// Create a constraint widget.
		/// </summary>
		/// <param name="parent">The parent widget.</param>
		/// <param name="hasOwnWindow">True for a widget with a window of its own, false for a gadget drawn in its parent's window.</param>
		/// <param name="assignedPosition">The initial position, in the coordinates of the window the widget is drawn in.</param>
		/// <param name="assignedSize">The initial size, (-1, -1) if the parent's layout assigns it later.</param>
		public XrwConstraint (XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Size assignedSize)
			: base (parent, hasOwnWindow, ref assignedPosition, ref assignedSize)
		{
		}

		/// <summary>The horizontal spacing between the children, in pixels (not negative).</summary>
		public int HorzSpacing
		{
			get { return _horzSpacing; }
			set { _horzSpacing = Math.Max (0, value); }
		}

		/// <summary>The vertical spacing between the children, in pixels (not negative).</summary>
		public int VertSpacing
		{
			get { return _vertSpacing; }
			set { _vertSpacing = Math.Max (0, value); }
		}
	}
}

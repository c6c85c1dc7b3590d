using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using X11;

using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using Size = System.Drawing.Size;

namespace Xrw
{
	/// <summary>
	/// A container that docks its children to its sides. In the order of the children, a child
	/// docked to the top or the bottom takes its preferred height of the room the children before
	/// it have left, over the full width of that room (left and right likewise with the width); a
	/// child that fills takes all the room that is left. The spacing separates a docked child from
	/// the room after it. A child without constraints is docked to the left.
	/// </summary>
	public class XrwDockPanel : XrwConstraint
	{
		#region Types

		/// <summary>The sides a child can be docked to (see <see cref="SetChildConstraints(XrwICompositeChild, Docking)"/>).</summary>
		public enum Docking
		{
			TOP,
			BOTTOM,
			LEFT,
			RIGHT,
			FILL
		}

		/// <summary>The constraints of a child of a dock panel: the side it is docked to.</summary>
		public class ChildConstraints
		{
			/// <summary>The side the child is docked to.</summary>
			public DockStyle Docking;

			/// <summary>Dock a child to a side.</summary>
			/// <param name="docking">The side.</param>
			public ChildConstraints (DockStyle docking)
			{
				Docking = docking;
			}

			/// <summary>
			/// Dock a child to the side a name gives ("Left", "Top", "Right", "Bottom" or "Fill", in
			/// any case); any other name docks it to the left.
			/// </summary>
			/// <param name="docking">The name of the side.</param>
			public ChildConstraints (string docking)
			{
				DockStyle dockStyle;
				if (!Enum.TryParse<DockStyle> ((docking ?? "").Trim (), true, out dockStyle) || !Enum.IsDefined (typeof (DockStyle), dockStyle))
				{
					SimpleLog.LogLine (TraceEventType.Warning, "XrwDockPanel.ChildConstraints () Unknown docking '" + docking + "'. Assume: DockStyle.Left.");
					dockStyle = DockStyle.Left;
				}
				Docking = dockStyle;
			}
		}

		#endregion Types

		#region Construction

		/// <summary>
		/// Create a dock panel.
		/// </summary>
		/// <param name="parent">The parent widget.</param>
		/// <param name="hasOwnWindow">True for a widget with a window of its own, false for a gadget drawn in its parent's window.</param>
		/// <param name="assignedPosition">The initial position, in the coordinates of the window the widget is drawn in.</param>
		/// <param name="assignedSize">The initial size, (-1, -1) if the parent's layout assigns it later.</param>
		public XrwDockPanel (XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Size assignedSize)
			: base (parent, hasOwnWindow, ref assignedPosition, ref assignedSize)
		{
		}

		/// <summary>Create a dock panel gadget (drawn in the window of its parent).</summary>
		/// <param name="parent">The parent widget.</param>
		public static XrwDockPanel NewDockPanelGadget (XrwCore parent)
		{
			Point assignedPosition = new Point (0, 0);
			Size assignedSize = new Size (-1, -1);
			return new XrwDockPanel (parent, false, ref assignedPosition, ref assignedSize);
		}

		#endregion Construction

		#region Constraints

		/// <summary>Dock a child to a side.</summary>
		/// <param name="child">The child; null is ignored.</param>
		/// <param name="docking">The side.</param>
		public void SetChildConstraints (XrwICompositeChild child, Docking docking)
		{
			if (child == null)
				return;

			DockStyle dockStyle = DockStyle.Fill;
			switch (docking)
			{
				case Docking.TOP:		dockStyle = DockStyle.Top;		break;
				case Docking.BOTTOM:	dockStyle = DockStyle.Bottom;	break;
				case Docking.LEFT:		dockStyle = DockStyle.Left;		break;
				case Docking.RIGHT:		dockStyle = DockStyle.Right;	break;
			}
			child.Constraints = new ChildConstraints (dockStyle);
		}

		/// <summary>Dock a child to the side a name gives (see <see cref="ChildConstraints(string)"/>).</summary>
		/// <param name="child">The child; null is ignored.</param>
		/// <param name="docking">The name of the side.</param>
		public void SetChildConstraints (XrwICompositeChild child, string docking)
		{
			if (child == null)
				return;

			child.Constraints = new ChildConstraints (docking);
		}

		/// <summary>The side a child is docked to (left without constraints).</summary>
		private static DockStyle DockingOf (XrwICompositeChildWrapper childWrapper)
		{
			XrwICompositeChild child = childWrapper.Unwrap ();
			ChildConstraints constraints = (child != null ? child.Constraints as ChildConstraints : null);
			return (constraints != null ? constraints.Docking : DockStyle.Left);
		}

		#endregion Constraints

		#region Layout

		/// <summary>
		/// Dock the visible widget children, in their order, within the area inside margin, border
		/// and frame.
		/// </summary>
		/// <param name="assignedPosition">The upper left corner of the area, in the coordinates of the window the children are drawn in.</param>
		/// <param name="availableSize">The size of the area.</param>
		public override void CalculateChildLayout (Point assignedPosition, Size availableSize)
		{
			Rectangle inner = InnerArea (assignedPosition, availableSize);
			int left = inner.Left, top = inner.Top, right = inner.Right, bottom = inner.Bottom;

			foreach (XrwICompositeChildWrapper wrapper in _children)
			{
				XrwCore child = CoreOf (wrapper);
				if (child == null || child.Visibility == Visibility.Collapsed)
					continue;

				int roomWidth = Math.Max (0, right - left);
				int roomHeight = Math.Max (0, bottom - top);
				Size preferred = child.PreferredSize (SizeExtension.NanSize ());
				switch (DockingOf (wrapper))
				{
					case DockStyle.Top:
						preferred.Height = Math.Min (preferred.Height, roomHeight);
						GeometryManagerAccess.SetAssignedGeometry (child, new Point (left, top), new Size (roomWidth, preferred.Height));
						top += preferred.Height + _vertSpacing;
						break;
					case DockStyle.Bottom:
						preferred.Height = Math.Min (preferred.Height, roomHeight);
						GeometryManagerAccess.SetAssignedGeometry (child, new Point (left, bottom - preferred.Height), new Size (roomWidth, preferred.Height));
						bottom -= preferred.Height + _vertSpacing;
						break;
					case DockStyle.Left:
						preferred.Width = Math.Min (preferred.Width, roomWidth);
						GeometryManagerAccess.SetAssignedGeometry (child, new Point (left, top), new Size (preferred.Width, roomHeight));
						left += preferred.Width + _horzSpacing;
						break;
					case DockStyle.Right:
						preferred.Width = Math.Min (preferred.Width, roomWidth);
						GeometryManagerAccess.SetAssignedGeometry (child, new Point (right - preferred.Width, top), new Size (preferred.Width, roomHeight));
						right -= preferred.Width + _horzSpacing;
						break;
					default:
						GeometryManagerAccess.SetAssignedGeometry (child, new Point (left, top), new Size (roomWidth, roomHeight));
						break;
				}
			}
		}

		/// <summary>
		/// The size the docked children need, from a size of each: a child docked to the left or
		/// the right adds its width, one docked to the top or the bottom its height (each with the
		/// spacing), and the other extent is the largest the children need beside those before them.
		/// </summary>
		private Size DockedSize (Func<XrwCore, Size> sizeOf)
		{
			int usedWidth = 0, usedHeight = 0, width = 0, height = 0;
			foreach (XrwICompositeChildWrapper wrapper in _children)
			{
				XrwCore child = CoreOf (wrapper);
				if (child == null || child.Visibility == Visibility.Collapsed)
					continue;

				Size size = sizeOf (child);
				switch (DockingOf (wrapper))
				{
					case DockStyle.Left:
					case DockStyle.Right:
						height = Math.Max (height, usedHeight + size.Height);
						usedWidth += size.Width + _horzSpacing;
						break;
					case DockStyle.Top:
					case DockStyle.Bottom:
						width = Math.Max (width, usedWidth + size.Width);
						usedHeight += size.Height + _vertSpacing;
						break;
					default:
						width = Math.Max (width, usedWidth + size.Width);
						height = Math.Max (height, usedHeight + size.Height);
						break;
				}
			}
			return new Size (Math.Max (width, usedWidth), Math.Max (height, usedHeight));
		}

		/// <summary>
		/// The smallest size: the docked minimum sizes of the visible children plus margin, border
		/// and frame, or the fixed size if that is larger.
		/// </summary>
		public override Size MinimumSize ()
		{
			return ApplyFixedSize (DecorationSize (DockedSize (child => child.MinimumSize ())));
		}

		/// <summary>
		/// The preferred size: the docked preferred sizes of the visible children plus margin,
		/// border and frame, at least the minimum size, or the fixed size if that is larger.
		/// </summary>
		/// <param name="availableSize">The available size; NaN dimensions are unlimited.</param>
		protected override Size DefaultPreferredSize (System.Windows.Size availableSize)
		{
			return NotBelowMinimumSize (DecorationSize (DockedSize (child => child.PreferredSize (availableSize))));
		}

		#endregion Layout
	}
}

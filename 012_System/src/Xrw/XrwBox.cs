using System;
using System.Collections.Generic;
using System.Windows;
using X11;

using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using Size = System.Drawing.Size;

namespace Xrw
{
	/// <summary>
	/// A box: it lays out its visible children in a row (horizontal) or a column (vertical), in
	/// their order, with the spacing between them, within its margin, border and frame. Along the
	/// row each child gets its preferred size; children that want the size of their largest
	/// sibling grow up to it, then children that want the available size share what is left (in
	/// proportion to their preferred sizes). If no child takes what is left, the children are
	/// moved by that much times the child alignment (0.0 start, 0.5 centre, 1.0 end). Across the
	/// row each child gets its preferred size (never more than the box has), children that want
	/// the available size get all of it, children that want the size of their largest sibling get
	/// the size of the largest child; they start at the top (left) edge.
	/// </summary>
	public class XrwBox : XrwConstraint
	{
		#region Fields

		/// <summary>The direction the children are laid out in.</summary>
		protected TOrientation _orientation = TOrientation.Horizontal;

		/// <summary>Where the children lie along the row if none of them takes the space left: 0.0 start, 0.5 centre, 1.0 end.</summary>
		protected float _childAlign = 0.5f;

		#endregion

		#region Construction

		/// <summary>
		/// Create a horizontal box.
		/// </summary>
		/// <param name="parent">The parent widget.</param>
		/// <param name="hasOwnWindow">True for a widget with a window of its own, false for a gadget drawn in its parent's window.</param>
		/// <param name="assignedPosition">The initial position, in the coordinates of the window the widget is drawn in.</param>
		/// <param name="assignedSize">The initial size, (-1, -1) if the parent's layout assigns it later.</param>
		public XrwBox (XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Size assignedSize)
			: base (parent, hasOwnWindow, ref assignedPosition, ref assignedSize)
		{
		}

		/// <summary>Create a box of the indicated orientation at (0, 0); the parent's layout sizes it.</summary>
		private static XrwBox NewBox (XrwCore parent, bool hasOwnWindow, TOrientation orientation)
		{
			Point position = new Point (0, 0);
			Size size = new Size (-1, -1);
			XrwBox box = new XrwBox (parent, hasOwnWindow, ref position, ref size);
			box._orientation = orientation;
			return box;
		}

		/// <summary>Create a horizontal box gadget (drawn in its parent's window).</summary>
		/// <param name="parent">The parent widget.</param>
		public static XrwBox NewHBoxGadget (XrwCore parent)
		{
			return NewBox (parent, false, TOrientation.Horizontal);
		}

		/// <summary>Create a vertical box gadget (drawn in its parent's window).</summary>
		/// <param name="parent">The parent widget.</param>
		public static XrwBox NewVBoxGadget (XrwCore parent)
		{
			return NewBox (parent, false, TOrientation.Vertical);
		}

		/// <summary>Create a vertical box widget (with a window of its own).</summary>
		/// <param name="parent">The parent widget.</param>
		public static XrwBox NewVBoxWidget (XrwCore parent)
		{
			return NewBox (parent, true, TOrientation.Vertical);
		}

		#endregion

		#region Properties

		/// <summary>The direction the children are laid out in.</summary>
		public TOrientation Orientation
		{
			get { return _orientation; }
		}

		/// <summary>Where the children lie along the row if none of them takes the space left: 0.0 start, 0.5 centre, 1.0 end.</summary>
		public float ChildAlign
		{
			get { return _childAlign; }
			set { _childAlign = Math.Min (1.0f, Math.Max (0.0f, value)); }
		}

		#endregion

		#region Layout

		/// <summary>The extent of a size along the row.</summary>
		private int Along (Size size)
		{
			return (_orientation == TOrientation.Horizontal ? size.Width : size.Height);
		}

		/// <summary>The extent of a size across the row.</summary>
		private int Across (Size size)
		{
			return (_orientation == TOrientation.Horizontal ? size.Height : size.Width);
		}

		/// <summary>A size from its extents along and across the row.</summary>
		private Size MakeSize (int along, int across)
		{
			return (_orientation == TOrientation.Horizontal ? new Size (along, across) : new Size (across, along));
		}

		/// <summary>The spacing between two children along the row.</summary>
		private int Spacing
		{
			get { return (_orientation == TOrientation.Horizontal ? _horzSpacing : _vertSpacing); }
		}

		/// <summary>Whether a child wants all the space along the row.</summary>
		private bool ExpandsAlong (XrwCore child)
		{
			return (_orientation == TOrientation.Horizontal ? child.ExpandToAvailableWidth : child.ExpandToAvailableHeight);
		}

		/// <summary>Whether a child wants all the space across the row.</summary>
		private bool ExpandsAcross (XrwCore child)
		{
			return (_orientation == TOrientation.Horizontal ? child.ExpandToAvailableHeight : child.ExpandToAvailableWidth);
		}

		/// <summary>Whether a child wants the extent along the row of its largest sibling.</summary>
		private bool ExpandsAlongToSibling (XrwCore child)
		{
			return (_orientation == TOrientation.Horizontal ? child.ExpandToMaxSiblingWidth : child.ExpandToMaxSiblingHeight);
		}

		/// <summary>Whether a child wants the extent across the row of its largest sibling.</summary>
		private bool ExpandsAcrossToSibling (XrwCore child)
		{
			return (_orientation == TOrientation.Horizontal ? child.ExpandToMaxSiblingHeight : child.ExpandToMaxSiblingWidth);
		}

		/// <summary>
		/// The size of the row of children of the indicated sizes, plus margin, border and frame;
		/// or the fixed size if that is larger.
		/// </summary>
		private Size RowSize (List<Size> childSizes)
		{
			int along = 0, across = 0;
			for (int i = 0; i < childSizes.Count; i++)
			{
				along += Along (childSizes[i]) + (i > 0 ? Spacing : 0);
				across = Math.Max (across, Across (childSizes[i]));
			}
			return ApplyFixedSize (DecorationSize (MakeSize (along, across)));
		}

		/// <summary>The smallest size: the minimum sizes of the visible children in a row, with spacing, margin, border and frame.</summary>
		public override Size MinimumSize ()
		{
			return RowSize (LaidOutChildren ().ConvertAll (child => child.MinimumSize ()));
		}

		/// <summary>
		/// The preferred size: the preferred sizes of the visible children in a row, with spacing,
		/// margin, border and frame; at least the minimum size.
		/// </summary>
		/// <param name="availableSize">The available size; NaN dimensions are unlimited.</param>
		public override Size PreferredSize (System.Windows.Size availableSize)
		{
			return NotBelowMinimumSize (RowSize (LaidOutChildren ().ConvertAll (child => child.PreferredSize (availableSize))));
		}

		/// <summary>Lay out the visible children in a row (see the class).</summary>
		/// <param name="assignedPosition">The upper left corner of the area, in the coordinates of the window the children are drawn in.</param>
		/// <param name="availableSize">The size of the area.</param>
		public override void CalculateChildLayout (Point assignedPosition, Size availableSize)
		{
			Rectangle area = InnerArea (assignedPosition, availableSize);
			Point origin = area.Location;
			Size inner = area.Size;

			List<XrwCore> children = LaidOutChildren ();
			if (children.Count == 0)
				return;

			int[] along = new int[children.Count];
			int[] across = new int[children.Count];
			int total = 0, maxAlong = 0, maxAcross = 0;
			for (int i = 0; i < children.Count; i++)
			{
				Size preferred = children[i].PreferredSize (SizeExtension.NanSize ());
				along[i] = Along (preferred);
				across[i] = Across (preferred);
				total += along[i] + (i > 0 ? Spacing : 0);
				maxAlong = Math.Max (maxAlong, along[i]);
				maxAcross = Math.Max (maxAcross, across[i]);
			}

			// Too little space: the children that want the available extent give up room, down to
			// their minimum size.
			int lack = total - Along (inner);
			for (int i = 0; i < children.Count && lack > 0; i++)
			{
				int shrink = (ExpandsAlong (children[i]) ? Math.Min (lack, along[i] - Along (children[i].MinimumSize ())) : 0);
				if (shrink > 0)
				{
					along[i] -= shrink;
					lack -= shrink;
				}
			}

			// The space left along the row: first the children that want their largest sibling's
			// extent grow up to it, then the children that want the available extent share the rest.
			int left = Math.Max (0, Along (inner) - total);
			for (int i = 0; i < children.Count && left > 0; i++)
			{
				if (ExpandsAlongToSibling (children[i]))
				{
					int grow = Math.Min (left, maxAlong - along[i]);
					along[i] += grow;
					left -= grow;
				}
			}

			int expanding = 0, expandingTotal = 0;
			for (int i = 0; i < children.Count; i++)
			{
				if (ExpandsAlong (children[i]))
				{
					expanding++;
					expandingTotal += along[i];
				}
			}
			int offset = 0;
			if (expanding == 0)
				offset = (int)(left * _childAlign);
			else
			{
				int rest = left;
				for (int i = 0; i < children.Count; i++)
				{
					if (!ExpandsAlong (children[i]))
						continue;
					// The last expanding child takes what is left (no pixel gets lost by rounding).
					int grow = (--expanding == 0 ? rest : (expandingTotal > 0 ? left * along[i] / expandingTotal : left / (expanding + 1)));
					along[i] += grow;
					rest -= grow;
				}
			}

			int position = offset;
			for (int i = 0; i < children.Count; i++)
			{
				int extentAcross = across[i];
				if (ExpandsAcrossToSibling (children[i]))
					extentAcross = maxAcross;
				if (ExpandsAcross (children[i]) || extentAcross > Across (inner))
					extentAcross = Across (inner);

				Point childPosition = (_orientation == TOrientation.Horizontal ? new Point (origin.X + position, origin.Y)
				                                                                : new Point (origin.X, origin.Y + position));
				GeometryManagerAccess.SetAssignedGeometry (children[i], childPosition, MakeSize (along[i], extentAcross));
				position += along[i] + Spacing;
			}
		}

		#endregion
	}
}

using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using X11;

using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using Size = System.Drawing.Size;

namespace Xrw
{
	/// <summary>
	/// A container that lays its children out in the cells of a grid of columns and rows (lanes).
	/// A lane is as wide (high) as its definition says: a number of pixels, as much as its children
	/// need (auto), or a share of the room the other lanes leave (star). A grid without lane
	/// definitions has one star column and one star row. Each child fills its cell (see
	/// <see cref="ChildConstraints"/>; a child without constraints is in the first cell).
	/// </summary>
	public class XrwGridForm : XrwConstraint
	{
		#region Types

		/// <summary>How the extent of a lane is given.</summary>
		public enum LaneUnit
		{
			/// <summary>As much as the children in the lane need.</summary>
			Auto,
			/// <summary>A number of pixels.</summary>
			Pixel,
			/// <summary>A share (weight) of the room the pixel and auto lanes leave.</summary>
			Star
		}

		/// <summary>The definition of a column or a row.</summary>
		public class LaneDef
		{
			/// <summary>The pixels (pixel lanes) or the weight (star lanes); unused by auto lanes.</summary>
			public double Length;

			/// <summary>How the extent is given.</summary>
			public LaneUnit Unit;

			/// <summary>Define a lane.</summary>
			/// <param name="length">The pixels or the weight.</param>
			/// <param name="unit">How the extent is given.</param>
			public LaneDef (double length, LaneUnit unit)
			{
				Length = length;
				Unit = unit;
			}

			/// <summary>
			/// Define a lane from the text of a grid length: "" or "Auto" (auto), "*" or "2.5*" (star,
			/// weight 1 or 2.5), "100" (pixels). A text that is no number gives an auto lane.
			/// </summary>
			/// <param name="length">The text.</param>
			public LaneDef (string length)
			{
				string text = (length ?? "").Trim ();
				double value;
				Unit = LaneUnit.Auto;
				Length = 0.0;
				if (text.EndsWith ("*"))
				{
					Unit = LaneUnit.Star;
					text = text.Substring (0, text.Length - 1);
					Length = (text.Length == 0 ? 1.0 :
					          (double.TryParse (text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 1.0));
				}
				else if (double.TryParse (text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
				{
					Unit = LaneUnit.Pixel;
					Length = value;
				}
			}
		}

		/// <summary>The definitions of the columns or the rows of a grid, in their order.</summary>
		public class LaneDefCollection : Collection<LaneDef>
		{
		}

		/// <summary>The constraints of a child of a grid: its cell and how many lanes it spans.</summary>
		public class ChildConstraints
		{
			public int Column;
			public int Row;
			public int ColumnSpan;
			public int RowSpan;

			/// <summary>Place a child in a cell.</summary>
			/// <param name="column">The column (from 0).</param>
			/// <param name="row">The row (from 0).</param>
			/// <param name="columnSpan">The number of columns the child spans (at least 1).</param>
			/// <param name="rowSpan">The number of rows the child spans (at least 1).</param>
			public ChildConstraints (int column, int row, int columnSpan, int rowSpan)
			{
				Column = Math.Max (0, column);
				Row = Math.Max (0, row);
				ColumnSpan = Math.Max (1, columnSpan);
				RowSpan = Math.Max (1, rowSpan);
			}
		}

		#endregion Types

		#region Fields

		/// <summary>The column definitions.</summary>
		protected LaneDefCollection _columnCollection = new LaneDefCollection ();

		/// <summary>The row definitions.</summary>
		protected LaneDefCollection _rowCollection = new LaneDefCollection ();

		#endregion Fields

		#region Construction

		/// <summary>
		/// Create a grid form.
		/// </summary>
		/// <param name="parent">The parent widget.</param>
		/// <param name="hasOwnWindow">True for a widget with a window of its own, false for a gadget drawn in its parent's window.</param>
		/// <param name="assignedPosition">The initial position, in the coordinates of the window the widget is drawn in.</param>
		/// <param name="assignedSize">The initial size, (-1, -1) if the parent's layout assigns it later.</param>
		public XrwGridForm (XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Size assignedSize)
			: base (parent, hasOwnWindow, ref assignedPosition, ref assignedSize)
		{
		}

		#endregion Construction

		#region Children

		/// <summary>
		/// Make a child the only child: every other child is removed.
		/// </summary>
		/// <param name="childWrapper">The new child; null leaves the grid empty.</param>
		/// <returns>The first child the grid held before, null if it had none.</returns>
		public XrwICompositeChildWrapper ResetToOneChild (XrwICompositeChildWrapper childWrapper)
		{
			XrwICompositeChildWrapper previousChild = (_children.Count > 0 ? _children[0] : null);
			for (int index = _children.Count - 1; index >= 0; --index)
			{
				if (_children[index] != childWrapper)
					RemoveChild (_children[index]);
			}
			if (childWrapper != null && !HasChild (childWrapper))
				AddChild (childWrapper);
			return previousChild;
		}

		/// <summary>The cell of a child (the first cell without constraints).</summary>
		private static ChildConstraints CellOf (XrwICompositeChildWrapper childWrapper)
		{
			XrwICompositeChild child = childWrapper.Unwrap ();
			ChildConstraints constraints = (child != null ? child.Constraints as ChildConstraints : null);
			return constraints ?? new ChildConstraints (0, 0, 1, 1);
		}

		#endregion Children

		#region Layout

		/// <summary>
		/// The extents of the lanes of one direction: pixel lanes have their pixels, auto lanes (and
		/// star lanes while there is no room to share) the largest extent their single-lane children
		/// need, star lanes share the room the others leave by their weights.
		/// </summary>
		/// <param name="lanes">The lane definitions (none: one star lane).</param>
		/// <param name="horizontal">True for the columns, false for the rows.</param>
		/// <param name="sizeOf">The size of a child the auto lanes take.</param>
		/// <param name="room">The room to share; a negative room leaves the star lanes like auto lanes.</param>
		private int[] LaneExtents (LaneDefCollection lanes, bool horizontal, Func<XrwCore, Size> sizeOf, int room)
		{
			LaneDef[] definitions = new LaneDef[Math.Max (1, lanes.Count)];
			if (lanes.Count == 0)
				definitions[0] = new LaneDef (1.0, LaneUnit.Star);
			else
				lanes.CopyTo (definitions, 0);

			int[] extents = new int[definitions.Length];
			for (int i = 0; i < definitions.Length; ++i)
			{
				if (definitions[i].Unit == LaneUnit.Pixel)
					extents[i] = (int)Math.Max (0, definitions[i].Length);
			}
			foreach (XrwICompositeChildWrapper wrapper in _children)
			{
				XrwCore child = CoreOf (wrapper);
				if (child == null || child.Visibility == Visibility.Collapsed)
					continue;
				ChildConstraints cell = CellOf (wrapper);
				int lane = Math.Min (horizontal ? cell.Column : cell.Row, definitions.Length - 1);
				if ((horizontal ? cell.ColumnSpan : cell.RowSpan) != 1 || definitions[lane].Unit == LaneUnit.Pixel ||
				    (definitions[lane].Unit == LaneUnit.Star && room >= 0))
					continue;
				Size size = sizeOf (child);
				extents[lane] = Math.Max (extents[lane], horizontal ? size.Width : size.Height);
			}

			if (room < 0)
				return extents;

			double weights = 0.0;
			int left = room;
			for (int i = 0; i < definitions.Length; ++i)
			{
				if (definitions[i].Unit == LaneUnit.Star)
					weights += Math.Max (0.0, definitions[i].Length);
				else
					left -= extents[i];
			}
			left = Math.Max (0, left);
			double shared = 0.0;
			for (int i = 0; i < definitions.Length; ++i)
			{
				if (definitions[i].Unit != LaneUnit.Star || weights <= 0.0)
					continue;
				// The rounding is carried on, so the star lanes fill the room exactly.
				double end = shared + left * Math.Max (0.0, definitions[i].Length) / weights;
				extents[i] = (int)Math.Round (end) - (int)Math.Round (shared);
				shared = end;
			}
			return extents;
		}

		/// <summary>The sum of the extents of the lanes from a lane on, over a span (within the lanes).</summary>
		private static int SumOf (int[] extents, int first, int count)
		{
			int sum = 0;
			for (int i = first; i < Math.Min (extents.Length, first + count); ++i)
				sum += extents[i];
			return sum;
		}

		/// <summary>
		/// Lay the visible widget children out in their cells, within the area inside margin,
		/// border and frame.
		/// </summary>
		/// <param name="assignedPosition">The upper left corner of the area, in the coordinates of the window the children are drawn in.</param>
		/// <param name="availableSize">The size of the area.</param>
		public override void CalculateChildLayout (Point assignedPosition, Size availableSize)
		{
			Rectangle room = InnerArea (assignedPosition, availableSize);

			int[] columns = LaneExtents (_columnCollection, true, child => child.PreferredSize (SizeExtension.NanSize ()), room.Width);
			int[] rows = LaneExtents (_rowCollection, false, child => child.PreferredSize (SizeExtension.NanSize ()), room.Height);

			foreach (XrwICompositeChildWrapper wrapper in _children)
			{
				XrwCore child = CoreOf (wrapper);
				if (child == null || child.Visibility == Visibility.Collapsed)
					continue;
				ChildConstraints cell = CellOf (wrapper);
				int column = Math.Min (cell.Column, columns.Length - 1);
				int row = Math.Min (cell.Row, rows.Length - 1);
				GeometryManagerAccess.SetAssignedGeometry (child,
					new Point (room.X + SumOf (columns, 0, column), room.Y + SumOf (rows, 0, row)),
					new Size (SumOf (columns, column, cell.ColumnSpan), SumOf (rows, row, cell.RowSpan)));
			}
		}

		/// <summary>
		/// The smallest size: the sum of the lanes (with the minimum sizes of the children) plus
		/// margin, border and frame, or the fixed size if that is larger.
		/// </summary>
		public override Size MinimumSize ()
		{
			int[] columns = LaneExtents (_columnCollection, true, child => child.MinimumSize (), -1);
			int[] rows = LaneExtents (_rowCollection, false, child => child.MinimumSize (), -1);
			return ApplyFixedSize (DecorationSize (new Size (SumOf (columns, 0, columns.Length), SumOf (rows, 0, rows.Length))));
		}

		/// <summary>
		/// The preferred size: the sum of the lanes (with the preferred sizes of the children) plus
		/// margin, border and frame, at least the minimum size, or the fixed size if that is larger.
		/// </summary>
		/// <param name="availableSize">The available size; NaN dimensions are unlimited.</param>
		protected override Size DefaultPreferredSize (System.Windows.Size availableSize)
		{
			int[] columns = LaneExtents (_columnCollection, true, child => child.PreferredSize (availableSize), -1);
			int[] rows = LaneExtents (_rowCollection, false, child => child.PreferredSize (availableSize), -1);
			return NotBelowMinimumSize (DecorationSize (new Size (SumOf (columns, 0, columns.Length), SumOf (rows, 0, rows.Length))));
		}

		#endregion Layout
	}
}

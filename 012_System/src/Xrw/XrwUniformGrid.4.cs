/*
 * Arranges child widgets in a grid of equal cells for the X11 toolkit: every cell gets the width
 * of the widest child and the height of the tallest child, margins included. The column and row
 * counts are either fixed by the caller or derived from the available space. CalculateChildLayout
 * records the counts it used in _currentColumnCount and _currentRowCount and assigns each child
 * its position and size. MinimumSize and PreferredSize both go through CalculateSize with a fixed
 * 1000x700 reference area, then add margin, border and frame and apply size floors.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;

using X11;

using Rec = System.Drawing.Rectangle;
using Sz = System.Drawing.Size;

namespace Xrw {
	public partial class XrwUniformGrid : XrwConstraint {
		protected XrwUniformGrid (XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Sz assignedSize) : base (parent, hasOwnWindow, ref assignedPosition, ref assignedSize)
		{
			// Sets the grid to expand in both directions and picks its theme colours for
			// background and border.
			InitializeUniformGridRessources ();
		}

		private void InitializeUniformGridRessources ()
		{
			_expandToAvailableWidth		= true;
			_expandToAvailableHeight	= true;
			BackgroundBrush				= new X11.X11SolidColorBrushInfo (AllocateClosestColor (XrwTheme.StaticBackgroundColorDark));
			_borderStyle.Color			= AllocateClosestColor (XrwTheme.OuterBorderColor);
		}

		/// <summary>
		/// Builds a grid with no window of its own, at position (0,0), passing a (-1,-1) size to
		/// the base constructor.
		/// </summary>
		public static XrwUniformGrid NewUniformGridGadget (XrwCore parent)
		{
			Point initialAssignedPosition = new Point (0, 0);
			Sz initialAssignedSize = new Sz (-1, -1);
			
			XrwUniformGrid result = new XrwUniformGrid (parent, false, ref initialAssignedPosition, ref initialAssignedSize);

			return result;
		}

		protected static void RegisterDefaultEvents (XrwUniformGrid i)
		{
		}

		public override void Dispose ()
		{
			SimpleLog.LogLine (TraceEventType.Verbose, GetType ().Name + "::Dispose ()");
			DisposeByParent (true);
			GC.SuppressFinalize (this);
		}

		/// <summary>
		/// The _disposed flag makes repeated calls run the base disposal only once.
		/// </summary>
		protected override void DisposeByParent (bool disposing)
		{
			if (!_disposed) {
				if (disposing) {
				}

				base.DisposeByParent (true);
				_disposed = true;
			}
		}

		/// <summary>
		/// The getter returns the count chosen by the last CalculateChildLayout, and the setter
		/// only records a fixed request, so a new value shows up after the next layout pass. A
		/// value of 0 or less lets the count follow the available width.
		/// </summary>
		public int ColumnCount {
			get {
				return _currentColumnCount;
			}
			set {
				_fixedColumnCount = value;
			}
		}
		
		/// <summary>
		/// Works like ColumnCount: a fixed value above 0 overrides the height-based row count on
		/// the next layout.
		/// </summary>
		public int RowCount {
			get {
				return _currentRowCount;
			}
			set {
				_fixedRowCount = value;
			}
		}
		
		/// <summary>
		/// Applies one margin to all four sides. A null child is ignored, and text that
		/// int.TryParse cannot read gives a margin of 0.
		/// </summary>
		public void SetChildConstraints (XrwICompositeChild child, string margin)
		{
			if (child != null) {
				int iMargin = 0;
				int.TryParse (margin, out iMargin);
				child.Constraints = new ChildConstraints (iMargin);
			}
		}

		/// <summary>
		/// Each margin is parsed on its own, so one unreadable value becomes 0 without affecting
		/// the others.
		/// </summary>
		public void SetChildConstraints (XrwCore child, string leftMargin, string rightMargin, string topMargin, string bottomMargin)
		{
			if (child != null) {
				int iLeftMargin = 0;
				int.TryParse (leftMargin, out iLeftMargin);
				int iRightMargin = 0;
				int.TryParse (rightMargin, out iRightMargin);
				int iTopMargin = 0;
				int.TryParse (topMargin, out iTopMargin);
				int iBottomMargin = 0;
				int.TryParse (bottomMargin, out iBottomMargin);
				child.Constraints = new ChildConstraints (iLeftMargin, iRightMargin, iTopMargin, iBottomMargin);
			}
		}

		/// <summary>
		/// The first pass finds the cell size: the widest and tallest PreferredSize over realizable
		/// children, each widened by its own margins. Children without ChildConstraints count as
		/// zero margin.
		/// </summary>
		public override void CalculateChildLayout (Point assignedPosition, Sz availableSize)
		{
			int gridColumnWidth = 0;
			int gridRowHeight = 0;
			
			for (int i = 0; i < _children.Count; i++) {
				XrwICompositeChild child = _children [i].Unwrap ();
				if (child != null && child.IsRealizable) {
					XrwCore g = child.AsRealizable;
					ChildConstraints cc_orig = g.Constraints as ChildConstraints;
					ChildConstraints cc = cc_orig;
					if (cc == null) {
						cc = new ChildConstraints (0);
					}
					Sz childMinSize = g.PreferredSize ();
					childMinSize.Width += cc.LeftMargin + cc.RightMargin;
					childMinSize.Height += cc.TopMargin + cc.BottomMargin;

					if (i == 0) {
						gridColumnWidth = childMinSize.Width;
						gridRowHeight = childMinSize.Height;
					}
					else {
						gridColumnWidth = Math.Max (childMinSize.Width, gridColumnWidth);
						gridRowHeight = Math.Max (childMinSize.Height, gridRowHeight);
					}
				}
			}

			// The counts are reset to the fixed values before the empty check, so an empty grid
			// reports its fixed counts, or 0 and below when none are set.
			_currentColumnCount = _fixedColumnCount;
			_currentRowCount = _fixedRowCount;
			if (_children.Count == 0) {
				return;
			}

			if (_fixedColumnCount > 0) {
				_currentColumnCount = _fixedColumnCount;
			}
			else {
				if (gridColumnWidth > availableSize.Width) {
					_currentColumnCount = 1;
				}
				else {
					// Adding one spacing to the width accounts for there being one gap fewer than
					// columns. For example, width 300, spacing 4 and cell width 70 give (304)/(74)
					// = 4 columns.
					_currentColumnCount = Math.Max (1, (availableSize.Width + _horzSpacing) / (gridColumnWidth + _horzSpacing));
				}


				// Adjust _columnCount to children count so as to avoid empty spaces
				if (_currentColumnCount > _children.Count) {
					_currentColumnCount = _children.Count;
				}
			}

			if (_fixedRowCount > 0) {
				_currentRowCount = _fixedRowCount;
			}
			else {
				if (gridRowHeight > availableSize.Height) {
					_currentRowCount = 1;
				}
				else {
					// The row count is the ceiling of children over columns. With 5 children and 2
					// columns, 1 + 4/2 = 3 rows.
					_currentRowCount = 1 + (_children.Count - 1) / _currentColumnCount;
				}


				// Caps rows at ceil(height / row height), so a row that is only partly visible
				// still counts; a row height of 0 leaves the count uncapped.
				if (gridRowHeight > 0) {
					_currentRowCount = Math.Min (_currentRowCount, 1 + (availableSize.Height - 1) / gridRowHeight);
				}
			}
			
			int pos_col = 0;
			int pos_row = 0;
			// The usable area (size minus gaps, margin, border and frame on both sides) is split
			// evenly among cells. For example, with no decoration, 3 columns at width 300 and
			// spacing 4 give (300 - 8) / 3 = 97 pixels per cell.
			Sz minSize = new Sz ((availableSize.Width - (_currentColumnCount - 1) * _horzSpacing - Margin.WidthAsInt - _borderStyle.Width * 2 - AttributeStore.FrameWidth * 2) / _currentColumnCount,
				(availableSize.Height - (_currentRowCount - 1) * _vertSpacing - Margin.HeightAsInt - _borderStyle.Width * 2 - AttributeStore.FrameWidth * 2) / _currentRowCount);

			if (IsFixedWidth) {
				minSize.Width = minSize.Width;
			}
			
			if (IsFixedHeight) {
				minSize.Height = minSize.Height;
			}

			for (int i = 0; i < _children.Count; i++) {
				// Cell origins step by cell size plus spacing. Column 1 in the example above
				// starts 97 + 4 = 101 pixels right of the content origin.
				Point position = new Point (assignedPosition.X + pos_col * (minSize.Width + _horzSpacing) + Margin.LeftAsInt + _borderStyle.Width + AttributeStore.FrameWidth,
				                            assignedPosition.Y + pos_row * (minSize.Height + _vertSpacing) + Margin.TopAsInt + _borderStyle.Width + AttributeStore.FrameWidth);
				
				XrwICompositeChild child = _children [i].Unwrap ();
				if (child != null && child.IsRealizable) {
					XrwCore g = child.AsRealizable;
					ChildConstraints cc_orig = g.Constraints as ChildConstraints;
					ChildConstraints cc = cc_orig;
					if (cc == null) {
						cc = new ChildConstraints (0);
					}
					// Child margins are taken inside the cell: the child is moved right and down
					// by its left and top margins, and shrunk by both margins of each axis.
					position.X += cc.LeftMargin;
					position.Y += cc.TopMargin;

					Sz size = minSize;
					size.Width -= cc.LeftMargin + cc.RightMargin;
					size.Height -= cc.TopMargin + cc.BottomMargin;
					GeometryManagerAccess.SetAssignedGeometry (g, position, size);
				}

				pos_col++;
				if (pos_col >= _currentColumnCount) {
					pos_col = 0;
					pos_row++;
				}
				
				// Layout stops once the rows are full, so children beyond columns times rows are
				// not given a new geometry.
				if (pos_row >= _currentRowCount) {
					break;
				}
			}
		}

		public partial class ChildConstraints {
			/// <summary>
			/// The final margins are the arguments; the earlier zero assignments are overwritten.
			/// </summary>
			public ChildConstraints (int margin)
			{
				this.LeftMargin = 0;
                this.RightMargin = 0;
                this.TopMargin = 0;
                this.BottomMargin = 0;
				
				this.LeftMargin = margin;
                this.RightMargin = margin;
                this.TopMargin = margin;
                this.BottomMargin = margin;
			}
			
			public ChildConstraints (int leftMargin, int rightMargin, int topMargin, int bottomMargin)
			{
				this.LeftMargin = 0;
                this.RightMargin = 0;
                this.TopMargin = 0;
                this.BottomMargin = 0;
				
				this.LeftMargin = leftMargin;
                this.RightMargin = rightMargin;
                this.TopMargin = topMargin;
                this.BottomMargin = bottomMargin;
			}
		};

		/// <summary>
		/// Uses child minimum sizes. A fixed size replaces a dimension only when it exceeds the
		/// computed size plus margin, border and frame; otherwise that decoration is added. Each
		/// dimension is then raised to at least 16.
		/// </summary>
		public override Sz MinimumSize ()
		{
			Sz minSize = CalculateSize (false, new Sz (1000, 700));
			if (_fixedSize.Width > 0 && _fixedSize.Width > minSize.Width + Margin.WidthAsInt + _borderStyle.Width * 2 + AttributeStore.FrameWidth * 2) {
				minSize.Width = _fixedSize.Width;
			}
			else {
				minSize.Width += Margin.WidthAsInt + _borderStyle.Width * 2 + AttributeStore.FrameWidth * 2;
			}
			
			if (_fixedSize.Height > 0 && _fixedSize.Height > minSize.Height + Margin.HeightAsInt + _borderStyle.Width * 2 + AttributeStore.FrameWidth * 2) {
				minSize.Height = _fixedSize.Height;
			}
			else {
				minSize.Height += Margin.HeightAsInt + _borderStyle.Width * 2 + AttributeStore.FrameWidth * 2;
			}
			if (minSize.Width < 16) {
				minSize.Width = 16;
			}
			if (minSize.Height < 16) {
				minSize.Height = 16;
			}
			return minSize;
		}

		public override Sz PreferredSize ()
		{
			// Starts from child preferred sizes, passes the margin, border and frame totals to
			// Add, and finally raises each dimension to the MinimumSize value so the preferred
			// size is never the smaller one.
			Sz prefSize = CalculateSize (true, new Sz (1000, 700));
			prefSize.Add (ref prefSize, Margin.WidthAsInt + _borderStyle.Width * 2 + AttributeStore.FrameWidth * 2, Margin.HeightAsInt + _borderStyle.Width * 2 + AttributeStore.FrameWidth * 2);

			Sz minSize = MinimumSize ();
			prefSize.Width = Math.Max (prefSize.Width, minSize.Width);
			prefSize.Height = Math.Max (prefSize.Height, minSize.Height);
			return prefSize;
		}

		/// <summary>
		/// Unlike CalculateChildLayout, this method takes child sizes without adding child margins.
		/// The availableSize callers pass is always the 1000x700 reference.
		/// </summary>
		Sz CalculateSize (bool preferredSize, Sz availableSize)
		{
			int gridColumnWidth = 0;
			int gridRowHeight = 0;
			
			for (int i = 0; i < _children.Count; i++) {
				XrwICompositeChild child = _children [i].Unwrap ();
				if (child != null && child.IsRealizable) {
					XrwCore g = child.AsRealizable;
					Sz childMinSize;
					if (preferredSize) {
						childMinSize = g.PreferredSize ();
					}
					else {
						childMinSize = g.MinimumSize ();
					}
					
					if (i == 0) {
						gridColumnWidth = childMinSize.Width;
						gridRowHeight = childMinSize.Height;
					}
					else {
						gridColumnWidth = Math.Max (childMinSize.Width, gridColumnWidth);
						gridRowHeight = Math.Max (childMinSize.Height, gridRowHeight);
					}
				}


			}
			int columnCount = 0;
			int rowCount = 0;
			
			// Columns come from the first rule that applies: a fixed column count; the ceiling of
			// children over fixed rows (5 children over 2 rows give 3 columns); a single column
			// when a cell is at least as wide as the area or there is one child; otherwise as many
			// columns as fit. With no children, columnCount stays 0.
			if (_fixedColumnCount > 0) {
				columnCount = _fixedColumnCount;
			}
			else if (_fixedRowCount > 0) {
				columnCount = 1 + (_children.Count - 1) / _fixedRowCount;
			}
			else if (gridColumnWidth >= availableSize.Width) {
				columnCount = 1;
			}
			else if (_children.Count == 1) {
				columnCount = 1;
			}
			else if (_children.Count > 1) {
				columnCount = Math.Max (1, (availableSize.Width + _horzSpacing) / (gridColumnWidth + _horzSpacing));
			}
			
			if (_fixedRowCount > 0) {
				rowCount = _fixedRowCount;
			}
			else if (gridRowHeight > availableSize.Height) {
				rowCount = 1;
			}
			else if (_children.Count == 1) {
				rowCount = 1;
			}
			else if (_children.Count > 1) {
				// If the rows would be taller than the area, they are cut to the number that fully
				// fit, but never below 1. For example, a row height of 300 in 700 allows 2 rows.
				rowCount = 1 + (_children.Count - 1) / columnCount;
				int requiredHeight = gridRowHeight * rowCount;
				if (requiredHeight > availableSize.Height) {
					rowCount = Math.Max (1, availableSize.Height / gridRowHeight);
				}
			}

			// The 16-pixel floor gives an empty grid a non-zero content size, to which the
			// decoration is then added.
			int width = Math.Max (16, columnCount * gridColumnWidth);
			int height = Math.Max (16, rowCount * gridRowHeight);
			
			Sz minPreferredSize = new Sz (width + Margin.WidthAsInt + _borderStyle.Width * 2 + AttributeStore.FrameWidth * 2, height + Margin.HeightAsInt + _borderStyle.Width * 2 + AttributeStore.FrameWidth * 2);
			return minPreferredSize;
		}
	}
}

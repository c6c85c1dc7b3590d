/*
 * Arranges child widgets in a grid where every cell has the same size: the widest and tallest
 * child, including its margins, decide how many columns and rows fit, and the space left is then
 * split evenly between the cells. CalculateChildLayout does the real placement against the area
 * the parent gives it and stores the resulting counts, so ColumnCount and RowCount only reflect a
 * fixed count after a layout pass. MinimumSize and PreferredSize size the grid against a fixed
 * 1000 by 700 reference area through CalculateSize, and PreferredSize never goes below
 * MinimumSize. Per-child margins come from ChildConstraints objects, which can be set from string
 * arguments.
 */
using System;
using System.Diagnostics;
using System.Drawing;

using X11;
using Xrw;

// A widget based on a layout that tiles its children into a rectangular grid of cells
// of balanced size.

namespace Xrw
{
    /// <summary>
    /// Composite whose layout ignores child order beyond filling cells row by row, left to right,
    /// and gives each child one cell.
    /// </summary>
    public class XrwUniformGrid : XrwConstraint
    {
        #region Static Constructors

        /// <summary>
        /// Protected so instances come from NewUniformGridGadget; the base constructor runs first,
        /// so the theme resources are applied on top of whatever it set up.
        /// </summary>
        protected XrwUniformGrid(XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Size assignedSize)
            :
            base(parent, hasOwnWindow, ref assignedPosition, ref assignedSize)
        {
            InitializeUniformGridRessources();
        }

        /// <summary>
        /// Both expand flags are set so the grid fills the whole area its parent offers; background
        /// and border colours are the closest colours that can be allocated for the theme values.
        /// </summary>
        private void InitializeUniformGridRessources()
        {
            _expandToAvailableWidth = true;
            _expandToAvailableHeight = true;

            BackgroundBrush = new X11.X11SolidColorBrushInfo(AllocateClosestColor(XrwTheme.StaticBackgroundColorDark));
            _borderStyle.Color = AllocateClosestColor(XrwTheme.OuterBorderColor);
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Creates the grid without its own window (false) at position 0,0 with size -1,-1, both
        /// passed by reference to the base constructor.
        /// </summary>
        public static XrwUniformGrid NewUniformGridGadget(XrwCore parent)
        {
            Point assignedPosition = new Point(0, 0);
            Size assignedSize = new Size(-1, -1);

            XrwUniformGrid res = new XrwUniformGrid(parent, false, ref assignedPosition, ref assignedSize);
            return res;
        }

        #endregion

        #region Event Handling

        protected static void RegisterDefaultEvents(XrwUniformGrid i)
        {
        }

        #endregion

        #region IDisposable

        // Public implementation of Dispose pattern callable by consumers
        public override void Dispose()
        {
            // The log line uses the runtime type name, so subclasses show their own name.
            SimpleLog.LogLine(TraceEventType.Verbose, this.GetType().Name + "::Dispose ()");

            // Passing true releases managed state, and suppressing finalization afterwards keeps
            // the runtime from finalizing an already disposed object.
            DisposeByParent(true);
            GC.SuppressFinalize(this);
        }

        // Protected implementation of Dispose pattern
        protected override void DisposeByParent(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing.
            if (!_disposed)
            {
                if (disposing)
                {
                }

                // Call the base to take care of the children before going on with this instance
                base.DisposeByParent(true);

                // The flag is set only after the base has disposed the children, so a failure
                // there leaves this instance still marked as not disposed.
                _disposed = true;
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The getter returns the count worked out by the last layout pass, while the setter stores
        /// a fixed count; a value of 0 or less lets the layout choose the count, and a set value is
        /// only read back after CalculateChildLayout has run.
        /// </summary>
        public int ColumnCount
        {
            get
            {
                return _currentColumnCount;
            }
            set
            {
                _fixedColumnCount = value;
            }
        }

        /// <summary>
        /// Same split as ColumnCount: reads the computed row count and writes the fixed one, which
        /// only counts when greater than 0.
        /// </summary>
        public int RowCount
        {
            get
            {
                return _currentRowCount;
            }
            set
            {
                _fixedRowCount = value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Per-child margins in pixels: the layout adds them to the child's preferred size when
        /// measuring and subtracts them from the cell when placing the child.
        /// </summary>
        public class ChildConstraints
        {
            public int LeftMargin = 0;
            public int RightMargin = 0;
            public int TopMargin = 0;
            public int BottomMargin = 0;

            public ChildConstraints(int margin)
            {
                LeftMargin = RightMargin = TopMargin = BottomMargin = margin;
            }

            public ChildConstraints(int leftMargin, int rightMargin, int topMargin, int bottomMargin)
            {
                LeftMargin = leftMargin;
                RightMargin = rightMargin;
                TopMargin = topMargin; 
                BottomMargin = bottomMargin;
            }
        }
        
        /// <summary>
        /// A text that does not parse leaves m at 0, so "abc" or null gives a margin of 0 on all
        /// four sides; a null child is ignored, and any earlier constraints are replaced.
        /// </summary>
        public void SetChildConstraints(XrwICompositeChild child, string margin)
        {
            if (child != null)
            {
                int m = 0;
                // XML entry argument: tolerant scan.
                Int32.TryParse(margin, out m);
                
                child.Constraints = new ChildConstraints(m);
            }
        }
        
        /// <summary>
        /// Each side is parsed on its own, so "4", "x", "2", "" gives margins 4, 0, 2, 0.
        /// </summary>
        public void SetChildConstraints(XrwCore child, string leftMargin, string rightMargin, string topMargin, string bottomMargin)
        {
            if (child != null)
            {
                int l = 0;
                // XML entry argument: tolerant scan.
                Int32.TryParse(leftMargin, out l);
                int r = 0;
                // XML entry argument: tolerant scan.
                Int32.TryParse(rightMargin, out r);
                int t = 0;
                // XML entry argument: tolerant scan.
                Int32.TryParse(topMargin, out t);
                int b = 0;
                // XML entry argument: tolerant scan.
                Int32.TryParse(bottomMargin, out b);

                child.Constraints = new ChildConstraints(l, r, t, b);
            }
        }
        
        /// <summary>
        /// Works in two passes: first it measures the largest child cell, then it chooses the
        /// column and row counts and assigns each child its cell. The counts are kept in fields for
        /// ColumnCount and RowCount.
        /// </summary>
        public override void CalculateChildLayout(Point assignedPosition, Size availableSize)
        {
            // Iterate over all children to find out the maximum size of each child when including the constraints.
            int ibordure = _borderStyle.Width + AttributeStore.FrameWidth;
            // ibordure is the border plus frame width on one side, and ibordure2 covers both sides
            // of an axis.
            int ibordure2 = ibordure * 2;
                                     
            // Children that are not realizable are skipped, and since both maxima start at 0, a
            // skipped first child does not affect the result.
            int childWidthMax = 0;
            int childHeightMax = 0;
            for (int childIndex = 0; childIndex < _children.Count; childIndex++)
            {
                XrwICompositeChild child = _children[childIndex].Unwrap();
                if (child != null && child.IsRealizable)
                {
                    XrwCore c = child.AsRealizable;
                    
                    ChildConstraints constraints = c.Constraints as ChildConstraints;
                    if (constraints == null)
                    {
                        constraints = new ChildConstraints(0);
                    }

                    Size preferredSize = ((XrwRectObj)c).PreferredSize(System.Windows.SizeExtension.NanSize());
                    preferredSize.Width += constraints.LeftMargin + constraints.RightMargin;
                    preferredSize.Height += constraints.TopMargin + constraints.BottomMargin;

                    if (childIndex == 0)
                    {
                        childWidthMax = preferredSize.Width;
                        childHeightMax = preferredSize.Height;
                    }
                    else
                    {
                        childWidthMax = Math.Max(preferredSize.Width, childWidthMax);
                        childHeightMax = Math.Max(preferredSize.Height, childHeightMax);
                    }
                }
            }

            // These are copied before the early return, so with no children the current counts
            // equal the fixed values, which may be 0.
            _currentColumnCount = _fixedColumnCount;
            _currentRowCount = _fixedRowCount;

            // There's nothing to arrange.
            if (_children.Count == 0)
            {
                return;
            }

            // Now we have the widest and highest size to compare with the available areaand compute how many columns and
            // rows we can achieve with this heuristic.
            if (_fixedColumnCount > 0)
            {
                _currentColumnCount = _fixedColumnCount;
            }
            else
            {
                // When even one cell is wider than the area, a single column is used and the cells
                // get narrower than the children want.
                if (childWidthMax > availableSize.Width)
                {
                    _currentColumnCount = 1;
                }
                else
                {
                    // Spacing only sits between columns, so one spacing is added to the width: for
                    // width 300, spacing 4 and widest cell 96, (300 + 4) / (96 + 4) = 3 columns.
                    _currentColumnCount = Math.Max(1, (availableSize.Width + _horzSpacing) / (childWidthMax + _horzSpacing));
                }

                // There are never more columns than children, so 2 children in room for 3 columns
                // give 2 wide cells.
                if (_currentColumnCount > _children.Count)
                {
                    _currentColumnCount = _children.Count;
                }
            }

            if (_fixedRowCount > 0)
            {
                _currentRowCount = _fixedRowCount;
            }
            else
            {
                if (childHeightMax > availableSize.Height)
                {
                    _currentRowCount = 1;
                }
                else
                {
                    // Integer ceiling of children over columns: 7 children in 3 columns give 1 + 6
                    // / 3 = 3 rows.
                    _currentRowCount = 1 + (_children.Count - 1) / _currentColumnCount;
                }

                if (childHeightMax > 0)
                {
                    // Caps the rows at the number that can start inside the height: for height 200
                    // and tallest cell 80, 1 + 199 / 80 = 3.
                    _currentRowCount = Math.Min(_currentRowCount, 1 + ((availableSize.Height - 1) / childHeightMax));
                }
            }

            int currentColumn = 0;
            int currentRow = 0;

            // Cell size is what remains after spacing, outer margin and both borders, split
            // evenly: width 300, 3 columns, spacing 4, margin 0 and border 2 give (300 - 8 - 0 -
            // 4) / 3 = 96.
            Size currentSize = new Size((availableSize.Width - (_currentColumnCount - 1) * _horzSpacing - Margin.WidthAsInt - ibordure2) / _currentColumnCount,
                (availableSize.Height - (_currentRowCount - 1) * _vertSpacing - Margin.HeightAsInt - ibordure2) / _currentRowCount);

            // Fixed size aren't necessarily constrained to the available area since we might need to show scroll bars.
            if (IsFixedWidth)
            {
                currentSize.Width = currentSize.Width;
            }
            if (IsFixedHeight)
            {
                currentSize.Height = currentSize.Height;
            }

            for (int childIndex = 0; childIndex < _children.Count; childIndex++)
            {
                // The position comes from the cell index alone, so a child that is not realizable
                // still uses up its cell and leaves a gap.
                Point currentPosition = new Point(assignedPosition.X + (currentColumn * (currentSize.Width + _horzSpacing)) + Margin.LeftAsInt + ibordure, 
                    assignedPosition.Y + (currentRow * (currentSize.Height + _vertSpacing)) + Margin.TopAsInt + ibordure);
                XrwICompositeChild child = _children[childIndex].Unwrap();
                if (child != null && child.IsRealizable)
                {
                    XrwCore c = child.AsRealizable;

                    ChildConstraints constraints = c.Constraints as ChildConstraints;
                    if (constraints == null)
                    {
                        constraints = new ChildConstraints(0);
                    }

                    // The child's own margins move it inside its cell and shrink the size it
                    // receives, so the cell outline stays the same.
                    currentPosition.X += constraints.LeftMargin;
                    currentPosition.Y += constraints.TopMargin;

                    Size m = currentSize;
                    m.Width -= constraints.LeftMargin + constraints.RightMargin;
                    m.Height -= constraints.TopMargin + constraints.BottomMargin;

                    GeometryManagerAccess.SetAssignedGeometry(c, currentPosition, m);
                }

                // Advances row by row: after the last column the next child starts at column 0 of
                // the next row.
                currentColumn += 1;
                if (currentColumn >= _currentColumnCount)
                {
                    currentColumn = 0;
                    currentRow += 1;
                }
                // Once every cell is used the loop stops, and any further children get no new
                // geometry from this pass.
                if (currentRow >= _currentRowCount)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Measures the children's minimum sizes against the fixed 1000 by 700 area rather than the
        /// grid's actual area.
        /// </summary>
        public override System.Drawing.Size MinimumSize()
        {
            int bordure = _borderStyle.Width + AttributeStore.FrameWidth;
            int bordure2 = bordure * 2;

            Size minimumSize = CalculateSize(false, new Size(1000, 700));

            // A fixed size wins only when it is larger than the measured size plus margin and both
            // borders; otherwise margin and both borders are added to the measured size.
            if ((_fixedSize.Width > 0) && (_fixedSize.Width > minimumSize.Width + Margin.WidthAsInt + bordure2))
            {
                minimumSize.Width = _fixedSize.Width;
            }
            else
            {
                minimumSize.Width += Margin.WidthAsInt + bordure2;
            }

            if ((_fixedSize.Height > 0) && (_fixedSize.Height > minimumSize.Height + Margin.HeightAsInt + bordure2))
            {
                minimumSize.Height = _fixedSize.Height;
            }
            else
            {
                minimumSize.Height += Margin.HeightAsInt + bordure2;
            }

            // Both dimensions are at least 16 pixels.
            if (minimumSize.Width < 16)
            {
                minimumSize.Width = 16;
            }
            if (minimumSize.Height < 16)
            {
                minimumSize.Height = 16;
            }

            return minimumSize;
        }

        /// <summary>
        /// The availableSize argument is not used; measuring always uses the same 1000 by 700 area
        /// as MinimumSize.
        /// </summary>
        public override System.Drawing.Size PreferredSize(System.Windows.Size availableSize)
        {
            int bordure = _borderStyle.Width + AttributeStore.FrameWidth;
            int bordure2 = bordure * 2;

            Size preferredSize = CalculateSize(true, new Size(1000, 700));
            preferredSize.Add(ref preferredSize, Margin.WidthAsInt + bordure2, Margin.HeightAsInt + bordure2);

            // Each dimension is raised separately to at least the minimum, so a preferred width
            // can come out below the fixed width while the height stays as measured.
            Size minimum = MinimumSize();
            preferredSize.Width = Math.Max(preferredSize.Width, minimum.Width);
            preferredSize.Height = Math.Max(preferredSize.Height, minimum.Height);

            return preferredSize;
        }

        /// <summary>
        /// Measures the grid for either the children's preferred sizes or their minimum sizes.
        /// Unlike CalculateChildLayout it ignores child margins and column and row spacing in the
        /// final width and height, and it adds the outer margin and both borders itself.
        /// </summary>
        private Size CalculateSize(bool preferredSize, Size availableSize)
        {
            // Iterate over the suggested size of the children to find out the widest and highest size and use this as the basis 
            // to compute the final size.
            int childWidthMax = 0;
            int childHeightMax = 0; 
            for (int childIndex = 0; childIndex < _children.Count; childIndex++)
            {
                XrwICompositeChild child = _children[childIndex].Unwrap();
                if (child != null && child.IsRealizable)
                {
                    XrwCore c = child.AsRealizable;
                    
                    Size childSize;
                    if (preferredSize)
                    {
                        childSize = ((XrwRectObj)c).PreferredSize(System.Windows.SizeExtension.NanSize());
                    }
                    else
                    {
                        childSize = ((XrwRectObj)c).MinimumSize();
                    }

                    if (childIndex == 0)
                    {
                        childWidthMax = childSize.Width;
                        childHeightMax = childSize.Height;
                    }
                    else
                    {
                        childWidthMax = Math.Max(childSize.Width, childWidthMax);
                        childHeightMax = Math.Max(childSize.Height, childHeightMax);
                    }
                }
            }

            // With no children none of the branches below applies, so both counts stay 0 and the
            // size falls back to the 16 pixel floor.
            int columns = 0;
            int rows = 0;

            // Now we have the widest and highest size to compare with the available area and compute how many columns and
            // rows we can achieve with this heuristic.
            if (_fixedColumnCount > 0)
            {
                columns = _fixedColumnCount;
            }
            else if (_fixedRowCount > 0)
            {
                // With only the rows fixed, the columns are the ceiling of children over rows: 10
                // children in 3 rows give 1 + 9 / 3 = 4 columns.
                columns = 1 + ((_children.Count - 1) / _fixedRowCount);
            }
            else if (childWidthMax >= availableSize.Width)
            {
                columns = 1;
            }
            else if (_children.Count == 1)
            {
                columns = 1;
            }
            else if (_children.Count > 1)
            {
                // For 5 children 300 wide with spacing 4 in 1000 pixels, (1000 + 4) / (300 + 4) =
                // 3 columns.
                columns = Math.Max(1, (availableSize.Width + _horzSpacing) / (childWidthMax + _horzSpacing));
            }

            if (_fixedRowCount > 0)
            {
                rows = _fixedRowCount;
            }
            else if (childHeightMax > availableSize.Height)
            {
                rows = 1;
            }
            else if (_children.Count == 1)
            {
                rows = 1;
            }
            else if (_children.Count > 1)
            {
                // 5 children in 3 columns give 1 + 4 / 3 = 2 rows.
                rows = 1 + ((_children.Count - 1) / columns);

                // The current guess for the number of columns might cause the height to require scroll bar.
                int height = childHeightMax * rows;
                // When the stacked rows are taller than the area, the rows are cut to as many full
                // rows as fit, but never fewer than 1.
                if (height > availableSize.Height)
                {
                    rows = Math.Max(1, availableSize.Height / childHeightMax);
                }
            }

            // Spacing is left out here, and each side is at least 16 before margin and borders are
            // added.
            int width = Math.Max(16, (columns * childWidthMax));
            int height2 = Math.Max(16, (rows * childHeightMax));

            Size size = new Size(width + Margin.WidthAsInt + (_borderStyle.Width * 2) + (AttributeStore.FrameWidth * 2),
                                    height2 + Margin.HeightAsInt + (_borderStyle.Width * 2) + (AttributeStore.FrameWidth * 2));

            return size;
        }

        #endregion
    }
}

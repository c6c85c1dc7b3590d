/*
 * Arranges the composite's realizable children in a grid of equally sized cells. The cell size
 * comes from the largest child. Column and row counts are either set through ColumnCount/RowCount
 * or derived from the space on offer. CalculateChildLayout splits the available area into cells
 * and assigns each child its geometry in row-major order, minus its ChildConstraints margins.
 * MinimumSize and PreferredSize share CalculateSize, which measures the grid against a fixed
 * 1000x700 probe and adds margin, border and frame.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using static System.Windows.SizeExtension;
using X11;

namespace Xrw {
   public partial class XrwUniformGrid : XrwConstraint {
      /// <summary>
      /// The position and size references are handed straight to the base constructor before the
      /// grid's own defaults are applied.
      /// </summary>
      protected XrwUniformGrid (XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Size assignedSize) :
      base (parent, hasOwnWindow, ref assignedPosition, ref assignedSize) {
         InitializeUniformGridRessources ();
      }
      /// <summary>
      /// The grid stretches to fill both available dimensions and uses theme colours for its
      /// background and outer border.
      /// </summary>
      void InitializeUniformGridRessources () {
         _expandToAvailableWidth				= true;
         _expandToAvailableHeight			= true;
         BackgroundBrush						= new	X11.X11SolidColorBrushInfo (AllocateClosestColor (XrwTheme.StaticBackgroundColorDark));
         _borderStyle.Color					= AllocateClosestColor (XrwTheme.OuterBorderColor);
      }
      /// <summary>
      /// Builds a grid without its own window, starting at (0,0) with size (-1,-1).
      /// </summary>
      public static XrwUniformGrid NewUniformGridGadget (XrwCore parent) {
         Point index = new Point (0, 0);
         Size size = new Size (-1, -1);
         return new XrwUniformGrid (parent, false, ref index, ref size);
      }
      protected static void RegisterDefaultEvents (XrwUniformGrid i) {
      }
      /**
      <summary>Inherited <see cref="M:System.IDisposable.Dispose"/> implementation provided by Reflector</summary>
      */
      public override void Dispose () {
         // Logs the call and runs the shared disposal path with disposing set to true, so the
         // finalizer is no longer needed.
         SimpleLog.LogLine (TraceEventType.Verbose, GetType ().Name + "::Dispose ()");
         DisposeByParent (true);
         GC.SuppressFinalize (this);
      }
      protected override void DisposeByParent (bool disposing) {
         // The _disposed flag makes repeated calls a no-op; the base class is released before the
         // flag is set.
         if (!_disposed) {
            if (disposing) {
               // Free other state (managed objects).
            }
            base.DisposeByParent (true);
            _disposed = true;
         }
      }
      /// <summary>
      /// The setter only records a fixed column count. The getter returns the count chosen by the
      /// last CalculateChildLayout, so a new value shows only after the next layout.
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
      /// Same split as ColumnCount: setting stores a fixed row count, and reading returns the row
      /// count from the last layout.
      /// </summary>
      public int RowCount {
         get {
            return _currentRowCount;
         }
         set {
            _fixedRowCount = value;
         }
      }
      public void SetChildConstraints (XrwICompositeChild child, string margin) {
         if (child != null) {
            int m = 0;
            // An unparsable or null string leaves m at 0, giving zero margins rather than an
            // error.
            Int32.TryParse (margin, out m);
            child.Constraints = new ChildConstraints (m);
         }
      }
      /// <summary>
      /// Each side is parsed on its own; any side that fails to parse falls back to 0.
      /// </summary>
      public void SetChildConstraints (XrwCore child, string leftMargin, string rightMargin, string topMargin, string bottomMargin) {
         if (child != null) {
            int l = 0;
            Int32.TryParse (leftMargin, out l);
            int r = 0;
            Int32.TryParse (rightMargin, out r);
            int t = 0;
            Int32.TryParse (topMargin, out t);
            int b = 0;
            Int32.TryParse (bottomMargin, out b);
            child.Constraints = new ChildConstraints (l, r, t, b);
         }
      }

      public override void CalculateChildLayout (Point assignedPosition, Size availableSize) {
         // frameWidthSpace is the inset on one side; splitFrame covers both sides of a dimension.
         int frameWidthSpace = _borderStyle.Width + AttributeStore.FrameWidth;
         int splitFrame = (frameWidthSpace * 2);
         int cw = 0;
         int ch = 0;
         for (int i = 0; i < _children.Count; i++) {
            XrwICompositeChild child = _children [i].Unwrap ();
            if (child != null && child.IsRealizable) {
               XrwCore core = child.AsRealizable;
               ChildConstraints constraints = core.Constraints as ChildConstraints;
               if (constraints == null) {
                  constraints = new ChildConstraints (0);
               }
               // Each child's preferred size is widened by its own margins, so the largest cell
               // also has room for them.
               Size prefSize = core.PreferredSize (System.Windows.SizeExtension.NanSize ());
               prefSize.Width += constraints.LeftMargin + constraints.RightMargin;
               prefSize.Height += constraints.TopMargin + constraints.BottomMargin;
               // The first child seeds the cell size and later children can only enlarge it,
               // giving the size of the largest child.
               if (i == 0) {
                  cw = prefSize.Width;
                  ch = prefSize.Height;
               }
               else {
                  cw = Math.Max (prefSize.Width, cw);
                  ch = Math.Max (prefSize.Height, ch);
               }
            }
         }
         // grid dimensions
         _currentColumnCount = _fixedColumnCount;
         _currentRowCount = _fixedRowCount;

         // With no children the current counts keep the fixed values, and no geometry is assigned.
         if (_children.Count == 0) {
            return;
         }
         if (_fixedColumnCount > 0) {
            _currentColumnCount = _fixedColumnCount;
         }
         else {
            // A cell wider than the available width gets a single column. Otherwise columns are
            // fitted with spacing between them, e.g. width 300, cell 90, spacing 10 gives
            // (300+10)/(90+10) = 3.
            if (cw > availableSize.Width) {
               _currentColumnCount = 1;
            }
            else {
               _currentColumnCount = Math.Max (1, (availableSize.Width + _horzSpacing) / (cw + _horzSpacing));
            }
            // There are never more columns than children, which also keeps the divisor below at 1
            // or more.
            if (_currentColumnCount > _children.Count) {
               _currentColumnCount = _children.Count;
            }
         }
         if (_fixedRowCount > 0) {
            _currentRowCount = _fixedRowCount;
         }
         else {
            if (ch > availableSize.Height) {
               _currentRowCount = 1;
            }
            else {
               // Rows needed to hold every child, rounding up, e.g. 7 children in 3 columns gives
               // 1 + 6/3 = 3.
               _currentRowCount = 1 + (_children.Count - 1) / _currentColumnCount;
            }
            // Rows are capped to what fits in the height, rounding up, so the last row may be
            // partly clipped. A cell height of zero leaves the rows uncapped.
            if (ch > 0) {
               _currentRowCount = Math.Min (_currentRowCount, 1 + (availableSize.Height - 1) / ch);
            }
         }
         int col = 0;
         int row = 0;
         // Available space minus spacing, grid margin and frame, split evenly, e.g. width 300, 3
         // columns, spacing 10, no margin, splitFrame 4 gives (300-20-4)/3 = 92.
         Size childSize = new Size (
             (availableSize.Width - (_currentColumnCount - 1) * _horzSpacing - Margin.WidthAsInt - splitFrame) / _currentColumnCount,
             (availableSize.Height - (_currentRowCount - 1) * _vertSpacing - Margin.HeightAsInt - splitFrame) / _currentRowCount);
         if (IsFixedWidth) {
            childSize.Width = childSize.Width;
         }
         if (IsFixedHeight) {
            childSize.Height = childSize.Height;
         }
         for (int i = 0; i < _children.Count; i++) {
            // Cell origin: column and row offsets step by cell size plus spacing, starting inside
            // the grid margin and frame.
            Point position = new Point (assignedPosition.X + col * (childSize.Width + _horzSpacing) + Margin.LeftAsInt + frameWidthSpace, assignedPosition.Y + row * (childSize.Height + _vertSpacing) + Margin.TopAsInt + frameWidthSpace);
            XrwICompositeChild child = _children [i].Unwrap ();
            if (child != null && child.IsRealizable) {
               XrwCore core = child.AsRealizable;
               ChildConstraints constraints = core.Constraints as ChildConstraints;
               if (constraints == null) {
                  constraints = new ChildConstraints (0);
               }
               // The child is moved in by its left and top margins and shrunk by all four margins,
               // so it sits inside its cell.
               position.X += constraints.LeftMargin;
               position.Y += constraints.TopMargin;
               Size size = childSize;
               size.Width -= constraints.LeftMargin + constraints.RightMargin;
               size.Height -= constraints.TopMargin + constraints.BottomMargin;
               GeometryManagerAccess.SetAssignedGeometry (core, position, size);
            }
            col++;
            if (col >= _currentColumnCount) {
               col = 0;
               row++;
            }
            // Once every row is filled the loop stops, so children beyond columns times rows are
            // given no geometry.
            if (row >= _currentRowCount) {
               break;
            }
         }
      }
      public override Size MinimumSize () {
         // Uses the children's minimum sizes, measured against the fixed 1000x700 probe rather
         // than any real available space.
         Size result = CalculateSize (false, new Size (1000, 700));
         // CalculateSize already includes margin and frame. A fixed size wins only when it is
         // larger, so it can enlarge the minimum but never shrink it.
         if (_fixedSize.Width > result.Width) {
            result.Width = _fixedSize.Width;
         }
         if (_fixedSize.Height > result.Height) {
            result.Height = _fixedSize.Height;
         }
         // The result is never smaller than 16 by 16.
         if (result.Width < 16) {
            result.Width = 16;
         }
         if (result.Height < 16) {
            result.Height = 16;
         }
         return result;
      }
      public override Size PreferredSize (System.Windows.Size availableSize) {
         // The availableSize argument is not consulted; the same 1000x700 probe is used with the
         // children's preferred sizes.
         Size result = CalculateSize (true, new Size (1000, 700));
         // Margin and frame are not added here, as CalculateSize already includes them itself.
         // The preferred size never falls below the minimum, which can be raised by a fixed size.
         Size minSize = MinimumSize ();
         result.Width = Math.Max (result.Width, minSize.Width);
         result.Height = Math.Max (result.Height, minSize.Height);
         return result;
      }
      /// <summary>
      /// Unlike CalculateChildLayout, this measures children without their ChildConstraints margins
      /// and without spacing.
      /// </summary>
      Size CalculateSize (bool preferredSize, Size availableSize) {
         int cw = 0;
         int ch = 0;
         for (int i = 0; i < _children.Count; i++) {
            XrwICompositeChild child = _children [i].Unwrap ();
            if (child != null && child.IsRealizable) {
               XrwCore core = child.AsRealizable;
               Size childPreferredSize;
               if (preferredSize) {
                  childPreferredSize = core.PreferredSize (System.Windows.SizeExtension.NanSize ());
               }
               else {
                  childPreferredSize = core.MinimumSize ();
               }
               if (i == 0) {
                  cw = childPreferredSize.Width;
                  ch = childPreferredSize.Height;
               }
               else {
                  cw = Math.Max (childPreferredSize.Width, cw);
                  ch = Math.Max (childPreferredSize.Height, ch);
               }
            }
         }
         int columns = 0;
         int rows = 0;
         if (_fixedColumnCount > 0) {
            columns = _fixedColumnCount;
         }
         else if (_fixedRowCount > 0) {
            // With only a row count fixed, columns are whatever holds all children in those rows,
            // e.g. 7 children over 2 rows gives 1 + 6/2 = 4.
            columns = 1 + (_children.Count - 1) / _fixedRowCount;
         }
         else if (cw >= availableSize.Width) {
            columns = 1;
         }
         else if (_children.Count == 1) {
            columns = 1;
         }
         else if (_children.Count > 1) {
            // With no children none of these branches match, so columns stay 0, and rows stay 0
            // unless a row count is fixed.
            columns = Math.Max (1, (availableSize.Width + _horzSpacing) / (cw + _horzSpacing));
         }
         if (_fixedRowCount > 0) {
            rows = _fixedRowCount;
         }
         else if (ch > availableSize.Height) {
            rows = 1;
         }
         else if (_children.Count == 1) {
            rows = 1;
         }
         else if (_children.Count > 1) {
            // When the rows would be taller than the probe, they are cut to the number of whole
            // cells that fit. This rounds down, e.g. height 700, cell 300 gives 2. The check only
            // runs when ch*rows exceeds the height, so ch is above 0 there.
            rows = 1 + (_children.Count - 1) / columns;
            int ya = ch * rows;
            if (ya > availableSize.Height) {
               rows = Math.Max (1, availableSize.Height / ch);
            }
         }
         // Each dimension has a floor of 16 before margin, border and frame are added on both
         // sides.
         int width = Math.Max (16, columns * cw);
         int height = Math.Max (16, rows * ch);
         return new Size (width + Margin.WidthAsInt + _borderStyle.Width * 2 + AttributeStore.FrameWidth * 2, height + Margin.HeightAsInt + _borderStyle.Width * 2 + AttributeStore.FrameWidth * 2);
      }
      //===============================================================================================================
      public partial class ChildConstraints {
         /// <summary>
         /// Applies the same margin to all four sides.
         /// </summary>
         public ChildConstraints (int margin) {
            LeftMargin		= 0;
            RightMargin		= 0;
            TopMargin		= 0;
            BottomMargin	= 0;
            LeftMargin		= margin;
            RightMargin		= margin;
            TopMargin		= margin;
            BottomMargin	= margin;
         }
         /// <summary>
         /// Sets each side's margin on its own; the layout adds them to a child's measured size and
         /// removes them from its assigned cell.
         /// </summary>
         public ChildConstraints (int leftMargin, int rightMargin, int topMargin, int bottomMargin) {
            LeftMargin		= 0;
            RightMargin		= 0;
            TopMargin		= 0;
            BottomMargin	= 0;
            LeftMargin		= leftMargin;
            RightMargin		= rightMargin;
            TopMargin		= topMargin;
            BottomMargin	= bottomMargin;
         }
      }
   }
}

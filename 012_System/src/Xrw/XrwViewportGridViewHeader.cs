/*
 * Draws the header strip that sits above a viewport's content. When the viewport's child is a grid
 * view, each column with non-empty header text gets a framed cell whose text is clipped to the
 * strip's right edge. The cells are shifted by the horizontal scroll position so they line up with
 * the scrolled columns. The parent viewport's child, clip and horizontal bar are read at draw
 * time, so the header keeps no column state of its own.
 */
using System;
using  X11;

namespace Xrw
{
    public class XrwViewportGridViewHeader : XrwSimple
    {
        #region Constructors

        /// <summary>
        /// Takes its frame width, frame type and shadow colours from the theme, with the light
        /// shadow using the inverse text colour.
        /// </summary>
        protected XrwViewportGridViewHeader(XrwViewport parent, bool hasOwnWindow, ref System.Drawing.Point assignedPosition, ref System.Drawing.Size assignedSize)
        : base(parent, hasOwnWindow, ref assignedPosition, ref assignedSize)
        {
            _frameWidth = XrwTheme.GridViewHeaderFrameWidth;
            _frameType = XrwTheme.GridViewHeaderFrameType;

            _shadowColorLight = AllocateClosestColor(XrwTheme.InverseTextColor);
            _shadowColorDark = AllocateClosestColor(XrwTheme.ShadowFrameColorDark);
        }

        #endregion Constructors

        #region Static Constructors

        /// <summary>
        /// Always requests its own window; a null parent is logged and yields null.
        /// </summary>
        public static XrwViewportGridViewHeader NewViewportGridViewHeaderWidget(XrwViewport parent)
        {
            if (parent == null)
            {
                Console.WriteLine("ERROR: XrwViewportGridViewHeader::NewViewportGridViewHeaderWidget () The parent must not be null!");
                return null;
            }
            System.Drawing.Point assignedPosition = new System.Drawing.Point(0, 0);
            System.Drawing.Size assignedSize = new System.Drawing.Size(-1, -1);
            return new XrwViewportGridViewHeader(parent, true, ref assignedPosition, ref assignedSize);
        }
        #endregion Static Constructors

        #region Dispose

        public override void Dispose()
        {
            if (XrwApplicationSettings.VERBOSE_OUTPUT_TO_CONSOLE == true)
            {
                Console.WriteLine("VERBOSE: XrwViewportGridViewHeader::Dispose ()");
            }
            DisposeByParent(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Has nothing of its own to release, so only the base class disposal and the _disposed
        /// guard apply.
        /// </summary>
        protected override void DisposeByParent(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {// Dispose managed resources here.

                }

                // Call the inherited class' DisposeByParent method. It will release all resources.
                base.DisposeByParent(true);

                // Note disposing has been done.
                _disposed = true;
            }
        }
        #endregion Dispose

        #region Draw
        /// <summary>
        /// Skips drawing until a positive size is assigned. It fills the background before checking
        /// the parent, so a header without a grid-view child still shows as a blank strip.
        /// </summary>
        protected override void Redraw()
        {
            if (_assignedSize.Width < 1 || _assignedSize.Height < 1)
            {
                return;
            }
            TRectangle area = ClipArea();
            DrawBackground(new X11Graphics(_surface, _gc), area, TFrameTypeExt.None, 0, 0, BackgroundBrush);

            // Draw column headers.
            XrwViewport parent = _parent as XrwViewport;
            if (parent == null || parent.Child == null || parent.Clip == null)
            {
                return;
            }
            XrwIGridView gridView = parent.Child as XrwIGridView;
            if (gridView != null)
            {
                int xOffset = 0;
                if (parent.HScroll != null && parent.ShowHScroll)
                {// Get correct horizontal scroll offset.
                    // Turns the bar's thumb value, read on a 0 to 1,000,000 scale, into a negative
                    // pixel offset over child width minus clip width. For example, thumb 500,000
                    // with child 400 and clip 200 shifts the columns left by 100.
                    xOffset = -(int)(1.0 * parent.HScroll.ThumbValue / 1000000.0 * (parent.Child.AssignedSize.Width - parent.Clip.AssignedSize.Width));
                }

                for (int i = 0; i < gridView.Columns.Count; i++)
                {
                    int columnWidth = (int)gridView.Columns[i].ActualWidth;
                    if (i == 0)
                    {
                        // The first column is preceded by the grid's spacing. Each cell then spans
                        // the column width plus spacing on both sides, and the offset advances by
                        // that amount for every column, including columns without header text.
                        xOffset += gridView.Space;
                    }
                    XrwGridViewColumnHeader cHeader = gridView.Columns[i].Header;
                    if (cHeader != null && !string.IsNullOrEmpty(cHeader.Text.TotalText()))
                    {
                        TRectangle columnArea = new TRectangle(area.X + xOffset - gridView.Space, area.Y, columnWidth + gridView.Space * 2, area.Height);

                        DrawFrame(new X11Graphics(_surface, _gc), columnArea, _frameType, _frameWidth, 0, _shadowColorDark, _shadowColorLight);

                        // Shrinks the cell to its text area inside the spacing and frame. Text is
                        // drawn only if the cell starts before the strip's right edge, with its
                        // width cut back to that edge.
                        columnArea.Inflate(-(gridView.Space + _frameWidth), -_frameWidth);
                        X11lib.XSetForeground(_display, _gc, cHeader.TextColor);
                        if (area.X + area.Width > columnArea.X)
                        {// Limit header width to constraint width.
                            columnArea.Width = Math.Min(columnArea.Width, area.X + area.Width - columnArea.X);
                            DrawTextLineCliped(_surface, _gc, gridView.Styles, false, cHeader.Text, 0, columnArea, 0, 0, false);
                        }
                    }
                    xOffset += (columnWidth + gridView.Space * 2);
                }// Next column.
            }
        }

        #region Event Handling

        /// <summary>
        /// Ignores expose events before realization; otherwise it repaints the whole strip.
        /// </summary>
        internal override void OnExpose(XrwExposeEvent e)
        {
            if (_realized == false)
            {
                return;
            }
            Redraw();
            e.Result = 1;
        }
        #endregion Event Handling

        #endregion Draw

    }
}

/*
 * Implements a ribbon tab that holds only ribbon panels, lays them out side by side, and switches
 * their button size policies to fit the available width. CalculateChildLayout first places each
 * panel at its preferred width. If the total is too wide, it shrinks panels from the last one
 * backwards, first from large to medium and then from medium to small. If there is spare room, it
 * grows them from the first one forwards and undoes any step that overshoots. Any width change
 * triggers a second placement pass, MinimumSize and PreferredSize follow the widest panel, and
 * Redraw only forwards to the panels.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using X11;
using X11.Text;

using Xrw;

using Drawing = System.Drawing;
using Windows = System.Windows;
using Point = System.Drawing.Point;

namespace Xrw
{
    public partial class XrwRibbonTab : XrwConstraint
    {
        /// <summary>
        /// Creates a tab at (0, 0) with size (-1, -1) and the given label text; no events are
        /// registered here.
        /// </summary>
        public static XrwRibbonTab
        NewRibbonTabGadget(XrwRibbon parent, string text)
        {
            Point pos = new Point(0, 0);
            Drawing.Size size = new Drawing.Size(-1, -1);
            return new XrwRibbonTab(parent, ref pos, ref size, text);
        }

        #region Destructors
        /**
         * Disposes resources of the class instance.
         */
        public override void Dispose()
        {
            SimpleLog.LogLine(TraceEventType.Verbose, GetType().Name + "::Dispose ()");
            DisposeByParent(true);
            // Take yourself off the Finalization queue 
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Only the first call does any work. The tab itself releases nothing and hands disposal to
        /// the base class, always with true.
        /// </summary>
        protected override void DisposeByParent(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // Free unmanaged resources, if your derived class own any.
                }
                base.DisposeByParent(true);
                _disposed = true;
            }
        }
        #endregion

        #region Properties
        internal StyleList Styles { get { return _styles; } }
        public StyleText Lines { get { return _label; } }
        /// <summary>
        /// The setter replaces the StyleText object, so a StyleText obtained earlier from Lines no
        /// longer reflects the label. The new text is built with the tab's current styles and
        /// surface.
        /// </summary>
        public string Label
        {
            get { return _label.TotalText(); }
            set { _label = new StyleText(value, _styles, _surface, true); }
        }
        public bool HeaderFocused
        {
            get { return _headerFocused; }
            internal set { _headerFocused = value; }
        }
        public virtual bool Selected
        {
            get { return _selected; }
            internal set { _selected = value; }
        }
        /// <summary>
        /// BorderWidth and FrameWidth are read-only in effect: their setters only log a warning and
        /// ignore the value. The values they return come from the border style and the attribute
        /// store.
        /// </summary>
        public override int BorderWidth
        {
            get { return _borderStyle.Width; }
            set { SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, GetType().Name + "::BorderWidth setter not available."); }
        }
        public override int FrameWidth
        {
            get { return AttributeStore.FrameWidth; }
            set { SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, GetType().Name + "::FrameWidth setter not available."); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Measures the label from its Start to its End with the tab's graphics context and styles.
        /// availableSize is not used, and the boundings array filled by reference is discarded.
        /// </summary>
        public Drawing.Size
        TabHeaderPreferredSize(Windows.Size availableSize)
        {
            Drawing.Size[] tmpBbArray = null;
            return _surface.TextBoundings(_gc, _styles, _label, _label.Start, _label.End, ref tmpBbArray);
        }

        public override void
        CalculateChildLayout(Drawing.Point assignedPosition, Drawing.Size availableSize)
        {
            // The fit tests use the parent's horizontal spacing, which is 0 when the parent is not
            // a constraint. The panels themselves are spaced with this tab's own _horzSpacing.
            int horzSpacing = ((Parent is XrwConstraint) ? (Parent as XrwConstraint).HorzSpacing : 0);
            Drawing.Point pos = new Drawing.Point(assignedPosition.X, assignedPosition.Y);
            List<ChildData> childrenData = new List<ChildData>();

            // In the first pass, each panel gets its preferred width and the full available
            // height, placed left to right. x sums the preferred widths without the spacing, and
            // childrenData keeps each panel's original preferred size for later comparison.
            int x = 0;
            for (int i = 0; i < _children.Count; i++)
            {
                XrwRibbonPanel w = _children[i].Unwrap() as XrwRibbonPanel;
                if (w != null)
                {
                    Drawing.Size preferredSize = w.PreferredSize(Windows.SizeExtension.NanSize());
                    childrenData.Add(new ChildData(w, preferredSize));
                    preferredSize.Height = availableSize.Height;
                    GeometryManagerAccess.SetAssignedGeometry(w, pos, preferredSize);
                    pos.X += preferredSize.Width + _horzSpacing;
                    x += preferredSize.Width;
                }
            }

            // Worked example: preferred widths 100, 120 and 80 give x = 300, and with available
            // width 250 and spacing 4, 250 < 304, so panels shrink. Walking backwards, if the last
            // panel drops to 60 the saving is 20 and 250 > 280 fails. If the middle one drops to
            // 90 the saving is 50 and 250 > 250 fails. If the first drops to 70 the saving is 80
            // and 250 > 220 stops the loop. reductionSizeFromLargeToMedium also collects the
            // savings of the second step.
            int reductionSizeFromLargeToMedium = 0;
            int widthIncreaseMedium = 0;
            if (availableSize.Width < x - reductionSizeFromLargeToMedium + horzSpacing)
            {
                // First step, reduce large buttonsto medium
                for (int i = _children.Count - 1; i >= 0; i--)
                {
                    // Index i addresses both childrenData and _children. This relies on every
                    // child being a panel, as AddChild and InsertChild require, so that both lists
                    // have the same length and order.
                    XrwRibbonPanel w = childrenData[i].Widget as XrwRibbonPanel;
                    if (w != null)
                    {
                        if (w.ReduceButtonSizePolicyFromLargeToMedium())
                        {
                            Drawing.Size preferredSize = w.PreferredSize(Windows.SizeExtension.NanSize());
                            if (childrenData[i].PreferredSize.Width > preferredSize.Width)
                            {
                                reductionSizeFromLargeToMedium += childrenData[i].PreferredSize.Width - preferredSize.Width;
                                if (availableSize.Width > x - reductionSizeFromLargeToMedium)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }

                // Second step, reduce medium buttons to small
                if (availableSize.Width < x - reductionSizeFromLargeToMedium + horzSpacing)
                {
                    for (int i = _children.Count - 1; i >= 0; i--)
                    {
                        XrwRibbonPanel w = childrenData[i].Widget as XrwRibbonPanel;
                        if (w != null)
                        {
                            // The width is read before the policy change, so a panel already
                            // shrunk in the first step is measured at its medium width.
                            int currentWidth = w.PreferredSize(Windows.SizeExtension.NanSize()).Width;
                            if (w.ReduceButtonSizePolicyFromMediumToSmall())
                            {
                                Drawing.Size preferredSize = w.PreferredSize(Windows.SizeExtension.NanSize());
                                if (currentWidth > preferredSize.Width)
                                {
                                    reductionSizeFromLargeToMedium += currentWidth - preferredSize.Width;
                                    if (availableSize.Width > x - reductionSizeFromLargeToMedium)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (availableSize.Width > x + horzSpacing)
            {
                // Growing runs from the first panel forwards. A panel may go from medium to large
                // only if no later panel is still small, so within one pass, small panels further
                // right are lifted before an earlier panel can reach large.
                for (int i = 0; i < _children.Count; i++)
                {
                    XrwRibbonPanel w = childrenData[i].Widget as XrwRibbonPanel;
                    if (w != null)
                    {
                        // Any following panel has small widget buttons
                        bool hasfollowingPanelSmallButtons = false;
                        for (int j = i + 1; j < _children.Count; j++)
                        {
                            if (childrenData[j].Widget is XrwRibbonPanel)
                            {
                                hasfollowingPanelSmallButtons |= (childrenData[j].Widget as XrwRibbonPanel).IsButtonSizePolicyReducedToSmall();
                                if (hasfollowingPanelSmallButtons) break;
                            }
                        }

                        // If growing a panel pushes the total past the available width, its extra
                        // width is subtracted again and the panel is set back one step. Growing
                        // then stops for this layout.
                        if (w.IncreaseButtonSizePolicyFromSmallToMedium())
                        {
                            Drawing.Size preferredSize = w.PreferredSize(Windows.SizeExtension.NanSize());
                            if (childrenData[i].PreferredSize.Width < preferredSize.Width)
                            {
                                widthIncreaseMedium += preferredSize.Width - childrenData[i].PreferredSize.Width;
                                if (availableSize.Width < x + widthIncreaseMedium + horzSpacing)
                                {
                                    widthIncreaseMedium -= preferredSize.Width - childrenData[i].PreferredSize.Width;
                                    w.ReduceButtonSizePolicyFromMediumToSmall();
                                    break;
                                }
                            }
                        }
                        else if (!hasfollowingPanelSmallButtons && w.IncreaseButtonSizePolicyFromMediumToLarge())
                        {
                            Drawing.Size preferredSize = w.PreferredSize(Windows.SizeExtension.NanSize());
                            if (childrenData[i].PreferredSize.Width < preferredSize.Width)
                            {
                                widthIncreaseMedium += preferredSize.Width - childrenData[i].PreferredSize.Width;
                                if (availableSize.Width < x + widthIncreaseMedium + horzSpacing)
                                {
                                    widthIncreaseMedium -= preferredSize.Width - childrenData[i].PreferredSize.Width;
                                    w.ReduceButtonSizePolicyFromLargeToMedium();
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else { return; }



            // When the available width equals x plus the spacing exactly, the branch above has
            // already returned and the first-pass geometry stands. Otherwise, if any step changed
            // a width, every panel is placed again from the tab's left edge with its new preferred
            // width. Each panel first re-lays its own children at its current assigned position.
            if (reductionSizeFromLargeToMedium != 0 || widthIncreaseMedium != 0)
            {
                pos = new Drawing.Point(assignedPosition.X, assignedPosition.Y);
                for (int i = 0; i < _children.Count; i++)
                {
                    XrwRibbonPanel w = _children[i].Unwrap() as XrwRibbonPanel;
                    if (w != null)
                    {
                        Drawing.Size preferredSize = w.PreferredSize(Windows.SizeExtension.NanSize());
                        w.CalculateChildLayout(w.AssignedPosition, preferredSize);
                        preferredSize.Height = availableSize.Height;
                        GeometryManagerAccess.SetAssignedGeometry(w, pos, preferredSize);
                        pos.X += preferredSize.Width + _horzSpacing;
                    }
                }
            }
        }

        public override Drawing.Size
        MinimumSize()
        {
            // The minimum is as wide as the widest panel's minimum, not the sum of all panels, and
            // starts from at least 16 wide and 93 high. Margins and twice the border plus frame
            // width are then added. A fixed size wins only when it is larger than that result. For
            // example, a widest panel of 200, margin width 4 and border plus frame 2 give 200 + 4
            // + 4 = 208, so a fixed width of 300 yields 300 and one of 150 yields 208.
            int bw2 = (_borderStyle.Width + AttributeStore.FrameWidth) * 2;
            Drawing.Size s = new Drawing.Size(16, 93);

            foreach (XrwICompositeChildWrapper d in _children)
            {
                XrwRibbonPanel w = d.Unwrap() as XrwRibbonPanel;
                if (w != null)
                {
                    Drawing.Size ms = w.MinimumSize();
                    s.Width = Math.Max(s.Width, ms.Width);
                }
            }

            if (_fixedSize.Width > 0 && _fixedSize.Width > (s.Width + Margin.WidthAsInt + bw2))
            {
                s.Width = _fixedSize.Width;
            }
            else
            {
                s.Width += Margin.WidthAsInt + bw2;
            }

            if (_fixedSize.Height > 0 && _fixedSize.Height > s.Height + Margin.HeightAsInt + bw2)
            {
                s.Height = _fixedSize.Height;
            }
            else
            {
                s.Height += Margin.HeightAsInt + bw2;
            }
            return s;
        }

        public override Drawing.Size
        PreferredSize(Windows.Size availableSize)
        {
            // Follows the same rules as MinimumSize but uses each panel's preferred width. The
            // height is not taken from the panels and stays 93 plus margin and borders unless a
            // larger fixed height is set.
            int bw2 = (_borderStyle.Width + AttributeStore.FrameWidth) * 2;
            Drawing.Size s = new Drawing.Size(16, 93);

            foreach (XrwICompositeChildWrapper d in _children)
            {
                // The wrapper is unwrapped first, as in MinimumSize.
                XrwRibbonPanel w = d.Unwrap() as XrwRibbonPanel;
                if (w != null)
                {
                    Drawing.Size ps = w.PreferredSize(Windows.SizeExtension.NanSize());
                    s.Width = Math.Max(s.Width, ps.Width);
                }
            }

            if (_fixedSize.Width > 0 && _fixedSize.Width > (s.Width + Margin.WidthAsInt + bw2))
            {
                s.Width = _fixedSize.Width;
            }
            else
            {
                s.Width += Margin.WidthAsInt + bw2;
            }

            if (_fixedSize.Height > 0 && _fixedSize.Height > s.Height + Margin.HeightAsInt + bw2)
            {
                s.Height = _fixedSize.Height;
            }
            else
            {
                s.Height += Margin.HeightAsInt + bw2;
            }
            return s;
        }

        protected override void
        Redraw(X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper)
        {
            // Nothing is drawn while the tab is unsized. The tab paints nothing of its own here
            // and asks each panel to redraw through its own wrapper.
            if (_assignedSize.Width < 1 || _assignedSize.Height < 1) { return; }
            foreach (XrwICompositeChildWrapper child in _children)
            {
                XrwRibbonPanel w = child.Unwrap() as XrwRibbonPanel;
                if (w != null)
                {
                    w.InvokeRedraw(w.AsXrwICompositeChildWrapper);
                }
            }
        }

        public override void AddChild(XrwICompositeChildWrapper childWrapper)
        {
            // Null wrappers and non-panel children are rejected with a logged error and no
            // exception. This keeps every child a ribbon panel, which CalculateChildLayout relies
            // on.
            if (childWrapper == null || !(childWrapper.Unwrap() is XrwRibbonPanel))
            {
                SimpleLog.LogLine(TraceEventType.Error, GetType().Name + "::AddChild expects a XrwRibbonPanel as child.");
                return;
            }

            base.AddChild(childWrapper);
        }

        public override void InsertChild(int index, XrwICompositeChildWrapper childWrapper)
        {
            // Applies the same check as AddChild before inserting at index.
            if (childWrapper == null || !(childWrapper.Unwrap() is XrwRibbonPanel))
            {
                SimpleLog.LogLine(TraceEventType.Error, GetType().Name + "::InsertChild expects a XrwRibbonPanel as child.");
                return;
            }
            base.InsertChild(index, childWrapper);
        }
        #endregion
    }
}

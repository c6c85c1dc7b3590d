using System;
using System.Diagnostics;
using System.Windows;
using X11;
using X11.Text;

namespace Xrw {

    /// <summary>
    /// The ribbon tab constraint of the <see cref="XrwRibbon"/> widget, that holds ribbon panels.
    /// </summary>
    public class XrwRibbonTab : XrwConstraint {

        /// <summary>
        /// Creates a new tab widget for the <see cref="XrwRibbon"/> widget.
        /// </summary>
        /// <param name="parent">
        /// The parent for it.
        /// </param>
        /// <param name="text">
        /// The tabs initial text.
        /// </param>
        /// <returns>
        /// Returns the new tab.
        /// </returns>
        public static XrwRibbonTab NewRibbonTabGadget(XrwRibbon parent, string text) {
            Point xy = new Point(0, 0);
            Size prefSize = new Size(-1, -1);
            XrwRibbonTab r = new XrwRibbonTab(parent, ref xy, ref prefSize, text);
            return r;
        }

        /// <summary>Call this method if this XrwRibbonTab should dispose itself (e.g. after
        /// destroying its parent XrwRibbon). This method will set the reference to it to null. <br/>
        /// <br />
        /// hint:
        /// This class overrides the method <see cref="XrwCore.Dispose(Boolean)">XrwCore</see>'s protected
        /// Dispose method. </summary>
        public override void Dispose() {
            SimpleLog.LogLine(TraceEventType.Verbose, GetType().Name + "::Dispose ()");
            DisposeByParent(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the items of this XrwRibbonTab. You should call <see cref="XrwRibbonTab.Dispose"/> instead if
        /// the object is no longer required, what should be done very soon.
        /// </summary>
        /// <param name="disposing">
        ///     <c> true </c>
        /// if it is called by the <see cref="IDisposable"/> method of this <see cref="XrwRibbonTab"/>.
        /// </param>
        protected override void DisposeByParent(bool disposing) {
            if (!_disposed) {
                // Release managed resources
                if (disposing) {
                }
                base.DisposeByParent(true);
                _disposed = true;
            }
        }

        internal StyleList Styles {
            get { return _styles; }
        }

        /// <summary>
        /// Gets the ribbon tab's formatted text.
        /// </summary>
        public StyleText Lines {
            get {
                return _label;
            }
        }

        /// <summary>
        /// Gets or sets this ribbon tab's text. Use <see cref="XrwRibbonTab.Lines"/> if you want to format the text.
        /// </summary>
        public string Label {
            get {
                return _label.TotalText();
            }
            set {
                // The label is rebuilt from the current styles and surface. Formatting applied
                // through Lines is lost.
                _label = new StyleText(value, _styles, _surface, true);
            }
        }

        /// <summary>
        /// This gets <c> true </c> if the header pane of the ribbon that belongs to this tab, should be drawn as if the mouse pointer
        /// would be over any child.
        /// </summary>
        public bool HeaderFocused {
            get { return _headerFocused; }
            internal set { _headerFocused = value; }
        }

        /// <summary>
        /// This gets true, if this tab is selected over the others.
        /// </summary>
        public virtual bool Selected {
            get { return _selected; }
            internal set { _selected = value; }
        }

        /// <summary>
        /// Gets or sets the width for the border line. The border color is determinated by control area (defined by the parents).<br/>
        /// <br/>
        /// This is an XrwConstraint setting that is only used, if the <see cref="XrwConstraint.BackgroundPixmap"/> is None. <br/>
        /// </summary>
        public override double BorderWidth {
            get { return _borderStyle.Width; }
            // This setter only logs a warning and never changes the border width.
            set {
                // do not set here
                SimpleLog.LogLine(TraceEventType.Warning, GetType().Name + "::BorderWidth setter not available.");
            }
        }

        /// <summary>
        /// Gets or sets the frame width. The frame is drawn with XrwConstraint::FrameType in this ribbon tab widget. <br/>
        /// <br/>
        /// This is an XrwConstraint setting that is only used, if the <see cref="XrwConstraint.BackgroundPixmap"/> is None. <br/>
        /// </summary>
        public override double FrameWidth {
            get { return AttributeStore.FrameWidth; }
            set {
                SimpleLog.LogLine(TraceEventType.Warning, GetType().Name + "::FrameWidth setter not available.");
            }
        }

        public Size TabHeaderPreferredSize(Size availableSize) {
            Size[] reqs = null;
            // Measures only the label text of the header. The available size is ignored.
            return _surface.TextBoundings(_gc, _styles, _label, _label.Start, _label.End, ref reqs);

        }

        /// <summary>
        /// Assigns the space to the children. The width and height of 
        /// the sizes in childArea are at minimum _horzSpacing and 
        /// _vertSpacing. Use this method to get the laid out size of all children.
        /// </summary>
        /// <param name="assignedPosition">
        /// The upper left position of the area, this widget should be arranged in.
        /// </param>
        /// <param name="availableSize">
        /// Contains the children of this composite widget. Set the sizes and fixed positions.
        /// Set position.X or position.Y to NaN if you don't have any restriction on this coordinate axis.
        /// </param>
        public override void CalculateChildLayout(Point assignedPosition, Size availableSize) {
            // The parent's horizontal spacing is counted as extra width, both when deciding to
            // shrink and when growing.
            int tabDiff = (Parent is XrwConstraint) ? (Parent as XrwConstraint).HorzSpacing : 0;
            Point nextChildPos = new Point(assignedPosition.X, assignedPosition.Y);
            System.Collections.Generic.List<ChildData> sizes = new System.Collections.Generic.List<ChildData>();
            double prefWidth = 0d;
            // First pass: every panel is placed at its current preferred width and given the full
            // available height. The widths are summed into prefWidth.
            for (int i = 0; i < _children.Count; i++) {
                XrwRibbonPanel p = _children[i].Unwrap() as XrwRibbonPanel;
                if (p == null) {
                    continue;
                }
                Size needs = p.PreferredSize(SizeExtension.NanSize());
                // sizes holds only panels, yet later loops index it by _children.Count. AddChild
                // and InsertChild accept only panels, which keeps the two lists the same length.
                sizes.Add(new ChildData(p, needs));
                // The Panels do not respect their width.
                needs.Height = availableSize.Height;
                GeometryManagerAccess.SetAssignedGeometry(p, nextChildPos, needs);
                nextChildPos.X += needs.Width + _horzSpacing;
                prefWidth += needs.Width;
            }
            double reduce = 0d;
            double increase = 0d;
            // Shrinking goes from the rightmost panel to the left. First it tries large to medium
            // for each panel, and only if the row is still too wide, medium to small. It stops
            // once the saved width brings the total under the available width.
            if (availableSize.Width < prefWidth - reduce + tabDiff) {
                // reduce
                for (int i = _children.Count - 1; i >= 0; i--) {
                    XrwRibbonPanel p = sizes[i].Widget as XrwRibbonPanel;
                    if (p == null) {
                        continue;
                    }
                    if (!p.ReduceButtonSizePolicyFromLargeToMedium()) {
                        continue;
                    }
                    Size newSize = p.PreferredSize(SizeExtension.NanSize());
                    // A step that saves no width is not counted toward reduce.
                    if (sizes[i].PreferredSize.Width <= newSize.Width) {
                        continue;
                    }
                    reduce += sizes[i].PreferredSize.Width - newSize.Width;
                    if (availableSize.Width > prefWidth - reduce) {
                        break;
                    }
                }
                if (availableSize.Width < prefWidth - reduce + tabDiff) {
                    for (int i = _children.Count - 1; i >= 0; i--) {
                        XrwRibbonPanel p = sizes[i].Widget as XrwRibbonPanel;
                        if (p == null) {
                            continue;
                        }
                        Size oldSize = p.PreferredSize(SizeExtension.NanSize());
                        if (!p.ReduceButtonSizePolicyFromMediumToSmall()) {
                            continue;
                        }
                        Size newSize = p.PreferredSize(SizeExtension.NanSize());
                        if (oldSize.Width <= newSize.Width) {
                            continue;
                        }
                        reduce += oldSize.Width - newSize.Width;
                        if (availableSize.Width > prefWidth - reduce) {
                            break;
                        }
                    }
                }
            }
            else if (availableSize.Width > prefWidth + tabDiff) {
                for (int i = 0; i < _children.Count; i++) {
                    XrwRibbonPanel p = sizes[i].Widget as XrwRibbonPanel;
                    if (p == null) {
                        continue;
                    }
                    bool rightHandSide = false;
                    for (int j = i + 1; j < _children.Count; j++) {
                        if (sizes[j].Widget is XrwRibbonPanel) {
                            rightHandSide |= (sizes[j].Widget as XrwRibbonPanel).IsButtonSizePolicyReducedToSmall();
                            if (rightHandSide) {
                                break;
                            }
                        }
                    }
                    if (p.IncreaseButtonSizePolicyFromSmallToMedium()) {
                        Size newSize = p.PreferredSize(SizeExtension.NanSize());
                        if (sizes[i].PreferredSize.Width >= newSize.Width) {
                            continue;
                        }
                        increase += newSize.Width - sizes[i].PreferredSize.Width; ;
                        // If a step would overflow the available width, it is undone and growing
                        // stops. This keeps the row within the width.
                        if (availableSize.Width < prefWidth + increase + tabDiff) {
                            // revert
                            increase -= newSize.Width - sizes[i].PreferredSize.Width;
                            p.ReduceButtonSizePolicyFromMediumToSmall();
                            break;
                        }
                    }
                    else if (!rightHandSide && p.IncreaseButtonSizePolicyFromMediumToLarge()) {
                        Size newSize = p.PreferredSize(SizeExtension.NanSize());
                        if (sizes[i].PreferredSize.Width >= newSize.Width) {
                            continue;
                        }
                        increase += newSize.Width - sizes[i].PreferredSize.Width; ;
                        if (availableSize.Width < prefWidth + increase + tabDiff) {
                            // revert
                            increase -= newSize.Width - sizes[i].PreferredSize.Width;
                            p.ReduceButtonSizePolicyFromLargeToMedium();
                            break;
                        }
                    }
                }
            }
            else {
                return;
            }
            // After any size policy change, every panel is laid out again at its new preferred
            // width and repositioned from the left edge.
            if (reduce != 0 || increase != 0) {
                nextChildPos = new Point(assignedPosition.X, assignedPosition.Y);
                for (int i = 0; i < _children.Count; i++) {
                    XrwRibbonPanel p = _children[i].Unwrap() as XrwRibbonPanel;
                    if (p == null) {
                        continue;
                    }
                    Size needs = p.PreferredSize(SizeExtension.NanSize());
                    p.CalculateChildLayout(p.AssignedPosition, needs);
                    needs.Height = availableSize.Height;
                    GeometryManagerAccess.SetAssignedGeometry(p, nextChildPos, needs);
                    nextChildPos.X += needs.Width + _horzSpacing;
                }
            }
        }


        /// <summary>
        /// Wants the minimum size of this composite widget.
        /// </summary>
        /// <returns>
        /// The minimum size including the border stuff (AttributeStore.FrameWidth + _borderStyle.Width).
        /// </returns>
        public override Size MinimumSize() {
            double borderAndFrame = _borderStyle.Width + AttributeStore.FrameWidth;
            double double_borderAndFrame = borderAndFrame + borderAndFrame;
            // 16x93 is the base size before margin, border and frame are added. The widest child
            // panel raises the width.
            Size total = new Size(16, 93);
            foreach (XrwICompositeChildWrapper wrapper in _children) {
                XrwRibbonPanel p = wrapper.Unwrap() as XrwRibbonPanel;
                if (p == null) {
                    continue;
                }
                Size childSize = p.MinimumSize();
                total.Width = Math.Max(total.Width, childSize.Width);
            }
            // Add double border
            if (_fixedSize.Width > 0 && _fixedSize.Width > total.Width + Margin.Width + double_borderAndFrame) {
                total.Width = _fixedSize.Width;
            }
            else {
                total.Width += Margin.Width + double_borderAndFrame;
            }
            // Add double border
            if (_fixedSize.Height > 0 && _fixedSize.Height > total.Height + Margin.Height + double_borderAndFrame) {
                total.Height = _fixedSize.Height;
            }
            else {
                total.Height += Margin.Height + double_borderAndFrame;
            }
            return total;
        }

        /// <summary>
        /// Wants the preferred size of this composite widget.
        /// </summary>
        /// <param name="availableSize">The available size. You can use this value or <see cref="SizeExtension.NanSize"/>.</param>
        /// <returns>
        /// The preferred size, which is at minimum the size of <see cref="XrwRibbonTab.MinimumSize"/>.
        /// </returns>
        public override Size PreferredSize(Size availableSize) {
            double borderAndFrame = _borderStyle.Width + AttributeStore.FrameWidth;
            double double_borderAndFrame = borderAndFrame + borderAndFrame;
            Size total = new Size(16, 93);
            foreach (XrwICompositeChildWrapper wrapper in _children) {
                // The wrapper is unwrapped first, as in MinimumSize.
                XrwRibbonPanel p = wrapper.Unwrap() as XrwRibbonPanel;
                if (p == null) {
                    continue;
                }
                Size childSize = p.PreferredSize(SizeExtension.NanSize());
                total.Width = Math.Max(total.Width, childSize.Width);
            }
            // Add double border
            if (_fixedSize.Width > 0 && _fixedSize.Width > total.Width + Margin.Width + double_borderAndFrame) {
                total.Width = _fixedSize.Width;
            }
            else {
                total.Width += Margin.Width + double_borderAndFrame;
            }
            // Add double border
            if (_fixedSize.Height > 0 && _fixedSize.Height > total.Height + Margin.Height + double_borderAndFrame) {
                total.Height = _fixedSize.Height;
            }
            else {
                total.Height += Margin.Height + double_borderAndFrame;
            }
            return total;
        }
        
        /// <summary>
        /// Redraws this widget.
        /// </summary>
        /// <param name="paintEventArgs">
        /// The needed parameters for drawing.
        /// </param>
        /// <param name="wrapper">
        /// Your XrwComposite child's standard wrapper.
        /// </param>
        protected override void Redraw(
            X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper) {
            if (_assignedSize.Width < 1 || _assignedSize.Height < 1) {
                return;
            }
            foreach (XrwICompositeChildWrapper cw in _children) {
                XrwRibbonPanel buttonGroup = cw.Unwrap() as XrwRibbonPanel;
                if (buttonGroup == null) {
                    continue;
                }
                buttonGroup.InvokeRedraw(buttonGroup.AsXrwICompositeChildWrapper);
            }
        }

        /// <summary>
        /// This method adds an XrwRibbonPanel widget to this XrwRibbonTab.
        /// </summary>
        /// <param name="childWrapper">
        /// The childs ICompositeChildWrapper. Get this using the <see cref="XrwRibbonPanel.AsXrwICompositeChildWrapper">XrwRibbonPanel</see>
        /// property (which is not an interface implementation).
        /// </param>
        public override void AddChild(XrwICompositeChildWrapper childWrapper) {
            // Only ribbon panels are accepted, and anything else is logged and dropped.
            // CalculateChildLayout depends on this when it indexes sizes by child position.
            if (childWrapper == null || !(childWrapper.Unwrap() is XrwRibbonPanel)) {
                SimpleLog.LogLine(TraceEventType.Error, GetType().Name +
                    "::AddChild expects a XrwRibbonPanel as child.");
                return;
            }

            base.AddChild(childWrapper);
        }

        /// <summary>
        /// This method adds an XrwRibbonPanel widget to this XrwRibbonTab on the passed up position.
        /// </summary>
        /// <param name="index">
        /// The index in the list of children.
        /// </param>
        /// <param name="childWrapper">
        /// The child to insert. Get this using the <see cref="XrwRibbonPanel.AsXrwICompositeChildWrapper">XrwRibbonPanel</see>
        /// property (which is not an interface implementation).
        /// </param>
        public override void InsertChild(int index, XrwICompositeChildWrapper childWrapper) {
            if (childWrapper == null || !(childWrapper.Unwrap() is XrwRibbonPanel)) {
                SimpleLog.LogLine(TraceEventType.Error, GetType().Name +
                    "::InsertChild expects a XrwRibbonPanel as child.");
                return;
            }

            base.InsertChild(index, childWrapper);
        }
    }
}

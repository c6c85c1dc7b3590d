/*
 * Lays out a spin box whose first two children are the Back and Forth command buttons
 * ("navigators") and whose remaining children are content that the navigators step through when it
 * does not all fit. Factory methods build horizontal or vertical instances. Size queries and
 * CalculateChildLayout then branch on _orientation into mirrored H and V code paths. The layout
 * pass decides whether navigators are needed and records that in the buttons' Visibility; it then
 * shares out surplus space, picks the first content child to show from _preferredSpinOffset,
 * places and realizes what fits, and unrealizes the rest. The back and forth handlers move
 * _preferredSpinOffset by one, rerun the layout and redraw, while the child-management overrides
 * keep indices 0 and 1 reserved for the navigators.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Windows;
using X11;

namespace Xrw
{
    public partial class XrwSpinBox: XrwBox
    {
        /// <summary>
        /// Builds a horizontal spin box at position (0,0), passing true as the second constructor
        /// argument; the Gadget variants pass false. Back and Forth are read from _children[0] and
        /// [1] right after construction, so those two entries must already be present, or the
        /// property access on null throws. Marking both navigators ExpandToMaxSiblingHeight makes
        /// the horizontal layout stretch them to the full inner height of the box.
        /// </summary>
        public static XrwSpinBox NewHSpinBoxWidget (XrwCore parent)
        {
            var position = new System.Windows.Point (0, 0);
            var dimensions = new System.Windows.Size (-1, -1);
            var newWidget = new XrwSpinBox (parent, true, ref position, ref dimensions);

            newWidget.Back.ExpandToMaxSiblingHeight= true;
            newWidget.Forth.ExpandToMaxSiblingHeight = true;

            return newWidget;
        }

        /// <summary>
        /// Same as the horizontal widget factory, but switches _orientation to vertical before
        /// returning, so every later size and layout call takes the V path. The navigators get
        /// ExpandToMaxSiblingWidth, so the vertical layout stretches them across the full inner
        /// width.
        /// </summary>
        public static XrwSpinBox NewVSpinBoxWidget (XrwCore parent)
        {
            var position = new System.Windows.Point (0, 0);
            var dimensions = new System.Windows.Size (-1, -1);
            var newWidget = new XrwSpinBox (parent, true, ref position, ref dimensions);

            newWidget._orientation= TOrientation.XOrientVertical;
            newWidget.Back.ExpandToMaxSiblingWidth= true;
            newWidget.Forth.ExpandToMaxSiblingWidth = true;

            return newWidget;
        }

        /// <summary>
        /// Gadget counterpart of NewHSpinBoxWidget: identical except that false is passed as the
        /// second constructor argument.
        /// </summary>
        public static XrwSpinBox NewHSpinBoxGadget (XrwCore parent)
        {
            var position = new System.Windows.Point (0, 0);
            var dimensions = new System.Windows.Size (-1, -1);
            var newWidget = new XrwSpinBox (parent, false, ref position, ref dimensions);
            
            newWidget.Back.ExpandToMaxSiblingHeight= true;
            newWidget.Forth.ExpandToMaxSiblingHeight = true;

            return newWidget;
        }

        /// <summary>
        /// Gadget counterpart of NewVSpinBoxWidget; orientation and navigator stretching are set
        /// exactly as there.
        /// </summary>
        public static XrwSpinBox NewVSpinBoxGadget (XrwCore parent)
        {
            var position = new System.Windows.Point (0, 0);
            var dimensions = new System.Windows.Size (-1, -1);
            var newWidget = new XrwSpinBox (parent, false, ref position, ref dimensions);

            newWidget._orientation= TOrientation.XOrientVertical;
            newWidget.Back.ExpandToMaxSiblingWidth= true;
            newWidget.Forth.ExpandToMaxSiblingWidth = true;

            return newWidget;
        }

        /// <summary>
        /// Index 0 of _children is reserved for the back navigator. Yields null when the list is
        /// empty or when that entry is not an XrwCommand, since the as cast does not throw.
        /// </summary>
        public XrwCommand Back 
        {
            get
            {
                if (_children.Count <= 0) {
                    return null;
                }

                return this._children [0] as XrwCommand;
            }
        }

        /// <summary>
        /// Index 1 is reserved for the forth navigator; null when fewer than two children exist or
        /// when the entry is not an XrwCommand.
        /// </summary>
        public XrwCommand Forth 
        {
            get
            {
                if (_children.Count <= 1) {
                    return null;
                }

                return this._children [1] as XrwCommand;
            }
        }

        /// <summary>
        /// When true, both layout paths show the navigators even if all content fits. The flag is
        /// read only at the start of a layout pass, so setting it has no visible effect until
        /// CalculateChildLayout runs again.
        /// </summary>
        public bool ForceNavigators
        {
            get
            {
                return this._forceNavigators;
            }

            set
            {
                this._forceNavigators = value;
            }
        }


        /// <summary>
        /// The scroll position stored by the back and forth handlers, as a content index where 0 is
        /// the first content child, not counting the navigators. Layout takes the smaller of this
        /// and its own computed start, so the first child actually shown can be lower than this
        /// value.
        /// </summary>
        public int PreferredSpinOffset 
        {
            get
            {
                return this._preferredSpinOffset;
            }
        }

        /// <summary>
        /// True only when both navigators are Visible, so it reflects the decision taken by the
        /// last layout pass. Throws NullReferenceException if either button is absent.
        /// </summary>
        public bool ShowNavigators 
        {
            get
            {
                return this.InternalShowNavigators;
            }
        }

        /// <summary>
        /// Reads or sets the back button's visibility; both accessors log an error and throw
        /// NullReferenceException when Back is null. Setting false maps to Collapsed rather than
        /// Hidden, and true maps to Visible.
        /// </summary>
        private bool InternalShowBack
        {
            get
            {
                if (this.Back == null)
                {
                    SimpleLog.LogLine(TraceEventType.Error, this.GetType().Name + "::InternalShowNavigators.get undefined if Back button widget isn't initialized.");
                    throw new NullReferenceException("Back button widget isn't initialized.");
                }

                return this.Back.Visibility == System.Windows.Controls.Visibility.Visible;
            }

            set
            {
                if (this.Back == null) 
                {
                    SimpleLog.LogLine(TraceEventType.Error, this.GetType().Name + "::InternalShowNavigators.set undefined if Back button widget isn't initialized.");
                    throw new NullReferenceException("Back button widget isn't initialized.");
                }

                this.Back.Visibility = value == false 
                                    ? System.Windows.Controls.Visibility.Collapsed : System.Windows.Controls.Visibility.Visible;
            }
        }

        /// <summary>
        /// Mirror of InternalShowBack for the forth button, with the same null check and the same
        /// Collapsed/Visible mapping.
        /// </summary>
        private bool InternalShowForth
        {
            get
            {
                if (this.Forth == null)
                {
                    SimpleLog.LogLine(TraceEventType.Error, this.GetType().Name + "::InternalShowNavigators.get undefined if Forth button widget isn't initialized.");
                    throw new NullReferenceException("Forth button widget isn't initialized.");
                }

                return this.Forth.Visibility == System.Windows.Controls.Visibility.Visible;
            }

            set
            {
                if (this.Forth == null) 
                {
                    SimpleLog.LogLine(TraceEventType.Error, this.GetType().Name + "::InternalShowNavigators.set undefined if Forth button widget isn't initialized.");
                    throw new NullReferenceException("Forth button widget isn't initialized.");
                }

                this.Forth.Visibility = value == false 
                                    ? System.Windows.Controls.Visibility.Collapsed : System.Windows.Controls.Visibility.Visible;
            }
        }

        /// <summary>
        /// The layout's navigator decision lives only in the two buttons' Visibility values. The
        /// getter requires both to be Visible, so a single collapsed button makes it false.
        /// Realize, Redraw, both layout paths and the forth handler all read this back, which is
        /// why the layout sets it before anything else in the pass consults it.
        /// </summary>
        private bool InternalShowNavigators
        {
            get
            {
                return this.InternalShowBack && this.InternalShowForth;
            }
            set
            {
                this.Back.Visibility = value == false 
                                    ? System.Windows.Controls.Visibility.Collapsed : System.Windows.Controls.Visibility.Visible;
                this.Forth.Visibility = value == false 
                                    ? System.Windows.Controls.Visibility.Collapsed : System.Windows.Controls.Visibility.Visible;
            }
        }

        /// <summary>
        /// Hides the two navigators from callers by copying only entries from index 2 onward into a
        /// fresh read-only collection on every call. With three content children the result holds
        /// _children[2] to _children[4].
        /// </summary>
        public override ReadonlyCompositeChildWrapperCollection Children
        {
            get {
                var children = new List<XrwICompositeChildWrapper>();
                for (int i= 2; i< this._children.Count; i++)
                {
                    children.Add (this._children[i]);
                }

                return new ReadonlyCompositeChildWrapperCollection (children);
            }
        }

        /// <summary>
        /// Any orientation other than XOrientHorizontal is laid out vertically.
        /// </summary>
        public override void CalculateChildLayout (System.Windows.Point assignedPosition, System.Windows.Size availableSize)
        {
            if (this._orientation == TOrientation.XOrientHorizontal)
            {
                this.CalculateChildLayoutHSpinBox (assignedPosition, availableSize);
            }
            else 
            {
                this.CalculateChildLayoutVSpinBox (assignedPosition, availableSize);
            }
        }

        /// <summary>
        /// Horizontal layout in five stages: measure content children, decide on navigators, share
        /// out surplus width, pick the first content child and place what fits, then unrealize
        /// everything outside the shown run and set the navigators' sensitivity. Positions start
        /// inside margin, border style width and frame, and the sizes adjusted in the local
        /// ChildData list are what SetAssignedGeometry finally receives.
        /// </summary>
        private void CalculateChildLayoutHSpinBox (System.Windows.Point assignedPosition, System.Windows.Size availableSize)
        {
            var borderWidth = this._borderStyle.Width + AttributeStore.FrameWidth;
            var childAnchor = new System.Windows.Point (
                assignedPosition.X + Margin.Left + borderWidth,
                assignedPosition.Y + Margin.Top + borderWidth);
            var children = new List<XrwComposite.ChildData>();
            // The counts and *Now sums record how many content children want to grow and their
            // combined preferred width. These later bound how much of the surplus each kind of
            // expander receives.
            int expandToAvailableWidthCount = 0;
            int expandToMaxSiblingWidthCount = 0;
            double preferredChildrenWidth = 0;
            double maxChildWidth = 0;
            double maxChildHeight = 0;
            double expandToMaxSiblingWidthNow = 0;
            double expandToAvailableWidthNow = 0;
            double expandToAvailableWidthMinimum = 0;

            // Only content entries at index 2 and up are measured here. Entries that unwrap to
            // null or are not realizable are left out of the local list entirely, so this pass
            // never positions or unrealizes them.
            for (int i= 2; i< this._children.Count; i++)
            {
                XrwICompositeChild childWrapper = this._children [i].Unwrap ();
                if (childWrapper != null && childWrapper.IsRealizable) 
                {
                    XrwCore childWidget = childWrapper.AsRealizable;
                    // Each child reports its preferred size for an unconstrained (NaN) available
                    // size; these raw sizes drive both the overflow test and the later surplus
                    // split.
                    var childPreferredSize = childWidget.PreferredSize (SizeExtension.NanSize ());
                    children.Add (new XrwComposite.ChildData (childWrapper, childPreferredSize));

                    if (childWidget.ExpandToMaxSiblingWidth) 
                    {
                        expandToMaxSiblingWidthCount++;
                        expandToMaxSiblingWidthNow += childPreferredSize.Width;
                    }

                    if (childWidget.ExpandToAvailableWidth) 
                    {
                        var childMinimumSize = childWidget.MinimumSize ();
                        expandToAvailableWidthCount++;
                        expandToAvailableWidthNow += childPreferredSize.Width;
                        expandToAvailableWidthMinimum += (childPreferredSize.Width - childMinimumSize.Width);
                    }

                    // Worked example: three content children 40 wide with _horzSpacing 5 give 120
                    // + 3 × 5 = 135, because i starts at 2 and the i > 0 test therefore adds a
                    // spacing for every collected child.
                    preferredChildrenWidth += childPreferredSize.Width;

                    if (i > 0)
                    {
                        preferredChildrenWidth += this._horzSpacing;
                    }

                    // maxChildWidth and maxChildHeight cover content children only; the
                    // navigators, inserted later, never raise them.
                    if (maxChildWidth < childPreferredSize.Width) 
                    {
                        maxChildWidth = childPreferredSize.Width;
                    }

                    if (maxChildHeight < childPreferredSize.Height) 
                    {
                        maxChildHeight = childPreferredSize.Height;
                    }
                }
            }

            // there isn't enough room -> show navigators
            if (availableSize.Width - AttributeStore.FrameWidth - AttributeStore.FrameWidth < preferredChildrenWidth || this._forceNavigators == true)
            {
                // Navigators appear when the inner width (available width minus the frame on both
                // sides) is below the content's preferred width, or when ForceNavigators is set.
                // Setting the property changes both buttons' Visibility, which every later
                // InternalShowNavigators read in this pass depends on.
                this.InternalShowNavigators = true;

                // The navigators go to the front of the local list in the order Back, Forth, so
                // content now sits at local index 2 and up. Later code indexes children[0] and
                // children[1] as the navigators whenever InternalShowNavigators is true.
                var back = this._children [0].Unwrap ();
                if (back != null && back.IsRealizable) 
                {
                    var backWidget = back.AsRealizable;
                    var backPreferredSize = backWidget.PreferredSize (SizeExtension.NanSize());
                    children.Insert (0, new XrwComposite.ChildData (back, backPreferredSize));
                }

                var forth = this._children [1].Unwrap ();
                if (forth != null && forth.IsRealizable) 
                {
                    var forthWidget = forth.AsRealizable;
                    var forthPreferredSize = forthWidget.PreferredSize (SizeExtension.NanSize());
                    children.Insert (1, new XrwComposite.ChildData (forth, forthPreferredSize));
                }

                // Only two spacings are charged here for the navigators, not their widths. The
                // navigators' own widths are counted later, when the visible run is chosen.
                preferredChildrenWidth += this._horzSpacing * 2;
            }
            // avoid navigators
            else 
            {
                // Collapsing both buttons keeps them out of the local list, and makes Realize and
                // Redraw leave them unrealized.
                this.InternalShowNavigators = false;
            }

            // Surplus is zero when the content already fills or overflows the inner width, or when
            // no child asks to expand (no ExpandToAvailableWidth child and a zero
            // ExpandToMaxSiblingWidth sum). Otherwise it is the inner width left over: available
            // 300, frame 2 and preferred 200 give 300 − 200 − 4 = 96.
            double surplus = availableSize.Width - AttributeStore.FrameWidth - AttributeStore.FrameWidth <= preferredChildrenWidth || 
                (expandToAvailableWidthCount <= 0 && (expandToMaxSiblingWidthNow <= 0))
                ? 0
                : availableSize.Width - preferredChildrenWidth - AttributeStore.FrameWidth - AttributeStore.FrameWidth;

            // Max-sibling expanders are served first, up to what it takes to bring each one to the
            // widest child. Two such children of widths 30 and 50 with maxChildWidth 80 need 80 ×
            // 2 − 80 = 80; with a surplus of 96, that leaves 16 for ExpandToAvailableWidth
            // children.
            double expandToMaxSiblingWidthSurplus = System.Math.Min (surplus, maxChildWidth * expandToMaxSiblingWidthCount - expandToMaxSiblingWidthNow);
            double expandToAvailableWidthSurplus = surplus - expandToMaxSiblingWidthSurplus;

            double expandToAvailableWidthSpilloverTotal = expandToAvailableWidthSurplus;
            // With no available-width expanders, the leftover is given to no child. Instead the
            // whole run is shifted right by leftover × _childAlign, truncated to an integer: 16 ×
            // 0.5 moves it 8 pixels.
            if (expandToAvailableWidthCount == 0 && expandToAvailableWidthSurplus > 0)
            {
                childAnchor.X += (int)(expandToAvailableWidthSurplus * this._childAlign);
            }

            // assign height for expandToMaxSiblingHeight
            // children must not have children!

            for (int i= 0; i< children.Count; i++)
            {
                // This pass walks the whole local list, navigators included, so the
                // ExpandToMaxSiblingHeight flags the factories set on them take effect here.
                var child = children [i];
                if (child.Widget.IsRealizable)
                {
                    var childWidget = child.Widget.AsRealizable;
                    if (childWidget.ExpandToMaxSiblingWidth)
                    {
                        // Each max-sibling child grows toward maxChildWidth, but never by more
                        // than the budget still left. With budget 80 and widths 30 and 50, the
                        // first gains 50 and the second 30; a smaller budget is used up by earlier
                        // children first.
                        var childWidthSpillover = System.Math.Min (expandToMaxSiblingWidthSurplus, maxChildWidth - child.PreferredSize.Width);
                        child.PreferredSize.Width += childWidthSpillover;
                        expandToMaxSiblingWidthSurplus -= childWidthSpillover;
                    }

                    if (childWidget.ExpandToMaxSiblingHeight)
                    {
                        // Sets the height to that of the tallest content child. The fill step
                        // below then raises it to the inner height anyway, since
                        // ExpandToMaxSiblingHeight is part of that test.
                        child.PreferredSize.Height = maxChildHeight;
                    }

                    if (childWidget.ExpandToAvailableWidth) 
                    {
                        if (expandToAvailableWidthSurplus > 0 && expandToAvailableWidthNow > 0) 
                        {
                            double spillover = 0;
                            // The last remaining available-width expander takes whatever is left,
                            // which absorbs the truncation of the proportional shares. With
                            // surplus 101 and widths 30 and 70 (sum 100), the first gets (int)(101
                            // × 30 / 100) = 30 and the second the remaining 71.
                            if (expandToAvailableWidthCount == 1) 
                            {
                                spillover = expandToAvailableWidthSpilloverTotal;
                            }
                            else {
                                spillover = (int)(expandToAvailableWidthSurplus * child.PreferredSize.Width / expandToAvailableWidthNow);
                            }

                            child.PreferredSize.Width += spillover;
                            expandToAvailableWidthSpilloverTotal -= spillover;
                        }

                        // This countdown is what routes the remainder to the last available-width
                        // expander in list order, through the branch above.
                        expandToAvailableWidthCount--;
                    }

                    // Children that expand in height, or to their siblings' height, are raised to
                    // the full inner height: availableSize.Height minus the frame at top and
                    // bottom.
                    if (childWidget.ExpandToAvailableHeight || childWidget.ExpandToMaxSiblingHeight)
                    {
                        if (child.PreferredSize.Height < availableSize.Height - AttributeStore.FrameWidth - AttributeStore.FrameWidth)
                        {
                            child.PreferredSize.Height = availableSize.Height - AttributeStore.FrameWidth - AttributeStore.FrameWidth;
                        }
                    }

                    // adapt height to layout path frame
                    if (child.PreferredSize.Height > availableSize.Height - AttributeStore.FrameWidth - AttributeStore.FrameWidth) 
                    {
                        // Any child taller than the inner height is cut back to it, so no child
                        // extends past the frame whatever its preference.
                        child.PreferredSize.Height = availableSize.Height - AttributeStore.FrameWidth - AttributeStore.FrameWidth;
                    }
                }
            }

            // choose children that can be shown

            var preferredSpinOffset = children.Count - 1;
            // Finds the smallest local index from which the tail of the list still fits. The total
            // starts with the navigators' widths and spacing, then adds children from the last one
            // backwards until it exceeds availableSize.Width (the full width; frames are not
            // subtracted here). Without navigators, width 100 and three children 40 wide with
            // spacing 5 give 40 at index 2, 85 at index 1 and 130 at index 0, which stops the
            // loop, so the offset is 1.
            double currentChildWidth = 0;

            if (this.InternalShowNavigators) 
            {
                currentChildWidth += children [0].PreferredSize.Width + this._horzSpacing;
                currentChildWidth += children [1].PreferredSize.Width + this._horzSpacing;
            }

            // The lower bound stops before local indices 0 and 1 when the navigators are shown.
            // Because the loop breaks on the first overflow, the chosen children always form a
            // contiguous tail.
            for (int i= children.Count - 1; i>= (this.InternalShowNavigators == false ? 0 : 2); i--)
            {
                currentChildWidth += children [i].PreferredSize.Width;
                if (i < children.Count - 1)
                {
                    currentChildWidth += this._horzSpacing;
                }

                if (currentChildWidth <= availableSize.Width)
                {
                    preferredSpinOffset = i;
                }
                else 
                {
                    break;
                }
            }

            // ensure that navigators are shown when some childs are not visible
            if (preferredSpinOffset > 0 && this.InternalShowNavigators) 
            {
                // With navigators shown, the local index counts the two navigator slots;
                // subtracting 2 turns it into a content index comparable with
                // _preferredSpinOffset, and Max keeps it from going below 0.
                preferredSpinOffset = System.Math.Max (0, preferredSpinOffset - 2);
            }

            // ensure there's no blank on right side
            if (preferredSpinOffset > this._preferredSpinOffset) 
            {
                // Taking the smaller of the two offsets lets the user scroll back to earlier
                // children, while a stored offset beyond the computed one is ignored. Computed 3
                // with stored 1 gives 1; computed 3 with stored 5 gives 3.
                preferredSpinOffset = this._preferredSpinOffset;
            }

            // reverse calculation and correct offset
            if (this.InternalShowNavigators) 
            {
                // Converts back to a local list index so it can be compared with i in the
                // placement loop below.
                preferredSpinOffset += 2;
            }

            // The full width is the budget, and each placed child consumes its width plus one
            // spacing. startIndexForHiddenWidgets stays at Count when every child from the offset
            // onward fits.
            double availableWidthNow = availableSize.Width;
            int startIndexForHiddenWidgets = children.Count;

            for (int i = 0; i < children.Count; i++)
            {
                var child = children [i];

                if (child.Widget.IsRealizable) 
                {
                    var childWidget = child.Widget.AsRealizable;

                    // child.Widget is compared by reference with the Back and Forth buttons. Back
                    // is pinned to the inner top-left corner and moves the content anchor right by
                    // its width plus a spacing, so the first content child starts after it.
                    if (child.Widget == Back && InternalShowNavigators)
                    {
                        var backChildAnchor = new System.Windows.Point (
                            assignedPosition.X + Margin.Left + borderWidth,
                            assignedPosition.Y + Margin.Top + borderWidth);

                        if (child.Widget.IsRealizable) 
                        {
                            var backWidget = child.Widget.AsRealizable;
                            GeometryManagerAccess.SetAssignedGeometry (backWidget, backChildAnchor, child.PreferredSize);
                        }

                        availableWidthNow -= child.PreferredSize.Width + this._horzSpacing;
                        childAnchor.X += child.PreferredSize.Width + this._horzSpacing;
                    }
                    else if (child.Widget == Forth && InternalShowNavigators)
                    {
                        // Forth is pinned to the right inner edge: the assigned width minus right
                        // margin, border and its own width. It does not move the anchor, but its
                        // width plus a spacing is still taken from the budget, which reserves room
                        // for it at the end of the row.
                        var forthChildAnchor = new System.Windows.Point (
                            assignedPosition.X + availableSize.Width - Margin.Right - borderWidth - child.PreferredSize.Width,
                            assignedPosition.Y + Margin.Top + this._borderStyle.Width + AttributeStore.FrameWidth);

                        if (child.Widget.IsRealizable) 
                        {
                            var forthWidget = child.Widget.AsRealizable;
                            GeometryManagerAccess.SetAssignedGeometry (forthWidget, forthChildAnchor, child.PreferredSize);
                        }

                        availableWidthNow -= child.PreferredSize.Width + this._horzSpacing;
                    }
                    else if (i >= preferredSpinOffset) 
                    {
                        // Children before the offset are skipped here and unrealized further down.
                        // From the offset on, each child is placed while the remaining budget
                        // covers its width; the first child that does not fit ends placement and
                        // marks itself and everything after it as hidden.
                        if (availableWidthNow >= child.PreferredSize.Width) 
                        {
                            // realize if hadn't been realized before
                            if (child.Widget.IsRealizable) 
                            {
                                var widgetChild = child.Widget.AsRealizable;
                                GeometryManagerAccess.SetAssignedGeometry (widgetChild, childAnchor, child.PreferredSize);
                            }

                            availableWidthNow -= child.PreferredSize.Width + this._horzSpacing;
                            childAnchor.X += child.PreferredSize.Width + this._horzSpacing;

                            // A newly placed child is realized only when the spin box itself is
                            // realized, the child is not yet realized, and its Visibility is
                            // Visible. Collapsed or hidden children still receive geometry but
                            // stay unrealized.
                            if (this.IsRealized && !childWidget.IsRealized && childWidget.Visibility == System.Windows.Controls.Visibility.Visible)
                            {
                                childWidget.Realize ();
                            }
                        }
                        else
                        {
                            startIndexForHiddenWidgets = i;
                            break;
                        }
                    }
                }
            }

            // unrealize children that can't be shown due to lack of size
            // negative offsets expected

            for (int i= !this.InternalShowNavigators ? 0 : 2; i< preferredSpinOffset; i++)
            {
                // Content children scrolled off to the left, from the first content index up to
                // the offset, are unrealized if they were realized.
                var child = children [i];
                if (child.Widget.IsRealizable) 
                {
                    var widgetChild = child.Widget.AsRealizable;
                    if (widgetChild.IsRealized)
                    {
                        widgetChild.Unrealize();
                    }
                }
            }

            // unrealize children that can't be shown due to lack of space
            // positive offsets expected

            for (int i= startIndexForHiddenWidgets; i< children.Count; i++)
            {
                // Everything from the first child that did not fit to the end of the list is
                // unrealized in the same way. When every child fit, this loop runs zero times.
                var child = children[i];
                if (child.Widget.IsRealizable) 
                {
                    var widgetChild = child.Widget.AsRealizable;
                    if (widgetChild.IsRealized)
                    {
                        widgetChild.Unrealize();
                    }
                }
            }

            // remember navigator sensitivity

            // back is not sensitive
            if (preferredSpinOffset <= (!this.InternalShowNavigators ? 0 : 2)) 
            {
                // Back is disabled when the shown run already begins at the first content child
                // (local index 0 without navigators, 2 with them), since no earlier child is
                // hidden. Back and Forth are dereferenced here even while collapsed, so both must
                // exist.
                Back.Sensitive = false;
            }
            else 
            {
                Back.Sensitive = true;
            }

            // forth is not sensitive
            if (startIndexForHiddenWidgets >= children.Count)
            {
                // Forth is disabled only when no child was cut off at the end, that is, when the
                // placement loop never broke.
                Forth.Sensitive = false;
            }
            else
            {
                Forth.Sensitive = true;
            }
        }

        /// <summary>
        /// Vertical mirror of the horizontal layout. Heights replace widths and _vertSpacing
        /// replaces _horzSpacing; Back sits at the inner top-left and Forth at the inner bottom;
        /// the ExpandToMaxSiblingWidth and ExpandToAvailableWidth flags stretch children across the
        /// inner width. Offsets, the surplus split and the realize/unrealize rules follow the same
        /// steps.
        /// </summary>
        private void CalculateChildLayoutVSpinBox (System.Windows.Point assignedPosition, System.Windows.Size availableSize)
        {
            var borderWidth = this._borderStyle.Width + AttributeStore.FrameWidth;
            var childAnchor = new System.Windows.Point (assignedPosition.X + Margin.Left + borderWidth, assignedPosition.Y + Margin.Top + borderWidth);
            var children = new List<XrwComposite.ChildData>();
            int expandToAvailableHeightCount = 0;
            int expandToMaxSiblingHeightCount = 0;
            // preferredSize here is a height total, not a Size: the content heights plus one
            // _vertSpacing for each collected child, because i starts at 2. Three children 20 high
            // with spacing 4 give 60 + 12 = 72.
            double preferredSize = 0;
            double maxChildHeight = 0;
            double maxChildWidth = 0;
            double expandToMaxSiblingHeightNow = 0;
            double expandToAvailableHeightNow = 0;
            double expandToAvailableHeightMinimum = 0;

            for (int i= 2; i< this._children.Count; i++)
            {
                XrwICompositeChild childWrapper = this._children [i].Unwrap ();
                if (childWrapper != null && childWrapper.IsRealizable) 
                {
                    XrwCore childWidget = childWrapper.AsRealizable;
                    var childPreferredSize = childWidget.PreferredSize (SizeExtension.NanSize ());
                    children.Add (new XrwComposite.ChildData (childWrapper, childPreferredSize));

                    if (childWidget.ExpandToMaxSiblingHeight) 
                    {
                        expandToMaxSiblingHeightCount++;
                        expandToMaxSiblingHeightNow += childPreferredSize.Height;
                    }

                    if (childWidget.ExpandToAvailableHeight) 
                    {
                        var childMinimumSize = childWidget.MinimumSize ();
                        expandToAvailableHeightCount++;
                        expandToAvailableHeightNow += childPreferredSize.Height;
                        expandToAvailableHeightMinimum += (childPreferredSize.Height - childMinimumSize.Height);
                    }

                    preferredSize += childPreferredSize.Height;

                    if (i > 0)
                    {
                        preferredSize += this._vertSpacing;
                    }

                    if (maxChildHeight < childPreferredSize.Height) 
                    {
                        maxChildHeight = childPreferredSize.Height;
                    }

                    if (maxChildWidth < childPreferredSize.Width) 
                    {
                        maxChildWidth = childPreferredSize.Width;
                    }

                    
                }
            }

            // there isn't enough room -> show navigators
            if (availableSize.Height - AttributeStore.FrameWidth - AttributeStore.FrameWidth < preferredSize || this._forceNavigators == true)
            {
                // Navigators are needed when the inner height is below that total or
                // ForceNavigators is set. As in the horizontal case, the buttons' Visibility now
                // carries the decision.
                this.InternalShowNavigators = true;

                // Back and Forth take local indices 0 and 1, which moves content to index 2 and
                // up.
                var back = this._children [0].Unwrap ();
                if (back != null && back.IsRealizable) 
                {
                    var backWidget = back.AsRealizable;
                    var backPreferredSize = backWidget.PreferredSize (SizeExtension.NanSize());
                    children.Insert (0, new XrwComposite.ChildData (back, backPreferredSize));
                }

                var forth = this._children [1].Unwrap ();
                if (forth != null && forth.IsRealizable) 
                {
                    var forthWidget = forth.AsRealizable;
                    var forthPreferredSize = forthWidget.PreferredSize (SizeExtension.NanSize());
                    children.Insert (1, new XrwComposite.ChildData (forth, forthPreferredSize));
                }

                // Only two vertical spacings are charged for the navigators; their heights enter
                // the budget during run selection.
                preferredSize += this._vertSpacing * 2;
            }
            // avoid navigators
            else 
            {
                this.InternalShowNavigators = false;
            }

            // Surplus is zero when the content does not fit the inner height or nothing expands
            // vertically. Otherwise it is the inner height left over: 200 − 2 × 2 − 72 = 124.
            double surplus = availableSize.Height - AttributeStore.FrameWidth - AttributeStore.FrameWidth <= preferredSize ||
                (expandToAvailableHeightCount <= 0 && (expandToMaxSiblingHeightNow <= 0))
                ? 0
                : availableSize.Height - AttributeStore.FrameWidth - AttributeStore.FrameWidth - preferredSize;

            // Height-expanding siblings are raised toward the tallest child first. Whatever
            // remains goes to ExpandToAvailableHeight children or, if there are none, into
            // shifting the column down by remainder × _childAlign.
            double expandToMaxSiblingHeightSurplus = System.Math.Min (surplus, maxChildHeight * expandToMaxSiblingHeightCount - expandToMaxSiblingHeightNow);
            double expandToAvailableHeightSurplus = surplus - expandToMaxSiblingHeightSurplus;

            double expandToAvailableHeightSpilloverTotal = expandToAvailableHeightSurplus;
            if (expandToAvailableHeightCount == 0 && expandToAvailableHeightSurplus > 0)
            {
                childAnchor.Y += (int)(expandToAvailableHeightSurplus * this._childAlign);
            }

            // assign height for expandToMaxSiblingHeight
            // children must not have children!

            for (int i= 0; i< children.Count; i++)
            {
                var child = children [i];
                if (child.Widget.IsRealizable)
                {
                    var childWidget = child.Widget.AsRealizable;
                    if (childWidget.ExpandToMaxSiblingHeight)
                    {
                        // Each max-sibling child grows toward maxChildHeight only as far as the
                        // remaining budget allows, so earlier children in list order are served
                        // first.
                        var childHeightSpillover = System.Math.Min (expandToMaxSiblingHeightSurplus, maxChildHeight - child.PreferredSize.Height);
                        child.PreferredSize.Height += childHeightSpillover;
                        expandToMaxSiblingHeightSurplus -= childHeightSpillover;
                    }

                    if (childWidget.ExpandToMaxSiblingWidth)
                    {
                        // Width is first set to that of the widest content child. The next step
                        // widens max-sibling and available-width children to the inner width,
                        // which is how the vertical factories' navigators span the box.
                        child.PreferredSize.Width = maxChildWidth;
                    }

                    if (childWidget.ExpandToAvailableHeight) 
                    {
                        if (expandToAvailableHeightSurplus > 0 && expandToAvailableHeightNow > 0) 
                        {
                            double spillover = 0;
                            // The last remaining expander takes the undivided remainder, so
                            // truncation in the proportional shares never loses space. A surplus
                            // of 50 over heights 20 and 30 gives (int)(50 × 20 / 50) = 20 to the
                            // first, then 30 to the second.
                            if (expandToAvailableHeightCount == 1) 
                            {
                                spillover = expandToAvailableHeightSpilloverTotal;
                            }
                            else {
                                spillover = (int)(expandToAvailableHeightSurplus * child.PreferredSize.Height / expandToAvailableHeightNow);
                            }

                            child.PreferredSize.Height += spillover;
                            expandToAvailableHeightSpilloverTotal -= spillover;
                        }
                        expandToAvailableHeightCount--;
                    }

                    if (childWidget.ExpandToAvailableWidth || childWidget.ExpandToMaxSiblingWidth)
                    {
                        if (child.PreferredSize.Width < availableSize.Width - AttributeStore.FrameWidth - AttributeStore.FrameWidth)
                        {
                            child.PreferredSize.Width = availableSize.Width - AttributeStore.FrameWidth - AttributeStore.FrameWidth;
                        }
                    }

                    // adapt width to layout path frame
                    if (child.PreferredSize.Width > availableSize.Width - AttributeStore.FrameWidth - AttributeStore.FrameWidth) 
                    {
                        // Children wider than the inner width are cut back to it.
                        child.PreferredSize.Width = availableSize.Width - AttributeStore.FrameWidth - AttributeStore.FrameWidth;
                    }
                }
            }

            // choose children that can be shown

            double currentChildHeight = 0;
            // Same tail-fitting rule as the horizontal path, measured against
            // availableSize.Height. The navigators' heights and spacing are counted first, then
            // children from the last one upwards until the running total overflows.
            var preferredSpinOffset = children.Count - 1;

            if (this.InternalShowNavigators) 
            {
                currentChildHeight += children [0].PreferredSize.Height + this._vertSpacing;
                currentChildHeight += children [1].PreferredSize.Height + this._vertSpacing;
            }

            for (int i= children.Count - 1; i>= (this.InternalShowNavigators == false ? 0 : 2); i--)
            {
                currentChildHeight += children [i].PreferredSize.Height;
                if (i < children.Count - 1)
                {
                    currentChildHeight += this._vertSpacing;
                }

                if (currentChildHeight <= availableSize.Height)
                {
                    preferredSpinOffset = i;
                }
                else 
                {
                    break;
                }
            }

            // ensure that navigators are shown when some childs are not visible
            if (preferredSpinOffset > 0 && this.InternalShowNavigators) 
            {
                // Drops the two navigator slots so the offset becomes a content index; it is then
                // capped by _preferredSpinOffset and shifted back by 2.
                preferredSpinOffset = System.Math.Max (0, preferredSpinOffset - 2);
            }

            // ensure there's no blank on bottom side
            if (preferredSpinOffset > this._preferredSpinOffset) 
            {
                // The result is the smaller of the computed and stored offsets: computed 4 with
                // stored 2 gives 2, so an earlier stored position still reveals the children
                // above.
                preferredSpinOffset = this._preferredSpinOffset;
            }

            // reverse calculation and correct offset
            if (this.InternalShowNavigators) 
            {
                preferredSpinOffset += 2;
            }

            double availableHeightNow = availableSize.Height;
            int startIndexForHiddenWidgets = children.Count;

            for (int i = 0; i < children.Count; i++)
            {
                var child = children [i];

                // Back takes the inner top-left corner and pushes the anchor down by its height
                // plus one spacing, so content starts below it.
                if (child.Widget == Back && InternalShowNavigators)
                {
                    var backChildAnchor = new System.Windows.Point (
                        assignedPosition.X + Margin.Left + this._borderStyle.Width + AttributeStore.FrameWidth,
                        assignedPosition.Y + Margin.Top + this._borderStyle.Width + AttributeStore.FrameWidth);

                    if (child.Widget.IsRealizable) 
                    {
                        var backWidget = child.Widget.AsRealizable;
                        GeometryManagerAccess.SetAssignedGeometry (backWidget, backChildAnchor, child.PreferredSize);
                    }

                    availableHeightNow -= child.PreferredSize.Height + this._vertSpacing;
                    childAnchor.Y += child.PreferredSize.Height + this._vertSpacing;
                }
                else if (child.Widget == Forth && InternalShowNavigators)
                {
                    // Forth is anchored to the inner bottom edge, so it leaves the anchor
                    // untouched but still consumes its height plus a spacing from the budget.
                    var forthChildAnchor = new System.Windows.Point (
                        assignedPosition.X + Margin.Left + borderWidth,
                        assignedPosition.Y + availableSize.Height - Margin.Bottom - borderWidth - child.PreferredSize.Height);

                    if (child.Widget.IsRealizable) 
                    {
                        var forthWidget = child.Widget.AsRealizable;
                        GeometryManagerAccess.SetAssignedGeometry (forthWidget, forthChildAnchor, child.PreferredSize);
                    }

                    availableHeightNow -= child.PreferredSize.Height + this._vertSpacing;
                }
                else if (i >= preferredSpinOffset) 
                {
                    // Placement proceeds from the offset while the remaining height covers each
                    // child. The first child that does not fit records its index and stops the
                    // loop.
                    if (availableHeightNow >= child.PreferredSize.Height) 
                    {
                        // realize if hadn't been realized before
                        if (child.Widget.IsRealizable) 
                        {
                            var widgetChild = child.Widget.AsRealizable;
                            GeometryManagerAccess.SetAssignedGeometry (widgetChild, childAnchor, child.PreferredSize);
                        }

                        availableHeightNow -= child.PreferredSize.Height + this._vertSpacing;
                        childAnchor.Y += child.PreferredSize.Height + this._vertSpacing;

                        // Realizing happens only inside an already realized spin box, and only for
                        // Visible children that are not yet realized.
                        if (this.IsRealized && child.Widget.IsRealizable) 
                        {
                            var childWidget = child.Widget.AsRealizable;
                            if (!childWidget.IsRealized && childWidget.Visibility == System.Windows.Controls.Visibility.Visible)
                            {
                                childWidget.Realize ();
                            }
                        }
                    }
                    else 
                    {
                        startIndexForHiddenWidgets = i;
                        break;
                    }
                }
            }

            // unrealize children that can't be shown due to lack of size
            // negative offsets expected

            for (int i= !this.InternalShowNavigators ? 0 : 2 ; i< preferredSpinOffset; i++)
            {
                // Children above the shown run, between the first content index and the offset,
                // are unrealized.
                var child = children [i];
                if (child.Widget.IsRealizable) 
                {
                    var widgetChild = child.Widget.AsRealizable;
                    if (widgetChild != null && widgetChild.IsRealized)
                    {
                        widgetChild.Unrealize();
                    }
                }
            }

            // unrealize children that can't be shown due to lack of space
            // positive offsets expected

            for (int i= startIndexForHiddenWidgets; i< children.Count; i++)
            {
                // Children from the first one that did not fit through to the end are unrealized.
                var child = children[i];
                if (child.Widget.IsRealizable) 
                {
                    var widgetChild = child.Widget.AsRealizable;
                    if (widgetChild != null && widgetChild.IsRealized)
                    {
                        widgetChild.Unrealize();
                    }
                }
            }

            // remember navigator sensitivity

            // back is not sensitive
            if (preferredSpinOffset <= (!this.InternalShowNavigators ? 0 : 2)) 
            {
                // Back is insensitive when nothing is hidden above the run; the Forth test below
                // is insensitive when nothing was cut off at the bottom.
                Back.Sensitive = false;
            }
            else 
            {
                Back.Sensitive = true;
            }

            // forth is not sensitive
            if (startIndexForHiddenWidgets >= children.Count)
            {
                Forth.Sensitive = false;
            }
            else
            {
                Forth.Sensitive = true;
            }
        }

        /// <summary>
        /// Dispatches on orientation like the layout does; any non-horizontal orientation uses the
        /// vertical rule.
        /// </summary>
        public override System.Windows.Size MinimumSize ()
        {
             if (this._orientation == TOrientation.XOrientHorizontal)
            {
                return MinimumSizeHSpinBox ();
            }

            return MinimumSizeVSpinBox ();
        }

        /// <summary>
        /// The minimum width is that of the widest single content child rather than a sum, and the
        /// height is that of the tallest. Child values whose integer part is not positive are
        /// ignored.
        /// </summary>
        private System.Windows.Size MinimumSizeHSpinBox ()
        {
            // extent is the border-plus-frame inset counted on both sides.
            var borderWidth = this._borderStyle.Width + AttributeStore.FrameWidth;
            var extent = borderWidth + borderWidth;
            System.Windows.Size minimumSize = new System.Windows.Size(0, 0);

            // width of upper window
            for (int i= 2; i< this._children.Count; i++)
            {
                XrwICompositeChild childWrapper = this._children[i].Unwrap();
                if (childWrapper != null && childWrapper.IsRealizable)
                {
                    var child = childWrapper.AsRealizable;
                    var childMinimumSize = child.MinimumSize ();
                    if ((int)childMinimumSize.Width > 0) 
                    {
                        minimumSize.Width = System.Math.Max (minimumSize.Width, childMinimumSize.Width);
                    }
                    if ((int)childMinimumSize.Height > 0) 
                    {
                        minimumSize.Height = System.Math.Max (minimumSize.Height, childMinimumSize.Height);
                    }
                }
            }

            // When there is content, the width grows by two spacings plus the literal 32 that ends
            // this statement after the comment block. Widest child 80 with spacing 4 gives 80 + 8
            // + 32 = 120.
            if (this._children.Count > 2) minimumSize.Width += this._horzSpacing * 2 + 

            // add 2 x 16 as navigators have always to be shown, height of window and child have not to manipulated
            // here as 2 x 16 + default addition is required to minimized window horizontaly using
            // Motif Window Manager

                32;

            // A positive fixed width wins only if it exceeds the computed width plus margin and
            // extent; otherwise margin and extent are added. Continuing with margin width 0 and
            // border 1 plus frame 1 (extent 4): a fixed width of 100 is not larger than 124, so
            // the result is 124.
            if (this._fixedSize.Width > 0 && this._fixedSize.Width > minimumSize.Width + Margin.Width + extent)
                minimumSize.Width = this._fixedSize.Width;
            else
                minimumSize.Width += Margin.Width + extent;

            // Height follows the same rule: a tallest child of 20 plus extent 4 gives 24, unless a
            // larger fixed height is set.
            if (this._fixedSize.Height > 0 && this._fixedSize.Height > minimumSize.Height + Margin.Height + extent)
                minimumSize.Height = this._fixedSize.Height;
            else
                minimumSize.Height += Margin.Height + extent;

            // A floor of 16 in each direction keeps a box with no content, margin or border from
            // reporting a zero size.
            if (minimumSize.Width < 16)
                minimumSize.Width = 16;

            if (minimumSize.Height < 16)
                minimumSize.Height = 16;

            return minimumSize;
        }

        /// <summary>
        /// Vertical counterpart: the widest and tallest single content child, then two vertical
        /// spacings plus 32 added to the height when there is content. The same fixed-size and
        /// 16-pixel floor rules follow.
        /// </summary>
        private System.Windows.Size MinimumSizeVSpinBox ()
        {
            var borderWidth = this._borderStyle.Width + AttributeStore.FrameWidth;
            var extent = borderWidth + borderWidth;
            var minimumSize = new System.Windows.Size (0, 0);

            for (int i= 2; i< this._children.Count; i++)
            {
                XrwICompositeChild childWrapper = this._children[i].Unwrap();
                if (childWrapper != null && childWrapper.IsRealizable)
                {
                    var child = childWrapper.AsRealizable;
                    var childMinimumSize = child.MinimumSize();
                    if ((int)childMinimumSize.Width > 0) 
                    {
                        minimumSize.Width = System.Math.Max (minimumSize.Width, childMinimumSize.Width);
                    }
                    if ((int)childMinimumSize.Height > 0) 
                    {
                        minimumSize.Height = System.Math.Max (minimumSize.Height, childMinimumSize.Height);
                    }
                }
            }

            // add 2 x 16 as navigators have always to be shown, width of window and child have not to manipulated
            // here as 2 x 16 + default addition is required to minimized window horizontally using
            // Motif Window Manager
            if (this._children.Count > 2) 
            {
                // Tallest child 20 with spacing 4 makes the height 20 + 8 + 32 = 60 before margin
                // and extent are added.
                minimumSize.Height += this._vertSpacing * 2 + 32;
            }

            if (this._fixedSize.Width > 0 && this._fixedSize.Width > minimumSize.Width + Margin.Width + extent)
                minimumSize.Width = this._fixedSize.Width;
            else
                minimumSize.Width += Margin.Width + extent;

            if (this._fixedSize.Height > 0 && this._fixedSize.Height > minimumSize.Height + Margin.Height + extent)
                minimumSize.Height = this._fixedSize.Height;
            else
                minimumSize.Height += Margin.Height + extent;

            if (minimumSize.Width < 16)
                minimumSize.Width = 16;

            if (minimumSize.Height < 16)
                minimumSize.Height = 16;

            return minimumSize;
        }

        /// <summary>
        /// Branches on orientation; both paths compute from the children's unconstrained preferred
        /// sizes.
        /// </summary>
        public override System.Windows.Size PreferredSize (System.Windows.Size availableSize)
        {
            if (this._orientation == TOrientation.XOrientHorizontal)
            {
                return PreferredSizeHSpinBox ();
            }
            return PreferredSizeVSpinBox ();
        }

        /// <summary>
        /// Preferred size is the full row of content without navigators: widths summed, heights
        /// maximised, then margin and extent added. The result is lifted to at least
        /// MinimumSizeHSpinBox and finally replaced by a positive fixed size, or by the minimum
        /// when the fixed size is smaller than that.
        /// </summary>
        private System.Windows.Size PreferredSizeHSpinBox ()
        {
            var borderWidth = this._borderStyle.Width + AttributeStore.FrameWidth;
            var extent = borderWidth + borderWidth;
            var preferredSize = new System.Windows.Size (0, 0);
            var children = new List<XrwComposite.ChildData>();
            var maxsize = new System.Windows.Size (-1, -1);

            // collect children and determine maximum size
            for (int i= 2; i< this._children.Count; i++)
            {
                XrwICompositeChild childWrapper = this._children[i].Unwrap();

                if (childWrapper != null && childWrapper.IsRealizable) 
                {
                    XrwCore child = childWrapper.AsRealizable;
                    var childPreferredSize = child.PreferredSize (SizeExtension.NanSize());
                    children.Add (new XrwComposite.ChildData (childWrapper, childPreferredSize));
                    maxsize.Width = System.Math.Max (maxsize.Width, childPreferredSize.Width);
                    maxsize.Height = System.Math.Max (maxsize.Height, childPreferredSize.Height);
                }
            }

            // determine computed width and height
            for (int i= 0; i< children.Count; i++)
            {
                var child = children [i];
                if (child != null && child.Widget != null && child.Widget.IsRealizable)
                {
                    var childWidget = child.Widget.AsRealizable;
                    // The child is measured a second time here rather than reusing the size stored
                    // in ChildData, and it is this fresh value that is summed.
                    var childPreferredSize = childWidget.PreferredSize (SizeExtension.NanSize());
 
                    // ExpandToMaxSiblingWidth children count at the widest child's width; others
                    // count at their own width when its integer part is positive.
                    if (childWidget.ExpandToMaxSiblingWidth)
                    {
                        preferredSize.Width += maxsize.Width;
                    }
                    else if ((int)childPreferredSize.Width > 0)
                    {
                        preferredSize.Width += childPreferredSize.Width;
                    }

                    if (childWidget.ExpandToMaxSiblingHeight)
                    {
                        preferredSize.Height = System.Math.Max (preferredSize.Height, maxsize.Height);
                    }
                    else if ((int)childPreferredSize.Height > 0)
                    {
                        preferredSize.Height = System.Math.Max (preferredSize.Height, childPreferredSize.Height);
                    }

                    // Spacing goes between children: with i starting at 0 in the local list, n
                    // children get n − 1 gaps. Two children 40 and 60 wide with spacing 4 sum to
                    // 104.
                    if (i > 0)
                    {
                        preferredSize.Width += this._horzSpacing;
                    }
                }
            }

            // Continuing the example with extent 4 and margin 0: 108 wide, and a child 30 high
            // gives 34 high. MinimumSizeHSpinBox for the same children yields 60 + 8 + 32 + 4 =
            // 104 by 34, so 108 × 34 stands.
            preferredSize.Add (Margin.Width + extent, Margin.Height + extent);

            // determine minimum size
            System.Windows.Size minimumSize = MinimumSizeHSpinBox ();

            // correct with minimum size
            preferredSize.Width = System.Math.Max (preferredSize.Width, minimumSize.Width);
            preferredSize.Height = System.Math.Max (preferredSize.Height, minimumSize.Height);

            // overwrite with manual setting
            if (this._fixedSize.Width > 0 && this._fixedSize.Width >= minimumSize.Width)
                preferredSize.Width = this._fixedSize.Width;
            else if (this._fixedSize.Width > 0)
                preferredSize.Width = minimumSize.Width;

            // A fixed height below the minimum is replaced by the minimum rather than ignored; the
            // width check just above follows the same rule.
            if (this._fixedSize.Height > 0 && this._fixedSize.Height >= minimumSize.Height)
                preferredSize.Height = this._fixedSize.Height;
            else if (this._fixedSize.Height > 0)
                preferredSize.Height = minimumSize.Height;

            return preferredSize;
        }

        /// <summary>
        /// Vertical mirror: heights summed with n − 1 vertical spacings and widths maximised,
        /// reusing the sizes stored during collection instead of measuring again. Margin, minimum
        /// and fixed-size handling match the horizontal path.
        /// </summary>
        private System.Windows.Size PreferredSizeVSpinBox ()
        {
            var borderWidth = this._borderStyle.Width + AttributeStore.FrameWidth;
            var extent = borderWidth + borderWidth;
            var preferredSize = new System.Windows.Size (0, 0);
            var children = new List<XrwComposite.ChildData>();
            var maxsize = new System.Windows.Size (0, 0);

            // collect children and determine maximum size
            for (int i= 2; i< this._children.Count; i++)
            {
                XrwICompositeChild childWrapper = this._children[i].Unwrap();
                if (childWrapper != null && childWrapper.IsRealizable) 
                {
                    XrwCore child = childWrapper.AsRealizable;
                    var childPreferredSize = child.PreferredSize (SizeExtension.NanSize());
                    children.Add (new XrwComposite.ChildData (childWrapper, childPreferredSize));
                    maxsize.Width = System.Math.Max (maxsize.Width, childPreferredSize.Width);
                    maxsize.Height = System.Math.Max (maxsize.Height, childPreferredSize.Height);
                }
            }

            // determine computed width and height
            for (int i= 0; i< children.Count; i++)
            {
                var child = children [i];
                if (child != null && child.Widget != null && child.Widget.IsRealizable)
                {
                    var childWidget = child.Widget.AsRealizable;
                    var childPreferredSize = child.PreferredSize;
 
                    if (childWidget.ExpandToMaxSiblingWidth)
                    {
                        preferredSize.Width = System.Math.Max (preferredSize.Width, maxsize.Width);
                    }
                    else if ((int)childPreferredSize.Width > 0)
                    {
                        preferredSize.Width = System.Math.Max(preferredSize.Width, childPreferredSize.Width);
                    }

                    if (childWidget.ExpandToMaxSiblingHeight)
                    {
                        preferredSize.Height += maxsize.Height;
                    }
                    else if ((int)childPreferredSize.Height > 0)
                    {
                        preferredSize.Height += childPreferredSize.Height;
                    }

                    if (i > 0)
                    {
                        preferredSize.Height += this._vertSpacing;
                    }
                }
            }

            preferredSize.Add (Margin.Width + extent, Margin.Height + extent);

            // determine minimum size
            System.Windows.Size minimumSize = MinimumSizeVSpinBox ();

            // correct with minimum size
            preferredSize.Width = System.Math.Max (preferredSize.Width, minimumSize.Width);
            preferredSize.Height = System.Math.Max (preferredSize.Height, minimumSize.Height);

            // overwrite with manual setting
            if (this._fixedSize.Width > 0 && this._fixedSize.Width >= minimumSize.Width)
                preferredSize.Width = this._fixedSize.Width;
            else if (this._fixedSize.Width > 0)
                preferredSize.Width = minimumSize.Width;

            if (this._fixedSize.Height > 0 && this._fixedSize.Height >= minimumSize.Height)
                preferredSize.Height = this._fixedSize.Height;
            else if (this._fixedSize.Height > 0)
                preferredSize.Height = minimumSize.Height;

            return preferredSize;
        }

        /// <summary>
        /// Realizes once: an already realized box returns immediately. Navigators are realized only
        /// if the last layout left them visible, and every content child whose Visibility is
        /// Visible is realized, including one outside the shown run; only the layout pass
        /// unrealizes those that do not fit.
        /// </summary>
        public override void Realize ()
        {
            if (this._realized) 
            {
                return;
            }

            base.Realize ();

            if (Back != null && this.InternalShowNavigators)
            {
                Back.Realize ();
            }

            if (Forth != null && InternalShowNavigators)
            {
                Forth.Realize ();
            }

            // realize other children
            for (int i= 2; i< this._children.Count; i++)
            {
                XrwICompositeChild childWrapper = this._children[i].Unwrap();
                if (childWrapper != null && childWrapper.IsRealizable) 
                {
                    XrwCore child = childWrapper.AsRealizable;
                    if (child != null && child.Visibility == System.Windows.Controls.Visibility.Visible) 
                    {
                        child.Realize ();
                    }
                }
            }
        }

        /// <summary>
        /// Appends at the end of _children, so with the navigators at 0 and 1 every added child
        /// becomes the last content child. A null wrapper is ignored, and the parent is set only
        /// when the wrapper unwraps to an XrwCore.
        /// </summary>
        public override void AddChild (XrwICompositeChildWrapper childWrapper)
        {
                if (childWrapper == null) 
                {
                    return;
                }

                this._children.Add (childWrapper);
                // The parent is set on the child that was just added.
                XrwCore widget = childWrapper.Unwrap() as XrwCore;
                if (widget != null) 
                {
                    widget.Parent = this;
                }
            
                OnChildAdded (childWrapper);
        }

        /// <summary>
        /// Answers false for the navigators so they are never reported as ordinary children,
        /// consistent with Children, which also hides them; the comparison is by reference.
        /// </summary>
        public override bool HasChild (XrwICompositeChildWrapper childWrapper)
        {
            if (childWrapper == Back) return false;
            if (childWrapper == Forth) return false;

            return this._children.Contains ((XrwICompositeChildWrapper)childWrapper);
        }

        /// <summary>
        /// index is a content position. A negative value appends; otherwise 2 is added to skip the
        /// navigators, and anything past the end is clamped to an append. With three content
        /// children (five entries), index 1 becomes list index 3, and index 9 becomes 11, clamped
        /// to 5.
        /// </summary>
        public override void InsertChild (int index, XrwICompositeChildWrapper childWrapper)
        {
            if (childWrapper == null) 
            {
                return;
            }
            
            if (index < 0) 
            {
                index = this._children.Count;
            } else 
            {
                index += 2;
            }

            if (index > this._children.Count) 
            {
                index = this._children.Count;
            }

            this._children.Insert (index, childWrapper);

            XrwCore widget = this._children [0].Unwrap () as XrwCore;
            if (widget != null) 
            {
                widget.Parent = this;
            }

            OnChildAdded (childWrapper);
        }

        /// <summary>
        /// Refuses to remove either navigator, logging an error instead, so indices 0 and 1 stay
        /// reserved. Any other wrapper is removed, and if it unwraps to an XrwCore its parent is
        /// set to WmShell before OnChildRemoved is called.
        /// </summary>
        public override void RemoveChild (XrwICompositeChildWrapper childWrapper)
        {
            if (childWrapper == null) 
            {
                return;
            }

            if (childWrapper == Back) 
            {
                SimpleLog.LogLine (TraceEventType.Error, 
                    this.GetType().Name + "::RemoveChild (); Parameter 'child' must not be Back button!"
                );
                return;
            }

            if (childWrapper == Forth) 
            {
                SimpleLog.LogLine (TraceEventType.Error, 
                    this.GetType().Name + "::RemoveChild (); Parameter 'child' must not be Forth button!"
                );
                return;
            }

            this._children.Remove (childWrapper);
            // This resets the parent of the child that was removed.
            XrwCore widget = childWrapper.Unwrap () as XrwCore;
            if (widget != null) 
            {
                widget.Parent = WmShell;
            }

            OnChildRemoved (childWrapper);
        }

        /// <summary>
        /// Does nothing until the box is realized. After the base redraw, navigators follow the
        /// current InternalShowNavigators state: shown ones are realized on demand and redrawn, and
        /// hidden ones are unrealized. Content children are redrawn here only when HasOwnWindow is
        /// false.
        /// </summary>
        protected override void Redraw(X11.X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper)
        {
            if (!this._realized) return;

            base.Redraw (paintEventArgs, wrapper);

            if (Back != null && this.InternalShowNavigators) 
            {
                if (!Back.IsRealized) 
                {
                    Back.Realize ();
                } 
                Back.InvokeRedraw (Back.AsXrwICompositeChildWrapper);
            }
            else if (Back != null && Back.IsRealized)
            {
                Back.Unrealize ();
            }

            if (Forth != null && this.InternalShowNavigators) 
            {
                if (!Forth.IsRealized) 
                {
                    Forth.Realize ();
                }
                Forth.InvokeRedraw (Forth.AsXrwICompositeChildWrapper);
            } 
            else if (Forth != null && Forth.IsRealized)
            {
                Forth.Unrealize ();
            }

            // redraw other children
            for (int i= 2; i< this._children.Count; i++)
            {
                XrwICompositeChildWrapper wrapperChild = this._children[i];

                if (wrapperChild != null) 
                {
                    XrwICompositeChild child = wrapperChild.Unwrap ();
                    if (child != null && child.IsRealizable) 
                    {
                        XrwCore widget = child.AsRealizable;
                        if (widget != null && !widget.HasOwnWindow)
                        {
                            widget.InvokeRedraw (wrapperChild);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The largest offset allowed is the last content index: Count − 3 with navigators shown,
        /// Count − 1 otherwise. At or above it, the offset is clamped and nothing is redrawn.
        /// Otherwise the offset steps by one, the layout reruns with the stored assigned position
        /// and size, and a redraw follows.
        /// </summary>
        private void HandleForthButtonClickedDefault (XrwRectObj source)
        {
            // quit if it is already shown that there's space at right

            if (this._preferredSpinOffset >= (!this.InternalShowNavigators ? this._children.Count - 1 : this._children.Count - 3)) 
            {
                this._preferredSpinOffset = !this.InternalShowNavigators ? this._children.Count - 1 : this._children.Count - 3;
                return;
            }

            // Layout uses the smaller of this offset and its computed tail start, so stepping
            // forth changes the view only while the stored offset is below that start; once
            // nothing is cut off at the end, the layout disables Forth.
            this._preferredSpinOffset++;

            // calculate layout and invoke draw

            CalculateChildLayout (this._assignedPosition, this._assignedSize.ToSize ());
            // Paint arguments are assembled from _surface and _gc, clipped to ClipArea. Redraw
            // then repaints the navigators and windowless content children with the geometry just
            // assigned.
            X11PaintEventArgs eargs = new X11PaintEventArgs (new X11Graphics (this._surface, this._gc), ClipArea ());
            Redraw (eargs, AsXrwICompositeChildWrapper);
        }

        /// <summary>
        /// At offset 0 or below, the offset is clamped to 0 and the view is left alone. Otherwise
        /// it drops by one, so the next layout starts the run one content child earlier, and the
        /// box is laid out and redrawn exactly as in the forth handler.
        /// </summary>
        private void HandleBackButtonClickedDefault (XrwRectObj source)
        {
            // quit if it is already shown that there's space at left
            if (this._preferredSpinOffset <= 0)
            {
                this._preferredSpinOffset = 0;
                return;
            }

            this._preferredSpinOffset--;

            // calculate layout and invoke draw

            this.CalculateChildLayout (this._assignedPosition, this._assignedSize.ToSize ());
            X11PaintEventArgs eargs = new X11PaintEventArgs (new X11Graphics (this._surface, this._gc), this.ClipArea ()); 
            this.Redraw (eargs, this.AsXrwICompositeChildWrapper);
        }
    }
}

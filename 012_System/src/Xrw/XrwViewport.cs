/*
 * Shows one content widget inside a clipping area, with optional horizontal and vertical
 * scrollbars and a header strip. All parts live in the inherited _children list at fixed indexes:
 * horizontal bar at 0, vertical bar at 1, header at 2, clip at 3 and the content child at 4. The
 * accessors below read the parts by these indexes. MinimumSize and PreferredSize report space
 * needs. CalculateChildLayout then switches bars on or off through their Visibility and places
 * every part, and Redraw realizes or unrealizes the bars and header to match. The scroll handlers
 * move the child to a negative offset inside the clip, in proportion to the thumb value.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;

using X11;

using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Xrw
{
    /// <summary>
    /// An Xrw widget that provides scrolling via scrollbars for another widget
    /// </summary>
    public partial class XrwViewport : XrwConstraint
    {
        #region XrwViewport Construction

        /// <summary>
        /// Creates and initializes a new XrwViewport as a widget
        /// </summary>
        /// <param name="parent">The parent XrwCore</param>
        /// <returns>An initialized viewport that can be used like any XrwCore</returns>
        public static XrwViewport NewViewportWidget(XrwCore parent)
        {
            // Both factories log and return null rather than throwing when no parent is given.
            if (parent == null)
            {
                SimpleLog.LogLine(TraceEventType.Error, "{0}::NewViewportWidget () " + "The parent must not be null!", typeof(XrwViewport).Name);
                return null;
            }
            // Both factories pass the same start position and size; they differ only in the flag
            // given to the constructor, which is true here and false in the gadget factory.
            Point position = new Point(0, 0);
            Size size = new Size(-1, -1);
            return new XrwViewport(parent, true, ref position, ref size);
        }

        /// <summary>
        /// Creates and initializes a new XrwViewport as a gadget
        /// </summary>
        /// <param name="parent">The parent XrwCore</param>
        /// <returns>An initialized viewport that can be used like any XrwCore</returns>
        public static XrwViewport NewViewportGadget(XrwCore parent)
        {
            if (parent == null)
            {
                SimpleLog.LogLine(TraceEventType.Error, "{0}::NewViewportGadget () " + "The parent must not be null!", typeof(XrwViewport).Name);
                return null;
            }
            Point position = new Point(0, 0);
            Size size = new Size(-1, -1);
            return new XrwViewport(parent, false, ref position, ref size);
        }
        #endregion //XrwViewport Construction


        #region XrwViewport disposal

        /// <summary>
        /// Disposes this object; all children and drawing resources will be destroyed too.
        /// Aftr dissgarding, the object can no longer be used.
        /// </summary>
        public override void Dispose()
        {
            SimpleLog.LogLine(TraceEventType.Verbose, "{0}::Dispose ()", GetType().Name);
            // Passing true makes DisposeByParent dispose the bars, header, child and clip before
            // the base cleanup runs.
            DisposeByParent(true);
            // After an explicit dispose, the garbage collector no longer runs this object's
            // finalizer.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Implementation of dispose-patern that is triggered by <see cref="Dispose"/> 
        /// and by the dtor of the Xrw Widget Base Class (destructors are called by the <see cref="GC"/>)
        /// </summary>
        /// <param name="disposing">Is true if called by <see cref="Dispose" /> false if called by dtor.</param>
        protected override void DisposeByParent(bool disposing)
        {
            // The _disposed flag makes every call after the first a no-op.
            if (!_disposed)
            {
                if (disposing)
                {
                    // Each part is null-checked because its accessor returns null when _children
                    // is shorter than the part's index. Clearing the list at the end makes every
                    // accessor return null afterwards.
                    if (HScroll != null) { HScroll.Dispose(); }
                    if (VScroll != null) { VScroll.Dispose(); }
                    if (Header != null) { Header.Dispose(); }
                    if (Child != null) { Child.Dispose(); }
                    if (Clip != null) { Clip.Dispose(); }
                    _children.Clear();
                }
                base.DisposeByParent(true);
                _disposed = true;
            }
        }
        #endregion //XrwViewport disposal


        #region Its Header

        /// <summary>
        /// Gets or sets the Header's visibility
        /// </summary>
        public Visibility HeaderVisibility
        {
            // Header is read by index without a check, so both accessors throw
            // NullReferenceException while the header part is absent.
            get { return Header.Visibility; }
            set { Header.Visibility = value; }
        }

        /// <summary>
        /// Used as the header height by CalculateChildLayout and PreferredSize, plus the header
        /// frame on both sides; MinimumSize counts the header as 16 instead.
        /// </summary>
        int _headerPreferredHeight = 24;
        /// <summary>
        /// Gets or sets the header's preferred height.
        /// </summary>
        public int HeaderPreferredHeight
        {
            get { return _headerPreferredHeight; }
            set { _headerPreferredHeight = value; }
        }

        /// <summary>
        /// Gets or sets the Viewport-Headers's background.
        /// </summary>
        public X11BrushInfo HeaderBackground
        {
            get { return Header.BackgroundBrush; }
            set { Header.BackgroundBrush = value; }
        }

        /// <summary>
        /// Gets the viewport's header.
        /// </summary>
        public XrwViewportGridViewHeader Header
        {
            // The header is the third entry of _children; the as-cast yields null if another type
            // sits there.
            get { return _children.Count > 2 ? _children[2] as XrwViewportGridViewHeader : null; }
        }

        /// <summary>
        /// When false, layout never shows the horizontal bar, even with ForceBars, and a child that
        /// overflows in width reserves no bar height in MinimumSize.
        /// </summary>
        bool _allowHoriz = true;
        public bool AllowHoriz
        {
            get { return _allowHoriz; }
            set { _allowHoriz = value; }
        }

        /// <summary>
        /// The vertical counterpart of AllowHoriz, gating the vertical bar in layout and in both
        /// size calculations.
        /// </summary>
        bool _allowVert = true;
        public bool AllowVert
        {
            get { return _allowVert; }
            set { _allowVert = value; }
        }
        #endregion //Its Header


        #region Its Child

        internal XrwCore Child
        {
            // The content child is the fifth entry; it exists only after SetChild has appended it
            // behind the four fixed parts.
            get { return _children.Count > 4 ? _children[4] as XrwCore : null; }
        }

        /// <summary>
        /// Replaces the content child and returns the previous one, or null. The previous child is
        /// removed from _children and reparented to ApplicationShell. The new child is appended, so
        /// it sits at index 4 only when exactly the four fixed parts precede it. Its X window is
        /// then reparented into the clip's window at 0,0, and it is given its preferred size rather
        /// than the clip size.
        /// </summary>
        private XrwCore SetChild(XrwCore child)
        {
            // A child without its own window is still accepted; only an informational line is
            // logged.
            if (!child.HasOwnWindow)
            {
                SimpleLog.LogLine(TraceEventType.Information, "{0}::SetChild () " +
                    "The child has no own window (and might draw on top of other widgets).", GetType().Name);
            }
            XrwCore previousChild = Child;
            if (previousChild != null)
            {
                _children.Remove(previousChild);
                previousChild.Parent = ApplicationShell;
            }
            _children.Add(child);
            child.Parent = Clip;
            Size childPreferredSize = new Size(0, 0);
            // Grid views get a width hint. It is the clip's inner width once the clip has been
            // laid out, or else this widget's width minus its frame, the clip frame and the
            // vertical bar allowance, or else -1. Example: a clip assigned 300 wide with frame 2
            // gives 296.
            if (child is XrwIGridView)
            {
                int availableWidth = -1;
                if (Clip != null && Clip.AssignedSize.Width > 0)
                {
                    availableWidth = Clip.AssignedSize.Width - (Clip.FrameWidth * 2);
                }
                else if (_assignedSize.Width > 0)
                {
                    availableWidth = _assignedSize.Width - (AttributeStore.FrameWidth * 2) -
                        (Clip.FrameWidth * 2) - ((VScroll != null && InternalShowVScroll) ? VScroll.MinimumSize().Width - _horzSpacing : 0);
                }
                // Only the first size in the returned array is used here.
                childPreferredSize = ((XrwIGridView)child).PreferredSizeGridView(true, Header.FrameWidth, availableWidth, -1)[0];
            }
            else
            {
                childPreferredSize = child.PreferredSize(SizeExtension.NanSize());
            }

            // The reparenting uses child.Surface.Drawable, so the child must already have a
            // surface when it is set.
            X11lib.XReparentWindow(_surface.Display, child.Surface.Drawable, Clip.Surface.Drawable, 0, 0);
            child.SetAssignedGeometry(new Point(0, 0), childPreferredSize);
            return previousChild;
        }

        /// <summary>
        /// Calculate a child layout.
        /// </summary>
        /// <param name="assignedPosition">The assigned position of this object.</param>
        /// <param name="availableSize">The available size that should be applied to this object.</param>
        public override void CalculateChildLayout(System.Drawing.Point assignedPosition, System.Drawing.Size availableSize)
        {
            //Algorthm:
            //a) Check if forceBars
            //b) check if full space is needed in any or in both directions.
            //c) if yes either switch on scrbari or rearrange child

            bool loop = true;

            // The clip starts inside this widget's own frame. With position (10,20), size 300x200
            // and frame width 2, the clip begins at (12,22) with 296x196, before the header and
            // bars are taken off.
            System.Drawing.Point clipPosition = new System.Drawing.Point(assignedPosition.X + AttributeStore.FrameWidth, assignedPosition.Y + AttributeStore.FrameWidth);
            System.Drawing.Size clipSize = new System.Drawing.Size(availableSize.Width - AttributeStore.FrameWidth * 2, availableSize.Height - AttributeStore.FrameWidth * 2);

            // Holds two candidate child sizes. For grid views they come from two width hints, the
            // first reduced by the vertical bar allowance. Other children report the same
            // preferred size twice.
            System.Drawing.Size[] childSizes = new Size[2];

            //determine children size
            if (Child != null)
            {
                if (Child is XrwIGridView)
                {
                    int availableWidth = availableSize.Width - (AttributeStore.FrameWidth * 2) - (Clip.FrameWidth * 2);
                    // Array.ConvertAll casts each returned size to System.Drawing.Size.
                    childSizes = Array.ConvertAll(((XrwIGridView)Child).PreferredSizeGridView(true, Header.FrameWidth, availableWidth - (VScroll != null ? VScroll.MinimumSize().Width - _horzSpacing : 0), availableWidth), size => (Size)size);
                }
                else
                {
                    childSizes[0] = Child.PreferredSize(SizeExtension.NanSize());
                    childSizes[1] = childSizes[0];
                }
            }

            //a)
            InternalShowHScroll = _allowHoriz && _forceBars;
            // Bars start from ForceBars, gated by the allow flags. The checks below can only
            // switch a bar on, never off, during this call.
            InternalShowVScroll = _allowVert && _forceBars;

            //b) determine available size
            System.Drawing.Size test = clipSize;
            // test is the room the child can use inside the clip frame; it is reduced further by
            // the header height while the header is visible.
            test.Subtract(ref test, 0, Clip.FrameWidth * 2);
            // Includes the header frame on both sides: preferred height 24 with frame 1 gives 26.
            int headerOffset = _headerPreferredHeight + (Header.FrameWidth * 2);
            if (InternalShowHeader)
            {
                test.Height -= headerOffset;
            }


            if (Child != null)
            {
                if (_allowHoriz || _allowVert)
                {
                    // loop is always true here, so each |= simply switches the bar on. The first
                    // two checks compare childSizes[1] with the free room. The next two repeat the
                    // check with room taken by the other bar, if it is shown.
                    if (test.Width < childSizes[1].Width && _allowHoriz) { InternalShowHScroll |= loop; }
                    if (test.Height < childSizes[1].Height && _allowVert) { InternalShowVScroll |= loop; }
                    // Example: test width 200, childSizes[0] width 190, vertical bar 16 wide and
                    // spacing 2. Since 190+16+2=208 exceeds 200, the horizontal bar is switched on
                    // although the child alone would fit.
                    if (test.Width < (InternalShowVScroll ? childSizes[0].Width + VScroll.MinimumSize().Width + _horzSpacing : childSizes[1].Width) && _allowHoriz) { InternalShowHScroll |= loop; }
                    // This height check runs last, so it sees a horizontal bar switched on by the
                    // previous line. A vertical bar switched on here does not rerun the width
                    // check.
                    if (test.Height < (InternalShowHScroll ? childSizes[0].Height + HScroll.MinimumSize().Height + _vertSpacing : childSizes[1].Height) && _allowVert) { InternalShowVScroll |= loop; }
                }
            }

            //c 1) hscroll
            if (InternalShowHScroll)
            {
                // The horizontal bar keeps its preferred height and spans the clip width minus the
                // vertical bar and spacing. When the vertical bar is on the left, the horizontal
                // bar is shifted right by that same amount.
                System.Drawing.Point hScrollPosition = clipPosition;
                System.Drawing.Size hScrollSize = HScroll.PreferredSize(SizeExtension.NanSize());
                hScrollSize.Width = clipSize.Width - (InternalShowVScroll ? VScroll.PreferredSize(SizeExtension.NanSize()).Width + _horzSpacing : 0);
                if (InternalShowVScroll && !_useRight)
                    hScrollPosition.X += VScroll.PreferredSize(SizeExtension.NanSize()).Width + _horzSpacing;
                // UseBottom puts the bar on the last rows of the clip area; otherwise it stays at
                // the top edge.
                if (_useBottom)
                {
                    hScrollPosition.Y += clipSize.Height - HScroll.PreferredSize(SizeExtension.NanSize()).Height;
                    HScroll.SetAssignedGeometry(hScrollPosition, hScrollSize);
                }
                else
                {
                    HScroll.SetAssignedGeometry(hScrollPosition, hScrollSize);
                }

            }

            //c 2) vscroll
            if (InternalShowVScroll)
            {
                // The vertical bar keeps its preferred width and spans the clip height minus the
                // horizontal bar and spacing. It is shifted down when the horizontal bar sits on
                // top.
                System.Drawing.Point vScrollPosition = clipPosition;
                System.Drawing.Size vScrollSize = VScroll.PreferredSize(SizeExtension.NanSize());
                vScrollSize.Height = clipSize.Height - (InternalShowHScroll ? HScroll.PreferredSize(SizeExtension.NanSize()).Height + _vertSpacing : 0);
                if (InternalShowHScroll && !_useBottom)
                    vScrollPosition.Y += HScroll.PreferredSize(SizeExtension.NanSize()).Height + _vertSpacing;
                // UseRight puts the bar against the right edge of the clip area; otherwise it
                // stays at the left edge.
                if (_useRight)
                {
                    vScrollPosition.X += clipSize.Width - vScrollSize.Width;
                    VScroll.SetAssignedGeometry(vScrollPosition, vScrollSize);
                }
                else
                {
                    VScroll.SetAssignedGeometry(vScrollPosition, vScrollSize);
                }
            }

            //rearrange clip
            if (Header != null && InternalShowHeader)
            {
                // A visible header takes the top headerOffset rows, and the clip moves below it.
                clipPosition.Y += headerOffset;
                clipSize.Height -= headerOffset;
            }
            // This reads HScroll.AssignedSize, which was set just above, so bar geometry must be
            // assigned before the clip is rearranged.
            if (InternalShowHScroll)
            {
                // Example: clip height 196, header hidden, bar height 16, spacing 2, clip frame 1.
                // The height becomes 196-16-2-2=176, and with the bar on top, Y moves down by
                // 16+2+1=19.
                clipSize.Height -= HScroll.AssignedSize.Height + _vertSpacing + Clip.FrameWidth * 2;
                if (!_useBottom)
                {
                    clipPosition.Y += HScroll.AssignedSize.Height + _vertSpacing + Clip.FrameWidth;
                }
                else
                {
                    clipPosition.Y += Clip.FrameWidth;
                }
            }
            else
            {
                // Without a horizontal bar, only the clip frame is taken off top and bottom.
                clipSize.Height -= Clip.FrameWidth * 2;
                clipPosition.Y += Clip.FrameWidth;
            }

            if (InternalShowVScroll)
            {
                // Width is handled the same way, using the vertical bar and _horzSpacing.
                clipSize.Width -= VScroll.AssignedSize.Width + _horzSpacing + Clip.FrameWidth * 2;
                if (!_useRight)
                {
                    clipPosition.X += VScroll.AssignedSize.Width + _horzSpacing + Clip.FrameWidth;
                }
                else
                {
                    clipPosition.X += Clip.FrameWidth;
                }
            }
            else
            {
                clipSize.Width -= Clip.FrameWidth * 2;
                clipPosition.X += Clip.FrameWidth;
            }

            // clipSize is now the clip's inner area; the same size is given to the child below.
            Clip.SetAssignedGeometry(clipPosition, clipSize);

            // The header sits directly above the clip with the clip's width. When hidden, it gets
            // height 0 at the clip's top.
            System.Drawing.Point headerPosition = new System.Drawing.Point(clipPosition.X, (Header != null && InternalShowHeader) ? clipPosition.Y - headerOffset : clipPosition.Y);
            System.Drawing.Size headerSize = new System.Drawing.Size(clipSize.Width, (Header != null && InternalShowHeader) ? headerOffset : 0);
            Header.SetAssignedGeometry(headerPosition, headerSize);

            //sizechild
            if (Child != null)
            {
                // The child is sized to the clip here; the scroll handlers later give it its
                // preferred size at a negative offset.
                Child.SetAssignedGeometry(new System.Drawing.Point(0, 0), clipSize);
                // Thumb width is the visible share of the child scaled to the thumb range and
                // capped at ThumbMaxValue. Clip width 300, child width 600 and max 100 give 50; a
                // child narrower than the clip gets the cap.
                HScroll.ThumbWidth = (int)Math.Min(HScroll.ThumbMaxValue, (int)(clipSize.Width * HScroll.ThumbMaxValue / childSizes[0].Width));
                VScroll.ThumbWidth = (int)Math.Min(VScroll.ThumbMaxValue, (int)(clipSize.Height * VScroll.ThumbMaxValue / childSizes[0].Height));
                // The page width is the same share, computed in floating point. The step is a
                // tenth of the page, e.g. 5 for a page of 50.
                HScroll.ThumbPageWidth = (int)Math.Min(HScroll.ThumbMaxValue, HScroll.ThumbMaxValue * (1.0 * clipSize.Width) / childSizes[0].Width);
                VScroll.ThumbPageWidth = (int)Math.Min(VScroll.ThumbMaxValue, VScroll.ThumbMaxValue * (1.0 * clipSize.Height) / childSizes[0].Height);
                HScroll.ThumbStepWidth = HScroll.ThumbPageWidth / 10.0f;
                VScroll.ThumbStepWidth = VScroll.ThumbPageWidth / 10.0f;
            }
        }
        #endregion //Its Child


        #region Its Frame

        public virtual TFrameType ClipFrameType
        {
            // Without a clip, the getter returns the enum's zero value and the setter does
            // nothing.
            get { return Clip != null ? Clip.FrameType : 0; }
            set { if (Clip != null) { Clip.FrameType = value; } }
        }

        internal virtual TFrameTypeExt ClipFrameTypeExt
        {
            get { return Clip != null ? Clip.FrameTypeExt : TFrameTypeExt.None; }
            set { if (Clip != null) { Clip.FrameTypeExt = value; } }
        }

        public virtual int ClipFrameWidth
        {
            get { return Clip != null ? Clip.FrameWidth : 0; }
            set
            {
                if (Clip != null)
                {
                    // Negative widths are stored as 0 and then logged. Without a clip, the setter
                    // does nothing and logs nothing.
                    Clip.FrameWidth = Math.Max(0, value);
                    if (value < 0)
                    {
                        SimpleLog.LogLine(TraceEventType.Warning, "{0}::ClipFrameWidth () " + "The frame width must be greater or equal 0.", GetType().Name);
                    }
                }
            }
        }
        #endregion //Its Frame


        #region Its Clip

        internal XrwSimple Clip
        {
            // The clip is the fourth entry. Realize starts its loop at this index, so the clip and
            // the content child are realized together.
            get { return _children.Count > 3 ? _children[3] as XrwSimple : null; }
        }
        #endregion //Its Clip


        #region Its Body

        internal XrwScrollbar HScroll
        {
            // The horizontal bar is the first entry of _children, and the vertical bar the second.
            get { return _children.Count > 0 ? _children[0] as XrwScrollbar : null; }
        }

        internal XrwScrollbar VScroll
        {
            get { return _children.Count > 1 ? _children[1] as XrwScrollbar : null; }
        }

        public virtual TFrameType ScrollFrameType
        {
            // The getter reports only the horizontal bar, while the setter applies the value to
            // both bars.
            get { return HScroll != null ? HScroll.FrameType : 0; }
            set
            {
                if (HScroll != null) { HScroll.FrameType = value; }
                if (VScroll != null) { VScroll.FrameType = value; }
            }
        }

        internal virtual TFrameTypeExt ScrollFrameTypeExt
        {
            get { return HScroll != null ? HScroll.FrameTypeExt : TFrameTypeExt.None; }
            set
            {
                if (HScroll != null) { HScroll.FrameTypeExt = value; }
                if (VScroll != null) { VScroll.FrameTypeExt = value; }
            }
        }

        public virtual int ScrollFrameWidth
        {
            get { return HScroll != null ? HScroll.FrameWidth : 0; }
            set
            {
                // Each bar is clamped to 0 separately; the warning is logged even when neither bar
                // exists.
                if (HScroll != null) { HScroll.FrameWidth = Math.Max(0, value); }
                if (VScroll != null) { VScroll.FrameWidth = Math.Max(0, value); }
                if (value < 0)
                {
                    SimpleLog.LogLine(TraceEventType.Warning, "{0}::ScrollFrameWidth () " + "The frame width must be greater or equal 0.", GetType().Name);
                }
            }
        }

        /// <summary>
        /// Shows each allowed bar whatever the child's size, and adds the bars to the minimum and
        /// preferred sizes.
        /// </summary>
        bool _forceBars = false;
        public bool ForceBars
        {
            get { return _forceBars; }
            set { _forceBars = value; }
        }

        /// <summary>
        /// UseBottom and UseRight pick the side for each bar; only CalculateChildLayout reads them.
        /// </summary>
        bool _useBottom = false;
        public bool UseBottom
        {
            get { return _useBottom; }
            set { _useBottom = value; }
        }

        bool _useRight = false;
        public bool UseRight
        {
            get { return _useRight; }
            set { _useRight = value; }
        }


        /// <summary>
        /// A bar's Visibility is the only record of whether it is shown: Visible means shown, and
        /// setting false collapses it. Reading or writing logs and throws NullReferenceException
        /// when the bar is absent. Layout and sizing therefore need all fixed parts in _children.
        /// </summary>
        bool InternalShowHScroll
        {
            get
            {
                if (HScroll == null) { SimpleLog.LogLine(TraceEventType.Error, "{0}::InternalShowNavigators.get undefined if HScroll widget isn't initialized.", GetType().Name); throw new NullReferenceException("HScroll widget isn't initialized."); }
                return HScroll.Visibility == Visibility.Visible;
            }
            set
            {
                if (HScroll == null) { SimpleLog.LogLine(TraceEventType.Error, "{0}::InternalShowNavigators.set undefined if HScroll widget isn't initialized.", GetType().Name); throw new NullReferenceException("HScroll widget isn't initialized."); }
                HScroll.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        bool InternalShowVScroll
        {
            get
            {
                if (VScroll == null) { SimpleLog.LogLine(TraceEventType.Error, "{0}::InternalShowNavigators.get undefined if VScroll widget isn't initialized.", GetType().Name); throw new NullReferenceException("VScroll widget isn't initialized."); }
                return VScroll.Visibility == Visibility.Visible;
            }
            set
            {
                if (VScroll == null) { SimpleLog.LogLine(TraceEventType.Error, "{0}::InternalShowNavigators.set undefined if VScroll widget isn't initialized.", GetType().Name); throw new NullReferenceException("VScroll widget isn't initialized."); }
                VScroll.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Follows the same pattern as the bar flags: the header's Visibility stores the flag, and
        /// a missing header makes both accessors log and throw.
        /// </summary>
        bool InternalShowHeader
        {
            get
            {
                if (Header == null) { SimpleLog.LogLine(TraceEventType.Error, "{0}::InternalShowNavigators.get undefined if Header widget isn't initialized.", GetType().Name); throw new NullReferenceException("Header widget isn't initialized."); }
                return Header.Visibility == Visibility.Visible;
            }
            set
            {
                if (Header == null) { SimpleLog.LogLine(TraceEventType.Error, "{0}::InternalShowNavigators.set undefined if Header widget isn't initialized.", GetType().Name); throw new NullReferenceException("Header widget isn't initialized."); }
                Header.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }


        /// <summary>
        /// These flags are read-only views of bar visibility. Bars change only through ForceBars,
        /// AllowHoriz, AllowVert and a new layout.
        /// </summary>
        public bool ShowHScroll
        {
            get { return InternalShowHScroll; }
        }
        public bool ShowVScroll
        {
            get { return InternalShowVScroll; }
        }



        public int ScrollOffsetX
        {
            get
            {
                int offset = 0;
                if (HScroll != null && ShowHScroll && Clip != null && Child != null)
                {
                    // Maps the thumb position onto how far the child overflows the clip, negated.
                    // Thumb 50 in 0..100 with a child 600 wide in a clip 200 wide gives -(0.5*400)
                    // = -200. The offset is 0 when the bar is hidden or a part is missing.
                    offset = -(int)(((HScroll.ThumbValue - HScroll.ThumbMinValue) / (HScroll.ThumbMaxValue - HScroll.ThumbMinValue)) * (Child.AssignedSize.Width - Clip.AssignedSize.Width));
                }
                return offset;
            }
        }

        public int ScrollOffsetY
        {
            get
            {
                int offset = 0;
                // The vertical counterpart; it returns 0 under the same conditions.
                if (VScroll != null && ShowVScroll && Clip != null && Child != null)
                {
                    offset = -(int)(((VScroll.ThumbValue - HScroll.ThumbMinValue) / (VScroll.ThumbMaxValue - HScroll.ThumbMinValue)) * (Child.AssignedSize.Height - Clip.AssignedSize.Height));
                }
                return offset;
            }
        }
        #endregion //Its Body


        #region Responses

        /// <summary>
        /// Gets the readonly wrapper collection that wraps the children objects.
        /// </summary>
        public override ReadonlyCompositeChildWrapperCollection Children
        {
            get
            {
                // Only entries from index 4 onward are exposed, so callers see the content child
                // and never the bars, header or clip.
                List<XrwICompositeChildWrapper> collection = new List<XrwICompositeChildWrapper>();
                for (int i = 4; i < _children.Count; i++)
                {
                    collection.Add(_children[i]);
                }
                return new ReadonlyCompositeChildWrapperCollection(collection);
            }
        }

        /// <summary>
        /// Smallest possible size for this object and all its children with respect
        /// to their minimum size setting.
        /// </summary>
        public override System.Drawing.Size MinimumSize()
        {
            // XrwSimple::MinimumSize() has subclass dichotomy that is handled by virtual call,
            // but the base class functionallity is used herein.
            int systemBorderWidth = _borderStyle.Width + AttributeStore.FrameWidth;
            // Border plus frame, counted for both sides.
            int systemBorderDoubleWidth = systemBorderWidth * 2;
            // Starts at 16 pixels plus the clip frame on both sides in each direction, before the
            // child is added.
            System.Drawing.Size sizeByChilds = new System.Drawing.Size(16 + Clip.FrameWidth * 2, 16 + Clip.FrameWidth * 2);

            bool heightByChilds = false, widthByChilds = false;
            if (Child != null)
            {
                System.Drawing.Size childMinimumSize = Child.MinimumSize();

                System.Drawing.Size childPreferredSize = new Size(0, 0);
                if (Child is XrwIGridView)
                {
                    int availableWidth = -1;
                    if (Clip != null && Clip.AssignedSize.Width > 0)
                    {
                        availableWidth = Clip.AssignedSize.Width - (Clip.FrameWidth * 2);
                    }
                    else if (_assignedSize.Width > 0)
                    {
                        availableWidth = _assignedSize.Width - (AttributeStore.FrameWidth * 2) - (Clip.FrameWidth * 2);
                    }
                    childPreferredSize = ((XrwIGridView)Child).PreferredSizeGridView(true, Header.FrameWidth, availableWidth, -1)[0];
                }
                else
                {
                    childPreferredSize = Child.PreferredSize(SizeExtension.NanSize());
                }

                // A direction where the child's minimum is below its preferred size may be shown
                // clipped, so room for that direction's bar is reserved. Example: clip frame 1,
                // child minimum 100x50 and preferred 200x50 give 118x68, plus the horizontal bar's
                // height and no vertical bar room.
                if (childMinimumSize.Height < childPreferredSize.Height) { heightByChilds = true; }
                if (childMinimumSize.Width < childPreferredSize.Width) { widthByChilds = true; }
                sizeByChilds.Width += childMinimumSize.Width;
                sizeByChilds.Height += childMinimumSize.Height;
            }

            // Here the header counts as 16 plus its frame, not HeaderPreferredHeight.
            int headerOffset = 16 + Header.FrameWidth * 2;
            if (InternalShowHeader) { sizeByChilds.Height += headerOffset; }
            if (_allowHoriz && _forceBars || widthByChilds && _allowHoriz)
            {
                sizeByChilds.Height += HScroll.MinimumSize().Height;
            }
            if (_allowVert && _forceBars || heightByChilds && _allowVert)
            {
                sizeByChilds.Width += VScroll.MinimumSize().Width;
            }

            // When a bar is reserved, the size along that bar is also raised to the bar's own
            // minimum length.
            if (_allowHoriz && _forceBars || widthByChilds && _allowHoriz)
            {
                sizeByChilds.Width = Math.Max(sizeByChilds.Width, HScroll.MinimumSize().Width);
            }
            if (_allowVert && _forceBars || heightByChilds && _allowVert)
            {
                sizeByChilds.Height = Math.Max(sizeByChilds.Height, VScroll.MinimumSize().Height);
            }

            // A fixed size wins only when it exceeds the computed size plus margins and borders;
            // otherwise margins and borders are added. Example: computed width 118, margins and
            // borders 10, fixed 100 gives 128.
            if (_fixedSize.Width > 0 && (_fixedSize.Width > sizeByChilds.Width + Margin.WidthAsInt + systemBorderDoubleWidth))
            {
                sizeByChilds.Width = _fixedSize.Width;
            }
            else
            {
                sizeByChilds.Width += Margin.WidthAsInt + systemBorderDoubleWidth;
            }

            if (_fixedSize.Height > 0 && _fixedSize.Height > sizeByChilds.Height + Margin.HeightAsInt + systemBorderDoubleWidth)
            {
                sizeByChilds.Height = _fixedSize.Height;
            }
            else
            {
                sizeByChilds.Height += Margin.HeightAsInt + systemBorderDoubleWidth;
            }

            // The result is never below 16 in either direction.
            if (sizeByChilds.Width < 16) { sizeByChilds.Width = 16; }
            if (sizeByChilds.Height < 16) { sizeByChilds.Height = 16; }
            return sizeByChilds;
        }

        /// <summary>
        /// Gets the preferred size of the object.
        /// </summary>
        /// <param name="availableSize">The available size hint for this object.</param>
        /// <returns>The preferred size for this object, equals or greater then the minimum size.</returns>
        public override System.Drawing.Size PreferredSize(System.Windows.Size availableSize)
        {
            // XrwSimple::PreferredSize() has subclass dichotomy that is handled by virtual call,
            // but the base class functionallity is used herein.
            int systemBorderWidth = _borderStyle.Width + AttributeStore.FrameWidth;
            int systemBorderDoubleWidth = systemBorderWidth * 2;
            // Unlike MinimumSize, margins, borders and the clip frame are in the start value, so
            // the child's preferred size is added on top of all of them.
            System.Drawing.Size sizeByChilds = new System.Drawing.Size(16 + Margin.WidthAsInt + systemBorderDoubleWidth + Clip.FrameWidth * 2, 16 + Margin.HeightAsInt + systemBorderDoubleWidth + Clip.FrameWidth * 2);
            if (Child != null)
            {
                System.Drawing.Size childPreferredSize = new Size(0, 0);
                if (Child is XrwIGridView)
                {
                    int availableWidth = -1;
                    if (Clip != null && Clip.AssignedSize.Width > 0)
                    {
                        availableWidth = Clip.AssignedSize.Width - (Clip.FrameWidth * 2);
                    }
                    else if (_assignedSize.Width > 0)
                    {
                        availableWidth = _assignedSize.Width - (AttributeStore.FrameWidth * 2) - (Clip.FrameWidth * 2);
                    }
                    childPreferredSize = ((XrwIGridView)Child).PreferredSizeGridView(true, Header.FrameWidth, availableWidth, -1)[0];
                }
                else
                {
                    childPreferredSize = Child.PreferredSize(SizeExtension.NanSize());
                }
                sizeByChilds.Add(ref sizeByChilds, childPreferredSize);
            }

            // Uses HeaderPreferredHeight, while MinimumSize uses 16.
            int headerOffset = _headerPreferredHeight + Header.FrameWidth * 2;
            if (InternalShowHeader) { sizeByChilds.Height += headerOffset; }
            // Bars are added only when forced; an overflowing child reserves no bar room here.
            if (_allowVert && _forceBars) { sizeByChilds.Width += VScroll.PreferredSize(SizeExtension.NanSize()).Width + _horzSpacing; }
            if (_allowHoriz && _forceBars) { sizeByChilds.Height += HScroll.PreferredSize(SizeExtension.NanSize()).Height + _horzSpacing; }
            if (_allowHoriz && _forceBars) { sizeByChilds.Width = Math.Max(sizeByChilds.Width, HScroll.PreferredSize(SizeExtension.NanSize()).Width); }
            if (_allowVert && _forceBars) { sizeByChilds.Height = Math.Max(sizeByChilds.Height, VScroll.PreferredSize(SizeExtension.NanSize()).Height); }

            // The result is then raised to at least MinimumSize in each direction.
            System.Drawing.Size minimumSize = MinimumSize();
            sizeByChilds.Width = Math.Max(sizeByChilds.Width, minimumSize.Width);
            sizeByChilds.Height = Math.Max(sizeByChilds.Height, minimumSize.Height);

            // A fixed size at least as large as the minimum replaces the result. A smaller fixed
            // size yields the minimum, because the result was already raised to at least that.
            if (_fixedSize.Width > 0 && (_fixedSize.Width >= minimumSize.Width))
            {
                sizeByChilds.Width = _fixedSize.Width;
            }
            else if (_fixedSize.Width > 0)
            {
                sizeByChilds.Width = Math.Min(sizeByChilds.Width, minimumSize.Width);
            }

            if (_fixedSize.Height > 0 && (_fixedSize.Height >= minimumSize.Height))
            {
                sizeByChilds.Height = _fixedSize.Height;
            }
            else if (_fixedSize.Height > 0)
            {
                sizeByChilds.Height = Math.Min(sizeByChilds.Height, minimumSize.Height);
            }
            return sizeByChilds;
        }


        /// <summary>
        /// Handles the realize request. Adds structure of this object and its children to the x server.
        /// </summary>
        public override void Realize()
        {
            // A second call returns at once.
            if (_realized) { return; }
            base.Realize();
            //the following calls are not regarding the base structure of the widget, it only
            //includes the additional areas of the widget.
            if (HScroll != null && InternalShowHScroll) { HScroll.Realize(); }
            if (VScroll != null && InternalShowVScroll) { VScroll.Realize(); }
            if (Header != null && InternalShowHeader) { Header.Realize(); }
            // Starts at index 3, so the clip and the content child are realized, each only while
            // Visible.
            for (int i = 3; i < _children.Count; i++)
            {
                XrwICompositeChild child = _children[i].Unwrap();
                if (child != null && child.IsRealizable)
                {
                    XrwCore core = child.AsRealizable;
                    if (core != null)
                    {
                        if (core.Visibility == Visibility.Visible)
                        {
                            core.Realize();
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Adds the child.
        /// </summary>
        /// <param name="childWrapper">The child.</param>
        public override void AddChild(XrwICompositeChildWrapper childWrapper)
        {
            // Only one content child is kept. A new child replaces the current one, which SetChild
            // detaches and reparents to the application shell.
            if (Child != null)
            {
                SimpleLog.LogLine(TraceEventType.Error, "{0}::AddChild () " + "Only one child is supported. Current child wil be replaced!", GetType().Name);
            }
            // A wrapper that does not unwrap to XrwCore is rejected, and the current child stays
            // in place.
            XrwCore child = childWrapper.Unwrap() as XrwCore;
            if (child == null)
            {
                SimpleLog.LogLine(TraceEventType.Error, "{0}::AddChild () " + "The child must be of type XrwCore or any derived type!", GetType().Name);
                return;
            }
            SetChild(child);
        }

        //
        // Summary:
        //     Inserts a child.
        //
        // Parameters:
        //   index:
        //     The index to insert. 0 stands for the the first drawn child.

        //   child:
        //     The child.
        public override void InsertChild(int index, XrwICompositeChildWrapper childWrapper)
        {
            // index is not used, so inserting behaves exactly like AddChild.
            if (Child != null)
            {
                SimpleLog.LogLine(TraceEventType.Error, "{0}::InsertChild () " + "Only one child is supported. Current child wil be replaced!", GetType().Name);
            }
            XrwCore child = childWrapper.Unwrap() as XrwCore;
            if (child == null)
            {
                SimpleLog.LogLine(TraceEventType.Error, "{0}::InsertChild () " + "The child must be of type XrwCore or any derived type!", GetType().Name);
                return;
            }
            SetChild(child);
        }

        /// <summary>
        /// Removes a child.
        /// </summary>
        /// <param name="childWrapper">The child.</param>
        public override void RemoveChild(XrwICompositeChildWrapper childWrapper)
        {
            // A null wrapper is ignored without logging.
            if (childWrapper == null) { return; }
            // Compares Child and the wrapper by object reference, so the wrapper passed must be
            // the child object itself; anything else is logged and ignored.
            if (!((object)Child == (object)childWrapper))
            {
                SimpleLog.LogLine(TraceEventType.Error, "{0}::RemoveChild (); Parameter 'child' must be the controlled child!", GetType().Name);
                return;
            }
            // After removal Child returns null, because nothing remains at index 4.
            _children.Remove(childWrapper);
            XrwCore child = childWrapper.Unwrap() as XrwCore;
            if (child != null)
            {
                child.Parent = ApplicationShell;
            }
        }


        /// <summary>
        /// Rise the redraw-process for this object.
        /// </summary>
        /// <param name="paintEventArgs">The X11 PaintEventArgs for this process.</param>
        protected override void Redraw(X11.X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper)
        {
            // Nothing is drawn before Realize.
            if (!_realized) { return; }
            base.Redraw(paintEventArgs, wrapper);

            // Layout only changes Visibility. Here a bar that became visible is realized and drawn
            // once, and a bar that became hidden is unrealized.
            if (HScroll != null && InternalShowHScroll && HScroll.Visibility == Visibility.Visible)
            {
                if (HScroll.IsRealized == false)
                {
                    HScroll.Realize();
                    HScroll.InvokeRedraw(HScroll.AsXrwICompositeChildWrapper);
                }
            }
            else if (HScroll != null && HScroll.IsRealized)
            {
                HScroll.Unrealize();
            }


            if (VScroll != null && InternalShowVScroll && VScroll.Visibility == Visibility.Visible)
            {
                if (VScroll.IsRealized == false)
                {
                    VScroll.Realize();
                    VScroll.InvokeRedraw(VScroll.AsXrwICompositeChildWrapper);
                }
            }
            else if (VScroll != null && VScroll.IsRealized)
            {
                VScroll.Unrealize();
            }

            // The header follows the same realize-on-show, unrealize-on-hide rule as the bars.
            if (Header != null && InternalShowHeader)
            {
                if (Header.IsRealized == false)
                {
                    Header.Realize();
                    Header.InvokeRedraw(Header.AsXrwICompositeChildWrapper);
                }
            }
            else if (Header != null && Header.IsRealized)
            {
                Header.Unrealize();
            }



            // The clip frame is drawn on this widget's surface around the clip window. Clip
            // rectangle (12,22,100,50) with frame 2 becomes (10,20,104,54). A negative width or
            // height from GetWinwowRectangle skips the frame.
            int clipFrameWidth = Clip.FrameWidth;
            if (clipFrameWidth > 0)
            {
                System.Drawing.Rectangle rect = Clip.GetWinwowRectangle();
                if (rect.Width > -1 && rect.Height > -1)
                {
                    rect.X -= clipFrameWidth;
                    rect.Y -= clipFrameWidth;
                    rect.Width += clipFrameWidth * 2;
                    rect.Height += clipFrameWidth * 2;

                    DrawFrame(paintEventArgs.Graphics, rect, Clip.FrameTypeExt, clipFrameWidth, 0, AttributeStore.ShadowColorDark, AttributeStore.ShadowColorLight);
                }
            }

            // The clip is drawn here only when it has no window of its own.
            if (Clip.HasOwnWindow == false)
            {
                Clip.InvokeRedraw(Clip.AsXrwICompositeChildWrapper);
            }

            // Children without their own window are drawn here in list order; children with their
            // own window are not drawn by this loop.
            for (int i = 4; i < _children.Count; i++)
            {
                XrwICompositeChildWrapper wrapper2 = _children[i];
                if (wrapper2 != null)
                {
                    XrwICompositeChild child = wrapper2.Unwrap();
                    if (child != null)
                    {
                        if (child.IsRealizable)
                        {
                            XrwCore core = child.AsRealizable;
                            if (core != null)
                            {
                                if (core.HasOwnWindow == false)
                                {
                                    core.InvokeRedraw(wrapper2);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes the child's preferred size with the same width hint as SetChild. It then
        /// moves the child left by its overflow scaled by newValue/maxValue: overflow 400, newValue
        /// 25 and maxValue 100 give x = -100. The child keeps its current height and vertical
        /// position.
        /// </summary>
        private void HandleHScrollResponseDefault(XrwRectObj source, float oldValue, float newValue, float minValue, float maxValue)
        {
            if (Child != null)
            {
                System.Drawing.Size childPreferredSize = new Size(0, 0);
                if (Child is XrwIGridView)
                {
                    int availableWidth = -1;
                    if (Clip != null && Clip.AssignedSize.Width > 0)
                    {
                        availableWidth = Clip.AssignedSize.Width - (Clip.FrameWidth * 2);
                    }
                    else if (_assignedSize.Width > 0)
                    {
                        availableWidth = _assignedSize.Width - (AttributeStore.FrameWidth * 2) - (Clip.FrameWidth * 2) - ((VScroll != null && InternalShowVScroll) ? VScroll.MinimumSize().Width - _horzSpacing : 0);
                    }
                    childPreferredSize = ((XrwIGridView)Child).PreferredSizeGridView(true, Header.FrameWidth, availableWidth, -1)[0];
                }
                else
                {
                    childPreferredSize = Child.PreferredSize(SizeExtension.NanSize());
                }

                int width = childPreferredSize.Width - Clip.AssignedSize.Width;
                // A child no wider than the clip is not moved, but the header is still redrawn.
                if (width > 0)
                {
                    width = (int)(1.0f * width * newValue / maxValue);
                    System.Drawing.Rectangle rect = Child.GetWinwowRectangle();
                    // Returning here when the position is unchanged also skips the header redraw.
                    if (rect.X == -width) { return; }
                    childPreferredSize.Height = Child.AssignedSize.Height;
                    Child.SetAssignedGeometry(new System.Drawing.Point(-width, rect.Y), childPreferredSize);

                    if (Child != null)
                    {
                        Child.InvokeRedraw(Child.AsXrwICompositeChildWrapper);
                    }

                }
                Header.InvokeRedraw(Header.AsXrwICompositeChildWrapper);
            }
        }

        /// <summary>
        /// Does the same as the horizontal handler, but on height: the child moves to y =
        /// -(overflow * newValue / maxValue) and keeps its width and x position. No header redraw
        /// follows.
        /// </summary>
        private void HandleVScrollResponseDefault(XrwRectObj source, float oldValue, float newValue, float minValue, float maxValue)
        {
            if (Child != null)
            {
                System.Drawing.Size childPreferredSize = new Size(0, 0);
                if (Child is XrwIGridView)
                {
                    int availableWidth = -1;
                    if (Clip != null && Clip.AssignedSize.Width > 0)
                    {
                        availableWidth = Clip.AssignedSize.Width - (Clip.FrameWidth * 2);
                    }
                    else if (_assignedSize.Width > 0)
                    {
                        availableWidth = _assignedSize.Width - (AttributeStore.FrameWidth * 2) - (Clip.FrameWidth * 2) - ((VScroll != null && InternalShowVScroll) ? VScroll.MinimumSize().Width - _horzSpacing : 0);
                    }
                    childPreferredSize = ((XrwIGridView)Child).PreferredSizeGridView(true, Header.FrameWidth, availableWidth, -1)[0];
                }
                else
                {
                    childPreferredSize = Child.PreferredSize(SizeExtension.NanSize());
                }

                int height = childPreferredSize.Height - Clip.AssignedSize.Height;
                if (height > 0)
                {
                    height = (int)(1.0f * height * newValue / maxValue);
                    System.Drawing.Rectangle rect = Child.GetWinwowRectangle();
                    if (rect.Y == -height) { return; }
                    childPreferredSize.Width = Child.AssignedSize.Width;
                    Child.SetAssignedGeometry(new System.Drawing.Point(rect.X, -height), childPreferredSize);
                    if (Child != null)
                    {
                        Child.InvokeRedraw(Child.AsXrwICompositeChildWrapper);
                    }

                }
            }
        }

        public void HandleSizePreferenceChangedDefault(XrwRectObj source)
        {
            // List and tree children get both thumbs reset to 0 before layout; other children keep
            // their thumb positions.
            if (Child is XrwList || Child is XrwTree)
            {
                HScroll.ThumbValue = 0.0f;
                VScroll.ThumbValue = 0.0f;
            }

            // Layout reruns on the current geometry, switching bars and resizing the clip and
            // child.
            CalculateChildLayout(_assignedPosition, _assignedSize.ToSize());

            // This redraw realizes or unrealizes the bars and header according to the visibility
            // just set by layout.
            InvokeRedraw(AsXrwICompositeChildWrapper);
            // A child with a window of its own gets no expose from the new layout: it is redrawn here.
            if (Child != null && Child.HasOwnWindow)
                Child.InvokeRedraw(Child.AsXrwICompositeChildWrapper);
        }
        #endregion //Responses
    }
}

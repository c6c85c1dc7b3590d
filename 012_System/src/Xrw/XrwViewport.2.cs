/*
 * Implements a scrolling container that shows one content widget through a clipping window, with
 * optional horizontal and vertical scroll bars and a column header strip. The _children list uses
 * fixed slots: 0 horizontal bar, 1 vertical bar, 2 header, 3 clip widget and 4 content child.
 * Every accessor here reads those indexes, so the first four entries must already be in place
 * before a child is set. CalculateChildLayout decides which bars to show, then assigns geometry to
 * the bars, header, clip and child and derives the thumb metrics. Realize and Redraw then realize
 * or unrealize the bars and header to match those decisions, and the scroll callbacks move the
 * child inside the clip window by a negative offset.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using X11;

namespace Xrw
{
    public partial class XrwViewport : XrwConstraint
    {
        #region Static Constructors

        /// <summary>
        /// Creates a viewport with its own X window (the true argument), placed at the origin with
        /// a -1 by -1 initial size. A null parent is logged and yields null instead of an
        /// exception.
        /// </summary>
        public static XrwViewport NewViewportWidget(XrwCore parent)
        {
            if (parent == null)
            {
                Console.WriteLine("ERROR: XrwViewport::NewViewportWidget () The parent must not be null!");
                return null;
            }
            TPoint assignedPosition = new TPoint(0, 0);
            TSize assignedSize = new TSize(-1, -1);
            XrwViewport xw = new XrwViewport(parent, true, ref assignedPosition, ref assignedSize);
            return xw;
        }

        /// <summary>
        /// Same as NewViewportWidget, but passes false, so the viewport is created without a window
        /// of its own.
        /// </summary>
        public static XrwViewport NewViewportGadget(XrwCore parent)
        {
            if (parent == null)
            {
                Console.WriteLine("ERROR: XrwViewport::NewViewportGadget () The parent must not be null!");
                return null;
            }
            TPoint assignedPosition = new TPoint(0, 0);
            TSize assignedSize = new TSize(-1, -1);
            XrwViewport xq = new XrwViewport(parent, false, ref assignedPosition, ref assignedSize);
            return xq;
        }

        #endregion Static Constructors

        #region Dispose

        /// <summary>
        /// Logs only when verbose output is on, then runs the shared disposal path; suppressing
        /// finalization afterwards keeps the finalizer from running that path again.
        /// </summary>
        public override void Dispose()
        {
            if (XrwApplicationSettings.VERBOSE_OUTPUT_TO_CONSOLE == true)
            {
                Console.WriteLine("VERBOSE: XrwViewport::Dispose ()");
            }
            DisposeByParent(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes each fixed-slot widget that exists (bars, header, content child, clip), then
        /// empties _children so the slot accessors return null before the base class releases the
        /// rest; the _disposed flag turns later calls into no-ops.
        /// </summary>
        protected override void DisposeByParent(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {// Dispose managed resources here.
                    if (HScroll != null)
                    {
                        HScroll.Dispose();
                    }
                    if (VScroll != null)
                    {
                        VScroll.Dispose();
                    }
                    if (Header != null)
                    {
                        Header.Dispose();
                    }
                    if (Child != null)
                    {
                        Child.Dispose();
                    }
                    if (Clip != null)
                    {
                        Clip.Dispose();
                    }
                    _children.Clear();
                }

                // Call the inherited class' DisposeByParent method. It will release all resources.
                base.DisposeByParent(true);

                // Note disposing has been done.
                _disposed = true;
            }
        }

        #endregion Dispose

        #region Properties

        #region Header

        /// <summary>
        /// Only stored here; the new value is read by the next CalculateChildLayout, Realize and
        /// Redraw.
        /// </summary>
        public Visibility HeaderVisibility
        {
            get { return _headerVisibility; }
            set { _headerVisibility = value; }
        }

        /// <summary>
        /// Height of the header's content area. Layout adds twice the header frame width to it,
        /// while MinimumSize uses a fixed 16 instead.
        /// </summary>
        public int HeaderPreferredHeight
        {
            get { return _headerPreferredHeight; }
            set { _headerPreferredHeight = value; }
        }

        /// <summary>
        /// These three colour properties forward straight to the header widget in slot 2, so the
        /// header must already exist when they are used.
        /// </summary>
        public TPixel HeaderBackgroundColorLight
        {
            get { return Header.BackgroundColorLight; }
            set { Header.BackgroundColorLight = value; }
        }

        public TPixel HeaderBackgroundColorMedium
        {
            get { return Header.BackgroundColorMedium; }
            set { Header.BackgroundColorMedium = value; }
        }

        public TPixel HeaderBackgroundColorDark
        {
            get { return Header.BackgroundColorDark; }
            set { Header.BackgroundColorDark = value; }
        }

        /// <summary>
        /// Slot 2 of _children; yields null when fewer than three entries exist or the entry is not
        /// a header.
        /// </summary>
        protected XrwViewportGridViewHeader Header
        {
            get
            {
                if (_children.Count > 2)
                {
                    return _children[2] as XrwViewportGridViewHeader;
                }
                return null;
            }
        }

        #endregion Header

        /// <summary>
        /// When false, layout never shows the horizontal bar and MinimumSize and PreferredSize
        /// reserve no room for it, even with ForceBars set.
        /// </summary>
        public bool AllowHoriz
        {
            get { return _allowHoriz; }
            set { _allowHoriz = value; }
        }

        public bool AllowVert
        {
            get { return _allowVert; }
            set { _allowVert = value; }
        }

        /// <summary>
        /// Slot 4 holds the single content widget; it stays null until SetChild appends one after
        /// the four fixed entries.
        /// </summary>
        internal XrwCore Child
        {
            get
            {
                if (_children.Count > 4)
                {
                    return _children[4];
                }
                return null;
            }
        }

        #region Clip

        /// <summary>
        /// Slot 3 is the widget whose X window becomes the parent window of the content child, so
        /// the child is shown only within the clip's bounds.
        /// </summary>
        internal XrwSimple Clip
        {
            get
            {
                if (_children.Count > 3)
                {
                    return _children[3] as XrwSimple;
                }
                return null;
            }
        }

        /// <summary>
        /// Reports FrameNone when there is no clip widget, and writes are dropped in that case.
        /// </summary>
        public virtual TFrameType ClipFrameType
        {
            get
            {
                if (Clip == null)
                {
                    return TFrameType.FrameNone;
                }
                return Clip.FrameType;
            }
            set
            {
                if (Clip != null)
                {
                    Clip.FrameType = value;
                }
            }
        }

        internal virtual TFrameTypeExt ClipFrameTypeExt
        {
            get { return (Clip == null) ? TFrameTypeExt.None : Clip.FrameTypeExt; }
            set
            {
                if (Clip != null)
                {
                    Clip.FrameTypeExt = value;
                }
            }
        }

        /// <summary>
        /// Negative widths are stored as 0 and trigger a warning. Redraw paints this frame on the
        /// viewport's own window around the clip window.
        /// </summary>
        public virtual int ClipFrameWidth
        {
            get
            {
                if (Clip == null)
                {
                    return 0;
                }
                return Clip.FrameWidth;
            }
            set
            {
                if (Clip != null)
                {
                    Clip.FrameWidth = Math.Max(0, value);
                    if (value < 0)
                    {
                        Console.WriteLine("WARNING: XrwViewport::ClipFrameWidth () The frame width must be greater or equal 0.");
                    }
                }
            }
        }
        #endregion Clip

        /// <summary>
        /// Slot 0; the as-cast yields null when that entry is not a scroll bar.
        /// </summary>
        internal XrwScrollbar HScroll
        {
            get
            {
                if (_children.Count > 0)
                {
                    return _children[0] as XrwScrollbar;
                }
                return null;
            }
        }

        internal XrwScrollbar VScroll
        {
            get
            {
                if (_children.Count > 1)
                {
                    return _children[1] as XrwScrollbar;
                }
                return null;
            }
        }

        #region ScrollBars
        /// <summary>
        /// Reads from the horizontal bar only but writes to both bars, so setting it through here
        /// keeps the two bars matched.
        /// </summary>
        public virtual TFrameType ScrollFrameType
        {
            get
            {
                if (HScroll == null)
                {
                    return TFrameType.FrameNone;
                }
                return HScroll.FrameType;
            }
            set
            {
                if (HScroll != null)
                {
                    HScroll.FrameType = value;
                }
                if (VScroll != null)
                {
                    VScroll.FrameType = value;
                }
            }
        }

        internal virtual TFrameTypeExt ScrollFrameTypeExt
        {
            get { return (HScroll == null) ? TFrameTypeExt.None : HScroll.FrameTypeExt; }
            set
            {
                if (HScroll != null)
                {
                    HScroll.FrameTypeExt = value;
                }
                if (VScroll != null)
                {
                    VScroll.FrameTypeExt = value;
                }
            }
        }

        /// <summary>
        /// Clamps negative values to 0 on both bars and prints one warning; the getter reports the
        /// horizontal bar's width.
        /// </summary>
        public virtual int ScrollFrameWidth
        {
            get
            {
                if (HScroll == null)
                {
                    return 0;
                }
                return HScroll.FrameWidth;
            }
            set
            {
                if (HScroll != null)
                {
                    HScroll.FrameWidth = Math.Max(0, value);
                }
                if (VScroll != null)
                {
                    VScroll.FrameWidth = Math.Max(0, value);
                }
                if (value < 0)
                {
                    Console.WriteLine("WARNING: XrwViewport::ScrollFrameWidth () The frame width must be greater or equal 0.");
                }
            }
        }
        #endregion ScrollBars

        /// <summary>
        /// With ForceBars, an allowed bar is shown whatever the content size. Without it,
        /// CalculateChildLayout shows a bar only when the content does not fit.
        /// </summary>
        public bool ForceBars
        {
            get { return _forceBars; }
            set { _forceBars = value; }
        }

        /// <summary>
        /// Puts the horizontal bar at the bottom of the bordered area when true and at the top when
        /// false; layout shifts the clip area to match.
        /// </summary>
        public bool UseBottom
        {
            get { return _useBottom; }
            set { _useBottom = value; }
        }

        /// <summary>
        /// Puts the vertical bar at the right edge when true and at the left edge when false;
        /// layout shifts the clip area to match.
        /// </summary>
        public bool UseRight
        {
            get { return _useRight; }
            set { _useRight = value; }
        }

        /// <summary>
        /// Holds the result of the last CalculateChildLayout; it has no setter because only layout
        /// decides it, and Redraw realizes or unrealizes the bar from it.
        /// </summary>
        public bool ShowHScroll
        {
            get { return _showHScroll; }
        }

        public bool ShowVScroll
        {
            get { return _showVScroll; }
        }

        #endregion Properties

        #region Children

        /// <summary>
        /// Exposes only entries from index 4 on, hiding the bars, header and clip from callers;
        /// each read builds a fresh list.
        /// </summary>
        public override ReadOnlyCollection<XrwCore> Children
        {
            get
            {
                List<XrwCore> childrenToReturn = new List<XrwCore>();
                for (int i = 4; i < _children.Count; i++)
                {
                    childrenToReturn.Add(_children[i]);
                }
                return childrenToReturn.AsReadOnly();
            }
        }

        /// <summary>
        /// Replaces the content child. The old child is removed and its parent link cleared but it
        /// is not disposed; it is returned to the caller. The new child is appended, which puts it
        /// in slot 4 only if the four fixed entries exist. It is logically parented to the clip
        /// widget, and its preferred size becomes its first geometry, using the grid-view overload
        /// that includes the header frame width. Children without their own window are accepted
        /// with only a warning.
        /// </summary>
        private XrwCore SetChild(XrwCore child)
        {
            if (child.HasOwnWindow == false)
            {
                Console.WriteLine("WARNING: XrwViewport::SetChild () The child has no own window (and might draw on top of other widgets).");
            }

            XrwCore oldChild = Child;
            if (oldChild != null)
            {
                _children.Remove(oldChild);
                oldChild._parent = null;
            }
            _children.Add(child);
            child._parent = Clip;
            TSize preferredSize = new TSize(0, 0);
            XrwIGridView gridView = child as XrwIGridView;
            if (gridView != null)
            {
                preferredSize = gridView.PreferredSize(true, Header.FrameWidth);
            }
            else
            {
                preferredSize = child.PreferredSize();
            }

            // Reparents at the X level so the child window lives inside the clip window; the
            // geometry set next at 0,0 is therefore relative to the clip.
            X11lib.XReparentWindow(_display, child.Window, Clip.Window, (TInt)0, (TInt)0);
            GeometryManagerAccess.SetAssignedGeometry(child, new TPoint(0, 0), preferredSize);

            return oldChild;
        }

        /// <summary>
        /// Accepts a child only when none is set. Otherwise it logs and returns, and the current
        /// child stays in place.
        /// </summary>
        public override void AddChild(XrwCore child)
        {
            if (Child != null)
            {
                Console.WriteLine("ERROR: XrwViewport::AddChild () Only one child is supported. Current child wil be replaced!");
                return;
            }
            SetChild(child);
        }

        /// <summary>
        /// The index is ignored because there is only one content slot; otherwise this follows the
        /// same rules as AddChild.
        /// </summary>
        public override void InsertChild(int index, XrwCore child)
        {
            if (Child != null)
            {
                Console.WriteLine("ERROR: XrwViewport::InsertChild () Only one child is supported. Current child wil be replaced!");
                return;
            }
            SetChild(child);
        }

        /// <summary>
        /// Only the current content child can be removed. It is taken out of the list and its
        /// parent link cleared, but it is not disposed and its X window is not reparented here.
        /// </summary>
        public override void RemoveChild(XrwCore child)
        {
            if (child == null)
            {
                return;
            }
            if (Child != child)
            {
                Console.WriteLine("ERROR: XrwViewport::RemoveChild (); Parameter 'child' must be the controlled child!");
                return;
            }
            _children.Remove(child);
            child._parent = null;
        }

        #endregion Children

        #region Layout
        /// <summary>
        /// Works in two phases. First it decides bar visibility and places the bars inside the
        /// frame. It then shrinks the remaining rectangle by header, bars, spacing and clip frame
        /// to get the clip geometry, puts the header directly above the clip, gives the child the
        /// clip's inner size at 0,0 and derives the thumb metrics. Bar thicknesses in the
        /// visibility test come from the bars' current AssignedSize, which an earlier call set.
        /// </summary>
        public override void CalculateChildLayout(TPoint assignedPosition, TSize availableSize)
        {
            bool yes = true;

            // Insets by the frame width on each side; for example, position 10,10 and size 300x200
            // with frame 2 give 12,12 and 296x196.
            TPoint bordersPosition = new TPoint(
                assignedPosition.X + _frameWidth,
                assignedPosition.Y + _frameWidth);
            TSize bordersSize = new TSize(
                availableSize.Width - (_frameWidth * 2),
                availableSize.Height - (_frameWidth * 2));

            TSize preferredSize = new TSize(0, 0);
            if (Child != null)
            {
                XrwIGridView gridView = Child as XrwIGridView;
                if (gridView != null)
                {
                    preferredSize = gridView.PreferredSize(true, Header.FrameWidth);
                }
                else
                {
                    preferredSize = Child.PreferredSize();
                }
            }

            // Forced bars start as shown and all others start hidden; within this call the checks
            // below can only turn a bar on, never off.
            _showHScroll = _allowHoriz && _forceBars;
            _showVScroll = _allowVert && _forceBars;

            // This estimate of the clip's inner area is used only for the bar decision, and it
            // loses the header height only when the header is Visible.
            TSize clipSize = bordersSize;
            clipSize.Substract(Clip.FrameWidth * 2, Clip.FrameWidth * 2);

            int headerSize = _headerPreferredHeight + Header.FrameWidth * 2;
            if (_headerVisibility == Visibility.Visible)
            {
                clipSize.Height -= headerSize;
            }

            if (Child != null)
            {
                // The width and height checks run twice because a bar on one axis takes room from
                // the other. Example with a 200x100 area, 190x110 content, 15-pixel bars and no
                // spacing: the first width check (200 < 190) fails and the height check (100 <
                // 110) shows the vertical bar. Only the second width check (200 < 190 + 15) then
                // shows the horizontal bar.
                if (_allowHoriz || _allowVert)
                {
                    int availableHeight;
                    int availableWidth;
                    int scrollHeight;
                    int scrollWidth;
                    if (_showVScroll)
                    {
                        scrollWidth = VScroll.AssignedSize.Width + _horzSpacing;
                    }
                    else
                    {
                        scrollWidth = 0;
                    }
                    availableWidth = clipSize.Width;
                    if ((availableWidth < (preferredSize.Width + scrollWidth)) && (_allowHoriz))
                    {
                        _showHScroll |= yes;
                    }
                    if (_showHScroll)
                    {
                        scrollHeight = HScroll.AssignedSize.Height + _vertSpacing;
                    }
                    else
                    {
                        scrollHeight = 0;
                    }
                    availableHeight = clipSize.Height;
                    if ((availableHeight < (preferredSize.Height + scrollHeight)) && (_allowVert))
                    {
                        _showVScroll |= yes;
                    }
                    availableWidth = clipSize.Width;
                    if (_showVScroll)
                    {
                        scrollWidth = VScroll.AssignedSize.Width + _horzSpacing;
                    }
                    else
                    {
                        scrollWidth = 0;
                    }
                    if ((availableWidth < (preferredSize.Width + scrollWidth)) && (_allowHoriz))
                    {
                        _showHScroll |= yes;
                    }
                    availableHeight = clipSize.Height;
                    if (_showHScroll)
                    {
                        scrollHeight = HScroll.AssignedSize.Height + _vertSpacing;
                    }
                    else
                    {
                        scrollHeight = 0;
                    }
                    if ((availableHeight < (preferredSize.Height + scrollHeight)) && (_allowVert))
                    {
                        _showVScroll |= yes;
                    }
                }
            }

            // The horizontal bar keeps its preferred height and spans the bordered width, minus
            // the vertical bar and spacing when that bar is shown. It sits at the top left, or at
            // the bottom edge with UseBottom.
            if (_showHScroll)
            {
                TPoint scrollPosition = bordersPosition;
                TSize scrollSize = HScroll.PreferredSize();
                int width = bordersSize.Width - ((_showVScroll) ? (VScroll.PreferredSize().Width + _horzSpacing) : (0));
                scrollSize.Width = width;
                if (_useBottom == true)
                {
                    int y = scrollPosition.Y;
                    int height = bordersSize.Height;
                    scrollPosition.Y = y + (height - HScroll.PreferredSize().Height);
                    GeometryManagerAccess.SetAssignedGeometry(HScroll, scrollPosition, scrollSize);
                }
                else
                {
                    GeometryManagerAccess.SetAssignedGeometry(HScroll, scrollPosition, scrollSize);
                }
            }

            // The vertical bar keeps its preferred width and is shortened by the horizontal bar
            // plus spacing. It always starts at the top of the bordered area, and UseRight moves
            // it to the right edge.
            if (_showVScroll)
            {
                TPoint scrollPosition = bordersPosition;
                TSize scrollSize = VScroll.PreferredSize();
                int height = bordersSize.Height - ((_showHScroll) ? (HScroll.PreferredSize().Height + _vertSpacing) : (0));
                scrollSize.Height = height;
                if (_useRight == true)
                {
                    scrollPosition.X += bordersSize.Width - scrollSize.Width;
                    GeometryManagerAccess.SetAssignedGeometry(VScroll, scrollPosition, scrollSize);
                }
                else
                {
                    GeometryManagerAccess.SetAssignedGeometry(VScroll, scrollPosition, scrollSize);
                }
            }

            // From here bordersPosition and bordersSize become the clip rectangle. Header space is
            // reserved for any visibility other than Collapsed. Then the bar, spacing and clip
            // frame are taken off each axis, and the origin moves past whichever of them lies
            // before the clip.
            if (_headerVisibility != Visibility.Collapsed)
            {
                bordersPosition.Y += headerSize;
                bordersSize.Height -= headerSize;
            }

            if (_showHScroll)
            {
                // Example: bar height 15, spacing 2 and clip frame 1 remove 19 pixels of height.
                // With the bar on top the origin moves down 18 (bar, spacing and top frame); with
                // the bar at the bottom it moves down only 1.
                bordersSize.Height -= (HScroll.AssignedSize.Height + _vertSpacing + Clip.FrameWidth * 2);
                if (_useBottom == false)
                {
                    bordersPosition.Y += (HScroll.AssignedSize.Height + _vertSpacing + Clip.FrameWidth);
                }
                else
                {
                    bordersPosition.Y += Clip.FrameWidth;
                }
            }
            else
            {
                bordersSize.Height -= Clip.FrameWidth * 2;
                bordersPosition.Y += Clip.FrameWidth;
            }

            if (_showVScroll)
            {
                bordersSize.Width -= (VScroll.AssignedSize.Width + _horzSpacing + Clip.FrameWidth * 2);
                if (_useRight == false)
                {
                    bordersPosition.X += (VScroll.AssignedSize.Width + _horzSpacing + Clip.FrameWidth);
                }
                else
                {
                    bordersPosition.X += Clip.FrameWidth;
                }
            }
            else
            {
                bordersSize.Width -= Clip.FrameWidth * 2;
                bordersPosition.X += Clip.FrameWidth;
            }

            // The clip gets the inner rectangle; its frame lies outside this rectangle and is
            // painted by the viewport in Redraw.
            GeometryManagerAccess.SetAssignedGeometry(Clip, bordersPosition, bordersSize);

            // Calculate header rectangle.
            TPoint headerPosition = new TPoint(bordersPosition.X, (_headerVisibility == Visibility.Collapsed) ? (bordersPosition.Y) : (bordersPosition.Y - headerSize));
            // The header spans the clip's width and sits directly above it, with zero height when
            // Collapsed.
            TSize headerSize2 = new TSize(bordersSize.Width, (_headerVisibility == Visibility.Collapsed) ? (0) : (headerSize));
            // Set new header rectangle.
            GeometryManagerAccess.SetAssignedGeometry(Header, headerPosition, headerSize2);

            // Adjust child and scroll bars.
            if (Child != null)
            {
                // Set new child position and size.
                GeometryManagerAccess.SetAssignedGeometry(Child, new TPoint(0, 0), bordersSize);
                // Set scrollbar thumb sizes.
                HScroll.ThumbWidth = (int)Math.Min(1000000L, (long)bordersSize.Width * 1000000 / preferredSize.Width);
                // Thumb metrics use a 0 to 1,000,000 scale. ThumbWidth is visible size over
                // content size; for example, a 200-pixel clip over 400-pixel content gives
                // 500,000, capped at 1,000,000 once the content fits. The long cast keeps large
                // sizes times 1,000,000 from overflowing int.
                VScroll.ThumbWidth = (int)Math.Min(1000000L, (long)bordersSize.Height * 1000000 / preferredSize.Height);
                // Set scroll paging sizes.
                HScroll.ThumbPageWidth = (int)Math.Min(1000000.0, 1000000.0 * (1.0 * preferredSize.Width / bordersSize.Width));
                // ThumbPageWidth is the inverse ratio, content over visible, capped at 1,000,000.
                // The 400-over-200 case gives 2,000,000 and is capped, while 100-pixel content in
                // a 200-pixel clip gives 500,000.
                VScroll.ThumbPageWidth = (int)Math.Min(1000000.0, 1000000.0 * (1.0 * preferredSize.Height / bordersSize.Height));
                // Set scroll stepping sizes.
                HScroll.ThumbStepWidth = HScroll.ThumbPageWidth / 10;
                // The step is a tenth of the page value, for example 100,000 for a page of
                // 1,000,000.
                VScroll.ThumbStepWidth = VScroll.ThumbPageWidth / 10;
            }

        }

        /// <summary>
        /// Computes the smallest usable size. It starts from a 16-pixel content area plus twice the
        /// border, frame and clip frame, grows to the child's minimum plus that chrome, and adds a
        /// 16-pixel header plus its frame when Visible. A bar is counted when forced, or when the
        /// child's preferred size exceeds the size so far. A counted bar adds its minimum thickness
        /// and widens the size toward its minimum length, but not past the child's preferred
        /// length.
        /// </summary>
        public override TSize MinimumSize()
        {
            // With border 1, frame 2 and clip frame 1, the starting size is 16 + 2 + 4 + 2 = 24 on
            // each side.
            TSize preferredSize = new TSize(16 + _borderWidth * 2 + _frameWidth * 2 + Clip.FrameWidth * 2, 16 + _borderWidth * 2 + _frameWidth * 2 + Clip.FrameWidth * 2);
            TSize minimumSize = new TSize(0, 0);
            TSize idealSize = new TSize(0, 0);
            if (Child != null)
            {
                minimumSize = Child.MinimumSize();
                XrwIGridView gridView = Child as XrwIGridView;
                if (gridView != null)
                {
                    idealSize = gridView.PreferredSize(true, Header.FrameWidth);
                }
                else
                {
                    idealSize = Child.PreferredSize();
                }
                minimumSize.Add(_borderWidth * 2 + _frameWidth * 2 + Clip.FrameWidth * 2, _borderWidth * 2 + _frameWidth * 2 + Clip.FrameWidth * 2);
                idealSize.Add(_borderWidth * 2 + _frameWidth * 2 + Clip.FrameWidth * 2, _borderWidth * 2 + _frameWidth * 2 + Clip.FrameWidth * 2);
            }
            preferredSize.Width = Math.Max(preferredSize.Width, minimumSize.Width);
            preferredSize.Height = Math.Max(preferredSize.Height, minimumSize.Height);

            int headerSize = 16 + Header.FrameWidth * 2;
            if (_headerVisibility == Visibility.Visible)
            {
                preferredSize.Height += headerSize;
            }

            if ((((_allowHoriz) && (_forceBars)) || ((idealSize.Width > preferredSize.Width) && (_allowHoriz))))
            {
                preferredSize.Height += HScroll.MinimumSize().Height;
            }
            // This check sees the height already raised for the horizontal bar, so counting a
            // horizontal bar can make the vertical bar count too.
            if ((((_allowVert) && (_forceBars)) || ((idealSize.Height > preferredSize.Height) && (_allowVert))))
            {
                preferredSize.Width += VScroll.MinimumSize().Width;
            }
            if ((((_allowHoriz) && (_forceBars)) || ((idealSize.Width > preferredSize.Width) && (_allowHoriz))))
            {
                preferredSize.Width = Math.Max(preferredSize.Width, Math.Min(idealSize.Width, HScroll.MinimumSize().Width));
            }
            if ((((_allowVert) && (_forceBars)) || ((idealSize.Height > preferredSize.Height) && (_allowVert))))
            {
                preferredSize.Height = Math.Max(preferredSize.Height, Math.Min(idealSize.Height, VScroll.MinimumSize().Height));
            }

            // A positive fixed size only enlarges the result here; a smaller fixed size is
            // ignored, and each side is then floored at 16.
            if (_fixedSize.Width > 0 && _fixedSize.Width > preferredSize.Width)
            {
                preferredSize.Width = _fixedSize.Width;
            }
            if (_fixedSize.Height > 0 && _fixedSize.Height > preferredSize.Height)
            {
                preferredSize.Height = _fixedSize.Height;
            }
            if (preferredSize.Width < 16)
            {
                preferredSize.Width = 16;
            }
            if (preferredSize.Height < 16)
            {
                preferredSize.Height = 16;
            }

            return preferredSize;
        }

        /// <summary>
        /// Starts from the child's preferred size plus chrome, or from the 16-pixel default when
        /// there is no child. It adds the header height when Visible and room for forced bars only,
        /// then never goes below MinimumSize. A positive fixed size replaces the result on each
        /// axis but is raised to the minimum when smaller.
        /// </summary>
        public override TSize PreferredSize()
        {
            TSize preferredSize = new TSize(16 + _borderWidth * 2 + _frameWidth * 2 + Clip.FrameWidth * 2, 16 + _borderWidth * 2 + _frameWidth * 2 + Clip.FrameWidth * 2);

            if (Child != null)
            {
                XrwIGridView gridView = Child as XrwIGridView;
                if (gridView != null)
                {
                    preferredSize = gridView.PreferredSize(true, Header.FrameWidth);
                }
                else
                {
                    preferredSize = Child.PreferredSize();
                }
                preferredSize.Add(_borderWidth * 2 + _frameWidth * 2 + Clip.FrameWidth * 2, _borderWidth * 2 + _frameWidth * 2 + Clip.FrameWidth * 2);
            }

            int headerSize = _headerPreferredHeight + Header.FrameWidth * 2;
            if (_headerVisibility == Visibility.Visible)
            {
                preferredSize.Height += headerSize;
            }

            if ((_allowVert) && (_forceBars))
            {
                preferredSize.Width += (VScroll.PreferredSize().Width + _horzSpacing);
            }

            if ((_allowHoriz) && (_forceBars))
            {
                preferredSize.Height += (HScroll.PreferredSize().Height + _horzSpacing);
            }

            if ((_allowHoriz) && (_forceBars))
            {
                preferredSize.Width = Math.Max(preferredSize.Width, HScroll.PreferredSize().Width);
            }

            if ((_allowVert) && (_forceBars))
            {
                preferredSize.Height = Math.Max(preferredSize.Height, VScroll.PreferredSize().Height);
            }

            TSize minimumSize = MinimumSize();
            preferredSize.Width = Math.Max(preferredSize.Width, minimumSize.Width);
            preferredSize.Height = Math.Max(preferredSize.Height, minimumSize.Height);

            if (_fixedSize.Width > 0 && _fixedSize.Width >= minimumSize.Width)
            {
                preferredSize.Width = _fixedSize.Width;
            }
            else if (_fixedSize.Width > 0)
            {
                preferredSize.Width = minimumSize.Width;
            }
            if (_fixedSize.Height > 0 && _fixedSize.Height >= minimumSize.Height)
            {
                preferredSize.Height = _fixedSize.Height;
            }
            else if (_fixedSize.Height > 0)
            {
                preferredSize.Height = minimumSize.Height;
            }
            return preferredSize;
        }
        #endregion Layout

        #region Realize

        /// <summary>
        /// Realizes the viewport's own window first. It then realizes only the bars and header that
        /// the flags from the last layout show, and finally the clip and content child from index 3
        /// on.
        /// </summary>
        public override void Realize()
        {
            if (_realized == true)
            {
                return;
            }
            base.Realize();

            if (_showHScroll == true)
            {
                HScroll.Realize();
            }
            if (_showVScroll == true)
            {
                VScroll.Realize();
            }
            if (_headerVisibility == Visibility.Visible)
            {
                Header.Realize();
            }

            for (int i = 3 ; i < _children.Count; i++)
            {
                _children[i].Realize();
            }
        }

        /// <summary>
        /// Brings the bars and header in line with the flags set by layout: a newly shown one is
        /// realized and redrawn, and a hidden one is unrealized, so a visibility change needs only
        /// layout plus redraw.
        /// </summary>
        protected override void Redraw()
        {
            if (_realized == false)
            {
                return;
            }
            base.Redraw();

            #region Scrollbars
            if (_showHScroll == true)
            {
                if (HScroll.IsRealized == false)
                {
                    HScroll.Realize();
                    HScroll.InvokeRedraw();
                }
            }
            else
            {
                if (HScroll.IsRealized == true)
                {
                    HScroll.Unrealize();
                }
            }
            if (_showVScroll == true)
            {
                if (VScroll.IsRealized == false)
                {
                    VScroll.Realize();
                    VScroll.InvokeRedraw();
                }
            }
            else
            {
                if (VScroll.IsRealized == true)
                {
                    VScroll.Unrealize();
                }
            }
            #endregion Scrollbars

            #region Header

            if (_headerVisibility == Visibility.Visible)
            {
                if (Header.IsRealized == false)
                {
                    Header.Realize();
                    Header.InvokeRedraw();
                }
            }
            else
            {
                if (Header.IsRealized == true)
                {
                    Header.Unrealize();
                }
            }
            #endregion Header

            // Paints the clip frame on the viewport's own window, since the clip rectangle
            // excludes it. The clip window rectangle is grown by the frame width on each side; for
            // example, a 100x50 clip at 10,10 with frame 2 becomes 104x54 at 8,8. A negative width
            // or height skips the frame.
            int clipFrameWidth = Clip.FrameWidth;
            if (clipFrameWidth > 0)
            {
                TRectangle clipRect = Clip.GetWinwowRectangle();
                if (clipRect.Width > -1 && clipRect.Height > -1)
                {
                    clipRect.X -= clipFrameWidth;
                    clipRect.Y -= clipFrameWidth;
                    clipRect.Width += clipFrameWidth * 2;
                    clipRect.Height += clipFrameWidth * 2;
                    DrawFrame(_display, _window, _gc, clipRect, Clip.FrameTypeExt, clipFrameWidth, _shadowColorDark, _shadowColorLight);
                }
            }

            // Windowless clip and content widgets are redrawn as part of this redraw; windowed
            // ones are left to their own redraw paths.
            if (Clip.HasOwnWindow == false)
            {
                Clip.InvokeRedraw();
            }
            for (int i = 4; i < _children.Count; i++)
            {
                if (_children[i].HasOwnWindow == false)
                {
                    _children[i].InvokeRedraw();
                }
            }
        }
        #endregion Realize

        #region Event Handling

        /// <summary>
        /// Converts the bar value into a pixel offset. The content can move by content width minus
        /// clip width, scaled by newValue over maxValue. Example: content 400, clip 200 and value
        /// 250,000 of 1,000,000 give 50, so the child is placed at x = -50 inside the clip. The
        /// header is redrawn unless the child was already at that offset.
        /// </summary>
        private void HandleHScrollResponseDefault(XrwRectObj source, int oldValue, int newValue, int maxValue)
        {
            if (Child != null)
            {
                TSize contentSize = new TSize(0, 0);
                XrwIGridView gridView = Child as XrwIGridView;
                if (gridView != null)
                {
                    contentSize = gridView.PreferredSize(true, Header.FrameWidth);
                }
                else
                {
                    contentSize = Child.PreferredSize();
                }
                int maxXScroll = contentSize.Width - Clip.AssignedSize.Width;
                if (maxXScroll > 0)
                {
                    int xScroll = (int)(maxXScroll * 1f * newValue / maxValue);
                    TRectangle childRect = Child.GetWinwowRectangle();
                    if (childRect.X == -xScroll)
                    {
                        return;
                    }
                    // The child takes its full content width so the scrolled-in part exists, while
                    // its height stays as layout assigned it.
                    contentSize.Height = Child.AssignedSize.Height;
                    GeometryManagerAccess.SetAssignedGeometry(Child, new TPoint(-xScroll, childRect.Y), contentSize);
                    if (Child != null)
                    {
                        Child.InvokeRedraw();
                    }
                }
                Header.InvokeRedraw();
            }
        }

        /// <summary>
        /// Vertical counterpart of the horizontal handler, using the same offset formula on heights
        /// and keeping the child's assigned width; the header is not redrawn here.
        /// </summary>
        private void HandleVScrollResponseDefault(XrwRectObj source, int oldValue, int newValue, int maxValue)
        {
            if (Child != null)
            {
                TSize contentSize = new TSize(0, 0);
                XrwIGridView gridView = Child as XrwIGridView;
                if (gridView != null)
                {
                    contentSize = gridView.PreferredSize(true, Header.FrameWidth);
                }
                else
                {
                    contentSize = Child.PreferredSize();
                }
                int maxYScroll = contentSize.Height - Clip.AssignedSize.Height;
                if (maxYScroll > 0)
                {
                    int yScroll = (int)(maxYScroll * 1f * newValue / maxValue);
                    TRectangle childRect = Child.GetWinwowRectangle();
                    if (childRect.Y == -yScroll)
                    {
                        return;
                    }
                    contentSize.Width = Child.AssignedSize.Width;
                    GeometryManagerAccess.SetAssignedGeometry(Child, new TPoint(childRect.X, -yScroll), contentSize);
                    if (Child != null)
                    {
                        Child.InvokeRedraw();
                    }
                }
            }
        }

        /// <summary>
        /// For list and tree children only, both thumbs return to 0. Layout is then rerun on the
        /// viewport's own assigned rectangle and the viewport redrawn; other child types keep their
        /// thumb positions.
        /// </summary>
        public void HandleSizePreferenceChangedDefault(XrwRectObj source)
        {
            if ((Child is XrwList) || (Child is XrwTree))
            {// Reset scroll positions to prevent unwanted scrolling effects.
                HScroll.ThumbValue = 0;
                VScroll.ThumbValue = 0;
            }
            CalculateChildLayout(_assignedPosition, _assignedSize);
            InvokeRedraw();
        }
        #endregion Event Handling
    }
}

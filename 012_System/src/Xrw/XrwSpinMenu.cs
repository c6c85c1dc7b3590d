/*
 * Implements a vertically scrolling menu whose first two children are an up-arrow and a down-arrow
 * entry, with the real menu entries from child index 2 onward. An inclusive window of entry
 * indices (_visibilityStartOffset to _visibilityEndOffset, counted from the first real entry)
 * decides which entries get geometry and are realized. CalculateChildLayout measures the entries,
 * decides whether the arrows are shown, and stacks the windowed entries below the up arrow while
 * pinning the down arrow to the bottom edge. Realize then realizes or unrealizes each child to
 * match that window and sets each arrow's sensitivity. The arrow release handlers shift the window
 * by one entry and rerun layout, Realize and redraw in that order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Xrw {
  public partial class XrwSpinMenu : XrwSimpleMenu {
    /// <summary>
    /// Must run before any entry is added, because every other member assumes the back arrow sits
    /// at child index 0 and the forward arrow at index 1. Zero vertical spacing and a one-pixel
    /// border feed into every frame and height sum below.
    /// </summary>
    public void InitializeScrollableMenuResources()
    {
      _vertSpacing = 0;
      _borderStyle.Width = 1;
      this._frameType = X11.TFrameTypeExt.None;

      // Both arrows stretch to the menu's interior width, because the layout pass widens any child
      // with ExpandToAvailableWidth.
      var back = XrwSme.NewSmeGadget(this, TextToArrowString.Up, null, false, null, false);
      back.HorzTextAlign = 0.5f;
      back.VertTextAlign = 0.5f;
      back.ExpandToAvailableWidth = true;
      _children.Add(back);

      var forth = XrwSme.NewSmeGadget(this, TextToArrowString.Down, null,
        false, null, false);
      forth.HorzTextAlign = 0.5f;
      forth.VertTextAlign = 0.5f;
      forth.ExpandToAvailableWidth = true;
      _children.Add(forth);
    }

    /// <summary>
    /// Subscribes the default handlers immediately after construction, so the arrows must already
    /// exist by the time the constructor returns.
    /// </summary>
    public static XrwSpinMenu NewSpinMenu(XrwCore parent,
      ref System.Drawing.Point assignedPosition, ref System.Drawing.Size assignedSize)
    {
        XrwSpinMenu xrw = new XrwSpinMenu(parent, ref assignedPosition ,ref assignedSize);
      RegisterDefaultEvents(xrw);

      return xrw;
    }

    /// <summary>
    /// Back and Forth are dereferenced directly, so a menu without its two arrow children throws
    /// here. Arrow releases scroll the window, and the menu also listens for client messages routed
    /// through its parent.
    /// </summary>
    protected static void RegisterDefaultEvents(XrwSpinMenu m) {
      m.Back.ButtonRelease += m.HandleBackButtonRelease;
      m.Forth.ButtonRelease += m.HandleForthButtonRelease;
      m.FocusInForX11Shell += m.HandleFocusInForX11ShellDefault;
      m.FocusOutForX11Unreliable += m.HandleFocusOutForX11UnreliableDefault;
      m.Motion += m.HandleMotionDefault;
      m.ButtonPress += m.HandleButtonPressDefault;
      m.ButtonRelease += m.HandleButtonReleaseDefault;
      m.Parent.ClientMessage += m.HandleParentRoutedClientMessage;
    }

    #region IDispose implementation

    /// <summary>
    /// Logs the call, releases resources through the parent-dispose path and suppresses
    /// finalization.
    /// </summary>
    public override void Dispose()
    {
      X11.SimpleLog.LogLine(TraceEventType.Verbose, GetType().Name+"::Dispose ()");
      DisposeByParent(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// The _disposed flag makes repeated calls harmless; only the first call reaches the base
    /// class.
    /// </summary>
    protected override void DisposeByParent(bool disposing)
    {
      if (!this._disposed)
      {
        if (disposing)
        {
        }
        base.DisposeByParent(true);

        _disposed = true;
      }
    }

    #endregion IDispose implementation
    
    /// <summary>
    /// Subtracts the two arrow children, so it assumes both arrows are present.
    /// </summary>
    internal int ChildCountWithoutNavigarors {
      get { return _children.Count - 2; }
    }

    /// <summary>
    /// The index check yields null instead of throwing when the arrows have not been added yet.
    /// </summary>
    public XrwSme Back {
      get { return _children.Count > 0?_children[0] as XrwSme:null; }
    }

    public XrwSme Forth {
      get { return _children.Count > 1 ? _children[1] as XrwSme: null; }
    }

    /// <summary>
    /// True only when both arrows are Visible; the layout pass sets this every time it runs.
    /// </summary>
    public bool ShowNavigators { get { return InternalShowNavigators; }}
    
    /// <summary>
    /// Maps the back arrow's Visibility to a bool, with Collapsed for false. It logs and throws if
    /// the arrow is missing, so a menu without arrows fails loudly here.
    /// </summary>
    bool InternalShowBack { 
      get { 
        if(Back == null){
          X11.SimpleLog.LogLine(TraceEventType.Error,GetType().Name+
            "::InternalShowNavigators.get undefined if Back button widget isn't initialized.");
          throw new NullReferenceException(
            "Back button widget isn't initialized.");
        }
        return Back.Visibility == Visibility.Visible;
      }
      set {
        if(Back == null){
          X11.SimpleLog.LogLine(TraceEventType.Error,GetType().Name+
            "::InternalShowNavigators.set undefined if Back button widget isn't initialized.");
          throw new NullReferenceException(
            "Back button widget isn't initialized.");
        }
        Back.Visibility = value?Visibility.Visible:Visibility.Collapsed;
      }
    }

    bool InternalShowForth { 
      get { 
        if(Forth == null){
          X11.SimpleLog.LogLine(TraceEventType.Error,GetType().Name+
            "::InternalShowNavigators.get undefined if Forth button widget isn't initialized.");
          throw new NullReferenceException(
            "Forth button widget isn't initialized.");
        }
        return Forth.Visibility == Visibility.Visible;
      }
      set {
        if(Forth == null){
          X11.SimpleLog.LogLine(TraceEventType.Error,GetType().Name+
            "::InternalShowNavigators.set undefined if Forth button widget isn't initialized.");
          throw new NullReferenceException(
            "Forth button widget isn't initialized.");
        }
        Forth.Visibility = value?Visibility.Visible:Visibility.Collapsed;
      }
    }

    /// <summary>
    /// Reading requires both arrows to be visible; writing sets both to the same state.
    /// </summary>
    bool InternalShowNavigators { 
      get { return InternalShowBack && InternalShowForth; }
      set {
        InternalShowBack = value;
        InternalShowForth = value;
      }
    }

    /// <summary>
    /// First entry index inside the scroll window, counted without the arrows: 0 means the entry at
    /// _children[2].
    /// </summary>
    int _visibilityStartOffset = 0;
    internal int VisibilityStartOffset { 
      get { return _visibilityStartOffset; } 
      set { _visibilityStartOffset = value; } 
    }

    /// <summary>
    /// Last entry index inside the window, inclusive, so the defaults show entries 0 to 10, up to
    /// eleven entries.
    /// </summary>
    int _visibilityEndOffset = 10;
    internal int VisibilityEndOffset { 
      get { return _visibilityEndOffset; } 
      set { _visibilityEndOffset = value; } 
    }

    /// <summary>
    /// Exposes only the real entries, skipping indices 0 and 1. It builds a new read-only list on
    /// each call.
    /// </summary>
    public override ReadonlyCompositeChildWrapperCollection Children { get {
        var list = new System.Collections.Generic.List<XrwICompositeChildWrapper>();
        for(var i=2; i<_children.Count; i++)list.Add(_children[i]);
        return new ReadonlyCompositeChildWrapperCollection(list);
      }
    }

    /// <summary>
    /// The layout list `children` holds each realizable entry with its preferred size. When the
    /// arrows are shown, they are inserted in front, so list index i then corresponds to entry i-2.
    /// </summary>
    public override void CalculateChildLayout(System.Drawing.Point assignedPosition, System.Drawing.Size availableSize) {
      // The frame thickness is the border width plus the attribute-store frame width, and it is
      // counted once per side in frameWidth2.
      double frameWidth = _borderStyle.Width+AttributeStore.FrameWidth;
      double frameWidth2 = frameWidth + frameWidth;
      Point childPosition = new Point(Margin.Left+frameWidth, Margin.Top+frameWidth);
      var children = new List<ChildData>();
      int expandableChildren = 0, expandedableChildren = 0;
      double expandableChildrenHeight = 0, totalChildrenHeight = 0, 
        maxSibExpandowableChildrenHeight = 0, avSpaceToDistribute = 0,
        maxPrefWidth = 0, maxPrefHeight = 0;
      double avSpaceToDistributeForExpandableChildren = 0;
      double totalExpandableChildrenHeight = 0,
        totalChildrenExpandedHeight = 0;
      // The maximum preferred width and height and the height sum cover all entries, while the
      // expansion counters and totalChildrenHeight count only the entries inside the scroll
      // window.
      for (int i = 2; i < _children.Count; i++)
      {
        var child = _children[i].Unwrap();
        if (child != null && child.IsRealizable) {
          XrwCore childObj = child.AsRealizable;
          Size size = childObj.PreferredSize(SizeExtension.NanSize());
          children.Add(new ChildData(child, size));
          if (maxPrefWidth < size.Width) {
            maxPrefWidth = size.Width;
          }
          expandableChildrenHeight += size.Height;
          if(maxPrefHeight < size.Height) {
            maxPrefHeight = size.Height;
          }

          // i-2 turns the child index into an entry index so it can be compared with the window
          // offsets.
          if(!(i-2 < _visibilityStartOffset || i-2 > _visibilityEndOffset)) {
            if (childObj.ExpandToMaxSiblingHeight) {
              expandedableChildren++;
              maxSibExpandowableChildrenHeight += size.Height;
            }
            if (childObj.ExpandToAvailableHeight) {
              Size minSize = childObj.MinimumSize();
              expandableChildren++;
              totalChildrenExpandedHeight += size.Height;
              totalExpandableChildrenHeight += size.Height - minSize.Height;
            }
            totalChildrenHeight += size.Height;
            if(i > _visibilityStartOffset)
              totalChildrenHeight += _vertSpacing;
          }
        }
      }
      // Turns the height sum into the average preferred entry height, which the arrows use as
      // their height. For example, entries of 20, 20 and 26 give 66/3 = 22.
      expandableChildrenHeight = _children.Count > 2?expandableChildrenHeight/(_children.Count - 2):
        expandableChildrenHeight;
      // Arrows are shown when the windowed entries overflow the interior height, when the window
      // is scrolled down, when entries remain below it, or when forced. For example, 15 entries
      // give Count 17, so an end offset of 10 < 14 shows them.
      if(availableSize.Height - AttributeStore.FrameWidth - AttributeStore.FrameWidth
        < totalChildrenHeight || _visibilityStartOffset > 0 ||
        _visibilityEndOffset < _children.Count-3 || _forceNavigators) {
        InternalShowNavigators = true;
        XrwICompositeChild child = _children[0].Unwrap();
        XrwICompositeChild child2 = _children[1].Unwrap();
        // The arrows' height and spacing are added to totalChildrenHeight, so they reduce the
        // space left over for expanding entries.
        if(child != null && child.IsRealizable && child2 != null && child2.IsRealizable) {
          XrwCore childObj = child.AsRealizable;
          XrwCore child2Obj = child2.AsRealizable;
          Size size = childObj.PreferredSize(SizeExtension.NanSize());
          size.Height = expandableChildrenHeight;
          children.Insert(0, new ChildData(child, size));
          totalChildrenHeight += size.Height;
          totalChildrenHeight += _vertSpacing;
          size = child2Obj.PreferredSize(SizeExtension.NanSize());
          size.Height = expandableChildrenHeight;
          children.Insert(1, new ChildData(child2, size));
          totalChildrenHeight += size.Height;
          totalChildrenHeight += _vertSpacing;
        }
      } else 
        InternalShowNavigators = false;
      // Leftover interior height is shared out only if it is positive and at least one windowed
      // entry wants to expand; otherwise it is 0 and no entry grows.
      avSpaceToDistributeForExpandableChildren = availableSize.Height -
        AttributeStore.FrameWidth - AttributeStore.FrameWidth > 
        totalChildrenHeight && (expandableChildren > 0 || 
          maxSibExpandowableChildrenHeight > 0)?
        availableSize.Height - AttributeStore.FrameWidth - 
        AttributeStore.FrameWidth - totalChildrenHeight: 0;
      // First pays for lifting each max-sibling entry to the tallest preferred height. For
      // example, with a tallest height of 30 and such entries of 20 and 24, the cost is 60-44 =
      // 16; with 50 left over, 16 goes here and 34 remains for the available-height entries.
      avSpaceToDistribute = Math.Min(avSpaceToDistributeForExpandableChildren,
        maxPrefHeight*expandedableChildren - maxSibExpandowableChildrenHeight);
      double rem_avSpaceToDistribute = avSpaceToDistributeForExpandableChildren - 
        avSpaceToDistribute;
      var rem_avSpaceToDistribute0 = rem_avSpaceToDistribute;
      for (int i = 0; i < children.Count; i++) {
        ChildData childData = children[i];
        if (childData.Widget.IsRealizable) {
          XrwCore child = childData.Widget.AsRealizable;
          // Here i indexes the layout list, not _children. The offset depends on whether the
          // arrows were inserted at positions 0 and 1.
          int off = children[0].Widget == this.Back ? 2 : 0;
          if(!(i-off < _visibilityStartOffset || i-off > _visibilityEndOffset)) {
            // Applied greedily in list order, so an early entry can use up the budget before a
            // later one is lifted.
            if (child.ExpandToMaxSiblingHeight) {
              double addHeight = Math.Min(avSpaceToDistribute, 
                maxPrefHeight - childData.PreferredSize.Height);
              childData.PreferredSize.Height += (int)addHeight;
              avSpaceToDistribute -= addHeight;
            }
            // Each available-height entry gets a share of the remainder in proportion to its
            // preferred height. The last one takes whatever is left, so truncation loss is not
            // dropped: with 34 remaining and heights 20 and 30, the first gets (int)(34*20/50) =
            // 13 and the last gets 21.
            if (child.ExpandToAvailableHeight) {
              if(rem_avSpaceToDistribute > 0 && 
                totalChildrenExpandedHeight > 0) {
                double addHeight = 0;
                if(expandableChildren == 1)
                  addHeight = rem_avSpaceToDistribute0;
                else
                  addHeight = (int)(rem_avSpaceToDistribute*
                    childData.PreferredSize.Height/totalChildrenExpandedHeight);
                childData.PreferredSize.Height += (int)addHeight;
                rem_avSpaceToDistribute0 -= addHeight;
              }
              expandableChildren--;
            }
          }
          // Full-width stretching takes priority over matching the widest sibling; the arrows
          // always take this branch.
          if (child.ExpandToAvailableWidth) { 
            if (childData.PreferredSize.Width < availableSize.Width -
              Margin.Width - frameWidth2) {
              childData.PreferredSize.Width = (int)(availableSize.Width -
                Margin.Width - frameWidth2);
            }
          } else if (child.ExpandToMaxSiblingWidth) { 
            if (childData.PreferredSize.Width < maxPrefWidth)
              childData.PreferredSize.Width = (int)maxPrefWidth;
          }
        }
      }
      // The back arrow and the windowed entries advance childPosition downward. The forward arrow
      // is pinned to the bottom and does not advance it. Entries outside the window receive no
      // geometry at all.
      for (int i=0; i<children.Count; i++)
      {
        ChildData childData = children[i];
        if(childData.Widget == this.Back && InternalShowNavigators) {
            if (childData.Widget.IsRealizable) {
              XrwCore child = childData.Widget.AsRealizable;
              GeometryManagerAccess.SetAssignedGeometry(child, childPosition, childData.PreferredSize);
            }
           childPosition.Y += childData.PreferredSize.Height+_vertSpacing;
        } else if(childData.Widget == this.Forth && InternalShowNavigators) {
          // Positions the arrow's bottom edge flush with the inner bottom edge, regardless of how
          // many entries are stacked above it.
          Point forthChildPosition = new Point(Margin.Left+frameWidth, 
            availableSize.Height-Margin.Bottom-frameWidth-childData.PreferredSize.Height);
            if (childData.Widget.IsRealizable) {
              XrwCore child = childData.Widget.AsRealizable;
              GeometryManagerAccess.SetAssignedGeometry(child, forthChildPosition, childData.PreferredSize);
            }
        } 
        else if(!(i-2 < _visibilityStartOffset || i-2 > _visibilityEndOffset) && InternalShowNavigators) {
            // Applies when the arrows were inserted, so i-2 recovers the entry index.
            if (childData.Widget.IsRealizable) {
              XrwCore child = childData.Widget.AsRealizable;
              GeometryManagerAccess.SetAssignedGeometry(child, childPosition, childData.PreferredSize);
            }
            childPosition.Y += childData.PreferredSize.Height+_vertSpacing;
        }
        else if(i >= _visibilityStartOffset && i <= _visibilityEndOffset && !InternalShowNavigators) {
            // Applies when the arrows were not inserted, so the list index is already the entry
            // index.
            if (childData.Widget.IsRealizable) {
              XrwCore child = childData.Widget.AsRealizable;
              GeometryManagerAccess.SetAssignedGeometry(child, childPosition, childData.PreferredSize);
            }
            childPosition.Y += childData.PreferredSize.Height+_vertSpacing;
        }
      }
      // The width grows to fit the widest entry, but the height always equals the available
      // height, because overflow is handled by scrolling rather than by growing the menu.
      _assignedSize.Width = (int)Math.Max(availableSize.Width,
        maxPrefWidth + Margin.Width + frameWidth2);
      _assignedSize.Height = availableSize.Height;
    }

    /// <summary>
    /// Sums the minimum heights of all entries, not just the windowed ones. Arrows are excluded,
    /// and non-positive dimensions are skipped.
    /// </summary>
    public override System.Drawing.Size MinimumSize() {
      double frameWidth = _borderStyle.Width+AttributeStore.FrameWidth;
      double frameWidth2 = frameWidth + frameWidth;
      Size preferredSize = new Size(0, 0);
      for (int i=2; i<_children.Count; i++)
      {
        var child = _children[i].Unwrap();
        if (child != null && child.IsRealizable) {
          XrwCore childObj = child.AsRealizable;
          Size size = childObj.MinimumSize();

          if ((int)size.Width > 0) {
            preferredSize.Width = Math.Max(preferredSize.Width, size.Width);
          }

          if ((int)size.Height > 0) {
            preferredSize.Height += size.Height;
          }

          // Adds spacing before every entry after the first: three entries of 18 with a spacing of
          // 2 give 58.
          if(i > 2) {
            preferredSize.Height += _vertSpacing;
          }
        }
      }
      // A fixed size replaces the computed value only when it is larger than the content plus the
      // margin and frame.
      if(_fixedSize.Width > 0 && _fixedSize.Width > 
        preferredSize.Width+Margin.Width+frameWidth2)
        preferredSize.Width = _fixedSize.Width;
      else
        preferredSize.Width += Margin.Width+frameWidth2;
      if(_fixedSize.Height > 0 && _fixedSize.Height >
        preferredSize.Height+Margin.Height+frameWidth2)
        preferredSize.Height = _fixedSize.Height;
      else
        preferredSize.Height += Margin.Height+frameWidth2;
      return preferredSize;
    }

    /// <summary>
    /// availableSize is ignored. The sentinel of (-1, -1) lets any positive child size become the
    /// maximum.
    /// </summary>
    public override System.Drawing.Size PreferredSize(Size availableSize) {
      var maxChildPreferredSize = new Size(-1, -1);
      return PreferredSize(ref maxChildPreferredSize);
    }

    /// <summary>
    /// Returns the unscrolled height of all entries stacked, and reports the largest single entry
    /// size through the ref argument.
    /// </summary>
    public Size PreferredSize(ref Size maxChildPreferredSize) {
      double frameWidth = _borderStyle.Width+AttributeStore.FrameWidth;
      double frameWidth2 = frameWidth + frameWidth;
      Size preferredSize = new Size(0, 0);
      for (int i=2; i<_children.Count; i++)
      {
        var child = _children[i].Unwrap();
        if (child != null && child.IsRealizable) {
          XrwCore childObj = child.AsRealizable;
          Size size = childObj.PreferredSize(SizeExtension.NanSize());
          if ((int)size.Width > 0) {
            preferredSize.Width = Math.Max(preferredSize.Width, size.Width);
          }

          if ((int)size.Height > 0) {
            preferredSize.Height += size.Height;
          }

          if(i > 2) {
            preferredSize.Height += _vertSpacing;
          }

          if ((int)size.Width > 0) {
            maxChildPreferredSize.Width = Math.Max(maxChildPreferredSize.Width, size.Width);
          }

          if ((int)size.Height > 0) {
            maxChildPreferredSize.Height = Math.Max(maxChildPreferredSize.Height, size.Height);
          }
        }
      }
      preferredSize.Width += Margin.Width+frameWidth2;
      preferredSize.Height += Margin.Height+frameWidth2;
      // The result is raised to the minimum size. A positive fixed size then wins, unless it is
      // below the minimum, in which case the minimum is used.
      Size minimumSize = MinimumSize();
      preferredSize.Width = Math.Max(preferredSize.Width, minimumSize.Width);
      preferredSize.Height = Math.Max(preferredSize.Height, minimumSize.Height);
      if(_fixedSize.Width > 0 && _fixedSize.Width >= minimumSize.Width)
        preferredSize.Width = _fixedSize.Width;
      else if(_fixedSize.Width > 0)
        preferredSize.Width = minimumSize.Width;
      if(_fixedSize.Height > 0 && _fixedSize.Height >= minimumSize.Height)
        preferredSize.Height = _fixedSize.Height;
      else if(_fixedSize.Height > 0)
        preferredSize.Height = minimumSize.Height;
      return preferredSize;
    }

    /// <summary>
    /// Brings the realized state in line with the last layout: hidden arrows and entries outside
    /// the window are unrealized, and everything else is realized only if Visible. Focus is cleared
    /// for each child.
    /// </summary>
    public override void Realize() {
      if (!_realized)
        base.Realize();
      for (int i=0; i<_children.Count; i++)
      {
        XrwSme sme = _children[i].Unwrap() as XrwSme;
        if (sme != null) {
          if(i < 2 && !InternalShowNavigators) { 
            sme.Unrealize();
            sme.Focused = false;
          } else if(i > 1 && (i-2 < _visibilityStartOffset ||
            i-2 > _visibilityEndOffset)) {
            sme.Unrealize();
            sme.Focused = false;
          }else {
            if(sme.Visibility == Visibility.Visible) {
              sme.Realize();
              sme.Focused = false;
            }
          }
          // Back is enabled only when the window is scrolled down, which is the same test
          // HandleBackButtonRelease uses.
          if(i == 0) {
            if(_visibilityStartOffset > 0)
              Back.Sensitive = true;
            else Back.Sensitive = false;
          }
          // Forth is enabled only while entries remain below the window; end < Count-3 is
          // equivalent to the handler's test end+2 < Count-1.
          if(i == 1) {
            if(_visibilityEndOffset < _children.Count-3)
              Forth.Sensitive = true;
            else Forth.Sensitive = false;
          }
        }
      }
    }

    /// <summary>
    /// Subtracts the arrow offset: any base index below 2, including the arrows themselves, is
    /// reported as -1.
    /// </summary>
    internal int IndexOfWithoutNavigarors(XrwCore child) { 
      var idx = base.IndexOf(child) - 2;
      return idx < 0 ? -1 : idx;
    }

    /// <summary>
    /// Slides the window down by one entry, then recomputes the layout, realizes and redraws.
    /// Layout must come first, because Realize reads the navigator state that it sets.
    /// </summary>
    void HandleForthButtonRelease(XrwRectObj source,
      XrwButtonEvent e) {
      // end+2 is the child index of the last windowed entry. For example, with 17 children,
      // scrolling stops once the end offset reaches 14.
      if (_visibilityEndOffset + 2 < _children.Count - 1) {
        _visibilityStartOffset ++;
        _visibilityEndOffset ++;
        if(_visibilityStartOffset >= 0) {
          CalculateChildLayout(this._assignedPosition, _assignedSize.ToSize());
          Realize();
          InvokeRedraw(AsXrwICompositeChildWrapper);
        }
        // Focus is restored on the arrow that was pressed after Realize has cleared all focus.
        XrwSme sme = source as XrwSme;
        if (sme != null)
          sme.Focused = true;
      }
    }

    /// <summary>
    /// Slides the window up by one entry, with the same layout, realize and redraw sequence as the
    /// forward handler.
    /// </summary>
    void HandleBackButtonRelease(XrwRectObj source,
      XrwButtonEvent e) {
      // At offset 0 the window is already at the first entry, so the release does nothing.
      if (_visibilityStartOffset > 0) {
        _visibilityStartOffset--;
        _visibilityEndOffset--;
        if(_visibilityStartOffset + 2 < _children.Count) {
          CalculateChildLayout(_assignedPosition,_assignedSize.ToSize());
          Realize();
          InvokeRedraw(AsXrwICompositeChildWrapper);
        }
        XrwSme sme = source as XrwSme;
        if (sme != null)
          sme.Focused = true;
      }
    }
  }
}

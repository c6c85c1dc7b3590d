/*
 * Provides a vertical menu whose items can be paged through a visibility window, using an up-arrow
 * and a down-arrow navigator item. The navigators always occupy child indexes 0 and 1, so
 * Children, the item count, IndexOfWithoutNavigarors and every loop shift indexes by 2. An owner
 * sets VisibilityStartOffset and VisibilityEndOffset and then calls CalculateChildLayout, which
 * decides whether the navigators show. After that, Realize realizes only the items in the window
 * and sets each navigator's sensitivity. Navigator releases shift the window by one item and
 * repeat layout, realization and redraw.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using X11;


namespace Xrw
{
	public class XrwSpinMenu : XrwSimpleMenu
	{
		/// <summary>
		/// Must run before any items are added so the navigators land at indexes 0 and 1. It also
		/// sets zero item spacing, a 1-pixel border and no frame.
		/// </summary>
		public void InitializeScrollableMenuResources ()
		{
			_vertSpacing = 0;
			_borderWidth = 1;
			_frameType = TFrameTypeExt.None;
			
			XrwSme	backNavigator = XrwSme.NewSmeGadget (this, TextToArrowString.Up, null, false, null, false);
			backNavigator.ButtonRelease += new ButtonReleaseDelegate (HandleBackButtonRelease);
			backNavigator.HorzTextAlign = 0.5f;
			backNavigator.VertTextAlign = 0.5f;
			backNavigator.ExpandToAvailableWidth = true;
			_children.Add (backNavigator);
			
			XrwSme	forthNavigator = XrwSme.NewSmeGadget (this, TextToArrowString.Down, null, false, null, false);
			forthNavigator.ButtonRelease += new ButtonReleaseDelegate (HandleForthButtonRelease);
			forthNavigator.HorzTextAlign = 0.5f;
			forthNavigator.VertTextAlign = 0.5f;
			forthNavigator.ExpandToAvailableWidth = true;
			_children.Add (forthNavigator);
		}

		public static XrwSpinMenu NewSpinMenu (XrwApplicationShell parent, ref X11.TPoint assignedPosition, ref X11.TSize assignedSize)
		{
			XrwSpinMenu		smw = new XrwSpinMenu (parent, ref assignedPosition, ref assignedSize);
			return smw;
		}

		public override void Dispose ()
		{
			if (XrwApplicationSettings.VERBOSE_OUTPUT_TO_CONSOLE) System.Console.WriteLine ("VERBOSE: XrwSpinMenu::Dispose ()");
			DisposeByParent (true);
			System.GC.SuppressFinalize (this);
		}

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
		/// Counts all children minus the two navigators.
		/// </summary>
		internal int ChildCountWithoutNavigarors {
			get {
				return _children.Count - 2;
			}
		}
		/// <summary>
		/// Returns null when the child does not exist or is not an XrwSme.
		/// </summary>
		public XrwSme Back {
			get {
				return (_children.Count <= 0) ?  null : _children[0] as XrwSme;
			}
		}
		public XrwSme Forth {
			get {
				return (_children.Count <= 1) ? null : _children[1] as XrwSme;
			}
		}
		public bool ShowNavigators {
			get {
				return _showNavigators;
			}
		}
		/// <summary>
		/// The window holds inclusive item indexes, with navigators excluded, that are laid out and
		/// realized. XrwComboBox sets it before layout, and the navigators shift it by one.
		/// </summary>
		internal int VisibilityStartOffset {
			get {
				return _visibilityStartOffset;
			}
			set {
				_visibilityStartOffset = value;
			}
		}
		internal int VisibilityEndOffset {
			get {
				return _visibilityEndOffset;
			}
			set {
				_visibilityEndOffset = value;
			}
		}
		/// <summary>
		/// Builds a new list of items only, so index 0 is the first item.
		/// </summary>
		public override ReadOnlyCollection<XrwCore> Children {
			get {
				List<XrwCore>	filteredChildren = new List<XrwCore> ();
				for (int i = 2;  i < _children.Count;  i++) {
					filteredChildren.Add (_children [i]);
				}
				return filteredChildren.AsReadOnly ();
			}
		}
		/// <summary>
		/// Every item's preferred size feeds the maximum width, the maximum height and the average
		/// height, but only items in the window add to the stacked height and the expand totals.
		/// Navigators are shown if the window overflows availableSize minus the frame, does not
		/// start at 0, ends before the last item (Count-3), or _forceNavigators is set. Each
		/// navigator is as tall as the average item: heights 18, 20 and 22 give 20.
		/// </summary>
		public override void CalculateChildLayout (X11.TPoint assignedPosition, X11.TSize availableSize)
		{
			X11.TPoint	offset = new X11.TPoint (_borderWidth + _frameWidth, _borderWidth + _frameWidth);
			List<ChildData>	renewChildren = new List<ChildData> ();
			int				numChildrenMaximizingHeight = 0;
			int				numChildrenExpandingToAvailableHeight = 0;
			int				height = 0;
			int				averageChildHeight = 0;
			int				maxChildHeight = 0;
			int				maxChildExpandToMaxHeight = 0;
			int				addedHeightOfAvailableHeightChildren = 0;
			int				addedOverMinimumHeightOfAvailableHeightChildren = 0;
			int				maxChildWidth = 0;
			for (int i = 2;  i < _children.Count;  i++) {
				X11.TSize		childPreferrredSize = _children [i].PreferredSize ();
				renewChildren.Add (new ChildData (_children [i], childPreferrredSize));
				if (maxChildWidth < childPreferrredSize.Width) {
					maxChildWidth = childPreferrredSize.Width;
				}
				averageChildHeight += childPreferrredSize.Height;
				if (maxChildHeight < childPreferrredSize.Height) {
					maxChildHeight = childPreferrredSize.Height;
				}
				if (i - 2 < _visibilityStartOffset  ||  i - 2 > _visibilityEndOffset) {
					continue;
				}
				if (_children [i].ExpandToMaxSiblingHeight) {
					numChildrenMaximizingHeight++;
					maxChildExpandToMaxHeight += childPreferrredSize.Height;
				}
				if (_children [i].ExpandToAvailableHeight) {
					numChildrenExpandingToAvailableHeight++;
					addedHeightOfAvailableHeightChildren += childPreferrredSize.Height;
					addedOverMinimumHeightOfAvailableHeightChildren += (childPreferrredSize.Height - _children [i].MinimumSize ().Height);
				}
				
				height += childPreferrredSize.Height;
				
				if (i > _visibilityStartOffset) {
					height += _vertSpacing;
				}
			}
			
			averageChildHeight = (_children.Count <= 2) ? averageChildHeight : averageChildHeight / (_children.Count - 2);
			if (availableSize.Height - _frameWidth - _frameWidth < height  ||  _visibilityStartOffset > 0  ||  _visibilityEndOffset < _children.Count - 3  ||  _forceNavigators) {
				_showNavigators = true;
				X11.TSize	backNavigatorPreferredSize;
				backNavigatorPreferredSize = _children [0].PreferredSize ();
				backNavigatorPreferredSize.Height = averageChildHeight;
				renewChildren.Insert (0, new ChildData (_children [0], backNavigatorPreferredSize));
				height += backNavigatorPreferredSize.Height;
				height += _vertSpacing;

				backNavigatorPreferredSize = _children [1].PreferredSize ();
				backNavigatorPreferredSize.Height = averageChildHeight;
				renewChildren.Insert (1, new ChildData (_children [1], backNavigatorPreferredSize));
				height += backNavigatorPreferredSize.Height;
				height += _vertSpacing;
			} else {
				_showNavigators = false;
			}
			
			// Spare height exists only when the stack fits and some item expands. It goes first to
			// ExpandToMaxSiblingHeight items, each up to the tallest item, and the rest is shared
			// among ExpandToAvailableHeight items in proportion to their preferred height; a
			// single such item takes it all.
			int			adjustableHeight = ((availableSize.Height - _frameWidth - _frameWidth <= height  ||  (numChildrenExpandingToAvailableHeight <= 0  &&  maxChildExpandToMaxHeight <= 0)) ?  0 : (availableSize.Height - _frameWidth - _frameWidth - height));
			int			remainingHeight = Math.Min (adjustableHeight, maxChildHeight * numChildrenMaximizingHeight - maxChildExpandToMaxHeight);
			int			remainingAvailableHeight = adjustableHeight - remainingHeight;
			int			addedOverMinimumHeight = remainingAvailableHeight;
			for (int i = 0;  i < renewChildren.Count;  i++) {
				ChildData	childData = renewChildren [i];
				// renewChildren holds the navigators at 0 and 1 only when they are shown, hence
				// the i-2 mapping back to item indexes.
				if ((_showNavigators ? i - 2 : i) >= _visibilityStartOffset  &&  (_showNavigators ? i - 2 : i) <= _visibilityEndOffset) {
					if (childData.Widget.ExpandToMaxSiblingHeight) {
						int		d = Math.Min (remainingHeight, maxChildHeight - childData.PreferredSize.Height);
						childData.PreferredSize.Height += d;
						remainingHeight -= d;
					}
					if (childData.Widget.ExpandToAvailableHeight  &&  remainingAvailableHeight > 0) {
						if (remainingAvailableHeight > 0  &&  addedHeightOfAvailableHeightChildren > 0) {
							int		d = 0;
							d = ((numChildrenExpandingToAvailableHeight == 1) ? addedOverMinimumHeight : (remainingAvailableHeight * childData.PreferredSize.Height / addedHeightOfAvailableHeightChildren));
							childData.PreferredSize.Height += d;
							addedOverMinimumHeight -= d;
						}
						numChildrenExpandingToAvailableHeight--;
					}
				}
				// ExpandToAvailableWidth children, including both navigators, widen to the
				// available width less the border.
				if (childData.Widget.ExpandToAvailableWidth) {
					if (childData.PreferredSize.Width < availableSize.Width - 2 * _borderWidth) {
						childData.PreferredSize.Width = availableSize.Width - 2 * _borderWidth;
					}
				} else if (childData.Widget.ExpandToMaxSiblingWidth  &&  childData.PreferredSize.Width < maxChildWidth) {
					childData.PreferredSize.Width = maxChildWidth;
				}
			}
			
			// Back and the visible items stack from the top with spacing, while Forth is pinned to
			// the bottom edge. Items outside the window keep their previous geometry.
			for (int i = 0;  i < renewChildren.Count;  i++) {
				ChildData	childData = renewChildren [i];
				if (childData.Widget == Back  &&  _showNavigators) {
					GeometryManagerAccess.SetAssignedGeometry (childData.Widget, offset, childData.PreferredSize);
					offset.Y += childData.PreferredSize.Height + _vertSpacing;
				} else if (childData.Widget == Forth    &&  _showNavigators) {
					X11.TPoint	bottomOffset = new X11.TPoint (_borderWidth + _frameWidth, availableSize.Height - _borderWidth - _frameWidth - childData.PreferredSize.Height);
					GeometryManagerAccess.SetAssignedGeometry (childData.Widget, bottomOffset, childData.PreferredSize);
				} else if (i - 2 >= _visibilityStartOffset  &&  i - 2 <= _visibilityEndOffset  &&  _showNavigators) {
					GeometryManagerAccess.SetAssignedGeometry (childData.Widget, offset, childData.PreferredSize);
					offset.Y += childData.PreferredSize.Height + _vertSpacing;
				} else if (i >= _visibilityStartOffset  &&  i <= _visibilityEndOffset  &&  !_showNavigators) {
					GeometryManagerAccess.SetAssignedGeometry (childData.Widget, offset, childData.PreferredSize);
					offset.Y += childData.PreferredSize.Height + _vertSpacing;
				}
			}
			
			// Height is the available height; width is at least the widest item plus the border.
			_assignedSize.Width = Math.Max (availableSize.Width, maxChildWidth + 2 * _borderWidth);
			_assignedSize.Height = availableSize.Height;
		}

		/// <summary>
		/// Width is the widest item and height is the sum of item heights plus spacing between
		/// items; the navigators are not counted. A larger fixed size replaces either value, and
		/// border and frame are added in both cases.
		/// </summary>
		public override X11.TSize MinimumSize ()
		{
			X11.TSize	requiredSize = new X11.TSize (0, 0);
			for (int i = 2;  i < _children.Count;  i++) {
				X11.TSize		childMinimumSize = _children [i].MinimumSize ();
				if (childMinimumSize.Width > 0) {
					requiredSize.Width = Math.Max (requiredSize.Width, childMinimumSize.Width);
				}
				if (childMinimumSize.Height > 0) {
					requiredSize.Height += childMinimumSize.Height;
				}
				if (i > 2) {
					requiredSize.Height += _vertSpacing;
				}
			}
			
			if (_fixedSize.Width > 0  &&  _fixedSize.Width > requiredSize.Width) {
				requiredSize.Width = _fixedSize.Width + _borderWidth * 2 + _frameWidth * 2;
			} else {
				requiredSize.Width += _borderWidth * 2 + _frameWidth * 2;
			}
			if (_fixedSize.Height > 0  &&  _fixedSize.Height > requiredSize.Height) {
				requiredSize.Height = _fixedSize.Height + _borderWidth * 2 + _frameWidth * 2;
			} else {
				requiredSize.Height += _borderWidth * 2 + _frameWidth * 2;
			}
			
			return requiredSize;
		}

		public override X11.TSize PreferredSize ()
		{
			X11.TSize	d = new X11.TSize (-1, -1);
			return PreferredSize (ref d);
		}
		/// <summary>
		/// Accumulates preferred sizes as MinimumSize does, and also raises maxChildPreferredSize
		/// to the widest and tallest item; callers seed it with -1s. The result is never below
		/// MinimumSize. A positive fixed size wins if it is at least the minimum, and otherwise the
		/// minimum is used.
		/// </summary>
		public X11.TSize PreferredSize (ref X11.TSize maxChildPreferredSize)
		{
			X11.TSize	requiredSize = new X11.TSize (0, 0);
			for (int i = 2;  i < _children.Count;  i++) {
				X11.TSize		childPreferredSize = _children [i].PreferredSize ();
				if (childPreferredSize.Width > 0) {
					requiredSize.Width = Math.Max (requiredSize.Width, childPreferredSize.Width);
				}
				if (childPreferredSize.Height > 0) {
					requiredSize.Height += childPreferredSize.Height;
				}
				if (i > 2) {
					requiredSize.Height += _vertSpacing;
				}
				if (childPreferredSize.Width > 0) {
					maxChildPreferredSize.Width = Math.Max (maxChildPreferredSize.Width, childPreferredSize.Width);
				}
				if (childPreferredSize.Height > 0) {
					maxChildPreferredSize.Height = Math.Max (maxChildPreferredSize.Height, childPreferredSize.Height);
				}
			}
			
			requiredSize.Width += (_borderWidth * 2 + _frameWidth * 2);
			requiredSize.Height += (_borderWidth * 2 + _frameWidth * 2);
			
			X11.TSize	minSize = MinimumSize ();
			requiredSize.Width = Math.Max (requiredSize.Width, minSize.Width);
			requiredSize.Height = Math.Max (requiredSize.Height, minSize.Height);
			
			if (_fixedSize.Width > 0  &&  _fixedSize.Width >= minSize.Width) {
				requiredSize.Width = _fixedSize.Width;
			} else if (_fixedSize.Width > 0) {
				requiredSize.Width = minSize.Width;
			}
			if (_fixedSize.Height > 0  &&  _fixedSize.Height >= minSize.Height) {
				requiredSize.Height = _fixedSize.Height;
			} else if (_fixedSize.Height > 0) {
				requiredSize.Height = minSize.Height;
			}
			
			return requiredSize;
		}

		/// <summary>
		/// Attaches to the application shell and realizes the menu on the first call only. Each
		/// call then re-syncs all children: hidden navigators and items outside the window are
		/// unrealized, and every child's focus is cleared. Back is sensitive when the window starts
		/// after 0, and Forth when the window ends before the last item index, Count-3.
		/// </summary>
		public override void Realize ()
		{
			if (!_realized) {
				XrwApplicationShell	shell = _parent as XrwApplicationShell;
				if (shell != null) {
					if (!shell.HasChild (this)) {
						shell.AddChild (this);
					}
				} else {
					System.Console.WriteLine ("ERROR: XrwSpinMenu::HandleButtonPress () Can not investigate menu's application shell.");
				}
				base.Realize ();
			}
			for (int i = 0;  i < _children.Count;  i++) {
				XrwSme	menuItem = _children [i] as XrwSme;
				if (menuItem != null) {
					if (i < 2  &&  !_showNavigators) {
						menuItem.Unrealize ();
						menuItem.Focused = false;
					} else {
						if (i > 1) {
							if (i - 2 < _visibilityStartOffset  ||  i - 2 > _visibilityEndOffset) {
								menuItem.Unrealize ();
								menuItem.Focused = false;
								continue;
							}
						}
						menuItem.Realize ();
						menuItem.Focused = false;
					}
					
					if (i == 0) {
						if (_visibilityStartOffset > 0) {
							Back.Sensitive = true;
						} else {
							Back.Sensitive = false;
						}
					}
					if (i == 1) {
						if (_visibilityEndOffset < _children.Count - 3) {
							Forth.Sensitive = true;
						} else {
							Forth.Sensitive = false;
						}
					}
				}
			}
		}
		
		internal int IndexOfWithoutNavigarors (XrwCore child)
		{
			// Any base index below 2, such as a navigator, becomes -1.
			int	index = base.IndexOf (child) - 2;
			return (index >= 0) ? index : -1;
		}

		/// <summary>
		/// Scrolls down one item when an item follows the window end (end+2 &lt; Count-1 means end
		/// &lt; Count-3). It relays out within the current geometry, realizes and redraws, then
		/// refocuses the navigator, because Realize clears focus.
		/// </summary>
		private void HandleForthButtonRelease (XrwRectObj source, XrwButtonEvent e)
		{
			if (_visibilityEndOffset + 2 < _children.Count - 1) {
				_visibilityStartOffset += 1;
				_visibilityEndOffset += 1;
				if (_visibilityStartOffset >= 0) {
					CalculateChildLayout (_assignedPosition, _assignedSize);
					this.Realize ();
					this.InvokeRedraw ();
				}
				XrwSme	forthNavigator = source as XrwSme;
				if (forthNavigator != null) {
					forthNavigator.Focused = true;
				}
			}
		}
		/// <summary>
		/// Scrolls up one item when the window does not start at the first item, following the same
		/// relayout, realize, redraw and refocus order as HandleForthButtonRelease.
		/// </summary>
		private void HandleBackButtonRelease (XrwRectObj source, XrwButtonEvent e)
		{
			if (_visibilityStartOffset > 0) {
				_visibilityStartOffset -= 1;
				_visibilityEndOffset -= 1;
				if (_visibilityStartOffset + 2 < _children.Count) {
					CalculateChildLayout (_assignedPosition, _assignedSize);
					this.Realize ();
					this.InvokeRedraw ();
				}
				XrwSme	backNavigator = source as XrwSme;
				if (backNavigator != null) {
					backNavigator.Focused = true;
				}
			}
		}
	}
}

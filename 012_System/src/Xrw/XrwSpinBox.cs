using System;
using System.Collections.Generic;
using System.Windows;
using System.Diagnostics;
using System.Windows.Controls;
using X11;

namespace Xrw
{
	public class XrwSpinBox : XrwBox
	{
		#region  Create Methods.
		// X11::X11WidgetFactory.
		public static XrwSpinBox NewHSpinBoxWidget(XrwCore parent) {
			Point pos = new Point(0, 0);
			Size size = new Size(-1, -1);
			XrwSpinBox spinBox = new XrwSpinBox(parent, true, ref pos, ref size);
			spinBox.Back.ExpandToMaxSiblingHeight = true;
			spinBox.Forth.ExpandToMaxSiblingHeight = true;
			return spinBox;
		}
		// X11::X11WidgetFactory.
		public static XrwSpinBox NewVSpinBoxWidget(XrwCore parent) {
			Point pos = new Point(0, 0);
			Size size = new Size(-1, -1);
			XrwSpinBox spinBox = new XrwSpinBox(parent, true, ref pos, ref size);
			spinBox._orientation = TOrientation.OrientVertical;
			spinBox.Back.ExpandToMaxSiblingWidth = true;
			spinBox.Forth.ExpandToMaxSiblingWidth = true;
			return spinBox;
		}
		// X11::X11WidgetFactory.
		public static XrwSpinBox NewHSpinBoxGadget(XrwCore parent) {
			Point pos = new Point(0, 0);
			Size size = new Size(-1, -1);
			XrwSpinBox spinBox = new XrwSpinBox(parent, false, ref pos, ref size);
			spinBox.Back.ExpandToMaxSiblingHeight = true;
			spinBox.Forth.ExpandToMaxSiblingHeight = true;
			return spinBox;
		}
		// X11::X11WidgetFactory.
		public static XrwSpinBox NewVSpinBoxGadget(XrwCore parent) {
			Point pos = new Point(0, 0);
			Size size = new Size(-1, -1);
			XrwSpinBox spinBox = new XrwSpinBox(parent, false, ref pos, ref size);
			spinBox._orientation = TOrientation.OrientVertical;
			spinBox.Back.ExpandToMaxSiblingWidth = true;
			spinBox.Forth.ExpandToMaxSiblingWidth = true;
			return spinBox;
		}
		#endregion  Create Methods.
		
		#region  Default Handlers.
		// X11::XrwSpinBox.
		private void HandleForthButtonClickedDefault(XrwRectObj source) {
			// Slots 0 and 1 hold the Back and Forth buttons, so with navigators shown the last
			// reachable offset is Count - 3; without them it is Count - 1. Example: 2 buttons plus
			// 5 items gives a cap of 2 with navigators shown and 4 without. At the cap the offset
			// is only clamped and no relayout or redraw happens.
			if (_preferredSpinOffset >= (InternalShowNavigators ? _children.Count - 3 : _children.Count - 1)) {
				_preferredSpinOffset = (InternalShowNavigators ? _children.Count - 3 : _children.Count - 1);
				return;
			}
			// The offset counts items, not list slots. The layout adds 2 to it when navigators are
			// shown, and it also caps the offset to what fits, so a larger value may give no
			// visible change.
			_preferredSpinOffset++;
			// The layout must be recomputed before the redraw, because the redraw only paints
			// children whose geometry and realized state the layout has just set.
			CalculateChildLayout(_assignedPosition, _assignedSize.ToSize());
			X11PaintEventArgs paintEventArgs = new X11PaintEventArgs(new X11Graphics(_surface, _gc), ClipArea());
			Redraw(paintEventArgs, AsXrwICompositeChildWrapper);
		}
		// X11::XrwSpinBox.
		private void HandleBackButtonClickedDefault(XrwRectObj source) {
			// Clamps an offset that has gone below zero and leaves the layout untouched, so
			// pressing Back at the start does nothing.
			if (_preferredSpinOffset <= 0) {
				_preferredSpinOffset = 0;
				return;
			}
			_preferredSpinOffset--;
			CalculateChildLayout(_assignedPosition, _assignedSize.ToSize());
			X11PaintEventArgs paintEventArgs = new X11PaintEventArgs(new X11Graphics(_surface, _gc), ClipArea());
			Redraw(paintEventArgs, AsXrwICompositeChildWrapper);
		}
		#endregion  Default Handlers.
		
		#region  A: X11::XrwSpinBox - Object Accessors.
		// X11::XrwSpinBox.
		public XrwCommand Back { get { return _children.Count > 0 ? _children[0] as XrwCommand : null; } }
		
		// X11::XrwSpinBox.
		public XrwCommand Forth { get { return _children.Count > 1 ? _children[1] as XrwCommand : null; } }
		
		// X11::XrwSpinBox.
		public bool ForceNavigators { get { return _forceNavigators; } set { _forceNavigators = value; } }
		
		// X11::XrwSpinBox.
		public int PreferredSpinOffset { get { return _preferredSpinOffset; } }
		
		// X11::XrwSpinBox.
		public bool ShowNavigators { get { return InternalShowNavigators; } }
		
		// This property is only used for reasons of easier implementation etc.
		// X11::XrwSpinBox.
		private bool InternalShowBack { get {
				// Reading visibility needs the button to exist, so an unset Back is logged and
				// thrown here rather than later during layout.
				if (Back == null) {
					SimpleLog.LogLine(TraceEventType.Error, String.Format("{0}::{1}.get undefined if Back button widget isn't initialized.", GetType().Name, "InternalShowNavigators"));
					throw new NullReferenceException("Back button widget isn't initialized.");
				}
				return Back.Visibility == Visibility.Visible ? true : false;
			} set {
				if (Back == null) {
					SimpleLog.LogLine(TraceEventType.Error, String.Format("{0}::{1}.set undefined if Back button widget isn't initialized.", GetType().Name, "InternalShowNavigators"));
					throw new NullReferenceException("Back button widget isn't initialized.");
				}
				Back.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
			}
		}
		// This property is only used for reasons of easier implementation etc.
		// X11::XrwSpinBox.
		private bool InternalShowForth { get {
				if (Forth == null) {
					SimpleLog.LogLine(TraceEventType.Error, String.Format("{0}::{1}.get undefined if Forth button widget isn't initialized.", GetType().Name, "InternalShowNavigators"));
					throw new NullReferenceException("Forth button widget isn't initialized.");
				}
				return Forth.Visibility == Visibility.Visible ? true : false;
			} set {
				if (Forth == null) {
					SimpleLog.LogLine(TraceEventType.Error, String.Format("{0}::{1}.set undefined if Forth button widget isn't initialized.", GetType().Name, "InternalShowNavigators"));
					throw new NullReferenceException("Forth button widget isn't initialized.");
				}
				Forth.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
			}
		}
		// X11::XrwSpinBox.
		private bool InternalShowNavigators {
			get {
				// Both buttons must be Visible for navigators to count as shown. Hiding one of
				// them by hand makes the layout treat navigators as absent.
				return InternalShowBack && InternalShowForth;
			} set {
				// Unlike the single-button properties, this setter does no null check, so calling
				// it before both buttons exist throws from the Visibility access.
				Back.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
				Forth.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
			}
		}
		// X11::XrwSpinBox.
		public override ReadonlyCompositeChildWrapperCollection Children {
			get {
				// Slots 0 and 1 are skipped, so callers only ever see the items and never the
				// navigation buttons.
				List<XrwICompositeChildWrapper> children = new List<XrwICompositeChildWrapper>();
				for (int index = 2; index < _children.Count; index++)
					children.Add(_children[index]);
				return new ReadonlyCompositeChildWrapperCollection(children);
			}
		}
		#endregion  A: X11::XrwSpinBox - Object Accessors.
		
		#region  B: X11::XrwSpinBox - Geometry Management.
		// X11::XrwSpinBox.
		public override void CalculateChildLayout(Point assignedPosition, Size availableSize) {
			if (_orientation == TOrientation.OrientHorizontal)
				CalculateChildLayoutHSpinBox(assignedPosition, availableSize);
			else
				CalculateChildLayoutVSpinBox(assignedPosition, availableSize);
		}
		// X11::XrwSpinBox.
		public override Size MinimumSize() {
			if (_orientation == TOrientation.OrientHorizontal)
				return MinimumSizeHSpinBox();
			else
				return MinimumSizeVSpinBox();
		}
		// X11::XrwSpinBox.
		public override Size PreferredSize(Size availableSize) {
			if (_orientation == TOrientation.OrientHorizontal)
				return PreferredSizeHSpinBox();
			else
				return PreferredSizeVSpinBox();
		}
		#endregion  B: X11::XrwSpinBox - Geometry Management.

		#region  Protected Methods.
		// X11::XrwSpinBox.
		public override void Realize() {
			// Realizing twice is skipped, which keeps child windows from being created a second
			// time.
			if (_realized)
				return;
			base.Realize();
			
			// The navigators are realized only when currently shown. Redraw realizes or unrealizes
			// them later as the layout changes.
			if (Back != null && InternalShowNavigators)
				Back.Realize();
			if (Forth != null && InternalShowNavigators)
				Forth.Realize();
			
			for (int index = 2; index < _children.Count; index++) {
				XrwICompositeChild child = _children[index].Unwrap();
				if (child != null && child.IsRealizable) {
					XrwCore core = child.AsRealizable;
					// Collapsed or hidden items stay unrealized. Layout realizes them later, once
					// they are Visible and fall inside the visible range.
					if (core != null && core.Visibility == Visibility.Visible)
						core.Realize();
				}
			}
		}
		// X11::XrwSpinBox.
		public override void AddChild(XrwICompositeChildWrapper childWrapper) {
			if (childWrapper == null)
				return;
			
			// Appending keeps the buttons at slots 0 and 1, provided they were the first two
			// children added, as the factory methods assume.
			_children.Add(childWrapper);
			// Because the first two children (who are our navigation real time widgets) should not leave the parents
			// change domain assignment to null, so the last two children should link to the parent (XrwRectObj)widget.
			XrwCore firstChild = _children[0].Unwrap() as XrwCore;
			if (firstChild != null)
				firstChild.Parent = this;
			
			OnChildAdded(childWrapper);
		}
		// X11::XrwSpinBox.
		public override bool HasChild(XrwICompositeChildWrapper childWrapper) {
			// The navigation buttons are reported as not being children, so callers cannot find
			// them or act on them through this interface.
			if (childWrapper == Back)
				return false;
			else if (childWrapper == Forth)
				return false;
			return _children.Contains(childWrapper);
		}
		// X11::XrwSpinBox.
		public override void InsertChild(int index, XrwICompositeChildWrapper childWrapper) {
			if (childWrapper == null)
				return;
			// The index is relative to the visible items. A negative index appends. Anything else
			// is shifted past the two button slots, and an out-of-range value is clamped to the
			// end. Example: index 0 with 3 entries inserts at slot 2.
			if (index < 0)
				index = _children.Count;
			else
				index += 2;
			if (index > _children.Count)
				index = _children.Count;
			
			_children.Insert(index, childWrapper);
			// Because the first two children (who are our navigation real time widgets) should not leave the parents
			// change domain assignment to null, so the last two children should link to the parent (XrwRectObj)widget.
			XrwCore firstChild = _children[0].Unwrap() as XrwCore;
			if (firstChild != null)
				firstChild.Parent = this;
			
			OnChildAdded(childWrapper);
		}
		// X11::XrwSpinBox.
		public override void RemoveChild(XrwICompositeChildWrapper childWrapper) {
			if (childWrapper == null)
				return;
			
			// Children 'back' and 'forth' should not be removed.
			if (childWrapper == Back) {
				SimpleLog.LogLine(TraceEventType.Error, String.Format("{0}::{1} (); Parameter \'child\' must not be Back button!", GetType().Name, "RemoveChild")); 
				return;
			} else if (childWrapper == Forth) {
				SimpleLog.LogLine(TraceEventType.Error, String.Format("{0}::{1} (); Parameter \'child\' must not be Forth button!", GetType().Name, "RemoveChild")); 
				return;
			}
			// A wrapper that is not present is ignored by List.Remove, but slot 0 is then still
			// reparented below.
			_children.Remove(childWrapper);
			// Because the first two children (who are our navigation real time widgets) can leave the parents change
			// domain assignment to null, but we should take care of our new first child, who doesn't have implicit parent
			// (XrwRectObj)widget anymore.
			XrwCore firstChild = _children[0].Unwrap() as XrwCore;
			if (firstChild != null)
				firstChild.Parent = this;
			
			OnChildRemoved(childWrapper);
		}
		// X11::XrwSpinBox.
		protected override void Redraw(X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper) {
			// Nothing is drawn before a surface exists.
			if (!_realized)
				return;
			
			base.Redraw(paintEventArgs, wrapper);
			
			// Paint the navigation buttons.
			if (Back != null && InternalShowNavigators) {
				if (!Back.IsRealized)
					Back.Realize();
				Back.InvokeRedraw(Back.AsXrwICompositeChildWrapper);
			} else if (Back != null && Back.IsRealized)
				Back.Unrealize();
			if (Forth != null && InternalShowNavigators) {
				if (!Forth.IsRealized)
					Forth.Realize();
				Forth.InvokeRedraw(Forth.AsXrwICompositeChildWrapper);
			} else if (Forth != null && Forth.IsRealized)
				Forth.Unrealize();
			
			for (int index = 2; index < _children.Count; index++) {
				XrwICompositeChildWrapper childWrapper = _children[index];
				if (childWrapper != null) {
					XrwICompositeChild child = childWrapper.Unwrap();
					if (child != null && child.IsRealizable) {
						XrwCore core = child.AsRealizable;
						// Children with their own X window repaint through their own expose
						// events. Only windowless gadgets are painted here, onto this box's
						// surface.
						if (core != null && !core.HasOwnWindow)
							core.InvokeRedraw(childWrapper);
					}
				}
			}
		}
		#endregion  Protected Methods.
		#region  Private Methods.
		// X11::XrwSpinBox.
		private void CalculateChildLayoutHSpinBox(Point assignedPosition, Size availableSize) {
			// Sum of the width of the border and the width of the shadow drawn around the component itself.
			// (To be cautious, add extra shadow width!).
			double borderWidth = _borderStyle.Width + AttributeStore.FrameWidth;
			// Assigned position in window (== 'position) of this composite plus spacing from parent plus border width etc.
			Point position = new Point((assignedPosition.X + Margin.Left) + borderWidth,
				(assignedPosition.Y + Margin.Top) + borderWidth);
			
			// Items start in this list at index 0. The buttons are inserted at 0 and 1 only when
			// they are shown, so every later index check depends on InternalShowNavigators.
			List<ChildData> children = new List<ChildData>();
			int anyExpandToMaxSiblingWidth = 0;
			int anyExpandToAvailableWidth = 0;
			// The width we need to calculate the geometry layout.
			double totalWidth = 0.0;
			double maxChildWidth = 0.0;
			double maxChildHeight = 0.0;
			// If a child widget needs more lay out width than we have, it is flexible, used to read the minimum widths.
			double flexibleChildWidth = 0.0;
			// If a child widget needs more lay out width than we have, it is flexible, used to read the minimum widths.
			double flexibleMinimumChildWidth = 0.0;
			// The assigned width equals the difference of the preferred and the minimum width.
			double assignableWidth = 0.0;
			// I can't imagine that anybody uses this user interface component for anything other than horizontal scrolling,
			// but anyway...
			for (int index = 2; index < _children.Count; index++) {
				XrwICompositeChild child = _children[index].Unwrap();
				if (child != null && child.IsRealizable) {
					XrwCore core = child.AsRealizable;
					// A NaN-sized request means the child reports its size without any constraint.
					Size preferredSize = core.PreferredSize(SizeExtension.NanSize());
					children.Add(new ChildData(child, preferredSize));
					if (core.ExpandToMaxSiblingWidth) {
						anyExpandToMaxSiblingWidth++;
						flexibleChildWidth += preferredSize.Width;
					}
					if (core.ExpandToAvailableWidth) {
						Size minimumSize = core.MinimumSize();
						anyExpandToAvailableWidth++;
						flexibleMinimumChildWidth += preferredSize.Width;
						assignableWidth += preferredSize.Width - minimumSize.Width;
					}
					totalWidth += preferredSize.Width;
					// Add extra spacing if not first item in row.
					if (index > 0)
						totalWidth += _horzSpacing;
					// The maximum prefered size is used for all children.
					if (maxChildWidth < preferredSize.Width)
						maxChildWidth = preferredSize.Width;
					if (maxChildHeight < preferredSize.Height)
						maxChildHeight = preferredSize.Height;
				}
			}
			// Check whether to show the navigation buttons.
			if (availableSize.Width - AttributeStore.FrameWidth - AttributeStore.FrameWidth < totalWidth || _forceNavigators) {
				InternalShowNavigators = true;
				XrwICompositeChild child = _children[0].Unwrap();
				if (child != null && child.IsRealizable) {
					XrwCore core = child.AsRealizable;
					Size preferredSize = core.PreferredSize(SizeExtension.NanSize());
					// Insert at 0 and then at 1 keeps the order Back, Forth ahead of the items.
					children.Insert(0, new ChildData(child, preferredSize));
				}
				child = _children[1].Unwrap();
				if (child != null && child.IsRealizable) {
					XrwCore core = child.AsRealizable;
					Size preferredSize = core.PreferredSize(SizeExtension.NanSize());
					children.Insert(1, new ChildData(child, preferredSize));
				}
				totalWidth += _horzSpacing * 2;
			} else {
				InternalShowNavigators = false;
			}
			
			// Excess space exists only when the row fits inside the frame and some child can grow.
			// Example: width 300, frame 2, total 200 gives 300 - 200 - 4 = 96.
			double excessWidth = availableSize.Width - AttributeStore.FrameWidth - AttributeStore.FrameWidth > totalWidth
				&& (anyExpandToAvailableWidth > 0 || flexibleChildWidth > 0.0) ?
					availableSize.Width - totalWidth - AttributeStore.FrameWidth - AttributeStore.FrameWidth : 0.0;
			// Calculate the width according to expand to max sibling width, but don't expand it too wide.
			double excessForExpandToMaxSiblingWidth = Math.Min(excessWidth, maxChildWidth *
				anyExpandToMaxSiblingWidth - flexibleChildWidth);
			// That's what we shouldn't use for non lateral expanded children.
			double assignableWidthForNonLateralWidget = excessWidth - excessForExpandToMaxSiblingWidth;
			
			// The rest of excessWidth (not used for expanding for max sibling width) can be divided onto the
			// expand to available width widgets (if available).
			double unassignedWidth = assignableWidthForNonLateralWidget;
			// If there is no horizontal expanded child found, we have to align our total childem width.
			if (anyExpandToAvailableWidth == 0 && assignableWidthForNonLateralWidget > 0)
				position.X = position.X + (int)((double)assignableWidthForNonLateralWidget * _childAlign);
			
			// Give children their preferred sizes as defined above.
			for (int index = 0; index < children.Count; index++) {
				ChildData childData = children[index];
				if (childData.Widget.IsRealizable) {
					XrwCore core = childData.Widget.AsRealizable;
					if (core.ExpandToMaxSiblingWidth) {
						// Each child grows toward the widest, but never by more than what is left
						// of the shared budget.
						double assignableWidthPerChild = Math.Min(excessForExpandToMaxSiblingWidth,
							maxChildWidth - childData.PreferredSize.Width);
						childData.PreferredSize.Width += assignableWidthPerChild;
						excessForExpandToMaxSiblingWidth -= assignableWidthPerChild;
					}
					if (core.ExpandToMaxSiblingHeight)
						childData.PreferredSize.Height = maxChildHeight;
					if (core.ExpandToAvailableWidth) {
						if (assignableWidthForNonLateralWidget > 0 && flexibleMinimumChildWidth > 0) {
							double assignableWidthPerChild = 0.0;
							// The last fill child, found by counting down
							// anyExpandToAvailableWidth, takes whatever is left. Truncating the
							// per-child shares would otherwise leave pixels unassigned. Example:
							// 100 px split 1:2 gives 33, then the remaining 67.
							if (anyExpandToAvailableWidth == 1)
								assignableWidthPerChild = unassignedWidth;
							else
								assignableWidthPerChild = (int)((double)assignableWidthForNonLateralWidget *
									(double)childData.PreferredSize.Width / flexibleMinimumChildWidth);
							childData.PreferredSize.Width += assignableWidthPerChild;
							unassignedWidth -= assignableWidthPerChild;
						}
						anyExpandToAvailableWidth--;
					}
					
					// Afterwards handle the degree of freedom to expand within the other dimension.
					if (core.ExpandToAvailableHeight || core.ExpandToMaxSiblingHeight) {
						if (childData.PreferredSize.Height < availableSize.Height - AttributeStore.FrameWidth - AttributeStore.FrameWidth)
							childData.PreferredSize.Height = availableSize.Height - AttributeStore.FrameWidth - AttributeStore.FrameWidth;
					}
					// The final height is always clamped to the inner height, so no child is
					// taller than the frame, whatever its preference.
					if (childData.PreferredSize.Height > availableSize.Height - AttributeStore.FrameWidth - AttributeStore.FrameWidth)
						childData.PreferredSize.Height = availableSize.Height - AttributeStore.FrameWidth - AttributeStore.FrameWidth;
				}
			}
			
			// Our default for the preffered spin offset is no spinning at all, but try to find some spin offset for the case
			// that the user preferredSpinOffset isn't our best solution.
			int spinOffsetIndex = children.Count - 1;
			
			// Start from current preferredSpinOffset index to find a better layout width.
			// Calculate the sum of wanted widths of all child widgets starting with the give offset index.
			// Start with back and forth button sizes.
			
			double wholeChildrenWidth = 0.0;
			if (InternalShowNavigators) {
				wholeChildrenWidth += children[0].PreferredSize.Width + _horzSpacing;
				wholeChildrenWidth += children[1].PreferredSize.Width + _horzSpacing;
			}
			for (int index = children.Count - 1; index >= (InternalShowNavigators ? 2 : 0); index--) {
				wholeChildrenWidth += children[index].PreferredSize.Width;
				if (index < children.Count - 1)
					wholeChildrenWidth += _horzSpacing;
				
				// This compares with the full width, not the width inside the frame, so a row that
				// overlaps the frame by a few pixels still counts as fitting.
				if (wholeChildrenWidth <= availableSize.Width)
					spinOffsetIndex = index;
				else
					break;
			}
			// If the spin index is 1 or above, we need to show navigators, hence we can deny the first / last child widget.
			// If the spinning around is set.
			if (spinOffsetIndex > 0 && InternalShowNavigators)
				spinOffsetIndex = Math.Max(0, spinOffsetIndex - 2);
			// Spin around is set by the user, he prefers to put account on his personal credit by spinning around...
			if (spinOffsetIndex > _preferredSpinOffset)
				spinOffsetIndex = _preferredSpinOffset;
			
			// Skip the first two pseudo widgets yet, so now we shouldn't get confused by that anymore...
			if (InternalShowNavigators)
				spinOffsetIndex += 2;
			
			// Calculate sizes and positions for all child widgets.
			double remainingWidth = availableSize.Width;
			// Defaults to Count, meaning every item from the offset fits. A smaller value marks
			// the first item that did not fit.
			int lastRealizedChildIndex = children.Count;
			// Calculate sizes and positions for all child widgets.
			for (int index = 0; index < children.Count; index++) {
				ChildData childData = children[index];
				// Now work the geometry managment for real included back / forth buttons.
				if (childData.Widget.IsRealizable) {
					XrwCore widget = childData.Widget.AsRealizable;
					// Handle back and forth button geometries.
					if (childData.Widget == Back && InternalShowNavigators) {
						// Assigned position in window (== 'position) of this composite plus spacing from parent plus border width etc.
						Point lposition = new Point((assignedPosition.X + Margin.Left) + borderWidth,
							(assignedPosition.Y + Margin.Top) + borderWidth);
						
						if (childData.Widget.IsRealizable) {
							XrwCore childCore = childData.Widget.AsRealizable;
							GeometryManagerAccess.SetAssignedGeometry(childCore, lposition, childData.PreferredSize);
						}
						remainingWidth -= childData.PreferredSize.Width + _horzSpacing;
						// Back takes space at the start, so the first item begins after it and one
						// spacing.
						position.X = position.X + childData.PreferredSize.Width + _horzSpacing;
					} else if (childData.Widget == Forth && InternalShowNavigators) {
						// Assigned position in window (== 'position) of this composite plus spacing from parent plus border width etc.
						Point lposition = new Point((assignedPosition.X + availableSize.Width - Margin.Right - borderWidth - childData.PreferredSize.Width),
							(assignedPosition.Y + Margin.Top + borderWidth));
						
						
						if (childData.Widget.IsRealizable) {
							XrwCore childCore = childData.Widget.AsRealizable;
							GeometryManagerAccess.SetAssignedGeometry(childCore, lposition, childData.PreferredSize);
						}
						remainingWidth -= childData.PreferredSize.Width + _horzSpacing;
					} else if (index >= spinOffsetIndex) {
						// Items are placed in order until one does not fit. Placement stops at the
						// first item that overflows, even if a later, narrower one would fit.
						if (remainingWidth >= childData.PreferredSize.Width) {
							if (childData.Widget.IsRealizable) {
								XrwCore childCore = childData.Widget.AsRealizable;
								GeometryManagerAccess.SetAssignedGeometry(childCore, position, childData.PreferredSize);
							}
							remainingWidth -= childData.PreferredSize.Width + _horzSpacing;
							position.X = position.X + childData.PreferredSize.Width + _horzSpacing;
							// A newly scrolled-in child is realized only if this box already has a
							// window, because otherwise Realize on the box handles it.
							if (IsRealized && !widget.IsRealized && widget.Visibility == Visibility.Visible)
								widget.Realize();
						} else {
							lastRealizedChildIndex = index;
							break;
						}
					}
				}
			}
			
			// Unrealize children spinning away.
			for (int index = InternalShowNavigators ? 2 : 0; index < spinOffsetIndex; index++) {
				ChildData childData = children[index];
				if (childData.Widget.IsRealizable) {
					XrwCore childCore = childData.Widget.AsRealizable;
					if (childCore.IsRealized)
						childCore.Unrealize();
				}
			}
			// Unrealize children, which don't fit into window at all. 
			for (int index = lastRealizedChildIndex; index < children.Count; index++) {
				ChildData childData = children[index];
				if (childData.Widget.IsRealizable) {
					XrwCore childCore = childData.Widget.AsRealizable;
					if (childCore.IsRealized)
						childCore.Unrealize();
				}
			}
			// Desensitize "back" button... red traffic light...
			if (spinOffsetIndex <= (InternalShowNavigators ? 2 : 0))
				Back.Sensitive = false;
			else
				Back.Sensitive = true;
			// Desensitize "forth" button.
			if (lastRealizedChildIndex >= children.Count)
				Forth.Sensitive = false;
			else
				Forth.Sensitive = true;
		}
		// X11::XrwSpinBox.
		private void CalculateChildLayoutVSpinBox(Point assignedPosition, Size availableSize) {
			// Sum of the width of the border and the width of the shadow drawn around the component itself.
			// (To be cautious, add extra shadow width!).
			double borderWidth = _borderStyle.Width + AttributeStore.FrameWidth;
			// Assigned position in window (== 'position) of this composite plus spacing from parent plus border width etc.
			Point position = new Point((assignedPosition.X + Margin.Left) + borderWidth,
				(assignedPosition.Y + Margin.Top) + borderWidth);
			
			List<ChildData> children = new List<ChildData>();
			int anyExpandToMaxSiblingHeight = 0;
			int anyExpandToAvailableHeight = 0;
			// The width we need to calculate the geometry layout.
			double totalHeight = 0.0;
			double maxChildHeight = 0.0;
			double maxChildWidth = 0.0;
			// If a child widget needs more lay out width than we have, it is flexible, used to read the minimum widths.
			double flexibleChildHeight = 0.0;
			// If a child widget needs more lay out width than we have, it is flexible, used to read the minimum widths.
			double flexibleMinimumChildHeight = 0.0;
			// The assigned width equals the difference of the preferred and the minimum width.
			double assignableHeight = 0.0;
			// I can't imagine that anybody uses this user interface component for anything other than horizontal scrolling,
			// but anyway...
			for (int index = 2; index < _children.Count; index++) {
				XrwICompositeChild child = _children[index].Unwrap();
				if (child != null && child.IsRealizable) {
					XrwCore core = child.AsRealizable;
					Size preferredSize = core.PreferredSize(SizeExtension.NanSize());
					children.Add(new ChildData(child, preferredSize));
					if (core.ExpandToMaxSiblingHeight) {
						anyExpandToMaxSiblingHeight++;
						flexibleChildHeight += preferredSize.Height;
					}
					if (core.ExpandToAvailableHeight) {
						Size minimumSize = core.MinimumSize();
						anyExpandToAvailableHeight++;
						flexibleMinimumChildHeight += preferredSize.Height;
						assignableHeight += preferredSize.Height - minimumSize.Height;
					}
					totalHeight += preferredSize.Height;
					// Add extra spacing if not first item in row.
					if (index > 0)
						totalHeight += _vertSpacing;
					// The maximum prefered size is used for all children.
					if (maxChildHeight < preferredSize.Height)
						maxChildHeight = preferredSize.Height;
					if (maxChildWidth < preferredSize.Width)
						maxChildWidth = preferredSize.Width;
				}
			}
			// Check whether to show the navigation buttons.
			if (availableSize.Height - AttributeStore.FrameWidth - AttributeStore.FrameWidth < totalHeight || _forceNavigators) {
				InternalShowNavigators = true;
				XrwICompositeChild child = _children[0].Unwrap();
				if (child != null && child.IsRealizable) {
					XrwCore core = child.AsRealizable;
					Size preferredSize = core.PreferredSize(SizeExtension.NanSize());
					children.Insert(0, new ChildData(child, preferredSize));
				}
				child = _children[1].Unwrap();
				if (child != null && child.IsRealizable) {
					XrwCore core = child.AsRealizable;
					Size preferredSize = core.PreferredSize(SizeExtension.NanSize());
					children.Insert(1, new ChildData(child, preferredSize));
				}
				totalHeight += _vertSpacing * 2;
			} else {
				InternalShowNavigators = false;
			}
			
			// Example: height 300, frame 2, total 200 gives excess 96, provided some child can
			// grow vertically.
			double excessHeight = availableSize.Height - AttributeStore.FrameWidth - AttributeStore.FrameWidth > totalHeight
				&& (anyExpandToAvailableHeight > 0 || flexibleChildHeight > 0.0) ?
					availableSize.Height - AttributeStore.FrameWidth - AttributeStore.FrameWidth - totalHeight : 0.0;
			// Calculate the width according to expand to max sibling width, but don't expand it too wide.
			double excessForExpandToMaxSiblingHeight = Math.Min(excessHeight, maxChildHeight *
				anyExpandToMaxSiblingHeight - flexibleChildHeight);
			// That's what we shouldn't use for non lateral expanded children.
			double assignableHeightForNonLateralHeight = excessHeight - excessForExpandToMaxSiblingHeight;
			
			// The rest of excessHeight (not used for expanding for max sibling width) can be divided onto the
			// expand to available width widgets (if available).
			double unassignedHeight = assignableHeightForNonLateralHeight;
			// If there is no horizontal expanded child found, we have to align our total childem width.
			if (anyExpandToAvailableHeight == 0 && assignableHeightForNonLateralHeight > 0)
				position.Y = position.Y + (int)((double)assignableHeightForNonLateralHeight * _childAlign);
			
			// Give children their preferred sizes as defined above.
			for (int index = 0; index < children.Count; index++) {
				ChildData childData = children[index];
				if (childData.Widget.IsRealizable) {
					XrwCore core = childData.Widget.AsRealizable;
					if (core.ExpandToMaxSiblingHeight) {
						double assignableHeightPerChild = Math.Min(excessForExpandToMaxSiblingHeight,
							maxChildHeight - childData.PreferredSize.Height);
						childData.PreferredSize.Height += assignableHeightPerChild;
						excessForExpandToMaxSiblingHeight -= assignableHeightPerChild;
					}
					if (core.ExpandToMaxSiblingWidth)
						childData.PreferredSize.Width = maxChildWidth;
					if (core.ExpandToAvailableHeight) {
						if (assignableHeightForNonLateralHeight > 0 && flexibleMinimumChildHeight > 0) {
							double assignableHeightPerChild = 0.0;
							// The last fill child takes the remainder left by truncated shares.
							if (anyExpandToAvailableHeight == 1)
								assignableHeightPerChild = unassignedHeight;
							else
								assignableHeightPerChild = (int)((double)assignableHeightForNonLateralHeight *
									(double)childData.PreferredSize.Height / flexibleMinimumChildHeight);
							childData.PreferredSize.Height += assignableHeightPerChild;
							unassignedHeight -= assignableHeightPerChild;
						}
						anyExpandToAvailableHeight--;
					}
					
					// Afterwards handle the degree of freedom to expand within the other dimension.
					if (core.ExpandToAvailableWidth || core.ExpandToMaxSiblingWidth) {
						if (childData.PreferredSize.Width < availableSize.Width - AttributeStore.FrameWidth - AttributeStore.FrameWidth)
							childData.PreferredSize.Width = availableSize.Width - AttributeStore.FrameWidth - AttributeStore.FrameWidth;
					}
					if (childData.PreferredSize.Width > availableSize.Width - AttributeStore.FrameWidth - AttributeStore.FrameWidth)
						childData.PreferredSize.Width = availableSize.Width - AttributeStore.FrameWidth - AttributeStore.FrameWidth;
				}
			}
			
			// Our default for the preffered spin offset is no spinning at all, but try to find some spin offset for the case
			// that the user preferredSpinOffset isn't our best solution.
			int spinOffsetIndex = children.Count - 1;
			
			// Start from current preferredSpinOffset index to find a better layout width.
			// Calculate the sum of wanted widths of all child widgets starting with the give offset index.
			// Start with back and forth button sizes.
			double wholeChildrenHeight = 0.0;
			if (InternalShowNavigators) {
				wholeChildrenHeight += children[0].PreferredSize.Height + _vertSpacing;
				wholeChildrenHeight += children[1].PreferredSize.Height + _vertSpacing;
			}
			// Searches from the tail for the smallest offset that still fits, in the same way as
			// the horizontal case.
			for (int index = children.Count - 1; index >= (InternalShowNavigators ? 2 : 0); index--) {
				wholeChildrenHeight += children[index].PreferredSize.Height;
				if (index < children.Count - 1)
					wholeChildrenHeight += _vertSpacing;
				
				if (wholeChildrenHeight <= availableSize.Height)
					spinOffsetIndex = index;
				else
					break;
			}
			// If the spin index is 1 or above, we need to show navigators, hence we can deny the first / last child widget.
			// If the spinning around is set.
			if (spinOffsetIndex > 0 && InternalShowNavigators)
				spinOffsetIndex = Math.Max(0, spinOffsetIndex - 2);
			// Spin around is set by the user, he prefers to put account on his personal credit by spinning around...
			if (spinOffsetIndex > _preferredSpinOffset)
				spinOffsetIndex = _preferredSpinOffset;
			
			// Skip the first two pseudo widgets yet, so now we shouldn't get confused by that anymore...
			if (InternalShowNavigators)
				spinOffsetIndex += 2;
			
			// Calculate sizes and positions for all child widgets.
			double remainingHeight = availableSize.Height;
			int lastRealizedChildIndex = children.Count;
			// Calculate sizes and positions for all child widgets.
			for (int index = 0; index < children.Count; index++) {
				ChildData childData = children[index];
				// Now work the geometry managment for real included back / forth buttons.
				if (childData.Widget == Back && InternalShowNavigators) {
					// Assigned position in window (== 'position) of this composite plus spacing from parent plus border width etc.
					Point lposition = new Point((assignedPosition.X + Margin.Left) + borderWidth,
						(assignedPosition.Y + Margin.Top) + borderWidth);
					
					if (childData.Widget.IsRealizable) {
						XrwCore childCore = childData.Widget.AsRealizable;
						GeometryManagerAccess.SetAssignedGeometry(childCore, lposition, childData.PreferredSize);
					}
					remainingHeight -= childData.PreferredSize.Height + _vertSpacing;
					position.Y = position.Y + childData.PreferredSize.Height + _vertSpacing;
				} else if (childData.Widget == Forth && InternalShowNavigators) {
					// Assigned position in window (== 'position) of this composite plus spacing from parent plus border width etc.
					Point lposition = new Point((assignedPosition.X + Margin.Left) + borderWidth,
						(assignedPosition.Y + availableSize.Height - Margin.Bottom - borderWidth - childData.PreferredSize.Height));
					
					if (childData.Widget.IsRealizable) {
						XrwCore childCore = childData.Widget.AsRealizable;
						GeometryManagerAccess.SetAssignedGeometry(childCore, lposition, childData.PreferredSize);
					}
					remainingHeight -= childData.PreferredSize.Height + _vertSpacing;
				} else if (index >= spinOffsetIndex) {
					// Placement stops at the first item that is too tall for the remaining height.
					if (remainingHeight >= childData.PreferredSize.Height) {
						if (childData.Widget.IsRealizable) {
							XrwCore childCore = childData.Widget.AsRealizable;
							GeometryManagerAccess.SetAssignedGeometry(childCore, position, childData.PreferredSize);
						}
						remainingHeight -= childData.PreferredSize.Height + _vertSpacing;
						position.Y = position.Y + childData.PreferredSize.Height + _vertSpacing;
						if (IsRealized && childData.Widget.IsRealizable) {
							XrwCore core = childData.Widget.AsRealizable;
							if (!core.IsRealized && core.Visibility == Visibility.Visible)
								core.Realize();
						}
					} else {
						lastRealizedChildIndex = index;
						break;
					}
				}
			}
			
			// Unrealize children spinning away.
			for (int index = InternalShowNavigators ? 2 : 0; index < spinOffsetIndex; index++) {
				ChildData childData = children[index];
				if (childData.Widget.IsRealizable) {
					XrwCore childCore = childData.Widget.AsRealizable;
					if (childCore != null && childCore.IsRealized)
						childCore.Unrealize();
				}
			}
			// Unrealize children, which don't fit into window at all. 
			for (int index = lastRealizedChildIndex; index < children.Count; index++) {
				ChildData childData = children[index];
				if (childData.Widget.IsRealizable) {
					XrwCore childCore = childData.Widget.AsRealizable;
					if (childCore != null && childCore.IsRealized)
						childCore.Unrealize();
				}
			}
			// Desensitize "back" button... red traffic light...
			if (spinOffsetIndex <= (InternalShowNavigators ? 2 : 0))
				Back.Sensitive = false;
			else
				Back.Sensitive = true;
			// Desensitize "forth" button.
			if (lastRealizedChildIndex >= children.Count)
				Forth.Sensitive = false;
			else
				Forth.Sensitive = true;
		}
		// X11::XrwSpinBox.
		private Size MinimumSizeHSpinBox() {
			// Sum of the width of the border and the width of the shadow drawn around the component itself.
			// (To be cautious, add extra shadow width!).
			double borderWidth = _borderStyle.Width + AttributeStore.FrameWidth;
			// The border is counted on both sides.
			double borderWidthFinal = borderWidth + borderWidth;
			Size minimumSize = new Size(0, 0);
			// Iterate through widgets and calculate size.
			for (int index = 2; index < _children.Count; index++) {
				XrwICompositeChild child = _children[index].Unwrap();
				if (child != null && child.IsRealizable) {
					XrwCore core = child.AsRealizable;
					Size childMinimumSize = core.MinimumSize();
					// The minimum is the widest single item, not the sum, because scrolling lets
					// one item be shown at a time. Non-positive minimums are ignored.
					if ((int)childMinimumSize.Width > 0)
						minimumSize.Width = Math.Max(minimumSize.Width, childMinimumSize.Width);
					if ((int)childMinimumSize.Height > 0)
						minimumSize.Height = Math.Max(minimumSize.Height, childMinimumSize.Height);
				}
			}
			// Add extra width for possible back and forth buttons.
			if (_children.Count > 2)
				minimumSize.Width += _horzSpacing * 2 + 32;
			
			// A fixed size replaces the minimum only when it is larger than the computed minimum
			// with margin and border included. A smaller fixed size is ignored.
			if (_fixedSize.Width > 0 && _fixedSize.Width > minimumSize.Width + Margin.Width + borderWidthFinal)
				minimumSize.Width = _fixedSize.Width;
			else
				minimumSize.Width += Margin.Width + borderWidthFinal;
			if (_fixedSize.Height > 0 && _fixedSize.Height > minimumSize.Height + Margin.Height + borderWidthFinal)
				minimumSize.Height = _fixedSize.Height;
			else
				minimumSize.Height += Margin.Height + borderWidthFinal;
			// Assume minimum height (and width), which will be excessively exceeded anyway...
			if (minimumSize.Width < 16.0)
				minimumSize.Width = 16.0;
			if (minimumSize.Height < 16.0)
				minimumSize.Height = 16.0;
			
			return minimumSize;
		}
		// X11::XrwSpinBox.
		private Size MinimumSizeVSpinBox() {
			// Sum of the width of the border and the width of the shadow drawn around the component itself.
			// (To be cautious, add extra shadow width!).
			double borderWidth = _borderStyle.Width + AttributeStore.FrameWidth;
			double borderWidthFinal = borderWidth + borderWidth;
			Size minimumSize = new Size(0, 0);
			// Iterate through widgets and calculate size.
			for (int index = 2; index < _children.Count; index++) {
				XrwICompositeChild child = _children[index].Unwrap();
				if (child != null && child.IsRealizable) {
					XrwCore core = child.AsRealizable;
					Size childMinimumSize = core.MinimumSize();
					if ((int)childMinimumSize.Width > 0)
						minimumSize.Width = Math.Max(minimumSize.Width, childMinimumSize.Width);
					if ((int)childMinimumSize.Height > 0)
						minimumSize.Height = Math.Max(minimumSize.Height, childMinimumSize.Height);
				}
			}
			// Add extra width for possible back and forth buttons.
			if (_children.Count > 2)
				minimumSize.Height += _vertSpacing * 2 + 32;
			
			if (_fixedSize.Width > 0 && _fixedSize.Width > minimumSize.Width + Margin.Width + borderWidthFinal)
				minimumSize.Width = _fixedSize.Width;
			else
				minimumSize.Width += Margin.Width + borderWidthFinal;
			if (_fixedSize.Height > 0 && _fixedSize.Height > minimumSize.Height + Margin.Height + borderWidthFinal)
				minimumSize.Height = _fixedSize.Height;
			else
				minimumSize.Height += Margin.Height + borderWidthFinal;
			// Assume minimum height (and width), which will be excessively exceeded anyway...
			if (minimumSize.Width < 16.0)
				minimumSize.Width = 16.0;
			if (minimumSize.Height < 16.0)
				minimumSize.Height = 16.0;
			
			return minimumSize;
		}
		// X11::XrwSpinBox.
		private Size PreferredSizeHSpinBox() {
			
			double borderWidth = _borderStyle.Width + AttributeStore.FrameWidth;
			double borderWidthFinal = borderWidth + borderWidth;
			
			// Sum of the width of the border and the width of the shadow drawn around the component itself.
			// (To be cautious, add extra shadow width!).
			Size preferredSize = new Size(0, 0);
			List<ChildData> children = new List<ChildData>();
			// Starting at -1 means that with no items both maxima stay -1. That is harmless,
			// because max-expansion is only read per child.
			Size maximumPreferredSize = new Size(-1, -1);
			for (int index = 2; index < _children.Count; index++) {
				XrwICompositeChild child = _children[index].Unwrap();
				if (child != null && child.IsRealizable) {
					XrwCore core = child.AsRealizable;
					Size childPreferredSize = core.PreferredSize(SizeExtension.NanSize());
					children.Add(new ChildData(child, childPreferredSize));
					maximumPreferredSize.Width = Math.Max(maximumPreferredSize.Width, childPreferredSize.Width);
					maximumPreferredSize.Height = Math.Max(maximumPreferredSize.Height, childPreferredSize.Height);
				}
			}
			for (int index = 0; index < children.Count; index++) {
				ChildData childData = children[index];
				if (childData != null && childData.Widget != null && childData.Widget.IsRealizable) {
					XrwCore core = childData.Widget.AsRealizable;
					// The child's preferred size is queried again instead of using the value
					// stored just above.
					Size childPreferredSize = core.PreferredSize(SizeExtension.NanSize());
					// Children that expand to the widest sibling are counted at the widest width,
					// so the preferred width is the width of the full row without scrolling.
					if (core.ExpandToMaxSiblingWidth)
						preferredSize.Width = preferredSize.Width + maximumPreferredSize.Width;
					else if ((int)childPreferredSize.Width > 0)
						preferredSize.Width = preferredSize.Width + childPreferredSize.Width;
					if (core.ExpandToMaxSiblingHeight)
						preferredSize.Height = Math.Max(preferredSize.Height, maximumPreferredSize.Height);
					else if ((int)childPreferredSize.Height > 0)
						preferredSize.Height = Math.Max(preferredSize.Height, childPreferredSize.Height);
					// Add spacing between children.
					if (index > 0)
						preferredSize.Width = preferredSize.Width + _horzSpacing;
				}
			}
			preferredSize.Add((Margin.Width + borderWidthFinal), (Margin.Height + borderWidthFinal));
			// Assume minimum height (and width), which will be excessively exceeded anyway...
			Size minimumSize = MinimumSizeHSpinBox();
			// The preferred size is never below the minimum, so the button allowance and the 16 px
			// floor apply here too.
			preferredSize.Width = Math.Max(preferredSize.Width, minimumSize.Width);
			preferredSize.Height = Math.Max(preferredSize.Height, minimumSize.Height);
			
			// Correct size if component is sized definitely.
			if (_fixedSize.Width > 0 && _fixedSize.Width >= minimumSize.Width)
				preferredSize.Width = _fixedSize.Width;
			else if (_fixedSize.Width > 0)
				preferredSize.Width = minimumSize.Width;
			if (_fixedSize.Height > 0 && _fixedSize.Height >= minimumSize.Height)
				preferredSize.Height = _fixedSize.Height;
			else if (_fixedSize.Height > 0)
				preferredSize.Height = minimumSize.Height;
			
			return preferredSize;
		}
		// X11::XrwSpinBox.
		private Size PreferredSizeVSpinBox() {
			
			double borderWidth = _borderStyle.Width + AttributeStore.FrameWidth;
			double borderWidthFinal = borderWidth + borderWidth;
			
			// Sum of the width of the border and the width of the shadow drawn around the component itself.
			// (To be cautious, add extra shadow width!).
			Size preferredSize = new Size(0, 0);
			List<ChildData> children = new List<ChildData>();
			// Starts at 0, unlike the horizontal version's -1. Both give the same sums when items
			// exist.
			Size maximumPreferredSize = new Size(0, 0);
			for (int index = 2; index < _children.Count; index++) {
				XrwICompositeChild child = _children[index].Unwrap();
				if (child != null && child.IsRealizable) {
					XrwCore core = child.AsRealizable;
					Size childPreferredSize = core.PreferredSize(SizeExtension.NanSize());
					children.Add(new ChildData(child, childPreferredSize));
					maximumPreferredSize.Width = Math.Max(maximumPreferredSize.Width, childPreferredSize.Width);
					maximumPreferredSize.Height = Math.Max(maximumPreferredSize.Height, childPreferredSize.Height);
				}
			}
			for (int index = 0; index < children.Count; index++) {
				ChildData childData = children[index];
				if (childData != null && childData.Widget != null && childData.Widget.IsRealizable) {
					XrwCore core = childData.Widget.AsRealizable;
					Size childPreferredSize = childData.PreferredSize;
					if (core.ExpandToMaxSiblingWidth)
						preferredSize.Width = Math.Max(preferredSize.Width, maximumPreferredSize.Width);
					else if ((int)childPreferredSize.Width > 0)
						preferredSize.Width = Math.Max(preferredSize.Width, childPreferredSize.Width);
					// Heights are summed along the column and widths take the maximum, mirroring
					// the horizontal case.
					if (core.ExpandToMaxSiblingHeight)
						preferredSize.Height = preferredSize.Height + maximumPreferredSize.Height;
					else if ((int)childPreferredSize.Height > 0)
						preferredSize.Height = preferredSize.Height + childPreferredSize.Height;
					// Add spacing between children.
					if (index > 0)
						preferredSize.Height = preferredSize.Height + _vertSpacing;
				}
			}
			preferredSize.Add((Margin.Width + borderWidthFinal), (Margin.Height + borderWidthFinal));
			// Assure minimum width and height (we dont' get exceedingly exceeded anyway...)
			Size minimumSize = MinimumSizeVSpinBox();
			preferredSize.Width = Math.Max(preferredSize.Width, minimumSize.Width);
			preferredSize.Height = Math.Max(preferredSize.Height, minimumSize.Height);
			
			// Correct size if component is sized definitely.
			if (_fixedSize.Width > 0 && _fixedSize.Width >= minimumSize.Width)
				preferredSize.Width = _fixedSize.Width;
			else if (_fixedSize.Width > 0)
				preferredSize.Width = minimumSize.Width;
			if (_fixedSize.Height > 0 && _fixedSize.Height >= minimumSize.Height)
				preferredSize.Height = _fixedSize.Height;
			else if (_fixedSize.Height > 0)
				preferredSize.Height = minimumSize.Height;
			
			return preferredSize;
		}
		#endregion  Private Methods.
	}
}

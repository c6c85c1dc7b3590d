/*
 * Lays out a row or a column of child widgets that may need more room than they are given. It
 * shows a window of them plus two navigator buttons that step the window along. Slots 0 and 1 of
 * _children hold the Back and Forth command buttons, and every later slot holds a user child;
 * Children, HasChild, InsertChild and RemoveChild hide or protect those two slots.
 * CalculateChildLayout measures the children and decides, from the space or from ForceNavigators,
 * whether the buttons are shown. It then picks the first visible child from _preferredSpinOffset,
 * assigns geometry, and realizes or unrealizes children inside or outside the window. The buttons'
 * Visibility is the only record of whether navigators are shown, so layout, Realize, Redraw and
 * the click handlers all read it; the click handlers move the offset, then relayout and redraw.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using X11;


namespace Xrw
{
	public partial class XrwSpinBox : XrwBox
	{
		/// <summary>
		/// Builds a horizontal spin box at (0,0) with a requested size of (-1,-1), passing true as
		/// the constructor's second argument as the other Widget factory does and the Gadget
		/// factories do not. The orientation is left as the constructor set it. Back and Forth must
		/// already exist when the constructor returns, since they are dereferenced here; they are
		/// set to match the tallest sibling so they span the row height.
		/// </summary>
		public static XrwSpinBox NewHSpinBoxWidget(XrwCore parent)
		{
			var assignedPosition = new System.Drawing.Point(0, 0);
			var requestedSize = new System.Drawing.Size(-1, -1);
			var core = new XrwSpinBox(parent, true, ref assignedPosition, ref requestedSize);
			core.Back.ExpandToMaxSiblingHeight = true;
			core.Forth.ExpandToMaxSiblingHeight = true;
			return core;
		}

		/// <summary>
		/// Same as NewHSpinBoxWidget, but switches _orientation to Vertical and makes the buttons
		/// match the widest sibling, since in a column they span its width.
		/// </summary>
		public static XrwSpinBox NewVSpinBoxWidget(XrwCore parent)
		{
			var assignedPosition = new System.Drawing.Point(0, 0);
			var requestedSize = new System.Drawing.Size(-1, -1);
			var core = new XrwSpinBox(parent, true, ref assignedPosition, ref requestedSize);
			core._orientation = TOrientation.Vertical;
			core.Back.ExpandToMaxSiblingWidth = true;
			core.Forth.ExpandToMaxSiblingWidth = true;
			return core;
		}

		/// <summary>
		/// Gadget counterpart of NewHSpinBoxWidget; the only difference is false as the
		/// constructor's second argument.
		/// </summary>
		public static XrwSpinBox NewHSpinBoxGadget(XrwCore parent)
		{
			var assignedPosition = new System.Drawing.Point(0, 0);
			var requestedSize = new System.Drawing.Size(-1, -1);
			var core = new XrwSpinBox(parent, false, ref assignedPosition, ref requestedSize);
			core.Back.ExpandToMaxSiblingHeight = true;
			core.Forth.ExpandToMaxSiblingHeight = true;
			return core;
		}

		/// <summary>
		/// Gadget counterpart of NewVSpinBoxWidget; the only difference is false as the
		/// constructor's second argument.
		/// </summary>
		public static XrwSpinBox NewVSpinBoxGadget(XrwCore parent)
		{
			var assignedPosition = new System.Drawing.Point(0, 0);
			var requestedSize = new System.Drawing.Size(-1, -1);
			var core = new XrwSpinBox(parent, false, ref assignedPosition, ref requestedSize);
			core._orientation = TOrientation.Vertical;
			core.Back.ExpandToMaxSiblingWidth = true;
			core.Forth.ExpandToMaxSiblingWidth = true;
			return core;
		}

		/// <summary>
		/// Reads slot 0; yields null when there are no children yet or when that slot's wrapper is
		/// not an XrwCommand.
		/// </summary>
		public XrwCommand Back
		{
			get
			{
				return (this._children.Count > 0) ? (this._children[0] as XrwCommand) : null;
			}
		}

		/// <summary>
		/// Reads slot 1; yields null when fewer than two children exist or when that slot's wrapper
		/// is not an XrwCommand.
		/// </summary>
		public XrwCommand Forth
		{
			get
			{
				return (this._children.Count > 1) ? (this._children[1] as XrwCommand) : null;
			}
		}

		/// <summary>
		/// When true, both layout methods show the navigator buttons even if every child fits.
		/// </summary>
		public bool ForceNavigators
		{
			set
			{
				this._forceNavigators = value;
			}
			get
			{
				return this._forceNavigators;
			}
		}

		/// <summary>
		/// Offset among the user children (slot 2 counts as 0) at which layout tries to start the
		/// visible window. Only the click handlers change it, and layout may start earlier when
		/// starting here would leave space unused at the end.
		/// </summary>
		public int PreferredSpinOffset
		{
			get
			{
				return this._preferredSpinOffset;
			}
		}

		/// <summary>
		/// Reflects the outcome of the last layout, because layout is what sets the buttons'
		/// visibility; throws NullReferenceException when either button slot holds no XrwCommand.
		/// </summary>
		public bool ShowNavigators
		{
			get
			{
				return this.InternalShowNavigators;
			}
		}

		/// <summary>
		/// Maps true to Visible and false to Collapsed on the Back button. Both accessors log and
		/// throw NullReferenceException when slot 0 holds no XrwCommand, rather than reading
		/// through a null.
		/// </summary>
		private bool InternalShowBack
		{
			set
			{
				if (this.Back == null) {
					SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, this.GetType().Name + "::InternalShowNavigators.set undefined if Back button widget isn't initialized.");
					throw new NullReferenceException("Back button widget isn't initialized.");
				}
				this.Back.Visibility = (value == false ? Visibility.Collapsed : Visibility.Visible);
			}
			get
			{
				if (this.Back == null) {
					SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, this.GetType().Name + "::InternalShowNavigators.get undefined if Back button widget isn't initialized.");
					throw new NullReferenceException("Back button widget isn't initialized.");
				}
				return (this.Back.Visibility == Visibility.Visible);
			}
		}

		/// <summary>
		/// Same mapping for the Forth button, with the same log-and-throw when slot 1 holds no
		/// XrwCommand.
		/// </summary>
		private bool InternalShowForth
		{
			set
			{
				if (this.Forth == null) {
					SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, this.GetType().Name + "::InternalShowNavigators.set undefined if Forth button widget isn't initialized.");
					throw new NullReferenceException("Forth button widget isn't initialized.");
				}
				this.Forth.Visibility = (value == false ? Visibility.Collapsed : Visibility.Visible);
			}
			get
			{
				if (this.Forth == null) {
					SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, this.GetType().Name + "::InternalShowNavigators.get undefined if Forth button widget isn't initialized.");
					throw new NullReferenceException("Forth button widget isn't initialized.");
				}
				return (this.Forth.Visibility == Visibility.Visible);
			}
		}

		/// <summary>
		/// The setter writes both buttons at once without the checks of the single-button
		/// properties, so a missing button surfaces as a plain NullReferenceException. The getter
		/// is true only when both are Visible, so Hidden or Collapsed on either one reads as false.
		/// </summary>
		private bool InternalShowNavigators
		{
			set
			{
				this.Back.Visibility = (value == false ? Visibility.Collapsed : Visibility.Visible);
				this.Forth.Visibility = (value == false ? Visibility.Collapsed : Visibility.Visible);
			}
			get
			{
				return (this.InternalShowBack && this.InternalShowForth);
			}
		}

		/// <summary>
		/// Returns a new read-only collection built from slots 2 onward, so callers never see the
		/// navigator buttons, and later changes to _children do not alter a list already handed
		/// out.
		/// </summary>
		public override ReadonlyCompositeChildWrapperCollection Children
		{
			get
			{
				var wrappers = new List<XrwICompositeChildWrapper>();
				for (int index = 2; index < this._children.Count; index++) {
					wrappers.Add(this._children[index]);
				}
				return new ReadonlyCompositeChildWrapperCollection(wrappers);
			}
		}

		/// <summary>
		/// Any orientation other than Horizontal uses the vertical algorithm.
		/// </summary>
		public override void CalculateChildLayout(System.Drawing.Point assignedPosition, System.Drawing.Size availableSize)
		{
			if (this._orientation == TOrientation.Horizontal) {
				this.CalculateChildLayoutHSpinBox(assignedPosition, availableSize);
			} else {
				this.CalculateChildLayoutVSpinBox(assignedPosition, availableSize);
			}
		}

		/// <summary>
		/// Runs in dependent stages: measure the user children; decide whether to show the
		/// navigators and prepend them to the working list; share out spare width; find the child
		/// that starts the visible window; place the buttons and visible children; unrealize
		/// everything outside the window; set button sensitivity. Indexes into the working list
		/// shift by 2 whenever navigators are shown, because Back and Forth are inserted at 0 and
		/// 1.
		/// </summary>
		private void CalculateChildLayoutHSpinBox(System.Drawing.Point assignedPosition, System.Drawing.Size availableSize)
		{
			// frame is the inset from the assigned rectangle's edge to the content, and posCounter
			// is the pen position where the next user child will be placed.
			int frame = this._borderStyle.Width + AttributeStore.FrameWidth;
			var posCounter = new System.Drawing.Point(assignedPosition.X + this.Margin.LeftAsInt + frame, assignedPosition.Y + this.Margin.TopAsInt + frame);

			var children = new List<XrwComposite.ChildData>();
			int childMaxSiblingWidthThatHaveRequired = 0;
			int childAvailableSiblingWidthThatHaveRequired = 0;
			int totalMinWantChildsWidth = 0; //calculate sum of each child width it wants, adding spacing between childs
			int maxChildWidth = 0;
			int maxChildHeight = 0;

			// widthThatMustAdd first sums the preferred widths of ExpandToMaxSiblingWidth
			// children, and is later turned into the width still needed to bring them up to
			// maxChildWidth.
			int widthThatMustAdd = 0;
			// Sum of the preferred widths of ExpandToAvailableWidth children; it is the
			// denominator when spare width is shared proportionally.
			int totalAvailableChildsWidth = 0;
			// Only slots 2 onward are measured here; the buttons are measured only if they turn
			// out to be needed. Wrappers that unwrap to null or to something not realizable never
			// enter the working list, so they receive no geometry.
			for (int assignmentWidget = 2; assignmentWidget < this._children.Count; assignmentWidget++) {
				var childWidget = this._children[assignmentWidget].Unwrap(); //must not be null because assignmentWidget > 0
				if (childWidget != null && childWidget.IsRealizable) {
					var childCore = childWidget.AsRealizable;
					// A NaN size asks the child for the size it wants with no constraint.
					var childPreferredSize = childCore.PreferredSize(SizeExtension.NanSize());
					children.Add(new XrwComposite.ChildData(childWidget, childPreferredSize));
					//Stores the number of children that have to meet the size of the largest child with ExpandToMaxSiblingWidth
					if (childCore.ExpandToMaxSiblingWidth) {
						childMaxSiblingWidthThatHaveRequired++;
						widthThatMustAdd += childPreferredSize.Width;
					}
					//Stores the number of children that have with ExpandToAvailableWidth
					if (childCore.ExpandToAvailableWidth) {
						childAvailableSiblingWidthThatHaveRequired++;
						totalAvailableChildsWidth += childPreferredSize.Width;
					}
					//add width
					totalMinWantChildsWidth += childPreferredSize.Width;
					// The loop starts at 2, so this condition always holds, and each child, the
					// first included, adds one _horzSpacing to the total.
					if (assignmentWidget > 0) {
						totalMinWantChildsWidth += this._horzSpacing;
					}
					//Store the maximum childs width
					if (maxChildWidth < childPreferredSize.Width) {
						maxChildWidth = childPreferredSize.Width;
					}
					//Store the maximum childs height
					if (maxChildHeight < childPreferredSize.Height) {
						maxChildHeight = childPreferredSize.Height;
					}
				}
			}

			//Calculate we need to introduce a back and forth button
			if (availableSize.Width - AttributeStore.FrameWidth - AttributeStore.FrameWidth < totalMinWantChildsWidth || this._forceNavigators == true) {
				this.InternalShowNavigators = true;
				var childWidget = this._children[0].Unwrap();
				if (childWidget != null && childWidget.IsRealizable) {
					var childCore = childWidget.AsRealizable;
					var childPreferredSize = childCore.PreferredSize(SizeExtension.NanSize());
					children.Insert(0, new XrwComposite.ChildData(childWidget, childPreferredSize));
				}
				childWidget = this._children[1].Unwrap();
				if (childWidget != null && childWidget.IsRealizable) {
					var childCore = childWidget.AsRealizable;
					var childPreferredSize = childCore.PreferredSize(SizeExtension.NanSize());
					children.Insert(1, new XrwComposite.ChildData(childWidget, childPreferredSize));
				}
				// Only the two spacings are added here; the buttons' own widths are not part of
				// the total.
				totalMinWantChildsWidth += this._horzSpacing * 2;
			} else {
				// Collapsing both buttons here is what later makes Realize skip them and Redraw
				// unrealize them.
				this.InternalShowNavigators = false;
			}

			//availableExtraSpaceWithoutSpacing == more size left
			int availableExtraSpaceWithoutSpacing = (availableSize.Width - AttributeStore.FrameWidth - AttributeStore.FrameWidth <= totalMinWantChildsWidth || (childAvailableSiblingWidthThatHaveRequired <= 0 && childMaxSiblingWidthThatHaveRequired <= 0)) ? 0 : (availableSize.Width - totalMinWantChildsWidth - AttributeStore.FrameWidth - AttributeStore.FrameWidth);
			// Caps, by the spare width, the width needed to raise every ExpandToMaxSiblingWidth
			// child to maxChildWidth. Example: maxChildWidth 50 and two such children at 30 and 50
			// need 2*50 - 80 = 20; with 15 spare it becomes 15.
			widthThatMustAdd = Math.Min(availableExtraSpaceWithoutSpacing, maxChildWidth * childMaxSiblingWidthThatHaveRequired - widthThatMustAdd);

			// Spare width left after matching goes to ExpandToAvailableWidth children; the
			// infinite copy is the running budget, which shrinks as each child takes its slice.
			int availableWidthForChildStrecthage = availableExtraSpaceWithoutSpacing - widthThatMustAdd;
			int infiniteAvailableWidthForChildStrecthage = availableWidthForChildStrecthage;
			// With no ExpandToAvailableWidth child, the leftover is used for alignment instead:
			// the start shifts by leftover times _childAlign, truncated. Example: 40 left and a
			// _childAlign of 0.5 shift the row 20 to the right. Since the spare width is 0 without
			// expand flags, this shift occurs only when some child has ExpandToMaxSiblingWidth.
			if (childAvailableSiblingWidthThatHaveRequired == 0 && availableWidthForChildStrecthage > 0) {
				//spacing between
				posCounter.X = posCounter.X + (int)(availableWidthForChildStrecthage * this._childAlign);
			}
			//Early pass for ExpandToMaxSiblingHeight and ExpandToMaxSiblingWidth and create of space for ExpandToAvailableWidth
			for (int i_childs = 0; i_childs < children.Count; i_childs++) {
				var c = children[i_childs];
				if (c.Widget.IsRealizable) { //can be change by availableExtraSpaceWithoutSpacing
					var cc = c.Widget.AsRealizable;
					if (cc.ExpandToMaxSiblingWidth) {
						// Each child takes only its gap up to maxChildWidth, limited by what is
						// still owed, so earlier children are filled first when spare width ran
						// short.
						var widthSpace = Math.Min(widthThatMustAdd, maxChildWidth - c.PreferredSize.Width);
						//Resize
						c.PreferredSize.Width += widthSpace;
						widthThatMustAdd -= widthSpace;
					}
					if (cc.ExpandToMaxSiblingHeight) {
						//Resize
						c.PreferredSize.Height = maxChildHeight;
					}
					//calculate slice of available 
					if (cc.ExpandToAvailableWidth) {
						// Each child gets a share proportional to its preferred width, except the
						// last remaining ExpandToAvailableWidth child, which takes the whole
						// remaining budget so rounding remainders are not dropped. Example: 90
						// spare and widths 20 and 40 (total 60): the first gets 90*20/60 = 30,
						// leaving 60, and the second takes all 60.
						if (availableWidthForChildStrecthage > 0 && totalAvailableChildsWidth > 0) {
							int addWidth = 0;
							if (childAvailableSiblingWidthThatHaveRequired == 1) {
								addWidth = infiniteAvailableWidthForChildStrecthage;
							} else {
								addWidth = (availableWidthForChildStrecthage * c.PreferredSize.Width) / totalAvailableChildsWidth;
							}
							c.PreferredSize.Width += addWidth;
							//decrease space
							infiniteAvailableWidthForChildStrecthage -= addWidth;
						}
						// The countdown decrements even when there is nothing to share, so it
						// keeps pointing at the last such child.
						childAvailableSiblingWidthThatHaveRequired--;
					}
					//apply height that is remaining
					if (cc.ExpandToAvailableHeight || cc.ExpandToMaxSiblingHeight) {
						if (c.PreferredSize.Height < availableSize.Height - AttributeStore.FrameWidth - AttributeStore.FrameWidth) {
							c.PreferredSize.Height = availableSize.Height - AttributeStore.FrameWidth - AttributeStore.FrameWidth;
						}
					}
					//Limit to maximum bound height
					if (c.PreferredSize.Height > availableSize.Height - AttributeStore.FrameWidth - AttributeStore.FrameWidth) {
						c.PreferredSize.Height = availableSize.Height - AttributeStore.FrameWidth - AttributeStore.FrameWidth;
					}
				}
			}

			//To many childs; create back and next button
			int visibleChildStart = children.Count - 1;
			int pos = 0;
			if (this.InternalShowNavigators == true) {
				// Each shown button is counted with one trailing spacing before any user child is
				// added.
				pos += children[0].PreferredSize.Width + this._horzSpacing;
				pos += children[1].PreferredSize.Width + this._horzSpacing;
			}
			// With navigators shown the walk stops at index 2, so the buttons are never counted as
			// part of the tail.
			for (int i_childs = children.Count - 1; (this.InternalShowNavigators == false && i_childs >= 0) || (this.InternalShowNavigators == true && i_childs >= 2); i_childs--) {
				pos += children[i_childs].PreferredSize.Width;
				//spacing
				if (i_childs < children.Count - 1) {
					pos += this._horzSpacing;
				}
				if (pos <= availableSize.Width) {
					visibleChildStart = i_childs;
				} else {
					break;
				}
			}
			//Decrement by number of buttons
			if (visibleChildStart > 0 && this.InternalShowNavigators == true) {
				visibleChildStart = Math.Max(0, visibleChildStart - 2);
			}
			// The window starts at the smaller of the tail-fit start and the requested offset, so
			// an offset near the end is pulled back to keep the last children filling the row.
			// Example: buttons 20 wide, spacing 0, width 100 and five children of 30 give tail
			// start list index 5, offset 3; a _preferredSpinOffset of 4 becomes 3, and 1 stays 1.
			if (visibleChildStart > this._preferredSpinOffset) {
				visibleChildStart = this._preferredSpinOffset;
			}

			// Turns the offset back into a list index by skipping the two buttons.
			if (this.InternalShowNavigators == true) {
				visibleChildStart = visibleChildStart + 2 /* navigator buttons */;
			}
			// widthRemaining budgets the whole availableSize.Width, not the inner width;
			// visibleChildLast stays at children.Count unless some child fails to fit.
			int widthRemaining = availableSize.Width;
			int visibleChildLast = children.Count;
			// Back and Forth sit at 0 and 1, so both are handled before any user child, and
			// Forth's width is already deducted when user children are tested for fit. User
			// children before visibleChildStart receive no geometry in this pass.
			for (int assignmentWidget = 0; assignmentWidget < children.Count; assignmentWidget++) {
				var childData = children[assignmentWidget];
				if (childData.Widget.IsRealizable) {
					var coreChildData = childData.Widget.AsRealizable;
					if (childData.Widget == this.Back && this.InternalShowNavigators == true) {
						// Back goes at the left content edge, and the pen moves past it so user
						// children follow it.
						var childPosition = new System.Drawing.Point(assignedPosition.X + this.Margin.LeftAsInt + frame, assignedPosition.Y + this.Margin.TopAsInt + frame);
						if (childData.Widget.IsRealizable) {
							var coreWidget = childData.Widget.AsRealizable;
							GeometryManagerAccess.SetAssignedGeometry(coreWidget, childPosition, childData.PreferredSize);
						}
						widthRemaining -= childData.PreferredSize.Width + this._horzSpacing;
						posCounter.X = posCounter.X + childData.PreferredSize.Width + this._horzSpacing;
					} else if (childData.Widget == this.Forth && this.InternalShowNavigators == true) {
						// Forth is pinned to the right content edge; the pen is not moved, so user
						// children continue from after Back.
						var childPosition = new System.Drawing.Point(assignedPosition.X + availableSize.Width - this.Margin.RightAsInt - frame - childData.PreferredSize.Width, assignedPosition.Y + this.Margin.TopAsInt + this._borderStyle.Width + AttributeStore.FrameWidth);
						if (childData.Widget.IsRealizable) {
							var coreWidget = childData.Widget.AsRealizable;
							GeometryManagerAccess.SetAssignedGeometry(coreWidget, childPosition, childData.PreferredSize);
						}
						widthRemaining -= childData.PreferredSize.Width + this._horzSpacing;
					} else if (assignmentWidget >= visibleChildStart) {
						/* controlled by offset */
						if (widthRemaining >= childData.PreferredSize.Width) {
							if (childData.Widget.IsRealizable) {
								var coreWidget = childData.Widget.AsRealizable;
								GeometryManagerAccess.SetAssignedGeometry(coreWidget, posCounter, childData.PreferredSize);
							}
							widthRemaining -= childData.PreferredSize.Width + this._horzSpacing;
							posCounter.X = posCounter.X + childData.PreferredSize.Width + this._horzSpacing;
							// A child is realized here only while this spin box itself is
							// realized, and only when the child is Visible.
							if (this.IsRealized == true && coreChildData.IsRealized == false && coreChildData.Visibility == Visibility.Visible) {
								coreChildData.Realize();
							}
						} else {
							visibleChildLast = assignmentWidget;
							break;
						}
					}
				}
			}
			//Unrealize childs before from back
			for (int assignmentWidget = (this.InternalShowNavigators == false) ? 0 : 2; assignmentWidget < visibleChildStart; assignmentWidget++) {
				var childData = children[assignmentWidget];
				if (childData.Widget.IsRealizable) {
					var coreChildData = childData.Widget.AsRealizable;
					if (coreChildData.IsRealized == true) {
						coreChildData.Unrealize();
					}
				}
			}
			//Unrealize childs after to front
			for (int assignmentWidget = visibleChildLast; assignmentWidget < children.Count; assignmentWidget++) {
				var childData = children[assignmentWidget];
				if (childData.Widget.IsRealizable) {
					var coreChildData = childData.Widget.AsRealizable;
					if (coreChildData.IsRealized == true) {
						coreChildData.Unrealize();
					}
				}
			}

			//set sensitive based on bounds
			if (visibleChildStart <= ((this.InternalShowNavigators == false) ? 0 : 2)) {
				this.Back.Sensitive = false;
			} else {
				this.Back.Sensitive = true;
			}
			if (visibleChildLast >= children.Count) {
				this.Forth.Sensitive = false;
			} else {
				this.Forth.Sensitive = true;
			}
		}

		/// <summary>
		/// Mirrors CalculateChildLayoutHSpinBox, with height as the main axis, _vertSpacing as the
		/// spacing, and the buttons placed at the top and bottom; the worked numbers there apply
		/// with widths read as heights.
		/// </summary>
		private void CalculateChildLayoutVSpinBox(System.Drawing.Point assignedPosition, System.Drawing.Size availableSize)
		{
			int frame = this._borderStyle.Width + AttributeStore.FrameWidth;
			var posCounter = new System.Drawing.Point(assignedPosition.X + this.Margin.LeftAsInt + frame, assignedPosition.Y + this.Margin.TopAsInt + frame);

			var children = new List<XrwComposite.ChildData>();
			int childMaxSiblingHeightThatHaveRequired = 0;
			int childAvailableSiblingHeightThatHaveRequired = 0;
			int totalMinWantChildsHeight = 0; //calculate sum of each child height it wants, adding spacing between childs
			int maxChildHeight = 0;
			int maxChildWidth = 0;

			int heightThatMustAdd = 0;
			int totalAvailableChildsHeight = 0;
			for (int assignmentWidget = 2; assignmentWidget < this._children.Count; assignmentWidget++) {
				var childWidget = this._children[assignmentWidget].Unwrap(); //must not be null because assignmentWidget > 0
				if (childWidget != null && childWidget.IsRealizable) {
					var childCore = childWidget.AsRealizable;
					var childPreferredSize = childCore.PreferredSize(SizeExtension.NanSize());
					children.Add(new XrwComposite.ChildData(childWidget, childPreferredSize));
					//Stores the number of children that have to meet the size of the largest child with ExpandToMaxSiblingHeight
					if (childCore.ExpandToMaxSiblingHeight) {
						childMaxSiblingHeightThatHaveRequired++;
						heightThatMustAdd += childPreferredSize.Height;
					}
					//Stores the number of children that have with ExpandToAvailableHeight
					if (childCore.ExpandToAvailableHeight) {
						childAvailableSiblingHeightThatHaveRequired++;
						totalAvailableChildsHeight += childPreferredSize.Height;
					}
					//add height
					totalMinWantChildsHeight += childPreferredSize.Height;
					// As in the horizontal pass, this always holds, so every child adds one
					// _vertSpacing.
					if (assignmentWidget > 0) {
						totalMinWantChildsHeight += this._vertSpacing;
					}
					//Store the maximum childs height
					if (maxChildHeight < childPreferredSize.Height) {
						maxChildHeight = childPreferredSize.Height;
					}
					//Store the maximum childs width
					if (maxChildWidth < childPreferredSize.Width) {
						maxChildWidth = childPreferredSize.Width;
					}
				}
			}

			//Calculate we need to introduce a back and forth button
			if (availableSize.Height - AttributeStore.FrameWidth - AttributeStore.FrameWidth < totalMinWantChildsHeight || this._forceNavigators == true) {
				this.InternalShowNavigators = true;
				var childWidget = this._children[0].Unwrap();
				if (childWidget != null && childWidget.IsRealizable) {
					var childCore = childWidget.AsRealizable;
					var childPreferredSize = childCore.PreferredSize(SizeExtension.NanSize());
					children.Insert(0, new XrwComposite.ChildData(childWidget, childPreferredSize));
				}
				childWidget = this._children[1].Unwrap();
				if (childWidget != null && childWidget.IsRealizable) {
					var childCore = childWidget.AsRealizable;
					var childPreferredSize = childCore.PreferredSize(SizeExtension.NanSize());
					children.Insert(1, new XrwComposite.ChildData(childWidget, childPreferredSize));
				}
				totalMinWantChildsHeight += this._vertSpacing * 2;
			} else {
				this.InternalShowNavigators = false;
			}

			//availableExtraSpaceWithoutSpacing == more size left
			int availableExtraSpaceWithoutSpacing = (availableSize.Height - AttributeStore.FrameWidth - AttributeStore.FrameWidth <= totalMinWantChildsHeight || (childAvailableSiblingHeightThatHaveRequired <= 0 && childMaxSiblingHeightThatHaveRequired <= 0)) ? 0 : (availableSize.Height - AttributeStore.FrameWidth - AttributeStore.FrameWidth - totalMinWantChildsHeight);
			// Height still needed to raise every ExpandToMaxSiblingHeight child to maxChildHeight,
			// capped by the spare height.
			heightThatMustAdd = Math.Min(availableExtraSpaceWithoutSpacing, maxChildHeight * childMaxSiblingHeightThatHaveRequired - heightThatMustAdd);

			int availableHeightForChildStrecthage = availableExtraSpaceWithoutSpacing - heightThatMustAdd;
			int infiniteAvailableHeightForChildStrecthage = availableHeightForChildStrecthage;
			// The _childAlign shift moves the column down instead of right, under the same
			// conditions as the horizontal case.
			if (childAvailableSiblingHeightThatHaveRequired == 0 && availableHeightForChildStrecthage > 0) {
				//spacing between
				posCounter.Y = posCounter.Y + (int)(availableHeightForChildStrecthage * this._childAlign);
			}
			//Early pass for ExpandToMaxSiblingHeight and ExpandToMaxSiblingWidth and create of space for ExpandToAvailableHeight
			for (int i_childs = 0; i_childs < children.Count; i_childs++) {
				var c = children[i_childs];
				if (c.Widget.IsRealizable) { //can be change by availableExtraSpaceWithoutSpacing
					var cc = c.Widget.AsRealizable;
					if (cc.ExpandToMaxSiblingHeight) {
						var heightSpace = Math.Min(heightThatMustAdd, maxChildHeight - c.PreferredSize.Height);
						//Resize
						c.PreferredSize.Height += heightSpace;
						heightThatMustAdd -= heightSpace;
					}
					// Cross-axis matching: the child takes the widest user child's width, which
					// the clamp below then limits to the inner width.
					if (cc.ExpandToMaxSiblingWidth) {
						//Resize
						c.PreferredSize.Width = maxChildWidth;
					}
					//calculate slice of available 
					if (cc.ExpandToAvailableHeight) {
						if (availableHeightForChildStrecthage > 0 && totalAvailableChildsHeight > 0) {
							int addHeight = 0;
							if (childAvailableSiblingHeightThatHaveRequired == 1) {
								addHeight = infiniteAvailableHeightForChildStrecthage;
							} else {
								// Proportional share of spare height by preferred height; the last
								// such child takes the rest, as in the horizontal worked example.
								addHeight = (availableHeightForChildStrecthage * c.PreferredSize.Height) / totalAvailableChildsHeight;
							}
							c.PreferredSize.Height += addHeight;
							//decrease space
							infiniteAvailableHeightForChildStrecthage -= addHeight;
						}
						childAvailableSiblingHeightThatHaveRequired--;
					}
					//apply width that is remaining
					if (cc.ExpandToAvailableWidth || cc.ExpandToMaxSiblingWidth) {
						if (c.PreferredSize.Width < availableSize.Width - AttributeStore.FrameWidth - AttributeStore.FrameWidth) {
							c.PreferredSize.Width = availableSize.Width - AttributeStore.FrameWidth - AttributeStore.FrameWidth;
						}
					}
					//Limit to maximum bound
					if (c.PreferredSize.Width > availableSize.Width - AttributeStore.FrameWidth - AttributeStore.FrameWidth) {
						c.PreferredSize.Width = availableSize.Width - AttributeStore.FrameWidth - AttributeStore.FrameWidth;
					}
				}
			}

			//To many childs; create back and next button
			int visibleChildStart = children.Count - 1;
			int pos = 0;
			if (this.InternalShowNavigators == true) {
				pos += children[0].PreferredSize.Height + this._vertSpacing;
				pos += children[1].PreferredSize.Height + this._vertSpacing;
			}
			for (int i_childs = children.Count - 1; (this.InternalShowNavigators == false && i_childs >= 0) || (this.InternalShowNavigators == true && i_childs >= 2); i_childs--) {
				pos += children[i_childs].PreferredSize.Height;
				//spacing
				if (i_childs < children.Count - 1) {
					pos += this._vertSpacing;
				}
				if (pos <= availableSize.Height) {
					visibleChildStart = i_childs;
				} else {
					break;
				}
			}
			//Decrement by number of buttons
			if (visibleChildStart > 0 && this.InternalShowNavigators == true) {
				visibleChildStart = Math.Max(0, visibleChildStart - 2);
			}
			// The start is the smaller of the tail-fit start and the requested offset.
			if (visibleChildStart > this._preferredSpinOffset) {
				visibleChildStart = this._preferredSpinOffset;
			}

			if (this.InternalShowNavigators == true) {
				visibleChildStart = visibleChildStart + 2 /* navigator buttons */;
			}
			int heightRemaining = availableSize.Height;
			int visibleChildLast = children.Count;
			// Unlike the horizontal loop, this one does not check IsRealizable before comparing
			// against the buttons; every entry in the working list was realizable when it was
			// added.
			for (int assignmentWidget = 0; assignmentWidget < children.Count; assignmentWidget++) {
				var childData = children[assignmentWidget];
				if (childData.Widget == this.Back && this.InternalShowNavigators == true) {
					// Back goes at the top content edge, and the pen moves below it.
					var childPosition = new System.Drawing.Point(assignedPosition.X + this.Margin.LeftAsInt + this._borderStyle.Width + AttributeStore.FrameWidth, assignedPosition.Y + this.Margin.TopAsInt + this._borderStyle.Width + AttributeStore.FrameWidth);
					if (childData.Widget.IsRealizable) {
						var coreWidget = childData.Widget.AsRealizable;
						GeometryManagerAccess.SetAssignedGeometry(coreWidget, childPosition, childData.PreferredSize);
					}
					heightRemaining -= childData.PreferredSize.Height + this._vertSpacing;
					posCounter.Y = posCounter.Y + childData.PreferredSize.Height + this._vertSpacing;
				} else if (childData.Widget == this.Forth && this.InternalShowNavigators == true) {
					// Forth is pinned to the bottom content edge; the pen is not moved.
					var childPosition = new System.Drawing.Point(assignedPosition.X + this.Margin.LeftAsInt + frame, assignedPosition.Y + availableSize.Height - this.Margin.BottomAsInt - frame - childData.PreferredSize.Height);
					if (childData.Widget.IsRealizable) {
						var coreWidget = childData.Widget.AsRealizable;
						GeometryManagerAccess.SetAssignedGeometry(coreWidget, childPosition, childData.PreferredSize);
					}
					heightRemaining -= childData.PreferredSize.Height + this._vertSpacing;
				} else if (assignmentWidget >= visibleChildStart) {
					/* controlled by offset */
					if (heightRemaining >= childData.PreferredSize.Height) {
						if (childData.Widget.IsRealizable) {
							var coreWidget = childData.Widget.AsRealizable;
							GeometryManagerAccess.SetAssignedGeometry(coreWidget, posCounter, childData.PreferredSize);
						}
						heightRemaining -= childData.PreferredSize.Height + this._vertSpacing;
						posCounter.Y = posCounter.Y + childData.PreferredSize.Height + this._vertSpacing;
						if (this.IsRealized == true && childData.Widget.IsRealizable) {
							var coreChildData = childData.Widget.AsRealizable;
							if (coreChildData.IsRealized == false && coreChildData.Visibility == Visibility.Visible) {
								coreChildData.Realize();
							}
						}
					} else {
						visibleChildLast = assignmentWidget;
						break;
					}
				}
			}
			//Unrealize childs before from back
			for (int assignmentWidget = (this.InternalShowNavigators == false) ? 0 : 2; assignmentWidget < visibleChildStart; assignmentWidget++) {
				var childData = children[assignmentWidget];
				if (childData.Widget.IsRealizable) {
					var coreChildData = childData.Widget.AsRealizable;
					if (coreChildData != null && coreChildData.IsRealized == true) {
						coreChildData.Unrealize();
					}
				}
			}
			//Unrealize childs after to front
			for (int assignmentWidget = visibleChildLast; assignmentWidget < children.Count; assignmentWidget++) {
				var childData = children[assignmentWidget];
				if (childData.Widget.IsRealizable) {
					var coreChildData = childData.Widget.AsRealizable;
					if (coreChildData != null && coreChildData.IsRealized == true) {
						coreChildData.Unrealize();
					}
				}
			}

			//set sensitive based on bounds
			if (visibleChildStart <= ((this.InternalShowNavigators == false) ? 0 : 2)) {
				this.Back.Sensitive = false;
			} else {
				this.Back.Sensitive = true;
			}
			if (visibleChildLast >= children.Count) {
				this.Forth.Sensitive = false;
			} else {
				this.Forth.Sensitive = true;
			}
		}

		/// <summary>
		/// Any orientation other than Horizontal uses the vertical minimum.
		/// </summary>
		public override System.Drawing.Size MinimumSize()
		{
			if (this._orientation == TOrientation.Horizontal) {
				return this.MinimumSizeHSpinBox();
			} else {
				return this.MinimumSizeVSpinBox();
			}
		}

		/// <summary>
		/// Sizes the minimum for one child at a time: the largest minimum width and height among
		/// the user children, plus room for navigation when any user child exists, then margin and
		/// frame, a fixed size, and a 16x16 floor.
		/// </summary>
		private System.Drawing.Size MinimumSizeHSpinBox()
		{
			int frame = this._borderStyle.Width + AttributeStore.FrameWidth;
			int doubleFrame = frame * 2;

			var result = new System.Drawing.Size(0, 0);

			int maximumHeightOfAllChilds = 0, maximumWidthOfAllChilds = 0;
			for (int assignmentWidget = 2; assignmentWidget < this._children.Count; assignmentWidget++) {
				var childWidget = this._children[assignmentWidget].Unwrap();
				if (childWidget != null && childWidget.IsRealizable) {
					var childCore = childWidget.AsRealizable;
					var childPreferredSize = childCore.MinimumSize();
					// Only positive child minimums count toward the maxima.
					if (childPreferredSize.Width > 0) {
						maximumWidthOfAllChilds = Math.Max(maximumWidthOfAllChilds, childPreferredSize.Width);
					}
					if (childPreferredSize.Height > 0) {
						maximumHeightOfAllChilds = Math.Max(maximumHeightOfAllChilds, childPreferredSize.Height);
					}
				}
			}
			result.Width = maximumWidthOfAllChilds;
			result.Height = maximumHeightOfAllChilds;

			//Add navigation button
			if (this._children.Count > 2) {
				result.Width += this._horzSpacing * 2 + 32 /* Button size */;
			}

			//add border part
			if (this._fixedSize.Width > 0 && this._fixedSize.Width > result.Width + this.Margin.WidthAsInt + doubleFrame) {
				result.Width = this._fixedSize.Width;
			} else {
				result.Width += this.Margin.WidthAsInt + doubleFrame;
			}
			if (this._fixedSize.Height > 0 && this._fixedSize.Height > result.Height + this.Margin.HeightAsInt + doubleFrame) {
				result.Height = this._fixedSize.Height;
			} else {
				result.Height += this.Margin.HeightAsInt + doubleFrame;
			}
			// The 16 floor applies after the fixed-size step, so even a small fixed size ends up
			// at least 16.
			if (result.Width < 16) {
				result.Width = 16;
			}
			if (result.Height < 16) {
				result.Height = 16;
			}

			return result;
		}

		/// <summary>
		/// Vertical counterpart of MinimumSizeHSpinBox: the 32 and the two spacings go onto the
		/// height, since the buttons stack above and below.
		/// </summary>
		private System.Drawing.Size MinimumSizeVSpinBox()
		{
			int frame = this._borderStyle.Width + AttributeStore.FrameWidth;
			int doubleFrame = frame * 2;

			var result = new System.Drawing.Size(0, 0);

			int maximumWidthOfAllChilds = 0, maximumHeightOfAllChilds = 0;
			for (int assignmentWidget = 2; assignmentWidget < this._children.Count; assignmentWidget++) {
				var childWidget = this._children[assignmentWidget].Unwrap();
				if (childWidget != null && childWidget.IsRealizable) {
					var childCore = childWidget.AsRealizable;
					var childPreferredSize = childCore.MinimumSize();
					if (childPreferredSize.Width > 0) {
						maximumWidthOfAllChilds = Math.Max(maximumWidthOfAllChilds, childPreferredSize.Width);
					}
					if (childPreferredSize.Height > 0) {
						maximumHeightOfAllChilds = Math.Max(maximumHeightOfAllChilds, childPreferredSize.Height);
					}
				}
			}
			result.Width = maximumWidthOfAllChilds;
			result.Height = maximumHeightOfAllChilds;

			//Add navigation button
			if (this._children.Count > 2) {
				// Same navigation allowance as the horizontal case, added to the height.
				result.Height += this._vertSpacing * 2 + 32 /* Button size */;
			}

			//add border part
			if (this._fixedSize.Width > 0 && this._fixedSize.Width > result.Width + this.Margin.WidthAsInt + doubleFrame) {
				result.Width = this._fixedSize.Width;
			} else {
				result.Width += this.Margin.WidthAsInt + doubleFrame;
			}
			if (this._fixedSize.Height > 0 && this._fixedSize.Height > result.Height + this.Margin.HeightAsInt + doubleFrame) {
				result.Height = this._fixedSize.Height;
			} else {
				result.Height += this.Margin.HeightAsInt + doubleFrame;
			}
			if (result.Width < 16) {
				result.Width = 16;
			}
			if (result.Height < 16) {
				result.Height = 16;
			}

			return result;
		}

		/// <summary>
		/// availableSize is not read; the result depends only on the children, margin, frame and
		/// fixed size.
		/// </summary>
		public override System.Drawing.Size PreferredSize(System.Windows.Size availableSize)
		{
			if (this._orientation == TOrientation.Horizontal) {
				return this.PreferredSizeHSpinBox();
			} else {
				return this.PreferredSizeVSpinBox();
			}
		}

		/// <summary>
		/// Lays out every user child in one row without navigators: widths summed with spacing
		/// between them, height from the tallest child, then margin and frames, then raised to at
		/// least MinimumSizeHSpinBox.
		/// </summary>
		private System.Drawing.Size PreferredSizeHSpinBox()
		{
			int frame = this._borderStyle.Width + AttributeStore.FrameWidth;
			int doubleFrame = frame * 2;

			var result = new System.Drawing.Size(0, 0);

			var childs = new List<XrwComposite.ChildData>();
			var maximumChild = new System.Drawing.Size(0, 0);
			// The first pass finds the largest preferred width and height, so the second pass can
			// count ExpandToMaxSibling children at that size.
			for (int assignmentWidget = 2; assignmentWidget < this._children.Count; assignmentWidget++) {
				var childWidget = this._children[assignmentWidget].Unwrap();
				if (childWidget != null && childWidget.IsRealizable) {
					var childCore = childWidget.AsRealizable;
					var childPreferredSize = childCore.PreferredSize(SizeExtension.NanSize());
					childs.Add(new XrwComposite.ChildData(childWidget, childPreferredSize));
					maximumChild.Width = Math.Max(maximumChild.Width, childPreferredSize.Width);
					maximumChild.Height = Math.Max(maximumChild.Height, childPreferredSize.Height);
				}
			}
			for (int assignmentWidget = 0; assignmentWidget < childs.Count; assignmentWidget++) {
				var widgetData = childs[assignmentWidget];
				if (widgetData != null && widgetData.Widget != null && widgetData.Widget.IsRealizable) {
					var childCore = widgetData.Widget.AsRealizable;
					// The child is asked for its preferred size again rather than reusing the one
					// stored in childs.
					var childMinimumSize = childCore.PreferredSize(SizeExtension.NanSize());
					//Width
					if (childCore.ExpandToMaxSiblingWidth) {
						result.Width += maximumChild.Width;
					} else if (childMinimumSize.Width > 0) {
						result.Width += childMinimumSize.Width;
					}
					//Height
					if (childCore.ExpandToMaxSiblingHeight) {
						result.Height = Math.Max(result.Height, maximumChild.Height);
					} else if (childMinimumSize.Height > 0) {
						result.Height = Math.Max(result.Height, childMinimumSize.Height);
					}
					//Spacing
					if (assignmentWidget > 0) {
						result.Width += this._horzSpacing;
					}
				}
			}
			// Adds the margin and both frames to the content size through Add, which writes into
			// result by reference.
			result.Add(ref result, this.Margin.WidthAsInt + doubleFrame, this.Margin.HeightAsInt + doubleFrame);

			// The result is never below the minimum, which already includes the 32 reserved for
			// the buttons.
			var minSize = this.MinimumSizeHSpinBox();
			result.Width = Math.Max(result.Width, minSize.Width);
			result.Height = Math.Max(result.Height, minSize.Height);

			//add border part
			if (this._fixedSize.Width > 0 && this._fixedSize.Width >= minSize.Width) {
				result.Width = this._fixedSize.Width;
			} else if (this._fixedSize.Width > 0) {
				result.Width = minSize.Width;
			}
			if (this._fixedSize.Height > 0 && this._fixedSize.Height >= minSize.Height) {
				result.Height = this._fixedSize.Height;
			} else if (this._fixedSize.Height > 0) {
				result.Height = minSize.Height;
			}
			return result;

		}

		/// <summary>
		/// Vertical counterpart of PreferredSizeHSpinBox: heights summed with spacing between,
		/// width from the widest child; it reuses the stored preferred sizes instead of asking the
		/// children again.
		/// </summary>
		private System.Drawing.Size PreferredSizeVSpinBox()
		{
			int frame = this._borderStyle.Width + AttributeStore.FrameWidth;
			int doubleFrame = frame * 2;

			var result = new System.Drawing.Size(0, 0);

			var childs = new List<XrwComposite.ChildData>();
			var maximumChild = new System.Drawing.Size(0, 0);
			for (int assignmentWidget = 2; assignmentWidget < this._children.Count; assignmentWidget++) {
				var childWidget = this._children[assignmentWidget].Unwrap();
				if (childWidget != null && childWidget.IsRealizable) {
					var childCore = childWidget.AsRealizable;
					var childPreferredSize = childCore.PreferredSize(SizeExtension.NanSize());
					childs.Add(new XrwComposite.ChildData(childWidget, childPreferredSize));
					maximumChild.Width = Math.Max(maximumChild.Width, childPreferredSize.Width);
					maximumChild.Height = Math.Max(maximumChild.Height, childPreferredSize.Height);
				}
			}
			for (int assignmentWidget = 0; assignmentWidget < childs.Count; assignmentWidget++) {
				var widgetData = childs[assignmentWidget];
				if (widgetData != null && widgetData.Widget != null && widgetData.Widget.IsRealizable) {
					var childCore = widgetData.Widget.AsRealizable;
					var childPreferredSize = widgetData.PreferredSize;

					if (childCore.ExpandToMaxSiblingWidth) {
						result.Width = Math.Max(result.Width, maximumChild.Width);
					} else if (childPreferredSize.Width > 0) {
						result.Width = Math.Max(result.Width, childPreferredSize.Width);
					}
					if (childCore.ExpandToMaxSiblingHeight) {
						result.Height += maximumChild.Height;
					} else if (childPreferredSize.Height > 0) {
						result.Height += childPreferredSize.Height;
					}
					if (assignmentWidget > 0) {
						result.Height += this._vertSpacing;
					}
				}
			}
			// Adds the margin and both frames, then the minimum and fixed-size rules follow as in
			// the horizontal case.
			result.Add(ref result, this.Margin.WidthAsInt + doubleFrame, this.Margin.HeightAsInt + doubleFrame);

			var minSize = this.MinimumSizeVSpinBox();
			result.Width = Math.Max(result.Width, minSize.Width);
			result.Height = Math.Max(result.Height, minSize.Height);

			//add border part
			if (this._fixedSize.Width > 0 && this._fixedSize.Width >= minSize.Width) {
				result.Width = this._fixedSize.Width;
			} else if (this._fixedSize.Width > 0) {
				result.Width = minSize.Width;
			}
			if (this._fixedSize.Height > 0 && this._fixedSize.Height >= minSize.Height) {
				result.Height = this._fixedSize.Height;
			} else if (this._fixedSize.Height > 0) {
				result.Height = minSize.Height;
			}
			return result;
		}

		/// <summary>
		/// Realizes at most once, and base.Realize runs before any child. The buttons are realized
		/// only when the last layout showed them. Every Visible user child is realized regardless
		/// of the window; CalculateChildLayout is what unrealizes children outside it.
		/// </summary>
		public override void Realize()
		{
			if (this._realized == true) {
				return;
			}
			base.Realize();
			if (this.Back != null && this.InternalShowNavigators == true) {
				this.Back.Realize();
			}
			if (this.Forth != null && this.InternalShowNavigators == true) {
				this.Forth.Realize();
			}
			for (int assignmentWidget = 2; assignmentWidget < this._children.Count; assignmentWidget++) {
				var childWidget = this._children[assignmentWidget].Unwrap(); //must not be null because assignmentWidget > 0
				if (childWidget != null && childWidget.IsRealizable) {
					var childCore = childWidget.AsRealizable;
					if (childCore != null && childCore.Visibility == Visibility.Visible) {
						childCore.Realize();
					}
				}
			}
		}

		/// <summary>
		/// Appends after every existing slot, so the first two wrappers added become Back and Forth
		/// and all later ones are user children. Null is ignored, only XrwCore children get this as
		/// their parent, and OnChildAdded fires for every non-null wrapper.
		/// </summary>
		public override void AddChild(XrwICompositeChildWrapper childWrapper)
		{
			if (childWrapper == null) {
				return;
			}
			this._children.Add(childWrapper);
			var childCore = childWrapper.Unwrap() as XrwCore;
			if (childCore != null) {
				childCore.Parent = this;
			}
			base.OnChildAdded(childWrapper);
		}

		/// <summary>
		/// Reports false for the two buttons, so callers do not treat them as children, even though
		/// they sit in _children.
		/// </summary>
		public override bool HasChild(XrwICompositeChildWrapper childWrapper)
		{
			if (childWrapper == this.Back) {
				return false;
			}
			if (childWrapper == this.Forth) {
				return false;
			}
			return this._children.Contains(childWrapper);
		}

		/// <summary>
		/// index is relative to the user children: 0 inserts right after Forth at slot 2, and a
		/// negative index appends. Indexes past the end are clamped. Example: with 5 slots, index
		/// 10 becomes 12 and is then clamped to 5.
		/// </summary>
		public override void InsertChild(int index, XrwICompositeChildWrapper childWrapper)
		{
			if (childWrapper == null) {
				return;
			}
			if (index < 0) {
				index = this._children.Count; //index over boundies
			} else {
				index += 2;
			}
			if (index > this._children.Count) {
				index = this._children.Count; //index over boundies
			}
			this._children.Insert(index, childWrapper);
			var childCore = childWrapper.Unwrap() as XrwCore;
			if (childCore != null) {
				childCore.Parent = this;
			}
			base.OnChildAdded(childWrapper);
		}

		/// <summary>
		/// The buttons cannot be removed; the call logs an error and returns. A removed XrwCore
		/// child is re-parented to WmShell, and OnChildRemoved fires even when the wrapper was not
		/// in the list.
		/// </summary>
		public override void RemoveChild(XrwICompositeChildWrapper childWrapper)
		{
			if (childWrapper == null) {
				return;
			}
			if (childWrapper == this.Back) {
				SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, this.GetType().Name + "::RemoveChild (); Parameter 'child' must not be Back button!");
				return;
			}
			if (childWrapper == this.Forth) {
				SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, this.GetType().Name + "::RemoveChild (); Parameter 'child' must not be Forth button!");
				return;
			}
			this._children.Remove(childWrapper);
			var childCore = childWrapper.Unwrap() as XrwCore;
			if (childCore != null) {
				childCore.Parent = this.WmShell;
			}
			base.OnChildRemoved(childWrapper);
		}

		/// <summary>
		/// Does nothing until realized. The navigators follow the visibility from the last layout:
		/// shown ones are realized if needed and then redrawn, hidden ones are unrealized. User
		/// children are redrawn here only when they have no own window, using their wrapper from
		/// _children.
		/// </summary>
		protected override void Redraw(X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper)
		{
			if (this._realized == false) {
				return;
			}
			base.Redraw(paintEventArgs, wrapper);

			if (this.Back != null && this.InternalShowNavigators == true) {
				if (this.Back.IsRealized == false) {
					this.Back.Realize();
				}
				this.Back.InvokeRedraw(this.Back.AsXrwICompositeChildWrapper);
			} else if (this.Back != null && this.Back.IsRealized == true) {
				this.Back.Unrealize();
			}
			if (this.Forth != null && this.InternalShowNavigators == true) {
				if (this.Forth.IsRealized == false) {
					this.Forth.Realize();
				}
				this.Forth.InvokeRedraw(this.Forth.AsXrwICompositeChildWrapper);
			} else if (this.Forth != null && this.Forth.IsRealized == true) {
				this.Forth.Unrealize();
			}
			for (int assignmentWidget = 2; assignmentWidget < this._children.Count; assignmentWidget++) {
				var childWrapper2 = this._children[assignmentWidget];
				if (childWrapper2 != null) {
					var childWidget = childWrapper2.Unwrap(); //must not be null because assignmentWidget > 0
					if (childWidget != null && childWidget.IsRealizable) {
						var childCore = childWidget.AsRealizable;
						if (childCore != null && childCore.HasOwnWindow == false) {
							childCore.InvokeRedraw(childWrapper2);
						}
					}
				}
			}
		}

		/// <summary>
		/// The offset's upper bound is the last user child's offset: _children.Count - 3 with
		/// navigators, or Count - 1 without. At or past it the offset is clamped, and nothing is
		/// relaid or redrawn. Otherwise the offset moves one step and layout reruns with the stored
		/// position and size, then a redraw clipped to ClipArea follows. source is not read.
		/// </summary>
		private void HandleForthButtonClickedDefault(XrwRectObj source)
		{
			if (this._preferredSpinOffset >= ((this.InternalShowNavigators == false) ? (this._children.Count - 1) : this._children.Count - 3)) {
				this._preferredSpinOffset = (this.InternalShowNavigators == false) ? (this._children.Count - 1) : this._children.Count - 3;
				return;
			}
			this._preferredSpinOffset++;
			//after incremention; reset layout of childs
			this.CalculateChildLayout(this._assignedPosition, this._assignedSize.ToSize());
			var paintEventArgs = new X11PaintEventArgs(new X11Graphics(this._surface, this._gc), this.ClipArea());
			this.Redraw(paintEventArgs, this.AsXrwICompositeChildWrapper);
		}

		/// <summary>
		/// The lower bound is 0; at it the offset is reset to 0 and nothing else happens. Because
		/// layout starts at the smaller of the offset and the tail-fit start, an offset above that
		/// start may take several presses before the window visibly moves.
		/// </summary>
		private void HandleBackButtonClickedDefault(XrwRectObj source)
		{
			if (this._preferredSpinOffset <= 0) {
				this._preferredSpinOffset = 0;
				return;
			}
			this._preferredSpinOffset--;
			//after decremention; reset layout of childs
			this.CalculateChildLayout(this._assignedPosition, this._assignedSize.ToSize());
			var paintEventArgs = new X11PaintEventArgs(new X11Graphics(this._surface, this._gc), this.ClipArea());
			this.Redraw(paintEventArgs, this.AsXrwICompositeChildWrapper);
		}
	}
}

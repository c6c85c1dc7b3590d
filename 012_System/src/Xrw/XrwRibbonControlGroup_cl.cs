/*
 * Draws a horizontal strip of 20x20 cells, one per node, starting one pixel inside the assigned
 * position, and maps mouse points back to cells. SetSelection picks the clicked cell by integer
 * division and applies toggle, exclusive-toggle or radio rules to the nodes' Selected flags.
 * Redraw first normalizes radio state through SelectedRadioNodeIndex, then paints each cell's
 * background and centered image, and finally draws a rounded border. A button release raises
 * Clicked while the widget is sensitive. MinimumSize derives the size from the node count, and
 * disposal disposes every node.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using System.Diagnostics.CodeAnalysis;

using System.Drawing;

using X11;
namespace Xrw
{
	public partial class XrwRibbonControlGroup : XrwRibbonCommandBase {
		#region Events
		/// <summary>
		/// Raised through OnClicked from the default button-release handler, with the group itself
		/// as sender.
		/// </summary>
		public event ClickedDelegate Clicked;
		#endregion

		#region Initialize
		protected virtual void InitializeRibbonControlGroupRessources ()
		{
		}
		/// <summary>
		/// Creates the group without its own window, at the origin and with size (-1, -1), then
		/// wires the default release handler so Clicked works without further setup.
		/// </summary>
		public static XrwRibbonControlGroup NewRibbonControlGroup (XrwCore parent)
		{
			Point position = new Point (0, 0);
			Size size = new Size (-1, -1);
			XrwRibbonControlGroup newInstance = new XrwRibbonControlGroup (parent, false, ref position, ref size);
			RegisterDefaultEvents (newInstance);
			return newInstance;
		}
		/// <summary>
		/// Static and protected, so a subclass factory can wire the same default handler onto its
		/// own instance.
		/// </summary>
		protected static void RegisterDefaultEvents (XrwRibbonControlGroup r)
		{
			r.ButtonRelease	+= r.HandleButtonReleaseDefault;
		}
		#endregion

		#region IDisposable
		public override void Dispose ()
		{
			SimpleLog.LogLine (TraceEventType.Verbose, this.GetType().Name + "::Dispose ()");
			DisposeByParent (true);
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Each node is disposed before the list is cleared, and a node disposes its image only
		/// when that image is not marked shared.
		/// </summary>
		protected override void DisposeByParent (bool disposing)
		{
			if (this._disposed == false)
			{
				if (disposing)
				{
					//BUTTONS
					foreach (XrwRibbonControlGroup.XrwRibbonControlGroupNode n in _nodes) {
						n.Dispose ();
					}
					_nodes.Clear ();
				}
				//globals
				base.DisposeByParent (true);
				this._disposed = true;
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// Returns the live list, not a copy, so adding or removing nodes directly changes hit
		/// testing, MinimumSize and drawing.
		/// </summary>
		public List<XrwRibbonControlGroup.XrwRibbonControlGroupNode> Nodes {
			get {
				return _nodes;
			}
		}
		#endregion

		#region Methoden
		/// <summary>
		/// Cell n spans x from pos.X + 1 + 20n over a width of 20. For example, with the position
		/// at (100, 50), node 2 maps to the rectangle (141, 51, 20, 20). An index outside the list
		/// returns false.
		/// </summary>
		public Boolean InsideIndicatedNodeBoundings (Int32 nodeIndex, Point point, Boolean strict)
		{
			if (nodeIndex < 0 || nodeIndex >= _nodes.Count) {
				return false;
			}
			Rectangle itemBounding = new Rectangle (
				this._assignedPosition.X + 1 + 20 * nodeIndex,
				this._assignedPosition.Y + 1,
				20,
				20);

			// Strict mode excludes the edges, so it accepts X values 142 to 160 in the example.
			// Non-strict mode accepts 141 to 161 inclusive, because it compares with <= against X
			// + Width.
			if (strict) {
				//strict
				if (point.X > itemBounding.X && point.Y > itemBounding.Y && point.X < itemBounding.X + itemBounding.Width && point.Y < itemBounding.Y + itemBounding.Height) {
					return true;
				}
				return false;
			}
			//not strict
			if (point.X >= itemBounding.X && point.Y >= itemBounding.Y && point.X <= itemBounding.X + itemBounding.Width && point.Y <= itemBounding.Y + itemBounding.Height) {
				return true;
			}
			return false;
		}
		/// returns -1 if nothing is selected. unselects all but one radio button if multiple radio buttons are selected. additionally, if possible, selects the first radio button if nothing is selected.
		public Int32 SelectedRadioNodeIndex ()
		{
			// The first pass keeps the lowest-indexed selected radio node and clears any later
			// selected ones. For example, with radios at indices 1 and 3 both selected, 1 is kept,
			// 3 is cleared and 1 is returned. Non-radio nodes are skipped.
			Boolean hasRadioButtons = false;
			Int32 selectedIndex = -1;
			for (int i = 0; i < _nodes.Count; i++) {
				XrwRibbonControlGroupRadioNode r = _nodes[i] as XrwRibbonControlGroupRadioNode;
				if (r == null) {
					continue;
				}
				hasRadioButtons = true;
				if (r.Selected == true) {
					if (selectedIndex < 0) {
						selectedIndex = i;
					} else {
						r.Selected = false;
						//multiple selected radio buttons.
					}
				}
			}
			// Returns here when a selection exists, or with -1 when there are no radio nodes at
			// all. In either case the second pass is not needed.
			if (selectedIndex >= 0 || hasRadioButtons == false) {
				return selectedIndex;
			}
			//no Radio Button selected
			for (int i = 0; i < _nodes.Count; i++) {
				XrwRibbonControlGroupRadioNode r = _nodes[i] as XrwRibbonControlGroupRadioNode;
				if (r == null) {
					continue;
				}
				selectedIndex = i;
				r.Selected = true;
				break;
			}
			return selectedIndex;
		}
		public void SetSelection (Point point, Boolean strict)
		{
			// Integer division maps a point to a cell. For example, with pos.X = 100 and point.X =
			// 145, (145 - 100 - 1) / 20 gives 2. An index at or beyond the node count returns
			// without changing anything.
			Int32 index = (point.X - this._assignedPosition.X - 1) / 20;
			if (index >= _nodes.Count) {
				return;
			}
			// A plain toggle node flips only its own state and leaves every other node untouched.
			if (_nodes[index] is XrwRibbonControlGroupToggleNode && !(_nodes[index] is XrwRibbonControlGroupExclusiveToggleNode)) {
				_nodes[index].Selected = !_nodes[index].Selected;
				return;
			}
			// The clicked exclusive toggle flips first. If it is now selected, every other
			// selected exclusive toggle is cleared. If it is now off, the others are left alone,
			// so all exclusive toggles can be off at once. Toggle and radio nodes are not
			// affected.
			if (_nodes[index] is XrwRibbonControlGroupExclusiveToggleNode) {
				_nodes[index].Selected = !_nodes[index].Selected;
				for (int i = 0; i < _nodes.Count; i++) {
					XrwRibbonControlGroupExclusiveToggleNode node = _nodes[i] as XrwRibbonControlGroupExclusiveToggleNode;
					if (node == null) {
						continue;
					}
					
					if (index == i) {
						continue;
					}
					if (_nodes[index].Selected == false) { 
						continue;
					}
					if (node.Selected == false) { 
						continue;
					}
					node.Selected = false;
				}
			}
			// The clicked radio node becomes selected, or stays selected if it already was, and
			// every other radio node is cleared. Unlike an exclusive toggle, a click cannot turn a
			// radio node off.
			if (_nodes[index] is XrwRibbonControlGroupRadioNode) {
				for (int i = 0; i < _nodes.Count; i++) {
					XrwRibbonControlGroupRadioNode node = _nodes[i] as XrwRibbonControlGroupRadioNode;
					if (node == null) {
						continue;
					}
					if (index != i) {
						if (node.Selected == false) {
							continue;
						}
						node.Selected = false;
						continue;
					}
					if (node.Selected == true) {
						continue;
					}
					node.Selected = true;
				}
			}
		}
		#endregion

		#region XrwObject
		/// <summary>
		/// Intentionally empty, because nodes are not child widgets; the group paints all of them
		/// itself in Redraw.
		/// </summary>
		public override void CalculateChildLayout (Point assignedPosition, Size availableSize)
		{
		}
		/// <summary>
		/// The content is 20 px per node plus 2, by 22 px, or 16x16 when there are no nodes. Margin
		/// and twice the border plus frame are added on top. A fixed size wins only when it exceeds
		/// that total. For example, with 3 nodes, border 1, frame 1 and margin width 4, the width
		/// is 62 + 4 + 4 = 70. A fixed width of 80 gives 80, while a fixed width of 60 gives 70.
		/// </summary>
		public override Size MinimumSize ()
		{
			Int32 frame = this._borderStyle.Width + this.AttributeStore.FrameWidth;
			Int32 frame2 = frame * 2;
			Size ret = new Size (
				            (_nodes.Count > 0 ? 20 * _nodes.Count + 2 : 16),
				            (_nodes.Count > 0 ? 22 : 16));

			/// width
			if (this._fixedSize.Width > 0 && this._fixedSize.Width > ret.Width + this.Margin.WidthAsInt + frame2) {
				ret.Width = this._fixedSize.Width;
			} else {
				ret.Width += this.Margin.WidthAsInt + frame2;
			}
			/// height
			if (this._fixedSize.Height > 0 && this._fixedSize.Height > ret.Height + this.Margin.HeightAsInt + frame2) {
				ret.Height = this._fixedSize.Height;
			} else {
				ret.Height += this.Margin.HeightAsInt + frame2;
			}
			return ret;
		}
		/// <summary>
		/// The available size is ignored, so the preferred size always equals MinimumSize.
		/// </summary>
		public override Size PreferredSize (System.Windows.Size availableSize)
		{
			return MinimumSize ();
		}
		#endregion

		#region Event firing.
		/// <summary>
		/// Setting _ignoreEventDelegates suppresses the event entirely. Copying the delegate into a
		/// local first means a handler removed between the null check and the call cannot cause a
		/// null invocation.
		/// </summary>
		internal virtual void OnClicked ()
		{
			if (this._ignoreEventDelegates == true) {
				return;
			}
			ClickedDelegate callback = Clicked;
			if (callback != null) {
				callback (this);
			}
		}
		#endregion
		#region handle events
		/// <summary>
		/// When the group is not sensitive, Clicked is not raised, but the event is still marked
		/// Finished either way.
		/// </summary>
		protected void HandleButtonReleaseDefault (XrwRectObj source, XrwButtonEvent e)
		{
			if (Sensitive == true) {
				OnClicked ();
			}
			e.Result = XrwResultType.Finished;
		}
		#endregion

		/// <summary>
		/// Nothing is drawn while either assigned dimension is below 1.
		/// </summary>
		protected override void Redraw (X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper)
		{
			if (_assignedSize.Width < 1 || _assignedSize.Height < 1) {
				return;
			}
			// Called for its side effect: it repairs radio state, for example by selecting the
			// first radio node when none is selected, before the loop paints the Selected flags.
			SelectedRadioNodeIndex ();
			for (int i = 0; i < _nodes.Count; i++) {
				// Backgrounds are chosen in priority order: focused and selected, then focused,
				// then selected. A node that is neither gets no background of its own.
				if (_nodes[i].Focused && _nodes[i].Selected) {
					Rectangle area = new Rectangle (
						                 this._assignedPosition.X + 1 + 20 * i,
						                 this._assignedPosition.Y + 1,
						                 20,
						                 20);
					DrawBackground (paintEventArgs.Graphics, area, TFrameTypeExt.None, 0, 0, this._focusedSelectedBackgroundBrush);
				} else if (_nodes[i].Focused) {
					Rectangle area = new Rectangle (
						this._assignedPosition.X + 1 + 20 * i,
						this._assignedPosition.Y + 1,
						20,
						20);
					DrawBackground (paintEventArgs.Graphics, area, TFrameTypeExt.None, 0, 0, this.FocusedBackgroundBrush);
				} else if (_nodes[i].Selected) {
					Rectangle area = new Rectangle (
						                 this._assignedPosition.X + 1 + 20 * i,
						                 this._assignedPosition.Y + 1,
						                 20,
						                 20);
					DrawBackground (paintEventArgs.Graphics, area, TFrameTypeExt.None, 0, 0, this._selectedBackgroundBrush);
				}
				// Centers the image in its 20 px cell. A 16x16 image gets offset (20 - 16) / 2 =
				// 2, so it is drawn at pos.X + 3 + 20i and pos.Y + 3.
				if (_nodes[i].Image != null) {
					_nodes[i].Image.Draw (
						this._surface.Drawable,
						this._gc,
						this._assignedPosition.X + 1 + (20 - _nodes[i].Image.Width) / 2 + i * 20,
						this._assignedPosition.Y + 1 + (20 - _nodes[i].Image.Height) / 2);
				}
			}
			// Traces a rounded rectangle with radius 2 around the clip rectangle, so each corner
			// arc uses a 4x4 box. The -1 on the right and bottom edges keeps the line inside the
			// clip area.
			Int32 rounding = 2;
			X11PathSegmentCollection borderPath = new X11PathSegmentCollection ();
			borderPath.AddLine (paintEventArgs.ClipRectangle.X + rounding, paintEventArgs.ClipRectangle.Y, paintEventArgs.ClipRectangle.Right - rounding - 1, paintEventArgs.ClipRectangle.Y);
			borderPath.AddArc (paintEventArgs.ClipRectangle.Right - rounding * 2 - 1, paintEventArgs.ClipRectangle.Y, rounding * 2, rounding * 2, -90, 90);
			borderPath.AddLine (paintEventArgs.ClipRectangle.Right - 1, paintEventArgs.ClipRectangle.Bottom - rounding - 1);
			borderPath.AddArc (paintEventArgs.ClipRectangle.Right - rounding * 2 - 1, paintEventArgs.ClipRectangle.Bottom - rounding * 2 - 1, rounding * 2, rounding * 2, 0, 90);
			borderPath.AddLine (paintEventArgs.ClipRectangle.X + rounding, paintEventArgs.ClipRectangle.Bottom - 1);
			borderPath.AddArc (paintEventArgs.ClipRectangle.X, paintEventArgs.ClipRectangle.Bottom - rounding * 2 - 1, rounding * 2, rounding * 2, 90, 90);
			borderPath.AddLine (paintEventArgs.ClipRectangle.X, paintEventArgs.ClipRectangle.Y + rounding);
			borderPath.AddArc (paintEventArgs.ClipRectangle.X, paintEventArgs.ClipRectangle.Y, rounding * 2, rounding * 2, 180, 90);
			paintEventArgs.Graphics.Surface.DrawPath (paintEventArgs.Graphics.GC, borderPath, AttributeStore.ShadowColorDark);
		}
	}
}

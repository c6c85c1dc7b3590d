/*
 * Base node of a visual tree: each Visual knows its parent, lets derived classes expose children,
 * and answers point hit tests over that tree. AddVisualChild and RemoveVisualChild set the child's
 * _parent and mark hit-test bounds dirty up the ancestor chain through PropagateFlags. They then
 * call InvalidateMeasure and notify the parent through OnVisualChildrenChanged and the child
 * through OnVisualParentChanged. HitTest(Point) hands the walk to VisualTreeHelper.HitTest, and
 * HitTestPoint is the recursive visit of one node: children first, then any InternalContent
 * visual, then the node itself. Boolean state lives in the _visualFlags bit set behind the flag
 * helpers.
 */
using System;
using System.Diagnostics;
using System.Security;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Controls;
using X11;


namespace System.Windows.Media
{
	public class Visual : DependencyObject
	{
		/// <summary>
		/// In this class it is set by AddVisualChild and cleared by RemoveVisualChild. A non-null
		/// value makes AddVisualChild reject the visual for any other parent.
		/// </summary>
		internal DependencyObject	_parent;

		/// <summary>
		/// Bit set of per-visual state; each bool property below maps to one VisualFlags bit.
		/// </summary>
		internal VisualFlags _visualFlags = VisualFlags.None;

		public Visual ()
		{
			// A common VisualFlags state
			this.HitTestBoudsDirty = true;
		}

		internal bool ReadFlag(VisualFlags flags) {
			return ((_visualFlags & flags) != 0);
		}

		internal void WriteFlag(VisualFlags flags, bool value) {
			if (value) {
				_visualFlags |= flags;
			}
			else {
				_visualFlags &= ~flags;
			}
		}

		/// <summary>
		/// ReadFlag is true when any bit of the mask is set, but this is true only when all of them
		/// are. For example, with a two-bit mask and one bit set, ReadFlag returns true and
		/// CheckFlagsAnd returns false.
		/// </summary>
		internal bool CheckFlagsAnd(VisualFlags flags) {
			return ((_visualFlags & flags) == flags);
		}

		//
		// Internal VisualFlag helper properties
		//
		internal bool HitTestBoudsDirty {
			get { return ReadFlag(VisualFlags.HitTestBoudsDirty); }
			set { WriteFlag(VisualFlags.HitTestBoudsDirty, value); }
		}

#pragma warning disable 414
		internal bool IsSubtreeDirtyForPrecompute {
			get { return ReadFlag(VisualFlags.IsSubtreeDirtyForPrecompute); }
			set { WriteFlag(VisualFlags.IsSubtreeDirtyForPrecompute, value); }
		}
#pragma warning restore 414

		/// <summary>
		/// Sets the given bits on the visual and its ancestors. It climbs through VisualParent and,
		/// when a FrameworkElement has no visual parent, through its TemplatedParent. The climb
		/// stops at the first visual that already has all the bits, so a repeated call on a marked
		/// chain ends at once. A parent that is not a Visual also ends it, because the as cast
		/// yields null.
		/// </summary>
		internal static void PropagateFlags(Visual visual, VisualFlags field) {
			Visual v = visual;
			while (v != null && !v.CheckFlagsAnd (field)) {
				v.WriteFlag(field, /* value = */ true);
				if (v.VisualParent != null) {
					v = v.VisualParent as Visual;
                }
                else {
					if (v is FrameworkElement)
						v = (v as FrameworkElement).TemplatedParent as Visual;
					else
						v = null;
				}
			}
		}

		//
		// Public Properties
		//
		public virtual object InternalContent {
			get { return null; }
		}


		public DependencyObject InternalVisualParent {
			get { return _parent; }
		}

		/// <summary>
		/// When the parent is an ItemsControl with a non-null ItemsHost, returns that host instead
		/// of the control; otherwise it returns _parent.
		/// </summary>
		internal DependencyObject InternalItemsHostOrVisualParent {
			get {
				ItemsControl itemsControl = _parent as ItemsControl;
				if (itemsControl != null && itemsControl.ItemsHost != null) {
					return itemsControl.ItemsHost;
				}

				return _parent;
			}
		}

		protected DependencyObject VisualParent {
			get { return this.InternalVisualParent; }
		}
		
		/// <summary>
		/// Derived classes that own children override this together with GetVisualChild. The
		/// hit-test walk asks only for indices count-1 down to 0, so with the default of 0
		/// GetVisualChild is never called from it.
		/// </summary>
		protected virtual int VisualChildrenCount {
			get {
				return 0;
			}
		}

		internal int InternalVisualChildrenCount {
			get { return VisualChildrenCount; }
		}

		protected virtual Visual GetVisualChild (int index)
		{
			throw new NotImplementedException ("Must be implemented by derived classes.");
		}

		internal Visual InternalGetVisualChild(int index) {
			return GetVisualChild (index);
		}

		//
		// Public Methods
		//
		public virtual void InvalidateMeasure() {}

		// protected methods

		protected void AddVisualChild (Visual child)
		{
			// Null is ignored, and adding a child to its current parent is a no-op. A child owned
			// by another visual is logged and rejected with ArgumentException before any state
			// changes.
			if (child == null)
				return;

			if (child._parent != null && child._parent == this)
				return;

			if (child._parent != null) {
				SimpleLog.LogLine (TraceEventType.Warning, GetType ().Name + "AddVisualChild (): Child probably already has a parent of type '" + child._parent.GetType ().Name + "'.");
				throw new ArgumentException ("Visual already has a parent.");
			}

			// The parent is set before the flags are propagated, so the second PropagateFlags
			// climbs from the child into this visual. Since this visual was just marked, that
			// climb stops there.
			child._parent = this;
			PropagateFlags (this, VisualFlags.HitTestBoudsDirty);
			PropagateFlags (child, VisualFlags.HitTestBoudsDirty);
			InvalidateMeasure ();

			// Notifications come last, after the parent link and flags are in place; the child
			// receives null as its old parent.
			OnVisualChildrenChanged (child, null);
			child.FireOnVisualParentChanged(null);
		}

		public virtual Rect GetHitTestBounds() {
			return GetContentBounds();
		}

		protected virtual Rect GetContentBounds()
		{
			return Rect.Empty;
		}

		public HitTestResult HitTest (Point point)
		{
			return HitTest(point, true);
		}


		//
		// Internal Methods
		//
		internal HitTestResult HitTest(Point point, bool include2DOn3D) {
			// Need this wrapper because we have to use the HitTestResultCallback
			TopMostHitResultProvider topMostResultProvider = new TopMostHitResultProvider();

			// The provider stores the result the callback receives and answers Stop, so
			// HitTestPoint ends the walk at the first hit. With no hit, _hitResult stays null and
			// null is returned.
			VisualTreeHelper.HitTest(this,
			                         null,
			                         new HitTestResultCallback(topMostResultProvider.AcceptHitTestResult),
			                         new PointHitTestParameters(point));

			return topMostResultProvider._hitResult;
		}

		/// <summary>
		/// Both arguments are checked before anything else. Parameters of any type other than
		/// PointHitTestParameters pass the checks but cause no test.
		/// </summary>
		internal void HitTest(HitTestFilterCallback filterCallback,
		                      HitTestResultCallback resultCallback,
		                      HitTestParameters hitTestParameters) {
			if (resultCallback == null) {
				throw new ArgumentNullException("resultCallback");
			}

			if (hitTestParameters == null) {
				throw new ArgumentNullException("hitTestParameters");
			}

			PointHitTestParameters pointParams = hitTestParameters as PointHitTestParameters;

			if (pointParams != null) {
				HitTestPoint(filterCallback, resultCallback, pointParams);
			}
		}

		
		//
		//  HitTestPoint operation on this node.
		//
		internal HitTestResultBehavior HitTestPoint (HitTestFilterCallback filterCallback,
		                                             HitTestResultCallback resultCallback,
		                                             PointHitTestParameters pointParams) {
			// A node whose GetHitTestBounds does not contain the point is skipped together with
			// its whole subtree. Children that lie outside their parent's bounds are therefore
			// never reached.
			Point hitPoint = pointParams.HitPoint;
			Rect hitBounds = GetHitTestBounds();
			if (hitBounds.Contains(hitPoint)) {
				/////////////////////////////////////////////////////////
				// call filter
				HitTestFilterBehavior filterResult = HitTestFilterBehavior.Continue;
				// The filter runs once per node, before its children. ContinueSkipSelfAndChildren
				// returns Continue so siblings are still tested, and Stop ends the whole walk.
				// ContinueSkipChildren and ContinueSkipSelf fall through to the checks below.
				if (filterCallback != null) {
					filterResult = filterCallback(this);
					if (filterResult == HitTestFilterBehavior.ContinueSkipSelfAndChildren) {
						return HitTestResultBehavior.Continue;
					} else if (filterResult == HitTestFilterBehavior.Stop) {
						return HitTestResultBehavior.Stop;
					}
				}


				/////////////////////////////////////////////////////////
				// call children
				Point tempHitPoint = pointParams.HitPoint;

					if (filterResult != HitTestFilterBehavior.ContinueSkipChildren) {
						int count = VisualChildrenCount;
						// Children are visited from the highest index down, and the first Stop
						// from any descendant is returned at once.
						for (int i = (count - 1); i >= 0; i--) {
							Visual child = GetVisualChild(i);
							if (child != null) {
								HitTestResultBehavior result = child.HitTestPoint(filterCallback, resultCallback, pointParams);
								if (result == HitTestResultBehavior.Stop) {
									return result;
								}
							}
						}
					}


				/////////////////////////////////////////////////////////
				// then self
				if(filterResult != HitTestFilterBehavior.ContinueSkipSelf) {
					HitTestResultBehavior result = HitTestResultBehavior.Continue;
					// firstly test contenet
					Visual contentAsVisual = InternalContent as Visual;
					if (contentAsVisual != null) {
						result = contentAsVisual.HitTestPoint(filterCallback, resultCallback,
						                                      pointParams);
						if (result == HitTestResultBehavior.Stop) {
							return result;
						}
					}

					// secondly test self
					HitTestResult hitTestResult = HitTestCore(pointParams);
					// The result callback is called only for a non-null HitTestCore result;
					// otherwise result keeps Continue or the content's answer.
					if (hitTestResult != null) {
						result = resultCallback(hitTestResult);
					}
					if (result == HitTestResultBehavior.Stop) {
						return result;
					}
				}
			}
			return HitTestResultBehavior.Continue;
		}


		/// <summary>
		/// The default test reports a hit at the point when it lies in GetHitTestBounds; overrides
		/// can replace this with their own shape test.
		/// </summary>
		protected virtual HitTestResult HitTestCore (PointHitTestParameters pointParams)
		{
			if (pointParams == null)
				throw new ArgumentNullException ("pointParams");

			Point hitPoint = pointParams.HitPoint;
			Rect hitBounds = GetHitTestBounds();
			if (hitBounds.Contains(hitPoint))
				return new PointHitTestResult(this, hitPoint);

			return null;
		}


		public void InvalidateHitTestBounds()
		{
			PropagateFlags(this, VisualFlags.HitTestBoudsDirty);
		}

		internal void InternalRemoveVisualChild (Visual child)
		{
			RemoveVisualChild (child);
       		}

		protected void RemoveVisualChild (Visual child)
		{
			// Removing a parentless child only logs a warning, while a child of another visual is
			// logged and throws ArgumentException; in both cases nothing changes.
			if (child == null)
				return;

			if (child._parent == null) {
				SimpleLog.LogLine (TraceEventType.Warning, GetType ().Name + "RemoveVisualChild (): Child of type '" + child.GetType ().Name + "' is not a child of this parent.");
				return;
			}

			if (child._parent != this) {
				SimpleLog.LogLine (TraceEventType.Warning, GetType ().Name + "RemoveVisualChild (): Child of type '" + child.GetType ().Name + "' is not a child of this parent.");
				throw new ArgumentException ("Visual not a child of this parent.");
			}

			// The child is detached before propagation, so only this visual's chain is marked
			// dirty; the child is then told this visual was its old parent.
			child._parent = null;
			PropagateFlags (this, VisualFlags.HitTestBoudsDirty);
			InvalidateMeasure ();

			OnVisualChildrenChanged (null, child);
			child.FireOnVisualParentChanged (this);
		}

		protected internal virtual void OnVisualChildrenChanged (DependencyObject visualAdded, DependencyObject visualRemoved)
		{
		}

		protected internal virtual void OnVisualParentChanged (DependencyObject oldParent)
		{
		}

		internal virtual void FireOnVisualParentChanged (DependencyObject oldParent)
		{
			OnVisualParentChanged (oldParent);
		}

		
		/// <summary>
		/// Collects the first reported result. AcceptHitTestResult overwrites _hitResult and asks
		/// the walk to stop, and Result maps the stored result to the hit visual or null.
		/// </summary>
		internal class TopMostHitResultProvider {
			internal HitTestResult _hitResult   = null;

			public TopMostHitResultProvider() {}

			internal HitTestResultBehavior AcceptHitTestResult(HitTestResult result) {
				_hitResult = result;
				return HitTestResultBehavior.Stop;
			}

			public DependencyObject Result {
				get {
					return (_hitResult != null ? _hitResult.VisualHit : null);
				}
			}
		}	// TopMostHitResultProvider

	}

}

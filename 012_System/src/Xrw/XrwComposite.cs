using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows;
using X11;

using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Xrw
{
	/// <summary>
	/// A widget with children. It keeps the children (Xrw widgets, figures or the XAML elements
	/// that wrap them), realizes and unrealizes them with itself, draws its gadget children after
	/// itself, and lays them out: the default layout puts every visible child at the origin of the
	/// area within margin, border and frame, in its preferred size, stretched where the child
	/// wants the available width or height. The derived containers have layouts of their own.
	/// </summary>
	public class XrwComposite : XrwCore, XrwIComposite
	{
		/// <summary>
		/// A child together with the size a layout has computed for it.
		/// </summary>
		public class ChildData
		{
			/// <summary>The child.</summary>
			public XrwICompositeChild Widget;

			/// <summary>The size computed for the child (a field, so a layout can adjust it in place).</summary>
			public Size PreferredSize;

			/// <summary>Pair a child with its computed size.</summary>
			/// <param name="widget">The child.</param>
			/// <param name="preferredSize">The size.</param>
			public ChildData (XrwICompositeChild widget, Size preferredSize)
			{
				Widget = widget;
				PreferredSize = preferredSize;
			}
		}

		#region Fields

		/// <summary>The children, in the order they are laid out and drawn.</summary>
		protected ObservableCollection<XrwICompositeChildWrapper> _children = new ObservableCollection<XrwICompositeChildWrapper> ();

		/// <summary>The read-only view of the children handed out by <see cref="Children"/>.</summary>
		private ReadonlyCompositeChildWrapperCollection _readonlyChildren = null;

		#endregion

		#region Construction

		/// <summary>
		/// Create a composite widget.
		/// </summary>
		/// <param name="parent">The parent widget; only an application shell has none.</param>
		/// <param name="hasOwnWindow">True for a widget with a window of its own, false for a gadget drawn in its parent's window.</param>
		/// <param name="assignedPosition">The initial position, in the coordinates of the window the widget is drawn in.</param>
		/// <param name="assignedSize">The initial size, (-1, -1) if the parent's layout assigns it later.</param>
		public XrwComposite (XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Size assignedSize)
			: base (parent, hasOwnWindow, ref assignedPosition, ref assignedSize)
		{
		}

		#endregion

		#region Destruction

		/// <summary>Dispose the children (their Xrw objects), then the widget itself.</summary>
		/// <param name="disposing">True to release the managed resources as well.</param>
		protected override void DisposeByParent (bool disposing)
		{
			if (!_disposed)
			{
				if (disposing)
				{
					XrwICompositeChildWrapper[] children = new XrwICompositeChildWrapper[_children.Count];
					_children.CopyTo (children, 0);
					_children.Clear ();
					foreach (XrwICompositeChildWrapper wrapper in children)
					{
						IDisposable child = (wrapper != null ? wrapper.Unwrap () as IDisposable : null);
						if (child != null)
							child.Dispose ();
					}
				}
				base.DisposeByParent (true);
				_disposed = true;
			}
		}

		#endregion

		#region Children

		/// <summary>The children (a read-only view that follows the changes).</summary>
		public virtual ReadonlyCompositeChildWrapperCollection Children
		{
			get
			{
				if (_readonlyChildren == null)
					_readonlyChildren = new ReadonlyCompositeChildWrapperCollection (_children);
				return _readonlyChildren;
			}
		}

		/// <summary>The list of children itself (the XAML layer adds and removes through it and watches its changes).</summary>
		public ObservableCollection<XrwICompositeChildWrapper> ChildrenFullAccess
		{
			get { return _children; }
		}

		/// <summary>A child has been added.</summary>
		public event ChildAddedDelegate ChildAdded;

		/// <summary>A child has been removed.</summary>
		public event ChildRemovedDelegate ChildRemoved;

		/// <summary>Report an added child (raise <see cref="ChildAdded"/>).</summary>
		protected void OnChildAdded (XrwICompositeChildWrapper childWrapper)
		{
			ChildAddedDelegate handler = ChildAdded;
			if (handler != null)
				handler (this, childWrapper);
		}

		/// <summary>Report an added child (the older form, with the child itself).</summary>
		protected void OnChildAdded (XrwICompositeChild child)
		{
			OnChildAdded (child as XrwICompositeChildWrapper);
		}

		/// <summary>Report a removed child (raise <see cref="ChildRemoved"/>).</summary>
		protected void OnChildRemoved (XrwICompositeChildWrapper childWrapper)
		{
			ChildRemovedDelegate handler = ChildRemoved;
			if (handler != null)
				handler (this, childWrapper);
		}

		/// <summary>Report a removed child (the older form, with the child itself).</summary>
		protected void OnChildRemoved (XrwICompositeChild child)
		{
			OnChildRemoved (child as XrwICompositeChildWrapper);
		}

		/// <summary>
		/// Add a child after the existing ones. A class that overrides the older form
		/// 'AddChild (XrwICompositeChild)' only is asked that one.
		/// </summary>
		/// <param name="childWrapper">The child (an Xrw widget or figure, or the XAML element that wraps one).</param>
		public virtual void AddChild (XrwICompositeChildWrapper childWrapper)
		{
			if (childWrapper is XrwICompositeChild && IsOverridden ("AddChild", typeof (XrwICompositeChild)))
				AddChild ((XrwICompositeChild)childWrapper);
			else
				InsertChild (_children.Count, childWrapper);
		}

		/// <summary>Add a child after the existing ones (the older form, with the child itself).</summary>
		/// <param name="child">The child (a widget or figure).</param>
		public virtual void AddChild (XrwICompositeChild child)
		{
			XrwICompositeChildWrapper childWrapper = WrapperOf (child);
			if (IsOverridden ("AddChild", typeof (XrwICompositeChildWrapper)))
				AddChild (childWrapper);
			else
				InsertChild (_children.Count, childWrapper);
		}

		/// <summary>Add a widget after the existing children.</summary>
		/// <param name="child">The widget.</param>
		public void AddChild (XrwCore child)
		{
			AddChild ((XrwICompositeChildWrapper)child);
		}

		/// <summary>Add a figure after the existing children.</summary>
		/// <param name="child">The figure.</param>
		public void AddChild (XrwFigure child)
		{
			AddChild ((XrwICompositeChildWrapper)child);
		}

		/// <summary>
		/// Insert a child at an index (out of range: at the end). A child widget drawn in the
		/// window this composite draws in gets this composite as parent; it is realized if this
		/// composite is. A class that overrides the older form 'InsertChild (int, XrwICompositeChild)'
		/// only is asked that one.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="childWrapper">The child (an Xrw widget or figure, or the XAML element that wraps one).</param>
		public virtual void InsertChild (int index, XrwICompositeChildWrapper childWrapper)
		{
			if (childWrapper is XrwICompositeChild && IsOverridden ("InsertChild", typeof (int), typeof (XrwICompositeChild)))
				InsertChild (index, (XrwICompositeChild)childWrapper);
			else
				InsertChildWrapper (index, childWrapper);
		}

		/// <summary>Insert a child at an index (the older form, with the child itself).</summary>
		/// <param name="index">The index.</param>
		/// <param name="child">The child (a widget or figure).</param>
		public virtual void InsertChild (int index, XrwICompositeChild child)
		{
			XrwICompositeChildWrapper childWrapper = WrapperOf (child);
			if (IsOverridden ("InsertChild", typeof (int), typeof (XrwICompositeChildWrapper)))
				InsertChild (index, childWrapper);
			else
				InsertChildWrapper (index, childWrapper);
		}

		/// <summary>Insert a widget at an index.</summary>
		/// <param name="index">The index.</param>
		/// <param name="child">The widget.</param>
		public void InsertChild (int index, XrwCore child)
		{
			InsertChild (index, (XrwICompositeChildWrapper)child);
		}

		/// <summary>The insertion itself (see <see cref="InsertChild(int, XrwICompositeChildWrapper)"/>).</summary>
		private void InsertChildWrapper (int index, XrwICompositeChildWrapper childWrapper)
		{
			if (childWrapper == null)
			{
				SimpleLog.LogLine (TraceEventType.Warning, GetType ().Name + "::InsertChild () No child to insert.");
				return;
			}
			if (index < 0 || index > _children.Count)
				index = _children.Count;

			_children.Insert (index, childWrapper);

			XrwCore core = CoreOf (childWrapper);
			if (core != null)
			{
				if (core.Parent != this)
					core.Parent = this;
				if (_realized && !core.IsRealized && core.Visibility == Visibility.Visible)
					core.Realize ();
			}
			OnChildAdded (childWrapper);
		}

		/// <summary>
		/// Remove a child. A removed widget is unrealized and gets the application shell as parent.
		/// A class that overrides the older form 'RemoveChild (XrwICompositeChild)' only is asked
		/// that one.
		/// </summary>
		/// <param name="childWrapper">The child.</param>
		public virtual void RemoveChild (XrwICompositeChildWrapper childWrapper)
		{
			if (childWrapper is XrwICompositeChild && IsOverridden ("RemoveChild", typeof (XrwICompositeChild)))
				RemoveChild ((XrwICompositeChild)childWrapper);
			else
				RemoveChildWrapper (childWrapper);
		}

		/// <summary>Remove a child (the older form, with the child itself).</summary>
		/// <param name="child">The child.</param>
		public virtual void RemoveChild (XrwICompositeChild child)
		{
			XrwICompositeChildWrapper childWrapper = WrapperOf (child);
			if (IsOverridden ("RemoveChild", typeof (XrwICompositeChildWrapper)))
				RemoveChild (childWrapper);
			else
				RemoveChildWrapper (childWrapper);
		}

		/// <summary>Remove a widget.</summary>
		/// <param name="child">The widget.</param>
		public void RemoveChild (XrwCore child)
		{
			RemoveChild ((XrwICompositeChildWrapper)child);
		}

		/// <summary>Remove a figure.</summary>
		/// <param name="child">The figure.</param>
		public void RemoveChild (XrwFigure child)
		{
			RemoveChild ((XrwICompositeChildWrapper)child);
		}

		/// <summary>The removal itself (see <see cref="RemoveChild(XrwICompositeChildWrapper)"/>).</summary>
		private void RemoveChildWrapper (XrwICompositeChildWrapper childWrapper)
		{
			if (childWrapper == null || !_children.Remove (childWrapper))
				return;

			XrwCore core = CoreOf (childWrapper);
			if (core != null)
			{
				if (core.IsRealized)
					core.Unrealize ();
				XrwApplicationShell applicationShell = ApplicationShell;
				if (core.Parent == this && applicationShell != null && applicationShell != core)
					core.Parent = applicationShell;
			}
			OnChildRemoved (childWrapper);
		}

		/// <summary>Whether an object is a child.</summary>
		/// <param name="childWrapper">The object.</param>
		public virtual bool HasChild (XrwICompositeChildWrapper childWrapper)
		{
			return childWrapper != null && _children.Contains (childWrapper);
		}

		/// <summary>Whether an object is a child (the older form, with the child itself).</summary>
		/// <param name="child">The object.</param>
		public virtual bool HasChild (XrwICompositeChild child)
		{
			return HasChild (WrapperOf (child));
		}

		/// <summary>Whether a widget is a child.</summary>
		/// <param name="child">The widget.</param>
		public bool HasChild (XrwCore child)
		{
			return HasChild ((XrwICompositeChildWrapper)child);
		}

		/// <summary>The index of a child, -1 if it is none.</summary>
		/// <param name="childWrapper">The child.</param>
		public virtual int IndexOf (XrwICompositeChildWrapper childWrapper)
		{
			return _children.IndexOf (childWrapper);
		}

		/// <summary>
		/// The wrapper a child is held by: the child itself (widgets and figures are their own
		/// wrappers), or the wrapper already held that unwraps to it.
		/// </summary>
		private XrwICompositeChildWrapper WrapperOf (XrwICompositeChild child)
		{
			if (child == null)
				return null;
			foreach (XrwICompositeChildWrapper wrapper in _children)
			{
				if (wrapper == child || (wrapper != null && wrapper.Unwrap () == child))
					return wrapper;
			}
			return child as XrwICompositeChildWrapper;
		}

		/// <summary>The widget a child wrapper stands for, null for figures and empty wrappers.</summary>
		protected static XrwCore CoreOf (XrwICompositeChildWrapper childWrapper)
		{
			XrwICompositeChild child = (childWrapper != null ? childWrapper.Unwrap () : null);
			return (child != null && child.IsRealizable ? child.AsRealizable : null);
		}

		/// <summary>The widget children the layout places: the visible and the hidden ones (not the collapsed ones).</summary>
		protected List<XrwCore> LaidOutChildren ()
		{
			List<XrwCore> result = new List<XrwCore> ();
			foreach (XrwICompositeChildWrapper wrapper in _children)
			{
				XrwCore child = CoreOf (wrapper);
				if (child != null && child.Visibility != Visibility.Collapsed)
					result.Add (child);
			}
			return result;
		}

		/// <summary>A gadget composite passes a new window to draw in on to its gadget children.</summary>
		internal override void RebindToParentWindow ()
		{
			base.RebindToParentWindow ();
			foreach (XrwICompositeChildWrapper wrapper in _children)
			{
				XrwCore core = CoreOf (wrapper);
				if (core != null && !core.HasOwnWindow && core.Parent == this)
					core.RebindToParentWindow ();
			}
		}

		#endregion

		#region Layout

		/// <summary>
		/// Lay out the children: every visible (not collapsed) widget child at the origin of the
		/// area within margin, border and frame, in its preferred size, stretched to the width or
		/// height of that area where the child wants the available width or height (never below its
		/// minimum size).
		/// </summary>
		/// <param name="assignedPosition">The upper left corner of the area, in the coordinates of the window the children are drawn in.</param>
		/// <param name="availableSize">The size of the area.</param>
		public override void CalculateChildLayout (Point assignedPosition, Size availableSize)
		{
			Rectangle inner = InnerArea (assignedPosition, availableSize);
			foreach (XrwCore child in LaidOutChildren ())
			{
				Size preferred = child.PreferredSize (SizeExtension.NanSize ());
				Size minimum = child.MinimumSize ();
				if (child.ExpandToAvailableWidth)
					preferred.Width = Math.Max (inner.Width, minimum.Width);
				if (child.ExpandToAvailableHeight)
					preferred.Height = Math.Max (inner.Height, minimum.Height);
				GeometryManagerAccess.SetAssignedGeometry (child, inner.Location, preferred);
			}
		}

		/// <summary>
		/// The smallest size: the largest minimum size of the visible children plus margin, border
		/// and frame, or the fixed size if that is larger.
		/// </summary>
		public override Size MinimumSize ()
		{
			Size content = new Size (0, 0);
			foreach (XrwCore child in LaidOutChildren ())
			{
				Size size = child.MinimumSize ();
				content.Width = Math.Max (content.Width, size.Width);
				content.Height = Math.Max (content.Height, size.Height);
			}
			return ApplyFixedSize (DecorationSize (content));
		}

		/// <summary>
		/// The preferred size: the largest preferred size of the visible children plus margin,
		/// border and frame, at least the minimum size, or the fixed size if that is larger.
		/// </summary>
		/// <param name="availableSize">The available size; NaN dimensions are unlimited.</param>
		protected override Size DefaultPreferredSize (System.Windows.Size availableSize)
		{
			Size content = new Size (0, 0);
			foreach (XrwCore child in LaidOutChildren ())
			{
				Size size = child.PreferredSize (availableSize);
				content.Width = Math.Max (content.Width, size.Width);
				content.Height = Math.Max (content.Height, size.Height);
			}
			return NotBelowMinimumSize (DecorationSize (content));
		}

		#endregion

		#region Realization and redraw

		/// <summary>Show the composite and its visible widget children.</summary>
		public override void Realize ()
		{
			if (_realized)
				return;

			base.Realize ();
			foreach (XrwICompositeChildWrapper wrapper in _children)
			{
				XrwCore child = CoreOf (wrapper);
				if (child != null && child.Visibility == Visibility.Visible && !child.IsRealized)
					child.Realize ();
			}
		}

		/// <summary>Hide the widget children and the composite.</summary>
		public override void Unrealize ()
		{
			if (!_realized)
				return;

			foreach (XrwICompositeChildWrapper wrapper in _children)
			{
				XrwCore child = CoreOf (wrapper);
				if (child != null && child.IsRealized)
					child.Unrealize ();
			}
			base.Unrealize ();
		}

		/// <summary>
		/// Draw the composite, then its realized gadget children (the children with a window of
		/// their own draw themselves on their expose).
		/// </summary>
		/// <param name="paintEventArgs">The graphics and the area to draw.</param>
		/// <param name="wrapper">The wrapper the composite is drawn for.</param>
		protected override void DefaultRedraw (X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper)
		{
			base.DefaultRedraw (paintEventArgs, wrapper);
			RedrawGadgetChildren ();
		}

		/// <summary>Draw the realized gadget children (the children with a window of their own draw themselves on their expose).</summary>
		protected void RedrawGadgetChildren ()
		{
			foreach (XrwICompositeChildWrapper childWrapper in _children)
			{
				XrwCore child = CoreOf (childWrapper);
				if (child != null && !child.HasOwnWindow && child.IsRealized)
					child.InvokeRedraw (childWrapper);
			}
		}

		#endregion
	}
}

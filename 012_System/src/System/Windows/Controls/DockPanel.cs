/*
 * Lays out children along the panel's edges, with Fill children taking what is left.
 * MeasureOverride adds desired widths for children docked left or right and desired heights for
 * those docked top or bottom. ArrangeOverride works in three steps: it moves Fill-docked children
 * behind the others in Children, measures every child to total up the room used on each edge, then
 * places each child in the room the earlier children left. A child's docking comes from
 * SetChildConstraints, which source text built by PreprocessChildConstraints calls for each child
 * node that has a DockPanel.Dock attribute.
 */
using System.Diagnostics;
using System.Xml;

namespace System.Windows.Controls
{
	public class DockPanel :
		Panel
	{
		/// <summary>
		/// One DependencyObjectType shared by every DockPanel. The static constructor creates it
		/// and ThemeStyleKey returns it.
		/// </summary>
		private static DependencyObjectType _dType;
		
		/// <summary>
		/// Throws unless a window has already been created. The handler subscribed here runs
		/// whenever the Children collection raises XrwAddElement.
		/// </summary>
		public DockPanel ()
		{
			XrwXAML.WindowBase _wndRecent = FrameworkElement.RecentlyCreatedWindow;
			if (_wndRecent == null)
			{
				throw new NullReferenceException ("The current application must have at least one 'Window'!");
			}
			_uiElementCollection = new UIElementCollection (new System.Collections.ObjectModel.ObservableCollection<Xrw.XrwICompositeChildWrapper> ());
			_uiElementCollection.XrwAddElement += XrwHandleUiElementCollectionAddElement;
		}
		
		static DockPanel ()
		{
			DockPanel._dType = DependencyObjectType.FromClrType(typeof(DockPanel));
		}

		internal override DependencyObjectType ThemeStyleKey
		{
			get
			{
				return _dType;
			}
		}
		
		/// <summary>
		/// Falls back in a fixed order: an explicit ParentBuffer, then the XAML parent of the
		/// underlying object, then the most recently created window. So a panel that is attached
		/// nowhere reports that window as its parent.
		/// </summary>
		public override object Parent
		{
			get
			{
				if (ParentBuffer != null)
				{
					return ParentBuffer;
				}

				if (UnderlayingObjectForXaml != null)
				{
					return UnderlayingObjectForXaml.XamlParent;
				}

				return FrameworkElement.RecentlyCreatedWindow;
			}
		}
		
		/// <summary>
		/// Returns C# source text and applies nothing itself. If any argument is missing it writes
		/// an error to the console and returns an empty string; it also returns an empty string
		/// when the node has no DockPanel.Dock attribute. Example: indent "\t", parentInstanceName
		/// "p", instanceName "b" and Dock="Top" give "\n\t// Set object's constraints.\n\tif (p is
		/// DockPanel)\n\t\t(p as DockPanel).SetChildConstraints (b, \"Top\");".
		/// </summary>
		public static string PreprocessChildConstraints (
			string indent, string parentInstanceName, string instanceName, System.Xml.XmlNode controlNode)
		{
			string _ret = "";
			if (string.IsNullOrEmpty (parentInstanceName))
			{
				Console.WriteLine ("ERROR: " + typeof (DockPanel).Name
						+ "::PreprocessChildConstraints (): Argument 'parentInstanceName' is null. Skip processing!");
				return _ret;
			}
			if (string.IsNullOrEmpty (instanceName))
			{
				Console.WriteLine ("ERROR: " + typeof (DockPanel).Name
						+ "::PreprocessChildConstraints (): Argument 'instanceName' is null. Skip processing!");
				return _ret;
			}
			if (controlNode == null)
			{
				Console.WriteLine ("ERROR: " + typeof (DockPanel).Name
						+ "::PreprocessChildConstraints (): Argument 'controlNode' is null. Skip processing!");
				return _ret;
			}
			if (controlNode.Attributes ["DockPanel.Dock"] != null)
			{
				string _name = controlNode.AttributeValue ("DockPanel.Dock", "");
				_ret += "\n" + indent + "// Set object's constraints.\n";
				_ret += indent + "if (" + parentInstanceName + " is DockPanel)\n";
				_ret += indent + "\t(" + parentInstanceName
						+ " as DockPanel).SetChildConstraints (" + instanceName + ", \"" + _name + "\");";
			}
			return _ret;
		}
		
		/// <summary>
		/// The size the children want: a child docked left or right takes its width from the room
		/// the children before it left and adds it, a child docked top or bottom its height (a child
		/// without constraints is docked left).
		/// </summary>
		protected override Size MeasureOverride (Size constraint)
		{
			double usedWidth = 0.0, usedHeight = 0.0, width = 0.0, height = 0.0;
			foreach (UIElement child in Children)
			{
				FrameworkElement element = child as FrameworkElement;
				if (element == null)
					continue;
				// Children that are not FrameworkElements are skipped. The room passed to each
				// child is the constraint minus what earlier children used, clamped at zero.
				// Example: with a 200x100 constraint, a Left child wanting 50x30 sets height to 30
				// and usedWidth to 50. A Top child wanting 150x20 is then measured in 150x100,
				// which sets width to 200 and usedHeight to 20, so the result is 200x30.
				element.Measure (new Size (Math.Max (0.0, constraint.Width - usedWidth), Math.Max (0.0, constraint.Height - usedHeight)));
				Xrw.XrwDockPanel.ChildConstraints constraints = element.AttributeStore.Constraints as Xrw.XrwDockPanel.ChildConstraints;
				if (constraints != null && (constraints.Docking == DockStyle.Top || constraints.Docking == DockStyle.Bottom))
				{
					width = Math.Max (width, usedWidth + element.DesiredSize.Width);
					usedHeight += element.DesiredSize.Height;
				}
				else
				{
					height = Math.Max (height, usedHeight + element.DesiredSize.Height);
					usedWidth += element.DesiredSize.Width;
				}
			}
			return new Size (Math.Max (width, usedWidth), Math.Max (height, usedHeight));
		}

		protected override Size ArrangeOverride (Size arrangeSize)
		{
			UIElementCollection _children = Children;
			// Always true here, so the last child in Children is arranged as Fill whatever its own
			// constraint says.
			bool _lastChildFill = true;
			int _childrenWithoutConstraints = 0;
			double _usedTop = 0.0;
			double _usedBottom = 0.0;
			double _usedLeft = 0.0;
			double _usedRight = 0.0;
			int _fillCount = 0;
			// Repeated passes from the end of the list swap a Fill child with the child after it
			// whenever that child is not Fill. A child with no constraints also counts as not
			// Fill. Each swap restarts the scan, and the loop ends after a pass with no swap.
			// Example: [Fill A, Left B, Top C] becomes [B, A, C] and then [B, C, A]. Swap acts on
			// the panel's own Children collection.
			bool _sorted = true;
			while (_sorted)
			{
				_sorted = false;
				for (int _c = _children.Count - 1; _c >= 1; _c--)
				{
					FrameworkElement _childPrevious = _children [_c - 1] as FrameworkElement;
					FrameworkElement _childCurrent = _children [_c] as FrameworkElement;
					Xrw.XrwDockPanel.ChildConstraints _constraintsPrevious =
							_childPrevious != null
							? _childPrevious.AttributeStore.Constraints as Xrw.XrwDockPanel.ChildConstraints
							: null;
					Xrw.XrwDockPanel.ChildConstraints _constraintsCurrent =
							_childCurrent != null
							? _childCurrent.AttributeStore.Constraints as Xrw.XrwDockPanel.ChildConstraints
							: null;
					if (_constraintsPrevious != null
							&& _constraintsPrevious.Docking == DockStyle.Fill)
					{
						if (_constraintsCurrent == null
							|| _constraintsCurrent.Docking != DockStyle.Fill)
						{
							_sorted = true;
							_children.Swap (_c - 1, _c);
							break;
						}
					}
				}
			}
			// First pass: measures each child against the whole arrangeSize and adds its desired
			// size to the total for its edge. A child without constraints that is not last
			// defaults to Left. Warnings are logged for the first three such children, one summary
			// line at the fourth, and nothing after that.
			for (int _c = 0; _c < _children.Count; _c++)
			{
				FrameworkElement _child = _children [_c] as FrameworkElement;
				if (_child != null)
				{
					Xrw.XrwDockPanel.ChildConstraints _constraints =
							_child.AttributeStore.Constraints as Xrw.XrwDockPanel.ChildConstraints;
					if (_constraints == null)
					{
						if (_c != _children.Count - 1 || !_lastChildFill)
						{
							_constraints = new Xrw.XrwDockPanel.ChildConstraints (DockStyle.Left);
							_childrenWithoutConstraints++;
							if (_childrenWithoutConstraints < 4)
							{
								X11.SimpleLog.LogLine (
									TraceEventType.Warning,
									GetType().Name
										+ "::CalculateChildLayout () Child [" + _c
										+ "] (" + _children [_c].GetType() + ") without constraints! Assume: DockStyle.Left.");
							}
							else if (_childrenWithoutConstraints == 4)
							{
								X11.SimpleLog.LogLine (
									TraceEventType.Warning,
									GetType().Name
										+ "::CalculateChildLayout () More children without constraints...!");
							}
						}
					}
					if (_c == _children.Count - 1 && _lastChildFill)
					{
						_constraints = new Xrw.XrwDockPanel.ChildConstraints (DockStyle.Fill);
					}
					_child.Measure (arrangeSize);
					Size _childDesiredSize = _child.DesiredSize;
					if (_constraints.Docking == DockStyle.Top)
					{
						_usedTop += _childDesiredSize.Height;
					}
					if (_constraints.Docking == DockStyle.Bottom)
					{
						_usedBottom += _childDesiredSize.Height;
					}
					if (_constraints.Docking == DockStyle.Left)
					{
						_usedLeft += _childDesiredSize.Width;
					}
					if (_constraints.Docking == DockStyle.Right)
					{
						_usedRight += _childDesiredSize.Width;
					}
					if (_constraints.Docking == DockStyle.Fill)
					{
						_fillCount++;
					}
				}
			}
			if (_fillCount > 1)
			{
				X11.SimpleLog.LogLine (TraceEventType.Warning,
					GetType().Name + "::CalculateChildLayout () There are "
					+ _fillCount + " with DockStyle.Fill! The maximum number is 1.");
			}

			// _left and _top hold the inner width and height inside the frame on both sides. The
			// available values subtract the edge totals from them. Example: a 300x200 arrangeSize
			// with frame 2, left 50, right 30, top 20 and bottom 10 gives 296, 196, _availWidth
			// 216 and _availHeight 166.
			double _left = arrangeSize.Width - AttributeStore.FrameWidth - AttributeStore.FrameWidth;
			double _top = arrangeSize.Height - AttributeStore.FrameWidth - AttributeStore.FrameWidth;
			double _availWidth = _left - _usedRight - _usedLeft;
			double _availHeight = _top - _usedTop - _usedBottom;
			// Set once a Fill child that is not last is met, and it stays set for every later
			// child in this pass.
			bool _lastDynamicChild = false;
			// The children take their strips one after the other from the room within the frame
			// that the children before them left.
			double _roomLeft = AttributeStore.FrameWidth;
			double _roomTop = AttributeStore.FrameWidth;
			double _roomRight = arrangeSize.Width - AttributeStore.FrameWidth;
			double _roomBottom = arrangeSize.Height - AttributeStore.FrameWidth;
			for (int _c = 0; _c < _children.Count; _c++)
			{
				FrameworkElement _child = _children [_c] as FrameworkElement;
				if (_child != null)
				{
					Xrw.XrwDockPanel.ChildConstraints _constraints =
							_child.AttributeStore.Constraints as Xrw.XrwDockPanel.ChildConstraints;
					if (_constraints == null)
					{
						if (_c != _children.Count - 1 || !_lastChildFill)
						{
							_constraints = new Xrw.XrwDockPanel.ChildConstraints (DockStyle.Left);
						}
					}
					if (_c == _children.Count - 1 && _lastChildFill)
					{
						_constraints = new Xrw.XrwDockPanel.ChildConstraints (DockStyle.Fill);
					}

					// If the docking is none of the five styles handled below, these defaults
					// place the child at 0,0 with a size of 100x100.
					System.Windows.Point _offset = new Point (0.0, 0.0);
					System.Windows.Size _size = new Size (100.0, 100.0);
					if (_constraints.Docking == DockStyle.Top)
					{
						// A Top strip starts at the current room's top-left corner and spans the
						// full room width. It moves the room's top edge down by its desired
						// height, so children that follow get a shorter room.
						_child.Measure (new Size (_availWidth, _usedTop));
						Size _desiredSize = _child.DesiredSize;
						_offset.X = _roomLeft;
						_offset.Y = _roomTop;
						_roomTop += _desiredSize.Height;
						_size.Width = _roomRight - _roomLeft;
						_size.Height = _desiredSize.Height;
					}
					else if (_constraints.Docking == DockStyle.Bottom)
					{
						// A Bottom strip mirrors Top: it sits against the room's bottom edge and
						// moves that edge up.
						_child.Measure (new Size (_availWidth, _usedBottom));
						Size _desiredSize = _child.DesiredSize;
						_offset.X = _roomLeft;
						_offset.Y = _roomBottom - _desiredSize.Height;
						_roomBottom -= _desiredSize.Height;
						_size.Width = _roomRight - _roomLeft;
						_size.Height = _desiredSize.Height;
					}
					else if (_constraints.Docking == DockStyle.Left)
					{
						// A Left strip takes the full height of the current room, so strips placed
						// earlier on the top or bottom shorten it. It then moves the room's left
						// edge right.
						_child.Measure (new Size (_usedLeft, _availHeight));
						Size _desiredSize = _child.DesiredSize;
						_offset.X = _roomLeft;
						_offset.Y = _roomTop;
						_roomLeft += _desiredSize.Width;
						_size.Width = _desiredSize.Width;
						_size.Height = _roomBottom - _roomTop;
					}
					else if (_constraints.Docking == DockStyle.Right)
					{
						// A Right strip sits against the room's right edge and moves that edge
						// left.
						_child.Measure (new Size (_usedRight, _availHeight));
						Size _desiredSize = _child.DesiredSize;
						_offset.X = _roomRight - _desiredSize.Width;
						_offset.Y = _roomTop;
						_roomRight -= _desiredSize.Width;
						_size.Width = _desiredSize.Width;
						_size.Height = _roomBottom - _roomTop;
					}
					else if (_constraints.Docking == DockStyle.Fill)
					{
						// A Fill child that is not last takes its measured height and stacks
						// downward by advancing _roomTop. The last child takes all the room height
						// that remains, so its _desiredSize height is not used. Every Fill child
						// spans the full room width.
						if (_c < _children.Count - 1)
						{
							_lastDynamicChild = true;
						}
						Size _desiredSize = new Size (0, 0);
						if (_lastDynamicChild)
						{
							_child.Measure (new Size (_availWidth, _availHeight));
							_desiredSize = _child.DesiredSize;
						}
						else
						{
							_desiredSize = new Size (_availWidth, _availHeight);
						}
						_offset.X = _roomLeft;
						_offset.Y = _roomTop;
						_size.Width = _roomRight - _roomLeft;
						_size.Height = (_c < _children.Count - 1 ? _desiredSize.Height : _roomBottom - _roomTop);
						_roomTop += _size.Height;
					}
					// The child is re-arranged only when its offset or size changed or it is
					// marked ArrangeDirty. The continue skips nothing but the Arrange call.
					if (_child.VisualOffset.X == _offset.X)
					{
						if (_child.VisualOffset.Y == _offset.Y)
						{
							if (_child.RenderSize.Width == _size.Width)
							{
								if (_child.RenderSize.Height == _size.Height)
								{
									if (_child.ArrangeDirty == false)
									{
										continue;
									}
								}
							}
						}
					}
					_child.Arrange (new Rect (_offset, _size));
				}
			}

			// Returns the full arrangeSize whatever space the children used.
			return arrangeSize;
		}
		
		/// <summary>
		/// The docking string is stored in ConstraintsBuffer first. It is copied to the underlying
		/// object only when one exists; otherwise a warning is logged and the value stays in the
		/// buffer alone.
		/// </summary>
		public void SetChildConstraints (FrameworkElement element, string docking)
		{
			element.ConstraintsBuffer = new Xrw.XrwDockPanel.ChildConstraints (docking);
			if (element == null || element.UnderlayingObjectForXaml == null)
			{
				X11.SimpleLog.LogLine (
					TraceEventType.Warning,
					typeof (Canvas).Name
						+ ".SetChildConstraints (): Error determining uninitialized underlaying widget/gadget of "
						+ "'element' of type '{0}' as a child of '{1}'.",
					(element != null ? element.GetType().Name : "-"),
					typeof (Canvas).Name);
			}
			else
			{
				element.UnderlayingObjectForXaml.Constraints = element.ConstraintsBuffer;
			}
		}
	}
}

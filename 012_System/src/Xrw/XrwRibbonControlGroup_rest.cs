using System;
using System.Collections.Generic;
using System.Drawing;

using X11;

namespace Xrw
{
	/// <summary>
	/// The fields and the constructor of the ribbon control group, and the pointer handling that
	/// selects and highlights its nodes.
	/// </summary>
	public partial class XrwRibbonControlGroup
	{
		#region Fields
		/// <summary>
		/// The nodes (icon buttons) of the group, drawn side by side in 20x20 cells.
		/// </summary>
		protected List<XrwRibbonControlGroup.XrwRibbonControlGroupNode> _nodes = new List<XrwRibbonControlGroup.XrwRibbonControlGroupNode> ();
		#endregion

		#region Constructor
		/// <summary>
		/// A click (button release) on a node selects it by the rules of its kind before the
		/// Clicked handlers run; the node under the pointer is highlighted.
		/// </summary>
		public XrwRibbonControlGroup (XrwCore parent, Boolean hasOwnWindow, ref Point assignedPosition, ref Size assignedSize)
			: base (parent, hasOwnWindow, ref assignedPosition, ref assignedSize)
		{
			InitializeRibbonControlGroupRessources ();

			// Registered before the default events, so the selection is made before Clicked fires.
			this.ButtonRelease += HandleNodeSelection;
			this.Motion += HandleNodeFocus;
			this.Leave += HandleNodeFocusLeave;
		}
		#endregion

		#region Node handling
		private void HandleNodeSelection (XrwRectObj source, XrwButtonEvent e)
		{
			if (Sensitive == false) {
				return;
			}
			Point point = new Point (e.Event.x, e.Event.y);
			for (int i = 0; i < _nodes.Count; i++) {
				if (InsideIndicatedNodeBoundings (i, point, false)) {
					SetSelection (point, false);
					RedrawWithParent ();
					return;
				}
			}
		}

		private void HandleNodeFocus (XrwRectObj source, XrwMotionEvent e)
		{
			Point point = new Point (e.Event.x, e.Event.y);
			Boolean changed = false;
			for (int i = 0; i < _nodes.Count; i++) {
				Boolean inside = InsideIndicatedNodeBoundings (i, point, true);
				if (_nodes[i].Focused != inside) {
					_nodes[i].Focused = inside;
					changed = true;
				}
			}
			if (changed) {
				RedrawWithParent ();
			}
		}

		private void HandleNodeFocusLeave (XrwRectObj source, XrwCrossingEvent e)
		{
			Boolean changed = false;
			foreach (XrwRibbonControlGroup.XrwRibbonControlGroupNode node in _nodes) {
				changed |= node.Focused;
				node.Focused = false;
			}
			if (changed) {
				RedrawWithParent ();
			}
		}
		#endregion

		/// <summary>
		/// The fields of a node: its picture, its help text and its state.
		/// </summary>
		public abstract partial class XrwRibbonControlGroupNode
		{
			/// <summary>
			/// The 16x16 picture of the node.
			/// </summary>
			protected X11IPicture _image;

			/// <summary>
			/// True if the picture is shared: the node does not dispose it.
			/// </summary>
			protected Boolean _imageShared;

			/// <summary>
			/// True once the node has released its picture.
			/// </summary>
			protected Boolean _disposed;

			private string _helpText;
			private Boolean _selected;
			private Boolean _focused;

			/// <summary>
			/// The text that tells what the node does.
			/// </summary>
			public string HelpText {
				get {
					return _helpText;
				}
				set {
					_helpText = value;
				}
			}

			/// <summary>
			/// Whether the node is switched on.
			/// </summary>
			public Boolean Selected {
				get {
					return _selected;
				}
				set {
					_selected = value;
				}
			}

			/// <summary>
			/// Whether the pointer is on the node.
			/// </summary>
			public Boolean Focused {
				get {
					return _focused;
				}
				set {
					_focused = value;
				}
			}
		}
	}
}

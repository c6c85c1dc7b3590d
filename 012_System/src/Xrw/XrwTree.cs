using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using X11;
using X11.Text;

using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Xrw
{
	/// <summary>
	/// A tree: nodes with child nodes, drawn one row per visible node, indented by their depth,
	/// joined by lines, with an expander box ([+] collapsed, [-] expanded) before every node that
	/// has children, an icon (one for nodes with children, one for leaves) and the node's text.
	/// A click on an expander box expands or collapses the node (the rows below follow), a click
	/// on a row selects its node.
	/// </summary>
	public class XrwTree : XrwSimple
	{
		#region Nested types

		/// <summary>
		/// The nodes of one level of a tree (the root nodes, or the children of a node). A node
		/// belongs to one collection at a time; its 'Next' is the node after it in that collection.
		/// </summary>
		public class TreeNodeCollection : Collection<TreeNode>
		{
			/// <summary>The tree the collection belongs to (through its nodes), null while it belongs to none.</summary>
			internal XrwTree Tree = null;

			/// <summary>The node whose child nodes the collection holds, null for the root nodes.</summary>
			internal TreeNode OwnerNode = null;

			/// <summary>Let a node and the nodes below it belong to a tree (or to none).</summary>
			private static void SetTree (TreeNode node, XrwTree tree)
			{
				node.Nodes.Tree = tree;
				foreach (TreeNode child in node.Nodes)
					SetTree (child, tree);
			}

			/// <summary>
			/// Insert a node, and after it the nodes linked to it by 'Next' before it belonged to a
			/// collection. A node taken from another collection leaves that one.
			/// </summary>
			protected override void InsertItem (int index, TreeNode item)
			{
				if (item == null)
					throw new ArgumentNullException ("item");
				if (item._owner != null)
				{
					int oldIndex = item._owner.IndexOf (item);
					if (item._owner == this && oldIndex < index)
						index--;
					item._owner.Remove (item);
				}

				base.InsertItem (index, item);
				item._owner = this;
				SetTree (item, Tree);

				TreeNode pending = item._pendingNext;
				item._pendingNext = null;
				if (pending != null)
					InsertItem (index + 1, pending);
				if (Tree != null)
					Tree.OnStructureChanged ();
			}

			/// <summary>Remove a node.</summary>
			protected override void RemoveItem (int index)
			{
				this[index]._owner = null;
				SetTree (this[index], null);
				base.RemoveItem (index);
				if (Tree != null)
					Tree.OnStructureChanged ();
			}

			/// <summary>Replace a node.</summary>
			protected override void SetItem (int index, TreeNode item)
			{
				RemoveItem (index);
				InsertItem (index, item);
			}

			/// <summary>Remove all nodes.</summary>
			protected override void ClearItems ()
			{
				foreach (TreeNode node in this)
				{
					node._owner = null;
					SetTree (node, null);
				}
				base.ClearItems ();
				if (Tree != null)
					Tree.OnStructureChanged ();
			}
		}

		/// <summary>
		/// A node of a tree: its data (shown by its text), its child nodes, whether it is expanded,
		/// selected, sensitive, and its icons.
		/// </summary>
		public class TreeNode : XrwIGridViewElement
		{
			/// <summary>The collection the node belongs to, null while it belongs to none.</summary>
			internal TreeNodeCollection _owner = null;

			/// <summary>The node set as 'Next' while this node belongs to no collection; it follows it into the collection.</summary>
			internal TreeNode _pendingNext = null;

			private readonly TreeNodeCollection _nodes = new TreeNodeCollection ();
			private X11IPicture _image;
			private bool _imageShared;
			private X11IPicture _leafImage;
			private bool _leafImageShared;
			private bool _disposed = false;

			/// <summary>
			/// Create a node.
			/// </summary>
			/// <param name="data">The data of the node (its 'ToString' is the node's text).</param>
			/// <param name="image">The icon of the node while it has children, null for none.</param>
			/// <param name="imageShared">True if the icon is shared (the node does not dispose it).</param>
			/// <param name="leafImage">The icon of the node while it has no children, null for none.</param>
			/// <param name="leafImageShared">True if the leaf icon is shared (the node does not dispose it).</param>
			public TreeNode (object data, X11Graphic image, bool imageShared, X11Graphic leafImage, bool leafImageShared)
			{
				Data = data;
				_nodes.OwnerNode = this;
				_image = image;
				_imageShared = imageShared;
				_leafImage = leafImage;
				_leafImageShared = leafImageShared;
				Sensitive = true;
				FullRowSelect = true;
			}

			/// <summary>The data of the node.</summary>
			public object Data { get; set; }

			/// <summary>The text of the node: its data's text.</summary>
			public string Text
			{
				get { return (Data != null ? Data.ToString () : ""); }
			}

			/// <summary>Whether the node can be selected and is drawn in the normal text colour.</summary>
			public bool Sensitive { get; set; }

			/// <summary>Whether a selection is shown over the whole row (else over the text only).</summary>
			public bool FullRowSelect { get; set; }

			/// <summary>Whether the node is selected.</summary>
			public bool Selected { get; set; }

			/// <summary>Whether the value of the node may be edited.</summary>
			public bool Editable { get; set; }

			/// <summary>Whether the node has the focus.</summary>
			public bool Focused { get; set; }

			/// <summary>Whether the node is drawn on the alternative background (e.g. a category).</summary>
			public bool UseAlternativeBackground { get; set; }

			/// <summary>Whether the node's text is drawn in the alternative (bold) font.</summary>
			public bool UseAltrnativeFont { get; set; }

			/// <summary>Whether the child nodes are shown.</summary>
			internal bool Expanded { get; set; }

			/// <summary>Whether the node has child nodes.</summary>
			public bool ProvidesChildren
			{
				get { return _nodes.Count > 0; }
			}

			/// <summary>The child nodes.</summary>
			public TreeNodeCollection Nodes
			{
				get { return _nodes; }
			}

			/// <summary>The icon to draw: the one for nodes with children, or the leaf icon.</summary>
			internal X11IPicture Image
			{
				get { return (ProvidesChildren ? _image : _leafImage); }
			}

			/// <summary>
			/// The first child node. Setting it puts the node (and the nodes linked to it by 'Next')
			/// first among the child nodes, in place of the first one.
			/// </summary>
			public TreeNode Child
			{
				get { return (_nodes.Count > 0 ? _nodes[0] : null); }
				set
				{
					if (_nodes.Count > 0)
						_nodes.RemoveAt (0);
					if (value != null)
						_nodes.Insert (0, value);
				}
			}

			/// <summary>
			/// The next node of the same level. Setting it puts the node (and the nodes linked to it
			/// by 'Next') right after this one, in place of the next one.
			/// </summary>
			public TreeNode Next
			{
				get
				{
					if (_owner == null)
						return _pendingNext;
					int index = _owner.IndexOf (this);
					return (index + 1 < _owner.Count ? _owner[index + 1] : null);
				}
				set
				{
					if (_owner == null)
					{
						_pendingNext = value;
						return;
					}
					int index = _owner.IndexOf (this);
					if (index + 1 < _owner.Count)
						_owner.RemoveAt (index + 1);
					if (value != null)
						_owner.Insert (index + 1, value);
				}
			}

			/// <summary>Dispose the icons that are not shared and the child nodes.</summary>
			public void Dispose ()
			{
				if (_disposed)
					return;
				_disposed = true;
				foreach (TreeNode node in _nodes)
					node.Dispose ();
				if (_image != null && !_imageShared)
					_image.Dispose ();
				if (_leafImage != null && !_leafImageShared && _leafImage != _image)
					_leafImage.Dispose ();
				_image = null;
				_leafImage = null;
			}
		}

		#endregion

		#region Constants

		/// <summary>The indentation per level and the width of the expander column, in pixels.</summary>
		public const int INDENT = 16;

		/// <summary>The size of the expander box, in pixels.</summary>
		public const int EXPANDER_SIZE = 9;

		/// <summary>The size of the icons, in pixels.</summary>
		public const int IMAGE_SIZE = 16;

		#endregion

		#region Fields

		/// <summary>The root nodes.</summary>
		protected TreeNodeCollection _rootNodes = new TreeNodeCollection ();

		/// <summary>The bold font of the nodes that use the alternative font, null until it is needed (or if there is none).</summary>
		private X11FontData _alternativeFontData = null;

		#endregion

		#region Construction

		/// <summary>
		/// Create an empty tree.
		/// </summary>
		/// <param name="parent">The parent widget.</param>
		/// <param name="hasOwnWindow">True for a widget with a window of its own, false for a gadget drawn in its parent's window.</param>
		/// <param name="assignedPosition">The initial position, in the coordinates of the window the widget is drawn in.</param>
		/// <param name="assignedSize">The initial size, (-1, -1) if the parent's layout assigns it later.</param>
		public XrwTree (XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Size assignedSize)
			: base (parent, hasOwnWindow, ref assignedPosition, ref assignedSize)
		{
			_rootNodes.Tree = this;
			_leftPadding = _rightPadding = _topPadding = _bottomPadding = 2;
			_frameType = TFrameTypeExt.Sunken;
			AttributeStore.FrameWidth = 1;
			BackgroundBrush = EditableBackgroundBrush;
		}

		/// <summary>Create a tree widget (with a window of its own) that expands, collapses and selects by click.</summary>
		/// <param name="parent">The parent widget (usually a viewport).</param>
		public static XrwTree NewTreeWidget (XrwCore parent)
		{
			Point position = new Point (0, 0);
			Size size = new Size (-1, -1);
			XrwTree tree = new XrwTree (parent, true, ref position, ref size);
			tree.ButtonPress += tree.HandleButtonPressDefault;
			return tree;
		}

		#endregion

		#region Destruction

		/// <summary>Dispose the nodes, then the tree.</summary>
		/// <param name="disposing">True to release the managed resources as well.</param>
		protected override void DisposeByParent (bool disposing)
		{
			if (!_disposed)
			{
				if (disposing)
				{
					foreach (TreeNode node in _rootNodes)
						node.Dispose ();
				}
				base.DisposeByParent (true);
				_disposed = true;
			}
		}

		#endregion

		#region Nodes

		/// <summary>The root nodes.</summary>
		public TreeNodeCollection RootNodes
		{
			get { return _rootNodes; }
		}

		/// <summary>The first root node; setting it makes the node (and the nodes linked to it by 'Next') the root nodes.</summary>
		public TreeNode Root
		{
			get { return (_rootNodes.Count > 0 ? _rootNodes[0] : null); }
			set
			{
				_rootNodes.Clear ();
				if (value != null)
					_rootNodes.Add (value);
			}
		}

		/// <summary>
		/// Select a node (the others are no longer selected; <see cref="EntrySelectionChanged"/>
		/// reports the change) or take the selection from it; the parents of a selected node are
		/// expanded, so it is shown.
		/// </summary>
		/// <param name="node">The node.</param>
		/// <param name="select">True to select, false to unselect.</param>
		public void SetSelectedNode (TreeNode node, bool select)
		{
			if (node == null)
				return;

			List<XrwIGridViewElement> oldEntries = null;
			if (select)
			{
				oldEntries = new List<XrwIGridViewElement> (SelectedNodes ());
				foreach (TreeNode other in AllNodes (_rootNodes))
					other.Selected = false;
				bool expanded = false;
				for (TreeNode parent = ParentOf (node); parent != null; parent = ParentOf (parent))
				{
					expanded |= !parent.Expanded;
					parent.Expanded = true;
				}
				if (expanded)
					OnSizePreferenceChanged ();
			}
			node.Selected = select;
			InvokeRedraw ();
			if (select && (oldEntries.Count != 1 || oldEntries[0] != node))
				OnEntrySelectionChanged (oldEntries, node);
		}

		/// <summary>The selected nodes.</summary>
		public IList<XrwIGridViewElement> SelectedNodes ()
		{
			List<XrwIGridViewElement> result = new List<XrwIGridViewElement> ();
			foreach (TreeNode node in AllNodes (_rootNodes))
			{
				if (node.Selected)
					result.Add (node);
			}
			return result;
		}

		/// <summary>Expand or collapse a node; the rows below follow.</summary>
		/// <param name="node">The node.</param>
		/// <param name="expanded">True to expand, false to collapse.</param>
		protected void SetExpanded (TreeNode node, bool expanded)
		{
			if (node == null || node.Expanded == expanded)
				return;
			node.Expanded = expanded;
			OnSizePreferenceChanged ();
			InvokeRedraw ();
		}

		/// <summary>The node a node is a child node of, null for a root node.</summary>
		private static TreeNode ParentOf (TreeNode node)
		{
			return (node._owner != null ? node._owner.OwnerNode : null);
		}

		/// <summary>All nodes of a level and the levels below, depth first.</summary>
		private static IEnumerable<TreeNode> AllNodes (TreeNodeCollection nodes)
		{
			foreach (TreeNode node in nodes)
			{
				yield return node;
				foreach (TreeNode child in AllNodes (node.Nodes))
					yield return child;
			}
		}

		/// <summary>A node shown as a row, with its depth.</summary>
		protected struct Row
		{
			public TreeNode Node;
			public int Level;
		}

		/// <summary>The rows: the root nodes and, below every expanded node, its child nodes, depth first.</summary>
		protected List<Row> VisibleRows ()
		{
			List<Row> rows = new List<Row> ();
			AddRows (rows, _rootNodes, 0);
			return rows;
		}

		/// <summary>Add the rows of a level and of the expanded levels below.</summary>
		private static void AddRows (List<Row> rows, TreeNodeCollection nodes, int level)
		{
			foreach (TreeNode node in nodes)
			{
				rows.Add (new Row { Node = node, Level = level });
				if (node.Expanded)
					AddRows (rows, node.Nodes, level + 1);
			}
		}

		/// <summary>Nodes have been added or removed: the tree wants another size and is redrawn.</summary>
		internal void OnStructureChanged ()
		{
			OnSizePreferenceChanged ();
			InvokeRedraw ();
		}

		#endregion

		#region Events

		/// <summary>The size the tree wants has changed (nodes added or removed, expanded or collapsed).</summary>
		public event SizePreferenceChangedDelegate SizePreferenceChanged;

		/// <summary>The selected node has changed: the nodes selected before, the node selected now.</summary>
		public event EntrySelectionChangedDelegate EntrySelectionChanged;

		/// <summary>Raise <see cref="EntrySelectionChanged"/> (unless the event delegates are ignored).</summary>
		/// <param name="oldEntries">The nodes selected before.</param>
		/// <param name="newEntry">The node selected now.</param>
		protected virtual void OnEntrySelectionChanged (List<XrwIGridViewElement> oldEntries, XrwIGridViewElement newEntry)
		{
			if (_ignoreEventDelegates)
				return;

			EntrySelectionChangedDelegate handler = EntrySelectionChanged;
			if (handler != null)
				handler (this, oldEntries, newEntry);
		}

		/// <summary>Raise <see cref="SizePreferenceChanged"/> (unless the event delegates are ignored).</summary>
		internal virtual void OnSizePreferenceChanged ()
		{
			if (_ignoreEventDelegates)
				return;

			SizePreferenceChangedDelegate handler = SizePreferenceChanged;
			if (handler != null)
				handler (this);
		}

		/// <summary>
		/// A mouse button has been pressed: on an expander box it expands or collapses the node,
		/// elsewhere on a row it selects the node.
		/// </summary>
		protected void HandleButtonPressDefault (XrwRectObj source, XrwButtonEvent e)
		{
			e.Result = 1;
			Rectangle area = PaddedContentArea ();
			int rowHeight = RowHeight ();
			int x = e.Event.x, y = e.Event.y;
			if (y < area.Y || rowHeight < 1)
				return;

			List<Row> rows = VisibleRows ();
			int index = (y - area.Y) / rowHeight;
			if (index >= rows.Count)
				return;

			Row row = rows[index];
			int expanderX = area.X + row.Level * INDENT;
			if (row.Node.ProvidesChildren && x >= expanderX && x < expanderX + INDENT)
				SetExpanded (row.Node, !row.Node.Expanded);
			else if (row.Node.Sensitive)
				SetSelectedNode (row.Node, true);
		}

		#endregion

		#region Layout

		/// <summary>The styles of the node texts: the normal, the insensitive and the alternative (bold) font.</summary>
		private StyleList StylesFor (TreeNode node)
		{
			StyleList styles = new StyleList ();
			TColor color = AllocateClosestColor (node.Sensitive && _sensitive ? XrwTheme.TextColor : XrwTheme.InsensitiveTextColor);
			X11FontData font = DefaultFontData;
			if (node.UseAltrnativeFont)
			{
				if (_alternativeFontData == null)
					PrepareFont (XlfdPattern (GetFontFamily (), GetFontSize (), GetFontStretch (), GetFontStyle (), System.Windows.FontWeight.Bold),
					             X11FontService.FuzzyficationPreference.Fuzzyfy, ref _alternativeFontData);
				font = _alternativeFontData ?? font;
			}
			styles.Add (new Style (color, TColor.FallbackTransparentWhite, false, false, font));
			return styles;
		}

		/// <summary>The size of a node's text.</summary>
		private Size TextSize (TreeNode node)
		{
			if (_surface == null)
				return new Size (0, 0);
			StyleText text = new StyleText (node.Text, null, _surface, false);
			Size[] lineSizes = null;
			return _surface.TextBoundings (_gc, StylesFor (node), text, text.Start, text.End, ref lineSizes);
		}

		/// <summary>The height of a row: the text height or the icon size, whichever is larger, plus 2.</summary>
		protected int RowHeight ()
		{
			X11FontData font = DefaultFontData;
			return Math.Max (IMAGE_SIZE, (font != null ? font.LogicalHeight : 0)) + 2;
		}

		/// <summary>The size the rows need: the widest row, all rows' heights.</summary>
		private Size RowsSize ()
		{
			List<Row> rows = VisibleRows ();
			int width = 0;
			foreach (Row row in rows)
				width = Math.Max (width, (row.Level + 1) * INDENT + IMAGE_SIZE + 4 + TextSize (row.Node).Width);
			return new Size (width, rows.Count * RowHeight ());
		}

		/// <summary>The preferred size: all visible rows, with padding, border and frame; or the fixed size if that is larger.</summary>
		/// <param name="availableSize">The available size (the tree wants its rows' size whatever is available).</param>
		public override Size PreferredSize (System.Windows.Size availableSize)
		{
			Size rows = RowsSize ();
			return ApplyFixedSize (DecorationSize (new Size (rows.Width + _leftPadding + _rightPadding, rows.Height + _topPadding + _bottomPadding)));
		}

		#endregion

		#region Redraw

		/// <summary>
		/// Draw the tree: the background, border and frame, then one row per visible node: the
		/// lines to its parent and siblings, its expander box, its icon and its text (selected
		/// nodes on the selection colour, nodes with the alternative background on the static
		/// background colour).
		/// </summary>
		/// <param name="paintEventArgs">The graphics and the area to draw.</param>
		/// <param name="wrapper">The wrapper the tree is drawn for.</param>
		protected override void Redraw (X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper)
		{
			DefaultRedraw (paintEventArgs, wrapper);

			Rectangle area = PaddedContentArea ();
			if (area.Width < 1 || area.Height < 1)
				return;

			X11Surface surface = paintEventArgs.Graphics.Surface;
			IntPtr gc = paintEventArgs.Graphics.GC;
			TColor lineColor = AllocateClosestColor (XrwTheme.ShadowFrameColorDark);
			TColor textColor = AllocateClosestColor (XrwTheme.TextColor);
			int rowHeight = RowHeight ();
			List<Row> rows = VisibleRows ();

			SetClipArea (surface, gc, area);
			for (int i = 0; i < rows.Count; i++)
			{
				Row row = rows[i];
				int y = area.Y + i * rowHeight;
				if (y > area.Bottom)
					break;
				int middle = y + rowHeight / 2;
				int expanderX = area.X + row.Level * INDENT;
				int imageX = expanderX + INDENT;
				Size textSize = TextSize (row.Node);
				Rectangle textArea = new Rectangle (imageX + IMAGE_SIZE + 4, y, textSize.Width, rowHeight);

				// The background of the row: the alternative background, and over it the selection.
				if (row.Node.UseAlternativeBackground)
					surface.FillRectangle (gc, area.X, y, area.Width, rowHeight, AllocateClosestColor (XrwTheme.StaticBackgroundColorDark));
				if (row.Node.Selected)
				{
					TColor selection = AllocateClosestColor (_focused ? XrwTheme.CollectionItemFocusedSelectedBackgroundColor : XrwTheme.CollectionItemSelectedBackgroundColor);
					if (row.Node.FullRowSelect)
						surface.FillRectangle (gc, area.X, y, area.Width, rowHeight, selection);
					else
						surface.FillRectangle (gc, textArea.X - 2, y, textArea.Width + 4, rowHeight, selection);
				}

				// The lines: from the parent's column down to this node, and on to the next sibling.
				int lineX = expanderX + INDENT / 2;
				surface.DrawLine (gc, lineX, middle, imageX, middle, lineColor);
				if (row.Level > 0 || i > 0)
					surface.DrawLine (gc, lineX, y, lineX, middle, lineColor);
				if (row.Node.Next != null)
					surface.DrawLine (gc, lineX, middle, lineX, y + rowHeight, lineColor);
				DrawAncestorLines (surface, gc, rows, i, area.X, y, rowHeight, lineColor);

				// The expander box: [+] collapsed, [-] expanded.
				if (row.Node.ProvidesChildren)
				{
					int boxX = lineX - EXPANDER_SIZE / 2;
					int boxY = middle - EXPANDER_SIZE / 2;
					surface.FillRectangle (gc, boxX, boxY, EXPANDER_SIZE, EXPANDER_SIZE, AllocateClosestColor (XrwTheme.EditableBackgroundColor));
					surface.DrawLine (gc, boxX, boxY, boxX + EXPANDER_SIZE - 1, boxY, lineColor);
					surface.DrawLine (gc, boxX, boxY + EXPANDER_SIZE - 1, boxX + EXPANDER_SIZE - 1, boxY + EXPANDER_SIZE - 1, lineColor);
					surface.DrawLine (gc, boxX, boxY, boxX, boxY + EXPANDER_SIZE - 1, lineColor);
					surface.DrawLine (gc, boxX + EXPANDER_SIZE - 1, boxY, boxX + EXPANDER_SIZE - 1, boxY + EXPANDER_SIZE - 1, lineColor);
					surface.DrawLine (gc, boxX + 2, middle, boxX + EXPANDER_SIZE - 3, middle, textColor);
					if (!row.Node.Expanded)
						surface.DrawLine (gc, lineX, boxY + 2, lineX, boxY + EXPANDER_SIZE - 3, textColor);
				}

				// The icon and the text.
				X11IPicture image = row.Node.Image;
				if (image != null)
				{
					ResetClipArea (surface, gc);
					image.Draw (surface.Drawable, gc, imageX, y + (rowHeight - image.Height) / 2);
					SetClipArea (surface, gc, area);
				}
				StyleList styles = StylesFor (row.Node);
				StyleText text = new StyleText (row.Node.Text, styles, surface, false);
				surface.DrawTextLine (gc, styles, text, 0, textArea.X, y + (rowHeight - textSize.Height) / 2);
			}
			ResetClipArea (surface, gc);
		}

		/// <summary>The vertical lines of the ancestors of a row that have siblings below it.</summary>
		private static void DrawAncestorLines (X11Surface surface, IntPtr gc, List<Row> rows, int index, int areaX, int y, int rowHeight, TColor color)
		{
			int level = rows[index].Level;
			for (int i = index - 1; i >= 0 && level > 0; i--)
			{
				if (rows[i].Level >= level)
					continue;
				level = rows[i].Level;
				if (rows[i].Node.Next != null)
				{
					int x = areaX + level * INDENT + INDENT / 2;
					surface.DrawLine (gc, x, y, x, y + rowHeight, color);
				}
			}
		}

		#endregion
	}
}

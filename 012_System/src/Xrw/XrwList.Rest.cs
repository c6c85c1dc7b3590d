using System;
using System.Drawing;
using X11;
using X11.Text;

namespace Xrw
{
	/// <summary>
	/// Handles a command invoked on a list item (a second click on a selected item within the double
	/// click time).
	/// </summary>
	/// <param name="source">The list.</param>
	/// <param name="entry">The item.</param>
	public delegate void ListItemCommandInvokeDelegate (XrwRectObj source, XrwIGridViewElement entry);

	/// <summary>
	/// Handles the change of the selection state of one list item.
	/// </summary>
	/// <param name="source">The list.</param>
	/// <param name="entry">The item that has been selected or deselected.</param>
	public delegate void ListEntrySelectionChangedDelegate (XrwRectObj source, XrwIGridViewElement entry);

	/// <summary>
	/// The constructor and fields of the list (grid view) widget.
	/// </summary>
	public partial class XrwList
	{
		#region Constants

		/// <summary>The width and height of an item's small bitmap (the large one is 32 x 32).</summary>
		public const int IMAGE_SIZE = 16;

		#endregion

		#region Fields

		/// <summary>The columns; the constructor adds column 0, which shows the items' data.</summary>
		private XrwGridViewColumnCollection _columns = new XrwGridViewColumnCollection ();

		/// <summary>The items.</summary>
		private ObservableCollectionOfDynamicElementType<XrwIGridViewElement> _items = new ObservableCollectionOfDynamicElementType<XrwIGridViewElement> ();

		/// <summary>How the items are shown.</summary>
		private ViewType _view = ViewType.Detail;

		/// <summary>Whether shift and control clicks select more than one item.</summary>
		private bool _multiSelect = false;

		/// <summary>The time of the last button release, to recognize a double click.</summary>
		private TUlong _lastButtonReleaseEvent = (TUlong)0;

		/// <summary>The text styles of insensitive items.</summary>
		private StyleList _insensitiveStyles = new StyleList ();

		/// <summary>The text styles of selected items.</summary>
		private StyleList _inverseStyles = new StyleList ();

		/// <summary>The background of the insensitive list.</summary>
		private X11BrushInfo _insensitiveBackgroundBrush = null;

		/// <summary>The background of selected items.</summary>
		private X11BrushInfo _itemSelectedBackgroundBrush = null;

		/// <summary>The background of the selected item under the pointer.</summary>
		private X11BrushInfo _itemFocusedSelectedBackgroundBrush = null;

		/// <summary>The check box pictures of boolean and three-state cells, and whether others own them.</summary>
		private X11IPicture _offBitmap = null;
		private bool _offBitmapShared = false;
		private X11IPicture _onBitmap = null;
		private bool _onBitmapShared = false;
		private X11IPicture _unsetBitmap = null;
		private bool _unsetBitmapShared = false;

		#endregion

		#region Construction

		/// <summary>
		/// Create a list in detail view with one column, which shows the items' data as text, and
		/// register the default event handlers.
		/// </summary>
		/// <param name="parent">The parent widget.</param>
		/// <param name="hasOwnWindow">True for a widget with a window of its own, false for a gadget.</param>
		/// <param name="assignedPosition">The initial position.</param>
		/// <param name="assignedSize">The initial size, (-1, -1) if the parent's layout assigns it.</param>
		public XrwList (XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Size assignedSize)
			: base (parent, hasOwnWindow, ref assignedPosition, ref assignedSize)
		{
			_columns.Add (new XrwGridViewColumn (this, MeasureCommonCell, MeasureCommonCellEditorOffset, DrawCommonCell));
			InitializeListRessources ();
		}

		#endregion

		#region Supplementary classes

		/// <summary>
		/// The state of a list item.
		/// </summary>
		public partial class ListItem
		{
			/// <summary>The object the item shows.</summary>
			private object _data;

			/// <summary>The 32 x 32 picture of the large icon view, and whether others own it.</summary>
			private X11IPicture _largeBitmap;
			private bool _largeBitmapShared;

			/// <summary>The 16 x 16 picture of the other views, and whether others own it.</summary>
			private X11IPicture _smallBitmap;
			private bool _smallBitmapShared;

			/// <summary>Whether the item can be selected.</summary>
			private bool _sensitive;

			/// <summary>Whether the selection spans the whole row.</summary>
			private bool _fullRowSelect;

			/// <summary>Whether the item is selected.</summary>
			private bool _selected;

			/// <summary>Whether the pointer is over the item.</summary>
			private bool _focused;

			/// <summary>Whether the item's cells can be edited.</summary>
			private bool _editable;

			/// <summary>Whether the item's pictures have been released.</summary>
			private bool _disposed;

			/// <summary>Where the item has been drawn last, for hit tests.</summary>
			private System.Windows.Rect _lastDrawnArea;
		}

		#endregion
	}
}

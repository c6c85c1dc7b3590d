using System;
using System.Collections.ObjectModel;
using System.Windows;

using Xrw;

namespace XrwXAML
{
	/// <summary>
	/// The view of a 'ListView': its items in columns, shown by an Xrw list within the list view's
	/// viewport. It keeps the data of the selected item, so the selection comes back after the items
	/// are built anew.
	/// </summary>
	public class GridView : FrameworkElement
	{
		/// <summary>The data of the item selected last, null if none is selected.</summary>
		private object _lastSelectedData = null;

		/// <summary>
		/// Create the view of a list view: its list becomes the child of the list view's viewport.
		/// </summary>
		/// <param name="owner">The list view.</param>
		public GridView (ListView owner)
		{
			if (owner == null)
				throw new ArgumentNullException ("owner", "The owner must be a 'ListView'!");

			XrwListForXaml list = XrwListForXaml.NewListForXaml (owner, this);
			SetUnderlayingObject (list);
			XrwViewport viewport = owner.UnderlayingObjectForXaml as XrwViewport;
			if (viewport != null)
				viewport.AddChild (this);
		}

		/// <summary>The Xrw list that shows the items.</summary>
		private XrwList UnderlayingList
		{
			get { return UnderlayingObjectForXaml as XrwList; }
		}

		/// <summary>The list as the grid view the columns and their headers are made for.</summary>
		public XrwIGridView UnderlayingGridView
		{
			get { return UnderlayingObjectForXaml as XrwIGridView; }
		}

		/// <summary>The columns; column 0 is the first cell of every item.</summary>
		public XrwGridViewColumnCollection Columns
		{
			get { return UnderlayingList.Columns; }
		}

		/// <summary>The items (the rows).</summary>
		public ObservableCollection<XrwIGridViewElement> Items
		{
			get { return UnderlayingList.Items; }
		}

		/// <summary>The items (the rows), the same as <see cref="Items"/>.</summary>
		public ObservableCollection<XrwIGridViewElement> ListItems
		{
			get { return UnderlayingList.Items; }
		}

		/// <summary>The first selected item, null if none is selected.</summary>
		public XrwIGridViewElement SelectedItem
		{
			get { return UnderlayingList.SelectedItem (); }
		}

		/// <summary>
		/// The list has selected or deselected an item (its 'Selected' flag is already set): the
		/// data of a selected item is kept for <see cref="TryLastSelectionRestore"/>, and the list is
		/// redrawn.
		/// </summary>
		/// <param name="source">The list.</param>
		/// <param name="entry">The item, null if the whole list changed.</param>
		public void HandleEntrySelectionChangedDefault (XrwRectObj source, XrwIGridViewElement entry)
		{
			if (entry != null)
			{
				if (entry.Selected)
					_lastSelectedData = entry.Data;
				else if (Equals (entry.Data, _lastSelectedData))
					_lastSelectedData = null;
			}
			XrwList list = UnderlayingList;
			if (list != null && list.IsRealized)
				list.InvokeRedraw ();
		}

		/// <summary>
		/// Select the item whose data is the data selected last (after the items were built anew,
		/// for example when the items source changed); the other items are deselected unless the
		/// list selects several items.
		/// </summary>
		/// <param name="redraw">Whether to redraw the list when the selection is restored.</param>
		/// <returns>True if the item was found and is selected now, false if there is no data
		/// selected last or no item has it.</returns>
		public bool TryLastSelectionRestore (bool redraw)
		{
			XrwList list = UnderlayingList;
			if (list == null || _lastSelectedData == null)
				return false;

			XrwIGridViewElement found = null;
			foreach (XrwIGridViewElement item in list.Items)
			{
				if (Equals (item.Data, _lastSelectedData))
				{
					found = item;
					break;
				}
			}
			if (found == null)
				return false;

			if (!list.MultiSelect)
			{
				foreach (XrwIGridViewElement item in list.Items)
					item.Selected = false;
			}
			found.Selected = true;
			if (redraw && list.IsRealized)
				list.InvokeRedraw ();
			return true;
		}
	}
}

/*
 * Keeps a ListView's rows in step with a values collection reached in two reflection hops: a named
 * property on the ListView gives a holder object, and a named property on that holder gives the
 * values. ItemSourceThreeLevelWrapper re-reads both hops whenever the ListView raises
 * PropertyChanged for the holder property, and it raises a Reset to its own listeners. When the
 * values collection reports its own changes, the wrapper attaches an
 * ObservableCollectionOfGridViewElementUpdater to it. That updater mirrors Add, Remove and Reset
 * into the ListView's row list, then restores the last selection and redraws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Reflection;
using Xrw;

namespace XrwXAML
{
	[Obsolete("With version 1.0")]
	public class ObservableCollectionOfGridViewElementUpdater
	{
		private ListView _control = null;
		/// <summary>
		/// The row list that gets edited; each row keeps its source value in Data.
		/// </summary>
		protected ObservableCollection<XrwIGridViewElement> _items = null;
		public ObservableCollectionOfGridViewElementUpdater (ListView control, ObservableCollection<XrwIGridViewElement> items)
		{
			_control = control;
			_items = items;
		}
		/// <summary>
		/// Replace and Move change no rows here, but they still reach the selection restore and
		/// redraw at the end.
		/// </summary>
		public void HandleCollectionChanged (object sender, NotifyCollectionChangedEventArgs e)
		{
			if (_items == null) {
				return;
			}
			if (e.Action == NotifyCollectionChangedAction.Add) {
				if (e.NewItems == null || e.NewItems.Count == 0) {
					return;
				}
				for (int i = 0; i < e.NewItems.Count; i++) {
					// Each new value is wrapped as one row and appended at the end; the event's
					// starting index is not used.
					XrwList.ListItem tmpListItem = new XrwList.ListItem (e.NewItems [i], null, false, null, false);
					_items.Add (tmpListItem);
				}
			} else if (e.Action == NotifyCollectionChangedAction.Remove) {
				if (e.OldItems == null || e.OldItems.Count == 0) {
					return;
				}
				for (int i = 0; i < e.OldItems.Count; i++) {
					for (int j = 0; j < _items.Count; j++) {
						// Rows are matched by reference (object ==), and only the first match
						// goes; a value shown in two rows and removed once leaves one row behind.
						if (_items [j].Data == e.OldItems [i]) {
							_items.RemoveAt (j);
							break;
						}
					}
				}
			} else if (e.Action == NotifyCollectionChangedAction.Reset) {
				// A Reset carries no items: the rows are built anew from the collection that sent it.
				_items.Clear ();
				// If the sender is not enumerable, an empty array is used, so the rows stay
				// cleared.
				foreach (object item in (sender as IEnumerable) ?? new object[0]) {
					XrwList.ListItem tmpListItem = new XrwList.ListItem (item, null, false, null, false);
					_items.Add (tmpListItem);
				}
			}
			// Reached after every action that passed the early returns, so the selection and the
			// redraw follow each change to the rows.
			_control.TryLastSelectionRestore ();
			_control.InvalidateVisual ();
		}
	}


	/// <summary>
	/// if bind to an <code>ObservableObject</code> instance,
	/// collection property
	/// (usually bind to an <code>ObservableCollection</code> instance).
	/// </summary>
	public class ItemSourceThreeLevelWrapper : IItemSourceWrapper, IEnumerable, INotifyCollectionChanged
	{
		private ListView _elementHolderInstance = null;
		public ListView ElementHolderInstance {
			get {
				return _elementHolderInstance;
			}
		}
		private string _elementCollectionPropertyName = null;
		public string SourcePropertyName {
			get { return _elementCollectionPropertyName; }
		}
		private object _elementCollectionInstance = null;
		public object ElementCollectionInstance { get { return _elementCollectionInstance; } }
		private string _elementValueAccessorPropertyName = null;
		public string ElementValueAccessorPropertyName {
			get { return _elementValueAccessorPropertyName; }
		}
		protected IEnumerable _elementValueAccessorInstance = null;
		public IEnumerable AccessorInstance { get { return _elementValueAccessorInstance; } }

		protected ObservableCollectionOfGridViewElementUpdater _updaterOfListItem = null;

		public event NotifyCollectionChangedEventHandler CollectionChanged;

		public ItemSourceThreeLevelWrapper (ListView elementHolderInstance, string elementCollectionPropertyName, string elementValueAccessorPropertyName)
		{
			this._elementHolderInstance = elementHolderInstance;
			this._elementCollectionPropertyName = elementCollectionPropertyName;
			this._elementValueAccessorPropertyName = elementValueAccessorPropertyName;
			// GetProperty returns null for an unknown name, and the GetValue call then throws, so
			// the name must match a public property of the ListView.
			PropertyInfo pHolderCollection = _elementHolderInstance.GetType ().GetProperty (_elementCollectionPropertyName);
			_elementCollectionInstance = pHolderCollection.GetValue (_elementHolderInstance, null);
			if (_elementCollectionInstance == null) {
				_elementValueAccessorInstance = null;
			} else {
				// Nothing is subscribed here; the updater is attached only in the handler below.
				_elementValueAccessorInstance = RefreshAccessorInstance ();
			}

			// The lambda compares against the captured constructor argument, which holds the same
			// name as the field.
			_elementHolderInstance.PropertyChanged += new PropertyChangedEventHandler (delegate(object sender, PropertyChangedEventArgs e) {
				if (e.PropertyName != elementCollectionPropertyName) {
					return;
				}
				_elementCollectionInstance = _elementHolderInstance.GetType ().GetProperty (_elementCollectionPropertyName).GetValue (_elementHolderInstance, null);
				//property ElementsSource or ItemsSource has changed:
				if (_elementCollectionInstance == null) {
					//remove origin source value changed event handler:
					if (_elementValueAccessorInstance is INotifyCollectionChanged && _updaterOfListItem != null) {
						(_elementValueAccessorInstance as INotifyCollectionChanged).CollectionChanged -= _updaterOfListItem.HandleCollectionChanged;
					}
					_elementValueAccessorInstance = null;
					RaiseCollectionChanged (NotifyCollectionChangedAction.Reset, null);
					return;
				}
				IEnumerable newAccessorInstance = RefreshAccessorInstance ();
				// This is a reference comparison; re-assigning the same collection raises nothing
				// and keeps the current subscription.
				if (_elementValueAccessorInstance == newAccessorInstance) {
					//value property has no changed:
					return;
				}
				// The old values collection is unhooked first, so a replaced collection no longer
				// edits the rows.
				if (_elementValueAccessorInstance is INotifyCollectionChanged && _updaterOfListItem != null) {
					//remove origin source value changed event handler:
					(_elementValueAccessorInstance as INotifyCollectionChanged).CollectionChanged -= _updaterOfListItem.HandleCollectionChanged;
				}
				_elementValueAccessorInstance = newAccessorInstance;
				//assign event handler to new source value:
				if (_elementValueAccessorInstance == null) {
					RaiseCollectionChanged (NotifyCollectionChangedAction.Reset, null);
				} else {
					// The listeners read the new content from this wrapper on the Reset.
					ArrayList tmpArrayList = new ArrayList ();
					foreach (object tmpItem in _elementValueAccessorInstance) {
						tmpArrayList.Add (tmpItem);
					}
					//Raise new ItemSource:
					RaiseCollectionChanged (NotifyCollectionChangedAction.Reset, tmpArrayList);
					//ObservableCollection implement INotifyCollectionChanged:
					if (_elementValueAccessorInstance is INotifyCollectionChanged
					    && _elementHolderInstance != null) {
						// One updater is created lazily and reused across collection swaps; it
						// keeps the row list it was given at creation.
						if (null == _updaterOfListItem) {
							_updaterOfListItem = new ObservableCollectionOfGridViewElementUpdater (_elementHolderInstance, _elementHolderInstance.View.ListItems);
						}
						(_elementValueAccessorInstance as INotifyCollectionChanged).CollectionChanged += _updaterOfListItem.HandleCollectionChanged;
					}
				}
			});
		}

		/// <summary>
		/// Gets the accessor instance for the source value stored by collection item.
		/// </summary>
		/// <returns>The accessor instance for the source value stored by collection item.</returns>
		private IEnumerable RefreshAccessorInstance ()
		{
			if (ElementCollectionInstance == null) {
				return null;
			}
			PropertyInfo pElementAccessor = _elementCollectionInstance.GetType ().GetProperty (_elementValueAccessorPropertyName);
			// The cast gives null when the value is not an ICollection, for example a bare
			// iterator, and the wrapper then enumerates as empty.
			return pElementAccessor.GetValue (ElementCollectionInstance, null) as ICollection;
		}

		public IEnumerator GetEnumerator ()
		{
			if (_elementValueAccessorInstance != null) {
				return _elementValueAccessorInstance.GetEnumerator ();
			}
			// An empty array keeps foreach over the wrapper valid when no values are set.
			return new object[0].GetEnumerator ();
		}

		/// <summary>
		/// The owner calls this after construction to push the initial content; nothing is raised
		/// when the values are missing or empty.
		/// </summary>
		public void InitItemSourceCollection ()
		{
			ArrayList tmpArrayList = new ArrayList ();
			if (_elementValueAccessorInstance != null) {
				foreach (object tmpItem in _elementValueAccessorInstance) {
					tmpArrayList.Add (tmpItem);
				}
			}
			if (tmpArrayList.Count > 0) {
				RaiseCollectionChanged (NotifyCollectionChangedAction.Reset, tmpArrayList);
			}
		}

		/// <summary>
		/// changedItems is only used for non-Reset actions, since the Reset form of the event
		/// arguments takes no items.
		/// </summary>
		public void RaiseCollectionChanged (NotifyCollectionChangedAction action, IList changedItems)
		{
			if (CollectionChanged != null) {
				// A Reset can carry no items: its listeners read the new items from this wrapper.
				CollectionChanged (this, (action == NotifyCollectionChangedAction.Reset) ? new NotifyCollectionChangedEventArgs (action) : new NotifyCollectionChangedEventArgs (action, changedItems));
			}
		}
	}
}

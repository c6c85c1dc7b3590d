/*
 * Reads a collection by reflection from a named property of a holder object, caches it, and reads
 * it again whenever the holder reports a change to that property name. Only a different instance,
 * compared by reference, replaces the cache and raises a Reset; changes made inside the same
 * collection raise nothing here. Enumeration and InitItemSourceCollection both read the cached
 * instance, which enumerates as empty when null.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Specialized;

namespace XrwXAML {
	/// <summary>
	/// Exposes the collection held in a named property of an observable object. When that property
	/// changes to a different instance, listeners get a Reset.
	/// </summary>
	public class ItemSourceTwoLevelWrapper : IItemSourceWrapper, IEnumerable, INotifyCollectionChanged {

		INotifyPropertyChanged _elementHolderInstance = null;
		String _accessorPropertyName = null;
		protected IEnumerable _accessorInstance = null;

		public ItemSourceTwoLevelWrapper(INotifyPropertyChanged elementHolderInstance, String accessorPropertyName) {
			_elementHolderInstance = elementHolderInstance;
			_accessorPropertyName = accessorPropertyName;
			// Must follow both assignments above, since RefreshAccessorInstance reads both fields.
			_accessorInstance = RefreshAccessorInstance();
			_elementHolderInstance.PropertyChanged +=  (object sender, System.ComponentModel.PropertyChangedEventArgs e) => {
				if (e.PropertyName!= accessorPropertyName) {
					return;
				}
				var newAccessorInstance= RefreshAccessorInstance();
				if (newAccessorInstance==_accessorInstance) {
					return;
				}
				_accessorInstance = newAccessorInstance;
				if (_accessorInstance==null) {
					RaiseCollectionChanged(NotifyCollectionChangedAction.Reset,null);
					return;
				} else {
					// Whatever list is passed, RaiseCollectionChanged sends a Reset without items,
					// so listeners see the same event in both branches.
					System.Collections.ArrayList arr= new System.Collections.ArrayList();
					if (_accessorInstance!=null) {
						foreach (var item in _accessorInstance) {
							arr.Add(item);
						}
					}
					RaiseCollectionChanged(NotifyCollectionChangedAction.Reset,arr);
				}
			};
		}

		public event NotifyCollectionChangedEventHandler CollectionChanged;

		public String AccessorPropertyName { 
			get {
				return _accessorPropertyName;
			}
		}

		public INotifyPropertyChanged ElementInstance {
			get {
				return _elementHolderInstance;
			}
		}

		private IEnumerable RefreshAccessorInstance() {
			// The value is kept only if it implements ICollection; any other value yields null. If
			// no public instance property has this name, GetProperty returns null and this line
			// throws.
			return _elementHolderInstance.GetType().GetProperty(_accessorPropertyName).GetValue(_elementHolderInstance, null) as System.Collections.ICollection;
		}

		public IEnumerator GetEnumerator() {
			if (_accessorInstance!=null) {
				return _accessorInstance.GetEnumerator();
			}
			return new System.Collections.ArrayList().GetEnumerator();
		}

		public void InitItemSourceCollection() { 
			System.Collections.ArrayList arr= new System.Collections.ArrayList();
			if (_accessorInstance!=null) {
				foreach (var item in _accessorInstance) {
					arr.Add(item);
				}
			}
			if (arr.Count>0) {
				RaiseCollectionChanged(NotifyCollectionChangedAction.Reset,(IList)arr);
			}
		}

		public void RaiseCollectionChanged(NotifyCollectionChangedAction action, IList changedItems) {
			if (CollectionChanged!=null) {
				// Reset arguments take no item list, so changedItems is used only for other
				// actions.
				CollectionChanged(this,action==NotifyCollectionChangedAction.Reset ? new NotifyCollectionChangedEventArgs(action) : new NotifyCollectionChangedEventArgs(action,changedItems));
			}
		}
	}
}

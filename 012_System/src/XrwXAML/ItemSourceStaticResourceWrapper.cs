/*
 * Presents a ready-made enumerable to item-source consumers and passes on its change
 * notifications. If the wrapped object implements INotifyCollectionChanged, its events are raised
 * again with the same arguments but with this wrapper as sender. A null source enumerates as
 * empty, and InitItemSourceCollection raises a Reset only when the source yields at least one
 * item.
 */
using System.Collections;
using System.Collections.Specialized;


namespace XrwXAML {
	public class ItemSourceStaticResourceWrapper : IItemSourceWrapper, IEnumerable, INotifyCollectionChanged {
		protected IEnumerable _accessorInstance = null;

		public ItemSourceStaticResourceWrapper(IEnumerable accessorInstance) {
			_accessorInstance = accessorInstance;
			var notifyCollectionChangedAccessorInstance = _accessorInstance as INotifyCollectionChanged;
			if (notifyCollectionChangedAccessorInstance!=null) {
				notifyCollectionChangedAccessorInstance.CollectionChanged += delegate(object sender, NotifyCollectionChangedEventArgs e) {
					// The original event arguments are reused unchanged; only the sender differs.
					RaiseCollectionChanged(e);
				};
			} 
		}

		public event NotifyCollectionChangedEventHandler CollectionChanged;

		public IEnumerable ElementInstance {
			get {
				return _accessorInstance;
			}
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
				// A Reset can carry no items: its listeners read the items from this wrapper.
				RaiseCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
			}
		}
		
		public void RaiseCollectionChanged(NotifyCollectionChangedEventArgs  args) {
			// Without subscribers the call does nothing.
			if (CollectionChanged!=null) {
				CollectionChanged(this,args);
			}
		}
	}
}

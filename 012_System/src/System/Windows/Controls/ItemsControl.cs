/*
 * Keeps a list of non-null items that reports every change through INotifyCollectionChanged, and a
 * control that owns such a list, keeps HasItems in step with it and draws its items. ItemsControl
 * subscribes to its collection in its constructor, so every Add, Insert, Replace, Remove and Clear
 * on Items runs OnItemCollectionChanged, which recomputes HasItems and then calls the virtual
 * OnItemsChanged. Children enter through AddItem or IAddChild.AddChild, which in this class accept
 * only ItemsControl instances. The parent link is set only after the collection has raised its
 * event. The static helpers walk from an element to the ItemsControl that owns it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Markup;

using X11;

namespace System.Windows.Controls {
	/// <summary>
	/// A list that rejects null in Add, Insert and the indexer setter and raises CollectionChanged
	/// after each change; the event is private and reachable only through the
	/// INotifyCollectionChanged interface.
	/// </summary>
	public sealed class ItemCollection : IList<object>, INotifyCollectionChanged, IFormattable {

		private List<Object> _collection = new List<Object>();

		public ItemCollection() {
		}

		public ItemCollection(IEnumerable<Object> collection) {
			if (collection == null) {
				throw new ArgumentNullException("collection");
			}

			AddRange(collection);
		}

		public ItemCollection(Int32 capacity) {
			this._collection.Capacity = capacity;
		}

		/// <summary>
		/// Starts with an empty delegate, so raising it needs no null check even when nobody has
		/// subscribed.
		/// </summary>
		private event NotifyCollectionChangedEventHandler CollectionChanged = delegate { };

		event NotifyCollectionChangedEventHandler INotifyCollectionChanged.CollectionChanged {
			add { this.CollectionChanged += value; }
			remove { this.CollectionChanged -= value; }
		}

		#region IEnumerable interface

		IEnumerator IEnumerable.GetEnumerator() {
			return this.GetEnumerator();
		}

		#endregion

		public Boolean IsReadOnly {
			get {
				return false;
			}
		}

		public Int32 Count {
			get {
				return this._collection.Count;
			}
		}

		public Object this[Int32 index] {
			get {
	            if (index < 0 || index >= _collection.Count) {
	                throw new ArgumentOutOfRangeException("index");
	            }

	            return this._collection[index];
	        }
	        set {
	            if (value == null) {
	                throw new ArgumentException("The 'value' must not be null.");
	            }
	            if (index < 0 || index >= this._collection.Count) {
	                throw new ArgumentOutOfRangeException("index");
	            }

	            // Compares references, so assigning the same instance raises nothing, while an
	            // equal but distinct object raises Replace.
	            if (this._collection[index] != value) {
	                Object oldItem = this._collection[index];
	                this._collection[index] = value;
	                NotifyCollectionChangedEventArgs e = new NotifyCollectionChangedEventArgs(
					NotifyCollectionChangedAction.Replace, value, oldItem, index
	                  );
	                this.CollectionChanged(this, e);
	            }
	        }
		}

		public void Add(Object element) {
	        if (element == null) {
	            throw new ArgumentException("The 'element' must not be null.");
	        }

	        this._collection.Add(element);
	        // The index reported is Count - 1 after the add, the new last position: adding to a
	        // list of 3 items reports index 3.
	        NotifyCollectionChangedEventArgs e = new NotifyCollectionChangedEventArgs(
			NotifyCollectionChangedAction.Add, element, this._collection.Count - 1
	          );
	        this.CollectionChanged(this, e);
		}

		/// <summary>
		/// Goes through Add one item at a time, so each item raises its own Add event, and a null
		/// item throws partway with the earlier items left in place. A null collection is ignored
		/// here, though the constructor throws for it.
		/// </summary>
		public void AddRange(IEnumerable<Object> collection) {
	        if (collection == null) {
	            return;
	        }

	        foreach (Object item in collection) {
	            this.Add(item);
	        }
		}

		public void Clear() {
	        Int32 itemCount = this._collection.Count;
	        // Removes from the end so each Remove event's index is still the item's position when
	        // it is raised; with three items listeners see Remove at 2, 1 and 0 and then one
	        // Reset, so a handler such as OnItemCollectionChanged runs four times.
	        for (Int32 i = itemCount - 1; i >= 0; i--) {
	            Object item = this._collection[i];
	            this._collection.RemoveAt(i);

	            if (item != null) {
	                NotifyCollectionChangedEventArgs e = new NotifyCollectionChangedEventArgs(
				NotifyCollectionChangedAction.Remove, item, i
	                  );
	                this.CollectionChanged(this, e);
	            }
	        }

	        // The list is already empty at this point; Reset is raised regardless, also when the
	        // collection held nothing to begin with.
	        this._collection.Clear();
	        this.CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}

		public Boolean Contains(Object element) {
			return this._collection.Contains(element);
		}

		public void CopyTo(Object[] array, Int32 index) {
	        if (array == null) {
	            throw new ArgumentNullException("array");
	        }
	        if (index < 0) {
	            throw new ArgumentOutOfRangeException("The 'index' must not be less than zero.");
	        }
	        if (array.Rank != 1) {
	            throw new ArgumentException("The 'array' must not be multidimensional.");
	        }
	        // Needs room for every item from index onward: 3 items fit into an array of length 5
	        // for index 0 to 2, and index 3 throws.
	        if (_collection.Count > array.Length - index) {
	            throw new ArgumentException("The 'array' must be big enough to contain the elements to copy.");
	        }

	        for (Int32 i = 0; i < _collection.Count; i++) {
	            array[index + i] = _collection[i];
	        }
		}

		/// <summary>
		/// Reads Count on each step instead of using List's enumerator, so changing the collection
		/// during a foreach does not throw; items added at the end are visited, and removing an
		/// already visited item makes the next one be skipped.
		/// </summary>
		public IEnumerator<Object> GetEnumerator() {
			Int32 index = 0;
			while (index < this._collection.Count) {
				yield return this._collection[index];
				index++;
			}
		}

		public Int32 IndexOf(Object element) {
			return this._collection.IndexOf(element);
		}

		public void Insert(Int32 index, Object element) {
	        if (element == null) {
	            throw new ArgumentException("The 'element' must not be null.");
	        }
	        if (index < 0 || index > _collection.Count) {
	            throw new ArgumentOutOfRangeException("index");
	        }

	        _collection.Insert(index, element);
	        NotifyCollectionChangedEventArgs e = new NotifyCollectionChangedEventArgs(
			NotifyCollectionChangedAction.Add, element, index
	          );
	        this.CollectionChanged(this, e);
		}

		public Boolean Remove(Object element) {
	        // The index is taken before removing because the event needs it; Remove drops the
	        // first match by equality, the same item IndexOf found.
	        Int32 index = _collection.IndexOf(element);
	        Boolean result = _collection.Remove(element);
	        if (result) {
	            NotifyCollectionChangedEventArgs e = new NotifyCollectionChangedEventArgs(
			NotifyCollectionChangedAction.Remove, element, index
	              );
	            this.CollectionChanged(this, e);
	        }

	        return result;
		}

		public void RemoveAt(Int32 index) {
	        if (index < 0 || index >= _collection.Count) {
	            throw new ArgumentOutOfRangeException("index");
	        }

	        Object removed = this._collection[index];
	        this._collection.RemoveAt(index);

	        if (removed != null) {
	            NotifyCollectionChangedEventArgs e = new NotifyCollectionChangedEventArgs(
			NotifyCollectionChangedAction.Remove, removed, index
	              );
	            this.CollectionChanged(this, e);
	        }
		}

		public override String ToString() {
			return this.ToString(null, null);
		}

		public String ToString(IFormatProvider provider) {
			return this.ToString(null, provider);
		}

		/// <summary>
		/// With the default format "{0}:{{{1}}}" the doubled braces are literal, so two items of
		/// types A and B give "System.Windows.Controls.ItemCollection:{Count:2 A B}" and an empty
		/// collection gives "System.Windows.Controls.ItemCollection:{Empty}".
		/// </summary>
		public String ToString(String format, IFormatProvider provider) {
			if (String.IsNullOrEmpty(format)) {
	            format = "{0}" + ":{{{1}}}";
	        }

	        if (this._collection.Count == 0) {
	            return String.Format(provider, format, GetType().FullName, "Empty");
	        }

	        String content = "";

	        // Every item contributes its type name, whatever its type.
	        foreach (Object itemControl in this._collection) {
	        	content += " " + itemControl.GetType().Name;
	        }

	        return String.Format(
			provider, format, GetType().FullName, "Count:" + _collection.Count.ToString(provider) + content
	          );
	    }
	}

#region System.Windows.Controls.ItemsControl

	public partial class ItemsControl : Control, IGeneratorHost, IAddChild {

		static DependencyObjectType _dType;

		public static readonly DependencyProperty HasItemsProperty;
		public static readonly DependencyProperty ItemsPanelProperty;

		private Panel _itemsHost;

		/// <summary>
		/// The field initializer of _itemCollection has already run, so the subscription targets
		/// the collection that Items returns.
		/// </summary>
		public ItemsControl()
		{
			((INotifyCollectionChanged)_itemCollection).CollectionChanged += this.OnItemCollectionChanged;
		}

		/// <summary>
		/// Registers both properties once for the type; the ItemsPanel default is one template
		/// built by GetDefaultItemsPanelTemplate and shared through the metadata by every instance.
		/// </summary>
		static ItemsControl() {
			_dType = DependencyObjectType.FromClrType(typeof(ItemsControl));
			FrameworkPropertyMetadata metadata;

			metadata = new FrameworkPropertyMetadata(false,
				  FrameworkPropertyMetadataOptions.BindsTwoWayByDefault
				);
			ItemsControl.HasItemsProperty = DependencyProperty.Register(
			"HasItems", typeof(Boolean), typeof(ItemsControl),
			metadata
			  );

			metadata = new FrameworkPropertyMetadata(GetDefaultItemsPanelTemplate(),
				  FrameworkPropertyMetadataOptions.None
				);
			ItemsControl.ItemsPanelProperty = DependencyProperty.Register(
			"ItemsPanel", typeof(ItemsPanelTemplate), typeof(ItemsControl),
			metadata
			  );
		}

		void IAddChild.AddChild(FrameworkElement element) {
			this.InternalAddChild(element);
		}

		void IAddChild.AddText(string text) {
			this.InternalAddText(text);
		}

		internal override DependencyObjectType ThemeStyleKey {
			get { return _dType; }
		}

		[Browsable(false)]
		[Bindable(false)]
		[Category("Content")]
		[Description("Get a value that indicates whether the System.Windows.Controls.ItemsControl contains items.")]
		public Boolean HasItems {
			// The setter is public, but OnItemCollectionChanged overwrites the value with the
			// actual state on the next collection change.
			get { return (Boolean)this.GetValue(HasItemsProperty); }
			set { this.SetValue(HasItemsProperty, value); }
		}

		[Browsable(true)]
		[Bindable(true)]
		[Category("Content")]
		[Description("Get the collection used to generate the content of the System.Windows.Controls.ItemsControl.")]
		public ItemCollection Items {
			get { return this.InternalItems(); }
		}

		protected ItemCollection _itemCollection = new ItemCollection();

		internal Panel ItemsHost {
			get {
				return _itemsHost;
			}
			set {
				_itemsHost = value;
			}
		}

		[Bindable(false)]
		public ItemsPanelTemplate ItemsPanel {
			get { return (ItemsPanelTemplate)this.GetValue(ItemsPanelProperty); }
			set { this.SetValue(ItemsPanelProperty, value); }
		}

		/// <summary>
		/// Builds a template whose factory creates a StackPanel named ItemsPanel, and seals it
		/// before it is stored as the shared default.
		/// </summary>
		private static ItemsPanelTemplate GetDefaultItemsPanelTemplate() {
			ItemsPanelTemplate itemsPanelTemplate;
			FrameworkElementFactory stackPanelFactory;
			stackPanelFactory = new FrameworkElementFactory(typeof(StackPanel), "ItemsPanel");
			itemsPanelTemplate = new ItemsPanelTemplate(stackPanelFactory);
			itemsPanelTemplate.Seal();

			return itemsPanelTemplate;
		}

		/// <summary>
		/// Looks at most two steps up: the logical Parent decides the answer if it is an
		/// ItemsControl; otherwise the visual parent is resolved through GetItemsOwner. Anything
		/// that is not a UIElement gives null.
		/// </summary>
		public static ItemsControl ItemsControlFromItemContainer(DependencyObject element) {
			UIElement itemElement = element as UIElement;
			if (itemElement == null) {
				return null;
			}
			ItemsControl ctl = (itemElement is FrameworkElement ? (itemElement as FrameworkElement).Parent : null) as ItemsControl;
			if (ctl != null) {
				IGeneratorHost iproc = ctl;
				if (iproc.IsItemItsOwnContainer(itemElement)) {
					return ctl;
				} else {
					return null;
				}
			}
			itemElement = itemElement.InternalVisualParent as UIElement;
			return GetItemsOwner(itemElement);
		}

		/// <summary>
		/// Answers only for a Panel marked IsItemsHost: the Owner of its templated ItemsPresenter
		/// if there is one, else its templated parent if that is an ItemsControl; anything else
		/// gives null.
		/// </summary>
		public static ItemsControl GetItemsOwner(DependencyObject element) {
			Panel ctl = element as Panel;
			if (ctl != null && ctl.IsItemsHost) {
				ItemsPresenter itemsPresenter = ctl.TemplatedParent as ItemsPresenter;
				if (itemsPresenter != null) {
					return itemsPresenter.Owner;
				}
				return ctl.TemplatedParent as ItemsControl;
			}
			return null;
		}

		/// <summary>
		/// Plays this control's shader pipe, if the current tree has one, before its items. When an
		/// ItemsHost panel is set, the items are not shaded here and true is returned. Otherwise
		/// each FrameworkElement item is shaded; &amp;= does not short-circuit, so items after one
		/// that returns false are still shaded, and the result is false if any returned false.
		/// </summary>
		public override Boolean Shade(IGraphics g) {
			ShaderPipe pipe = ShaderTree.CurrentTree.FindPipe(this);
			if (pipe != null) {
				pipe.Play(g);
			}

			Boolean flag = true;
			if (this.ItemsHost != null) {
				return flag;
			}

			foreach (Object childItem in this.Items) {
				if (childItem is FrameworkElement) {
					flag &= ((FrameworkElement)childItem).Shade(g);
				}
			}

			return flag;
		}

		/// <summary>
		/// A null or non-FrameworkElement argument throws here; InternalAddChild then demands an
		/// ItemsControl, so in this class only ItemsControl items get through AddItem.
		/// </summary>
		protected virtual void InternalAddItem(Object element) {
			if (!(element is FrameworkElement)) {
				throw new ArgumentException("The 'element' must be of type System.Windows.FrameworkElement.");
			}

			this.InternalAddChild(element as FrameworkElement);
		}

		protected virtual void InternalAddChild(FrameworkElement element) {
			if (element == null) {
				return;
			}

			ItemsControl control = element as ItemsControl;
			if (control == null) {
				throw new ArgumentException("The item to add must be of type 'ItemsControl' or derived type.", "element");
			}

			ItemCollection items = this.InternalItems();
			// Adding raises CollectionChanged, so HasItems and OnItemsChanged are already updated
			// before the child's _parent is set below.
			items.Add(control);

			if (element != null) {
				element._parent = this;
			}
		}

		/// <summary>
		/// The visual child is removed only when the item was actually found and removed from the
		/// collection.
		/// </summary>
		protected void RemoveChild(FrameworkElement element) {
			if (this.InternalRemoveItem(element)) {
				this.RemoveVisualChild(element);
			}
		}

		protected virtual Boolean InternalRemoveItem(FrameworkElement element) {
			if (element == null) {
				return false;
			}

			ItemsControl control = element as ItemsControl;
			if (control == null) {
				throw new ArgumentException("The item to remove must be of type 'ItemsControl' or derived type.", "element");
			}

			ItemCollection items = this.InternalItems();
			return items.Remove(control);
		}

		public Boolean IsItemItsOwnContainer(Object item) {
			return item is UIElement;
		}

		protected virtual Boolean InternalHasItems() {
			return (this._itemCollection != null && this._itemCollection.Count > 0) ? true : false;
		}

		protected virtual ItemCollection InternalItems() {
			// Creates a new collection only when the field has been set to null.
			if (_itemCollection == null) {
				this._itemCollection = new ItemCollection();
			}
			return this._itemCollection;
		}

		public void AddItem(Object element) {
			this.InternalAddItem(element);
		}

		private void OnItemCollectionChanged(Object sender, NotifyCollectionChangedEventArgs e) {
			this.HasItems = this.InternalHasItems();
			this.OnItemsChanged(e);
		}

		/// <summary>
		/// Called for every change of Items, after HasItems has been updated; the base does nothing.
		/// </summary>
		protected virtual void OnItemsChanged(NotifyCollectionChangedEventArgs e) {
		}
	}

#endregion
}

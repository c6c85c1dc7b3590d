using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;

using Xrw;
using X11;

namespace System.Windows.Controls
{
	/// <summary>
	/// Stores UIElement elements.
	/// </summary>
	public sealed class UIElementCollection : IList<UIElement>, ICollection<UIElement>, IEnumerable<UIElement>, IEnumerable, IFormattable
	{
		/// <summary>
		/// Two storage modes: when a shadow collection is supplied, every member works on it and
		/// this list stays unused. Otherwise this list holds the elements.
		/// </summary>
		private List<UIElement> _collection = new List<UIElement>();
		/// <summary>
		/// In shadow mode the entries are wrappers. Members convert them back to UIElement and
		/// throw FieldAccessException for an entry that is not one.
		/// </summary>
		private System.Collections.ObjectModel.ObservableCollection<XrwICompositeChildWrapper> _shadowCollection = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="UIElementCollection" /> class that stores UIElement elements.
		/// </summary>
		private UIElementCollection()
		{
			// Only the internal constructor taking a shadow collection is usable; the
			// public-shaped ones always throw.
			throw new NotImplementedException("Avoid this constructor as long as XrwXAML controls are based on Xrw widgets/gadgets.");
		}

		/// <summary>
		/// A null argument selects the local list mode.
		/// </summary>
		internal UIElementCollection(System.Collections.ObjectModel.ObservableCollection<XrwICompositeChildWrapper> shadowCollection)
		{
			_shadowCollection = shadowCollection;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UIElementCollection" /> class that contains the specified element collection.
		/// </summary>
		/// <param name="collection">The IEnumerable used to fill child elements to collection.</param>
		private UIElementCollection(IEnumerable<UIElement> collection)
		{
			throw new NotImplementedException("Avoid this constructor as long as XrwXAML controls are based on Xrw widgets/gadgets.");
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UIElementCollection" /> class that has the specified initial capacity.
		/// </summary>
		/// <param name="capacity">The number of elements that the new list can initially store.</param>
		private UIElementCollection(int capacity)
		{
			throw new NotImplementedException("Avoid this constructor as long as XrwXAML controls are based on Xrw widgets/gadgets.");
		}

		/// <summary>
		/// Raised after the storage has changed, once per element added or removed. Swap raises
		/// neither.
		/// </summary>
		internal event NotifyAddRemoveElementEventHandler XrwAddElement;
		internal event NotifyAddRemoveElementEventHandler XrwRemoveElement;

		System.Collections.IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>
		/// Always false.
		/// </summary>
		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Gets the actual number of UI elements in this list.
		/// </summary>
		public int Count
		{
			get
			{
				// Count follows the active storage mode.
				return _shadowCollection != null ? _shadowCollection.Count : _collection.Count;
			}
		}

		/// <summary>
		/// Gets or sets the element at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the element to get or set in the collection.</param>
		/// <returns>Returns the element at the specified index position.</returns>
		public UIElement this[int index]
		{
			get
			{
				if (_shadowCollection != null)
				{
                    if (index < 0 || index >= _shadowCollection.Count)
                    {
                        throw new ArgumentOutOfRangeException("index");
                    }
					Xrw.XrwICompositeChildWrapper child = _shadowCollection[index];
					// A null entry is returned as null; only a non-null entry that is not a
					// UIElement is an error.
					if (child != null && !(child is System.Windows.UIElement))
					{
						throw new FieldAccessException("Unable to restore UIElement from Xrw.XrwICompositeChildWrapper");
					}
					return child as System.Windows.UIElement;
				}
				else
				{
                    if (index < 0 || index >= _collection.Count)
                    {
                        throw new ArgumentOutOfRangeException("index");
                    }

                    return _collection[index];
				}
			}
			set
			{
				if (_shadowCollection != null)
				{
					if (value == null)
					{
						throw new ArgumentException("The 'value' must not be null.");
					}
                    if (index < 0 || index >= _shadowCollection.Count)
                    {
                        throw new ArgumentOutOfRangeException("index");
                    }
					// Shadow mode only accepts elements that are also XAML wrappers, so they can
					// be stored as XrwICompositeChildWrapper.
					if (!(value is Xrw.XrwICompositeChildXamlWrapper))
					{
						throw new ArgumentException("The 'value' must implement 'XrwICompositeChildXamlWrapper'.");
					}
					// A wrapper without an inner child is only logged; it is still stored.
					if ((value as Xrw.XrwICompositeChildXamlWrapper).Unwrap() == null)
					{
						SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, GetType().Name + "::this_set : The 'value' should provide a 'Xrw.XrwICompositeChild'.");
					}
					// Assigning the element already at that index changes nothing and raises no
					// events.
					if (_shadowCollection[index] != (value as Xrw.XrwICompositeChildWrapper))
					{
						Xrw.XrwICompositeChildWrapper old = _shadowCollection[index];
						if (old != null && !(old is System.Windows.UIElement))
						{
							throw new FieldAccessException("Unable to restore UIElement from Xrw.XrwICompositeChildWrapper");
						}
						// Removal is announced only for old entries that are XAML wrappers; other
						// entries are replaced silently.
						System.Windows.UIElement uiElementToRemove = old is Xrw.XrwICompositeChildXamlWrapper ? old as System.Windows.UIElement : null;
						// The new element is stored before the events fire, so handlers already
						// see the replaced slot. Remove is announced before add.
						_shadowCollection[index] = value as Xrw.XrwICompositeChildXamlWrapper;
						if (uiElementToRemove != null)
						{
							XrwNotifyRemoveElement(uiElementToRemove);
						}
						XrwNotifyAddElement(value);
					}
				}
				else
				{
					if (value == null)
					{
						throw new ArgumentException("The 'value' must not be null.");
					}
                    if (index < 0 || index >= _collection.Count)
                    {
                        throw new ArgumentOutOfRangeException("index");
                    }
					// Same-reference assignment is a no-op with no events.
					if (_collection[index] != value)
					{
						UIElement old = _collection[index];
						_collection[index] = value;
						if (old != null)
						{
							XrwNotifyRemoveElement(old);
						}
						XrwNotifyAddElement(value);
					}
				}
			}
		}

		private void XrwNotifyAddElement(System.Windows.UIElement element)
		{
			// The delegate is copied first, so a handler unsubscribing between the null check and
			// the call cannot cause a null invocation.
			NotifyAddRemoveElementEventHandler handlers = XrwAddElement;
			if (handlers != null)
			{
				handlers(this, element);
			}
		}

		private void XrwNotifyRemoveElement(System.Windows.UIElement element)
		{
			NotifyAddRemoveElementEventHandler handlers = XrwRemoveElement;
			if (handlers != null)
			{
				handlers(this, element);
			}
		}

		/// <summary>
		/// Adds a UIElement to this UIElementCollection.
		/// </summary>
        /// <param name="value">The UIElement to add to end of collection.</param>
		public void Add(System.Windows.UIElement value)
		{
			// Shadow mode requires a non-null XAML wrapper; the local mode only rejects null.
			if (_shadowCollection != null)
			{
				if (value == null)
				{
					throw new ArgumentException("The 'value' must not be null.");
				}
				if (!(value is Xrw.XrwICompositeChildXamlWrapper))
				{
					throw new ArgumentException("The 'value' must implement 'XrwICompositeChildXamlWrapper'.");
				}
				// A missing inner child is logged and the element is still added.
				if ((value as Xrw.XrwICompositeChildXamlWrapper).Unwrap() == null)
				{
					SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, GetType().Name + "::Add() : The 'value' should provide a 'Xrw.XrwICompositeChild'.");
				}
				_shadowCollection.Add(value as Xrw.XrwICompositeChildXamlWrapper);
				XrwNotifyAddElement(value);
			}
			else
			{
                if (value == null)
                {
                    throw new ArgumentException("The 'value' must not be null.");
                }
				_collection.Add(value);
				XrwNotifyAddElement(value);
			}
		}

		/// <summary>
		/// Removes all UIElement objects from the collection.
		/// </summary>
		public void Clear()
		{
			if (_shadowCollection != null)
			{
                // I'm taking inverse order since the index of shadow children is not correctly notified
                // when I call the Clear() method of the shadow collection.
                // => the loop might not be nice for performance...
                for (int i = _shadowCollection.Count - 1; i >= 0; i--)
                {
					Xrw.XrwICompositeChildWrapper child = _shadowCollection[i];
					if (child != null && !(child is System.Windows.UIElement))
					{
						throw new FieldAccessException("Unable to restore UIElement from Xrw.XrwICompositeChildWrapper");
					}
					System.Windows.UIElement uiElementToRemove = child as System.Windows.UIElement;
                    // The element is taken out before its removal is announced.
                    _shadowCollection.RemoveAt(i);
					if (uiElementToRemove != null)
					{
						XrwNotifyRemoveElement(uiElementToRemove);
					}
                }
                // After the loop the collection is normally already empty; this call only guards
                // against leftovers.
                _shadowCollection.Clear();
			}
			else
			{
				// I'm taking inverse order since the index of shadow children is not correctly notified
				// => the loop might not be nice for performance...
                for (int i = _collection.Count - 1; i >= 0; i--)
                {
					UIElement uiElem = _collection[i];
                    _collection.RemoveAt(i);
					if (uiElem != null)
					{
						XrwNotifyRemoveElement(uiElem);
					}
                }
				// As in shadow mode, the list is normally already empty here.
				_collection.Clear();
			}
		}

		/// <summary>
		/// This is not implemented.
		/// </summary>
		/// <returns/>
		public UIElementCollection Clone()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// This is not implemented.
		/// </summary>
		/// <param name="source" />
		private void CloneCore(Freezable source)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// This is not implemented.
		/// </summary>
		/// <returns/>
		public UIElementCollection CloneCurrentValue()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// This is not implemented.
		/// </summary>
		/// <param name="source" />
		private void CloneCurrentValueCore(Freezable source)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Determines if a UIElement exists in the UIElementCollection.
		/// </summary>
		/// <param name="value">The UIElement to determines if exists in the collection.</param>
		/// <returns>Returns true if the element exists in the collection; otherwise, false.</returns>
		public bool Contains(UIElement value)
		{
			if (_shadowCollection != null)
			{
				// In shadow mode null and non-wrapper values throw instead of returning false.
				if (value == null)
				{
					throw new ArgumentException("The 'value' must not be null.");
				}
				if (!(value is Xrw.XrwICompositeChildXamlWrapper))
				{
					throw new ArgumentException("The 'value' must implement 'XrwICompositeChildXamlWrapper'.");
				}
				return _shadowCollection.Contains(value as Xrw.XrwICompositeChildXamlWrapper);
			}
			else
			{
                // The local list accepts null and simply reports whether it holds one.
                return _collection.Contains(value);
			}
		}

		/// <summary>
		/// Copies the elements of this UIElementCollection to an Array, starting at a particular index.
		/// </summary>
		/// <param name="array">The one-dimensional Array collection that is the destination.</param>
		/// <param name="index">The zero-based index in array at which copying begins.</param>
        public void CopyTo(UIElement[] array, int index)
        {
			// using 'ArgumentException' instead of 'InvalidOperationException' since nothing to do with pattern:
			// Use if for 'Read Only / Thread-safe'.
			if (_shadowCollection != null)
			{
                if (array == null)
                {
                    throw new ArgumentNullException("array");
                }
                if (index < 0) 
				{
                    throw new ArgumentOutOfRangeException("The 'index' must not be less than zero.");
                }
                if (array.Rank != 1)
                {
                    throw new ArgumentException("The 'array' must not be multidimensional.");
                }
				// Example: 5 elements, an array of length 8 and index 4 leave only 4 free slots,
				// so this throws before anything is copied.
				if (_shadowCollection.Count > (array.Length - index))
				{
					throw new ArgumentException("The 'array' must be big enough to contain the elements to copy.");
				} 

				for (int i = 0; i < _shadowCollection.Count; i++)
				{
					Xrw.XrwICompositeChildWrapper child = _shadowCollection[i];
					if (child != null && !(child is System.Windows.UIElement))
					{
						throw new FieldAccessException("Unable to restore UIElement from Xrw.XrwICompositeChildWrapper");
					}
					// Null entries are copied as null.
					array[index + i] = child as System.Windows.UIElement;
				}
			}
			else
			{
                if (array == null)
                {
                    throw new ArgumentNullException("array");
                }
                if (index < 0) 
				{
                    throw new ArgumentOutOfRangeException("The 'index' must not be less than zero.");
                }
                if (array.Rank != 1)
                {
                    throw new ArgumentException("The 'array' must not be multidimensional.");
                }
				if (_collection.Count > (array.Length - index))
				{
					throw new ArgumentException("The 'array' must be big enough to contain the elements to copy.");
				} 

				for (int i = 0; i < _collection.Count; i++)
				{
					array[index + i] = _collection[i];
				}
			}
        }

		/// <summary>
		/// Gets an IEnumerator interface that can be used to iterate through the UIElementCollection.
		/// </summary>
		/// <returns>Returns the IEnumerator interface to get the current element, move to next element, reset to first element in the collection.</returns>
		public IEnumerator<UIElement> GetEnumerator()
		{
			// The enumerator is lazy, so a FieldAccessException surfaces during iteration, not
			// when GetEnumerator is called.
			if (_shadowCollection != null)
			{
				for (int i = 0; i < _shadowCollection.Count; i++)
				{
					Xrw.XrwICompositeChildWrapper currentElement = _shadowCollection[i];
					if (currentElement != null && !(currentElement is System.Windows.UIElement))
					{
						throw new FieldAccessException("Unable to restore UIElement from Xrw.XrwICompositeChildWrapper");
					}
					// In shadow mode null entries are skipped, so the count seen while enumerating
					// can be lower than Count. The local list yields every entry.
					if (currentElement is System.Windows.UIElement)
					{
						yield return currentElement as System.Windows.UIElement;
					}
				}
			}
			else
			{
				for (int i = 0; i < _collection.Count; i++)
				{
					yield return _collection[i];
				}
			}
		}

		/// <summary>
		/// Searches for the specified UIElement and returns the first occurrence access within the UIElementCollection.
		/// </summary>
		/// <param name="value">The UIElement to find.</param>
		/// <returns>Returns the index of value if found in the list; otherwise, ‑1.</returns>
		public int IndexOf(UIElement value)
		{
			if (_shadowCollection != null)
			{
				// A null value is not a wrapper and throws here in shadow mode; the local list
				// returns -1 for it.
				if (!(value is Xrw.XrwICompositeChildXamlWrapper))
				{
					throw new ArgumentException("The 'value' must implement 'XrwICompositeChildXamlWrapper'.");
				}
				if (!(value is Xrw.XrwICompositeChildXamlWrapper))
				{
					throw new ArgumentException("The 'value' must implement 'XrwICompositeChildXamlWrapper'.");
				}
				// A missing inner child only produces a log line; the search still runs.
				if ((value as Xrw.XrwICompositeChildXamlWrapper).Unwrap() == null)
				{
					SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, GetType().Name + "::Insert() : The 'value' should provide a 'Xrw.XrwICompositeChild'.");
				}
				return _shadowCollection.IndexOf(value as Xrw.XrwICompositeChildWrapper);
			}
			else
			{
				return _collection.IndexOf(value);
			}
		}

		/// <summary>
		/// Inserts a UIElement into to the collection.
		/// </summary>
		/// <param name="index">The zero-based index at which value should be inserted.</param>
		/// <param name="value">The UIElement to insert to the collection.</param>
		public void Insert(int index, UIElement value)
		{
			if (_shadowCollection != null)
			{
				if (value == null)
				{
					throw new ArgumentException("The 'value' must not be null.");
				}
                // Index may equal Count, which appends at the end.
                if (index < 0 || index > _shadowCollection.Count)
                {
                    throw new ArgumentOutOfRangeException("index");
                }
				if (!(value is Xrw.XrwICompositeChildXamlWrapper))
				{
					throw new ArgumentException("The 'value' must implement 'XrwICompositeChildXamlWrapper'.");
				}
				// A missing inner child is logged and the element is still inserted.
				if ((value as Xrw.XrwICompositeChildXamlWrapper).Unwrap() == null)
				{
					SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, GetType().Name + "::Insert() : The 'value' should provide a 'Xrw.XrwICompositeChild'.");
				}
				_shadowCollection.Insert(index, value as Xrw.XrwICompositeChildWrapper);
                XrwNotifyAddElement(value);
			}
			else
			{
				if (value == null)
				{
					throw new ArgumentException("The 'value' must not be null.");
				}
                if (index < 0 || index > _collection.Count)
                {
                    throw new ArgumentOutOfRangeException("index");
                }
                _collection.Insert(index, value);
				XrwNotifyAddElement(value);
			}
		}

        /// <summary>Removes the first occurrence of the specified System.Windows.Controls.UIElement from the collection.</summary>
        /// <param name="value">The UIElement to remove from the collection.</param>
        /// <returns>
        ///   <c>true</c> if value was found in the original collection; otherwise, <c>false</c>. This method returns false if value is not found in the collection. </returns> 
        public bool Remove(UIElement value)
        {
			if (_shadowCollection != null)
			{
				// Null is allowed and simply not found. Any other value must be a wrapper.
				if (value != null && !(value is Xrw.XrwICompositeChildXamlWrapper))
				{
					throw new ArgumentException("The 'value' must implement 'XrwICompositeChildXamlWrapper'.");
				}
				bool isRemoved = _shadowCollection.Remove(value as Xrw.XrwICompositeChildXamlWrapper);
				// Removal is announced only when an element was actually removed. A duplicate
				// entry further on stays in place.
				if (isRemoved)
				{
					XrwNotifyRemoveElement(value);
				}
				return isRemoved;
			}
			else
			{
				bool isRemoved = _collection.Remove(value);
				if (isRemoved)
				{
					XrwNotifyRemoveElement(value);
				}
				return isRemoved;
			}
        }

		/// <summary>
		/// Removes the element at the specified index from this UIElementCollection.
		/// </summary>
		/// <param name="index">The zero-based index of the element to remove.</param>
		public void RemoveAt(int index)
		{
			if (_shadowCollection != null)
			{
                if (index < 0 || index >= _shadowCollection.Count)
                {
                    throw new ArgumentOutOfRangeException("index");
                }
				Xrw.XrwICompositeChildWrapper child = _shadowCollection[index];
				if (child != null && !(child is System.Windows.UIElement))
				{
					throw new FieldAccessException("Unable to restore UIElement from Xrw.XrwICompositeChildWrapper");
				}
				// The element is captured before removal so it can be announced afterwards; a null
				// entry is removed without an event.
				System.Windows.UIElement uiElementToRemove = child as System.Windows.UIElement;
                _shadowCollection.RemoveAt(index);
				if (uiElementToRemove != null)
				{
					XrwNotifyRemoveElement(uiElementToRemove);
				}
			}
			else
			{
                if (index < 0 || index >= _collection.Count)
                {
                    throw new ArgumentOutOfRangeException("index");
                }
				UIElement uiElementToRemove = _collection[index];
                _collection.RemoveAt(index);
				if (uiElementToRemove != null)
				{
					XrwNotifyRemoveElement(uiElementToRemove);
				}
            }
		}
        
		/// <summary>
		/// Swaps the index of items in the collection for UIElementCollection at two specified indices.
		/// </summary>
		/// <param name="index1">The ZeroBasedIndex of item to swap with item at index2.</param>
		/// <param name="index2">The ZeroBasedIndex of item to swap with item at index1.</param>
		public void Swap(int index1, int index2)
		{
			// Out-of-range indices make Swap do nothing rather than throw. Swapping raises no add
			// or remove events.
			if (index1 < 0 || index2 < 0 || index1 >= Count || index2 >= Count)
			{
				return;
			}
			if (_shadowCollection != null)
			{
				Xrw.XrwICompositeChildWrapper swapTemp  = _shadowCollection[index1];
				// Each assignment to the observable collection raises its own change notification,
				// two per swap.
				_shadowCollection[index1] = _shadowCollection[index2];
				_shadowCollection[index2] = swapTemp ;
			}
			else
			{
                UIElement tmp = _collection[index1];
                _collection[index1] = _collection[index2];
                _collection[index2] = tmp;
			}
		}

        /// <summary>
        /// Returns the fully qualified type name of this instance of UIElementCollection and then contained children.
        /// </summary>
        /// <returns>A System.String that contains a fully qualified type name.</returns>
        public override string ToString()
        {
            return ToString(null, null);
        }

		/// <summary>
		/// Returns the fully qualified type name of this instance of UIElementCollection and then contained children formatted with the specified IFormatProvider object.
		/// </summary>
		/// <param name="provider" /> 
		/// <returns/>
		public string ToString(IFormatProvider provider)
		{
			return ToString(null, provider);
		}

		/// <summary>
		/// Returns the fully qualified type name of this instance of UIElementCollection and then contained children formatted with the specified IFormatProvider object.
		/// </summary>
		/// <param name="format">The formatting used to find the appropriate IFormatProvider to format the type name.</param>
		/// <param name="provider">An IFormatProvider to bind child console contents to the format item of the specified format in a composite format string.</param>
		/// <returns/>
		public string ToString(string format, IFormatProvider provider)
		{
			if (string.IsNullOrEmpty(format))
			{
            // The default format yields, for an empty collection,
            // "System.Windows.Controls.UIElementCollection:{Empty}". The doubled braces print
            // literal braces.
            format = "{0}:{{{1}}}";
			}
			if (_shadowCollection != null)
			{
				if (0 == _shadowCollection.Count)
				{
                return string.Format(provider, format, GetType().FullName, "Empty");
				}
			}
			else
			{
				if (0 == _collection.Count)
				{
                return string.Format(provider, format, GetType().FullName, "Empty");
				}
			}

			// Each child type name is appended with a leading space.
			string strTmp1 = "";

			if (_shadowCollection != null)
			{
            foreach (XrwICompositeChildWrapper currentElement in _shadowCollection)
            {
                strTmp1 += " " + currentElement.GetType().Name;
            }
			}
			else
			{
            foreach (System.Windows.UIElement currentElement in _collection)
            {
                strTmp1 += " " + currentElement.GetType().Name;
            }
			}
            // The first leading space is cut off. For example, a Button and a Label give
            // "System.Windows.Controls.UIElementCollection:{Count:2 Children:Button Label}".
            return string.Format(provider, format, GetType().FullName, "Count:" + (_shadowCollection != null ? _shadowCollection.Count.ToString(provider) : _collection.Count.ToString(provider)) + " Children:" + strTmp1.Substring(1));
		}
	}
}

/*
 * Keeps per-instance dependency property values in a dictionary keyed by property name and routes
 * reads and writes through the property's metadata for this type. A read goes GetValue, then
 * GetBaseValue, then ReadLocalValue: a metadata get-callback wins, then the stored value, then the
 * metadata default, and a TemplateBindingExtension result is resolved against the templated
 * parent. A write goes SetValue, then SetValueChecked: values either go to an Xrw set-callback or
 * are stored, depending on the metadata class. Each real change fires the metadata change callback
 * and then the listeners registered through AddListener.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;

using System.Windows.Threading;

using MS.Internal.KnownBoxes;

namespace System.Windows
{
	public class DependencyObject : DispatcherObject
	{
		/// <summary>
		/// Set only by Seal and read only by IsSealed. SetValue does not check it.
		/// </summary>
		protected bool _sealed;
		/// <summary>
		/// Keyed by dp.Name, so two properties with the same name share one slot on an instance.
		/// </summary>
		private InstanceDepPropDictionary _instanceProperties = new InstanceDepPropDictionary();
		private List<PropertyValueChangedListenerData> _instanceValueChangedListener = new List<PropertyValueChangedListenerData>();

		/// <summary>New DependencyObject.</summary>
		public DependencyObject()
		{
		}

		public virtual bool HasMultipleInheritanceContexts
        {
            get
            {
                return false;
            }
        }

		public virtual DependencyObject InheritanceContext
        {
            get
            {
                return null;
            }
        }

		public bool IsSealed
		{
			get
			{
				return _sealed;
			}
		}

		public void AddListener (NotifyDependencyPropertyValueChanged listener, DependencyProperty dp)
		{
			// No duplicate check: the same listener can be added several times or for several
			// properties, and each entry is notified.
			_instanceValueChangedListener.Add (new PropertyValueChangedListenerData (dp, listener));
		}

		/// <summary>
		/// Removes only the first entry whose delegate matches, whatever property it was added for.
		/// If nothing matches it does nothing.
		/// </summary>
		public void RemoveListener (NotifyDependencyPropertyValueChanged listener)
		{
			for (int i = 0; i < _instanceValueChangedListener.Count; i++)
			{
				if (_instanceValueChangedListener[i].Listener == listener)
				{
					_instanceValueChangedListener.RemoveAt (i);
					return;
				}
			}
		}

		/// <summary>Search for the effective value of a dependency property on this instance.</summary>
		/// <param name="dp">The dependency property identifier.</param>
		/// <returns>The current effective value.</returns>
		public object GetValue(DependencyProperty dp)
		{
			return GetValue (dp, true);
		}
		protected object GetValue(DependencyProperty dp, bool applyAnimation)
		{
			object value;

			value = GetBaseValue (dp);
			// If the templated parent, the extension or its property is missing, a warning is
			// logged and the extension object itself is returned as the value.
			if (value is TemplateBindingExtension)
			{
				TemplateBindingExtension extension = value as TemplateBindingExtension;

				DependencyObject src = this is FrameworkElement ? (this as FrameworkElement).TemplatedParent : null;
				if (src != null && extension != null && extension.Property != null)
				{
					value = src.GetValue (extension.Property);
				}
				else
				{
					X11.SimpleLog.LogLine (TraceEventType.Warning,
							GetType().Name
								+ ".GetValue (): Unable to recognize 'templated parent', 'template binding' "
								+ "or template binding's 'property' for base value '" + value.ToString() + "'.");
				}
			}

			return value;
		}
		
		protected object GetBaseValue(DependencyProperty dp)
		{
			object value = ReadLocalValue (dp);
			if (value != DependencyProperty.UnsetValue)
			{
				return value;
			}

			// Used only when ReadLocalValue finds nothing: the metadata default, or UnsetValue
			// plus a warning when there is no metadata.
			PropertyMetadata metadata = dp.GetMetadata (this.GetType());
			if (metadata != null)
			{
				return metadata.DefaultValue;
			}
			
			X11.SimpleLog.LogLine (TraceEventType.Warning,
					GetType().Name + ".GetBaseValue (): Not implemented for DependencyProperty '" + dp.Name + "' without metadata.");
			return DependencyProperty.UnsetValue;
		}
		
		/// <summary>Searches for the local value of a property, returning UnsetValue if none exists.</summary>
		/// <param name="dp">The property to check.</param>
		/// <returns>The uncoerced, unevaluated local value.</returns>
		protected object ReadLocalValue(DependencyProperty dp)
		{
			// A get-callback from XrwObjectPropertyMetadata takes precedence, then one from
			// ReadOnlyFrameworkPropertyMetadata. For such properties the dictionary is never read,
			// even after SetValueWithoutXrwObjectSetValueCallback writes to it.
			XrwObjectPropertyMetadata _xrwMetaData = dp.GetMetadata (GetType()) as XrwObjectPropertyMetadata;
			if (_xrwMetaData != null)
			{
				if (_xrwMetaData.XrwObjectGetValueCallback != null)
				{
					return _xrwMetaData.XrwObjectGetValueCallback (this);
				}
			}

			ReadOnlyFrameworkPropertyMetadata rof = dp.GetMetadata (GetType()) as ReadOnlyFrameworkPropertyMetadata;
			if (rof != null)
			{
				if (rof.GetReadOnlyValueCallback != null)
				{
					return rof.GetReadOnlyValueCallback (this);
				}
			}

			if (_instanceProperties.ContainsKey (dp.Name))
			{
				return _instanceProperties [dp.Name];
			}

			return DependencyProperty.UnsetValue;
		}

		/// <summary>
		/// Reads only the dictionary, then the default, skipping both get-callbacks and template
		/// binding resolution.
		/// </summary>
		public object GetValueWithoutXrwObjectGetValueCallback (DependencyProperty dp)
		{
			return GetValueWithoutXrwObjectGetValueCallback (dp, true);
		}
		public object GetValueWithoutXrwObjectGetValueCallback (DependencyProperty dp, bool applyAnimation)
		{
			object value;

			value = GetBaseValueWithoutGetValueCallback (dp);

			return value;
		}

		protected object GetBaseValueWithoutGetValueCallback (DependencyProperty dp)
		{
			object value = ReadLocalValueWithoutGetValueCallback (dp);
			if (value != DependencyProperty.UnsetValue)
			{
				return value;
			}

			PropertyMetadata metadata = dp.GetMetadata (this.GetType());
			if (metadata != null)
			{
				return metadata.DefaultValue;
			}

			X11.SimpleLog.LogLine (TraceEventType.Warning,
					GetType().Name + ".GetBaseValue (): Not implemented for DependencyProperty '" + dp.Name + "' without metadata.");
			return DependencyProperty.UnsetValue;
		}
		
		protected object ReadLocalValueWithoutGetValueCallback (DependencyProperty dp)
		{
			if (_instanceProperties.ContainsKey (dp.Name))
			{
				return _instanceProperties [dp.Name];
			}

			return DependencyProperty.UnsetValue;
		}
		
		/// <summary>Sets the value of a dependency property on this instance.
		/// Although this API is public to support extensibility, code should
		/// instead use the CLR property wrappers.</summary>
		/// <param name="dp">The property.</param>
		/// <param name="value">The new local value.</param>
		public void SetValue(DependencyProperty dp, bool value)
		{
			// Only the DependencyProperty overloads enforce ReadOnly. The DependencyPropertyKey
			// overloads skip the check, so whoever holds the key can write read-only properties.
			if (dp.ReadOnly)
			{
				throw new InvalidOperationException("Changes on read-obly dependency properties are prohibited.");
			}
			SetValueChecked(dp, BooleanBoxes.Box (value));
		}
		public void SetValue(DependencyProperty dp, object value)
		{
			if (dp.ReadOnly)
			{
				throw new InvalidOperationException("Changes on read-obly dependency properties are prohibited.");
			}
			SetValueChecked(dp, value);
		}

		public void SetValue(DependencyPropertyKey dpk, bool value)
		{
			SetValueChecked(dpk.DependencyProperty, BooleanBoxes.Box (value));
		}
		public void SetValue(DependencyPropertyKey dpk, object value)
		{
			SetValueChecked(dpk.DependencyProperty, value);
		}
		
		/// <summary>Common implementation of SetValue and coercion re-evaluation.</summary>
		/// <param name="dp">The property.</param>
		/// <param name="value">The new local value.</param>
		private void SetValueChecked(DependencyProperty dp, object value)
		{
			// When an Xrw set-callback exists, the value goes to that callback and is not stored
			// in the dictionary. The old value comes from GetBaseValue, so it may come from a
			// get-callback. A value that equals the old one, or null over null, returns before any
			// callback or listener runs.
			XrwObjectPropertyMetadata _xrwMetaData = dp.GetMetadata (GetType()) as XrwObjectPropertyMetadata;
			if (_xrwMetaData != null)
			{
				if (_xrwMetaData.XrwObjectSetValueCallback != null)
				{
					object oldValue = GetBaseValue (dp);

					if (value == null && oldValue == null)
					{
						return; // No change -> nothing to be done
					}
					if (value != null && value.Equals (oldValue))
					{
						return; // No change -> nothing to be done
					}
					_xrwMetaData.XrwObjectSetValueCallback (this, value);
					DependencyPropertyChangedEventArgs ea = new DependencyPropertyChangedEventArgs (dp, oldValue, value);
					// After the set-callback, only a FrameworkPropertyMetadata change callback is
					// invoked, and then the listeners.
					FrameworkPropertyMetadata overrided = dp.GetMetadata (GetType()) as FrameworkPropertyMetadata;
					if (overrided != null)
					{
						if (overrided.PropertyChangedCallback != null)
						{
							overrided.PropertyChangedCallback (this, ea);
						}
					}
					NotifyPropertyValueChanged (ea);
					return;
				}
			}

			SetValueWithoutXrwObjectSetValueCallback (dp, value);
		}
		
		/// <summary>
		/// The set-callback is skipped, but Xrw-backed properties are still stored in the
		/// dictionary and get their change callback. For other properties the first metadata class
		/// that matches, in the order below, decides which change callback fires. With no metadata,
		/// a warning is logged and nothing is stored.
		/// </summary>
		public void SetValueWithoutXrwObjectSetValueCallback (DependencyProperty dp, object value)
		{
			XrwObjectPropertyMetadata _xrwMetaData = dp.GetMetadata (GetType()) as XrwObjectPropertyMetadata;
			if (_xrwMetaData != null)
			{
				if (_xrwMetaData.XrwObjectSetValueCallback != null)
				{
					object oldValue = GetBaseValue (dp);

					if (value == null && oldValue == null)
					{
						return; // No change -> nothing to be done
					}
					if (value != null && value.Equals (oldValue))
					{
						return; // No change -> nothing to be done
					}
					if (_instanceProperties.ContainsKey (dp.Name))
					{
						_instanceProperties [dp.Name] = value;
					}
					else
					{
						_instanceProperties.Add (dp.Name, value);
					}
					DependencyPropertyChangedEventArgs ea = new DependencyPropertyChangedEventArgs (dp, oldValue, value);
					if (_xrwMetaData.PropertyChangedCallback != null)
					{
						_xrwMetaData.PropertyChangedCallback (this, ea);
					}
					NotifyPropertyValueChanged (ea);
					return;
				}
			}

			FrameworkPropertyMetadata fMetaData = dp.GetMetadata (GetType()) as FrameworkPropertyMetadata;
			if (fMetaData != null)
			{
				object oldValue = GetBaseValue (dp);

				if (value == null && oldValue == null)
				{
					return; // No change -> nothing to be done
				}
				if (value != null && value.Equals (oldValue))
				{
					return; // No change -> nothing to be done
				}
				if (_instanceProperties.ContainsKey (dp.Name))
				{
					_instanceProperties [dp.Name] = value;
				}
				else
				{
					_instanceProperties.Add (dp.Name, value);
				}
				DependencyPropertyChangedEventArgs ea = new DependencyPropertyChangedEventArgs (dp, oldValue, value);
				// A change callback in overridden metadata for this type is preferred over the one
				// in the resolved metadata; only one of the two runs.
				FrameworkPropertyMetadata overrided = dp.OverriddenMetadata (GetType()) as FrameworkPropertyMetadata;
				if (overrided != null && overrided.PropertyChangedCallback != null)
				{
					overrided.PropertyChangedCallback (this, ea);
				}
				else if (fMetaData.PropertyChangedCallback != null)
				{
					fMetaData.PropertyChangedCallback (this, ea);
				}
				NotifyPropertyValueChanged (ea);
				return;
			}

			UIPropertyMetadata uiMetaData = dp.GetMetadata (GetType()) as UIPropertyMetadata;
			if (uiMetaData != null)
			{
				object oldValue = GetBaseValue (dp);

				if (value == null && oldValue == null)
				{
					return; // No change -> nothing to be done
				}
				if (value != null && value.Equals (oldValue))
				{
					return; // No change -> nothing to be done
				}
				if (_instanceProperties.ContainsKey (dp.Name))
				{
					_instanceProperties [dp.Name] = value;
				}
				else
				{
					_instanceProperties.Add (dp.Name, value);
				}
				DependencyPropertyChangedEventArgs ea = new DependencyPropertyChangedEventArgs (dp, oldValue, value);
				if (uiMetaData.PropertyChangedCallback != null)
				{
					uiMetaData.PropertyChangedCallback (this, ea);
				}
				NotifyPropertyValueChanged (ea);
				return;
			}

			PropertyMetadata metaData = dp.GetMetadata (GetType());
			if (metaData != null)
			{
				object oldValue = GetBaseValue (dp);

				if (value == null && oldValue == null)
				{
					return; // No change -> nothing to be done
				}
				if (value != null && value.Equals (oldValue))
				{
					return; // No change -> nothing to be done
				}
				if (_instanceProperties.ContainsKey (dp.Name))
				{
					_instanceProperties [dp.Name] = value;
				}
				else
				{
					_instanceProperties.Add (dp.Name, value);
				}
				DependencyPropertyChangedEventArgs ea = new DependencyPropertyChangedEventArgs (dp, oldValue, value);
				if (metaData.PropertyChangedCallback != null)
				{
					metaData.PropertyChangedCallback (this, ea);
				}
				NotifyPropertyValueChanged (ea);
				return;
			}

			X11.SimpleLog.LogLine (TraceEventType.Warning,
					GetType().Name + ".SetValue (): Not implemented for DependencyProperty '" + dp.Name + "' without metadata.");
		}

		/// <summary>
		/// Calls, in the order they were added, every listener whose property is the same object as
		/// arg.Property. A listener must not add or remove listeners on this instance while it
		/// runs, because changing the list during the foreach throws.
		/// </summary>
		public void NotifyPropertyValueChanged (DependencyPropertyChangedEventArgs arg)
		{
			foreach (PropertyValueChangedListenerData data in _instanceValueChangedListener)
			{
				if (data.Property == arg.Property)
				{
					data.Listener (this, arg);
				}
			}
		}
		
		public virtual void Seal()
		{
			// The assert fires only in debug builds; release builds seal a Freezable here too.
			Debug.Assert(!(this is Freezable), "A Freezable should not call DO's implementation of Seal()");
			_sealed = true;
		}

		private class InstanceDepPropDictionary : Dictionary<string, object>
		{
			public InstanceDepPropDictionary()
			{
			}
		}
		
		/// <summary>
		/// Pairs a listener with the single property it watches.
		/// </summary>
		private struct PropertyValueChangedListenerData
		{
			public PropertyValueChangedListenerData(DependencyProperty property, NotifyDependencyPropertyValueChanged listener)
			{
				Property = property;
				Listener = listener;
			}

			public DependencyProperty Property;
			public NotifyDependencyPropertyValueChanged Listener;
		}
	}
}

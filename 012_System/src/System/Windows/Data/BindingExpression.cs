using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace System.Windows.Data
{
	/// <summary>
	/// One binding in use: copies the value of the source property to the target dependency
	/// property (<see cref="UpdateTarget"/>) and back (<see cref="UpdateSource"/>), converting it to
	/// the type of the other side. The element that owns the binding calls these methods when the
	/// source raises INotifyPropertyChanged.PropertyChanged or the target changes.
	/// </summary>
	public sealed class BindingExpression
	{
		private readonly DependencyObject _target;
		private readonly DependencyProperty _targetProperty;
		private readonly object _source;
		private readonly Binding _binding;
		private bool _hasError;
		private bool _updatingTarget;

		/// <summary>
		/// Initializes the binding of targetProperty of target to the property of source that
		/// binding names.
		/// </summary>
		/// <exception cref="ArgumentNullException">target, targetProperty or binding is null.</exception>
		public BindingExpression (DependencyObject target, DependencyProperty targetProperty, object source, Binding binding)
		{
			if (target == null)
				throw new ArgumentNullException ("target");
			if (targetProperty == null)
				throw new ArgumentNullException ("targetProperty");
			if (binding == null)
				throw new ArgumentNullException ("binding");

			_target = target;
			_targetProperty = targetProperty;
			_source = source;
			_binding = binding;
		}

		/// <summary>
		/// Gets the name of the source property; the source's PropertyChanged notifications for this
		/// name concern the binding.
		/// </summary>
		public string ResolvedSourcePropertyName
		{
			get { return _binding.SourcePropertyName; }
		}

		/// <summary>
		/// Gets whether the last update failed: the source has no such property, it cannot be
		/// written, or the value cannot be converted.
		/// </summary>
		public bool HasError
		{
			get { return _hasError; }
		}

		/// <summary>
		/// Copies the value of the source property to the target property.
		/// </summary>
		public void UpdateTarget ()
		{
			PropertyInfo sourceProperty = GetSourceProperty ();
			object value;
			if (sourceProperty == null || !sourceProperty.CanRead ||
			    !TryConvert (sourceProperty.GetValue (_source, null), _targetProperty.PropertyType, out value))
			{
				_hasError = true;
				return;
			}

			_hasError = false;
			_updatingTarget = true;
			try
			{
				_target.SetValue (_targetProperty, value);
			}
			finally
			{
				_updatingTarget = false;
			}
		}

		/// <summary>
		/// Copies the value of the target property to the source property. Does nothing while the
		/// target is being updated from the source, so a change does not travel back to where it
		/// came from.
		/// </summary>
		public void UpdateSource ()
		{
			if (_updatingTarget)
				return;

			PropertyInfo sourceProperty = GetSourceProperty ();
			object value;
			if (sourceProperty == null || !sourceProperty.CanWrite ||
			    !TryConvert (_target.GetValue (_targetProperty), sourceProperty.PropertyType, out value))
			{
				_hasError = true;
				return;
			}

			_hasError = false;
			sourceProperty.SetValue (_source, value, null);
		}

		private PropertyInfo GetSourceProperty ()
		{
			if (_source == null || string.IsNullOrEmpty (_binding.SourcePropertyName))
				return null;
			return _source.GetType ().GetProperty (_binding.SourcePropertyName, BindingFlags.Public | BindingFlags.Instance);
		}

		/// <summary>
		/// Converts value to type: unchanged if it already is one (or null for a reference type),
		/// else through the type converter of either side or IConvertible (invariant culture),
		/// else its text if type is string.
		/// </summary>
		private static bool TryConvert (object value, Type type, out object result)
		{
			result = value;
			if (value == null)
				return !type.IsValueType || Nullable.GetUnderlyingType (type) != null;
			if (type.IsInstanceOfType (value))
				return true;

			try
			{
				TypeConverter targetConverter = TypeDescriptor.GetConverter (type);
				if (targetConverter.CanConvertFrom (value.GetType ()))
				{
					result = targetConverter.ConvertFrom (null, CultureInfo.InvariantCulture, value);
					return true;
				}
				TypeConverter sourceConverter = TypeDescriptor.GetConverter (value);
				if (sourceConverter.CanConvertTo (type))
				{
					result = sourceConverter.ConvertTo (null, CultureInfo.InvariantCulture, value, type);
					return true;
				}
				if (value is IConvertible && typeof (IConvertible).IsAssignableFrom (type))
				{
					result = System.Convert.ChangeType (value, type, CultureInfo.InvariantCulture);
					return true;
				}
			}
			catch (Exception)
			{
				// Text that is no value of the type (e.g. "abc" for a double) is a binding error.
			}
			result = null;
			return false;
		}
	}
}

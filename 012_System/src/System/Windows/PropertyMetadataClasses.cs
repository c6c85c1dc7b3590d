using System;

namespace System.Windows
{
	/// <summary>
	/// The metadata of a dependency property: its default value and the callbacks that run when
	/// its value changes. A default value of <see cref="DependencyProperty.UnsetValue"/> is
	/// replaced by the default of the property type on registration.
	/// </summary>
	public class PropertyMetadata
	{
		private object _defaultValue = DependencyProperty.UnsetValue;
		private PropertyChangedCallback _propertyChangedCallback;
		private CoerceValueCallback _coerceValueCallback;

		/// <summary>
		/// Initializes metadata without default value and callbacks.
		/// </summary>
		public PropertyMetadata ()
		{
		}

		/// <summary>
		/// Initializes metadata with a default value.
		/// </summary>
		public PropertyMetadata (object defaultValue)
		{
			_defaultValue = defaultValue;
		}

		/// <summary>
		/// Initializes metadata with a change callback.
		/// </summary>
		public PropertyMetadata (PropertyChangedCallback propertyChangedCallback)
		{
			_propertyChangedCallback = propertyChangedCallback;
		}

		/// <summary>
		/// Initializes metadata with a default value and a change callback.
		/// </summary>
		public PropertyMetadata (object defaultValue, PropertyChangedCallback propertyChangedCallback)
		{
			_defaultValue = defaultValue;
			_propertyChangedCallback = propertyChangedCallback;
		}

		/// <summary>
		/// Initializes metadata with a default value, a change callback and a coerce callback.
		/// </summary>
		public PropertyMetadata (object defaultValue, PropertyChangedCallback propertyChangedCallback, CoerceValueCallback coerceValueCallback)
		{
			_defaultValue = defaultValue;
			_propertyChangedCallback = propertyChangedCallback;
			_coerceValueCallback = coerceValueCallback;
		}

		/// <summary>
		/// Gets or sets the value of the property while no value is set on an instance.
		/// </summary>
		public object DefaultValue
		{
			get { return _defaultValue; }
			set { _defaultValue = value; }
		}

		/// <summary>
		/// Gets or sets the callback that runs after the value of the property changed.
		/// </summary>
		public PropertyChangedCallback PropertyChangedCallback
		{
			get { return _propertyChangedCallback; }
			set { _propertyChangedCallback = value; }
		}

		/// <summary>
		/// Gets or sets the callback that corrects a value before it is stored.
		/// </summary>
		public CoerceValueCallback CoerceValueCallback
		{
			get { return _coerceValueCallback; }
			set { _coerceValueCallback = value; }
		}
	}

	/// <summary>
	/// Metadata of a dependency property of an element.
	/// </summary>
	public class UIPropertyMetadata : PropertyMetadata
	{
		/// <summary>
		/// Initializes metadata without default value and callbacks.
		/// </summary>
		public UIPropertyMetadata ()
		{
		}

		/// <summary>
		/// Initializes metadata with a default value.
		/// </summary>
		public UIPropertyMetadata (object defaultValue) : base (defaultValue)
		{
		}

		/// <summary>
		/// Initializes metadata with a default value and a change callback.
		/// </summary>
		public UIPropertyMetadata (object defaultValue, PropertyChangedCallback propertyChangedCallback)
			: base (defaultValue, propertyChangedCallback)
		{
		}

		/// <summary>
		/// Initializes metadata with a default value, a change callback and a coerce callback.
		/// </summary>
		public UIPropertyMetadata (object defaultValue, PropertyChangedCallback propertyChangedCallback, CoerceValueCallback coerceValueCallback)
			: base (defaultValue, propertyChangedCallback, coerceValueCallback)
		{
		}
	}

	/// <summary>
	/// Metadata of a dependency property of a framework element: adds the option flags that tell
	/// which parts of the layout a change affects and how the property binds.
	/// </summary>
	public class FrameworkPropertyMetadata : UIPropertyMetadata
	{
		private FrameworkPropertyMetadataOptions _options;
		private ValidateValueCallback _validateValueCallback;
		private bool _isAnimationProhibited;

		/// <summary>
		/// Initializes metadata without default value, options and callbacks.
		/// </summary>
		public FrameworkPropertyMetadata ()
		{
		}

		/// <summary>
		/// Initializes metadata with a default value.
		/// </summary>
		public FrameworkPropertyMetadata (object defaultValue) : base (defaultValue)
		{
		}

		/// <summary>
		/// Initializes metadata with a default value and a change callback.
		/// </summary>
		public FrameworkPropertyMetadata (object defaultValue, PropertyChangedCallback propertyChangedCallback)
			: base (defaultValue, propertyChangedCallback)
		{
		}

		/// <summary>
		/// Initializes metadata with a default value and options.
		/// </summary>
		public FrameworkPropertyMetadata (object defaultValue, FrameworkPropertyMetadataOptions flags)
			: base (defaultValue)
		{
			_options = flags;
		}

		/// <summary>
		/// Initializes metadata with a default value, options and a change callback.
		/// </summary>
		public FrameworkPropertyMetadata (object defaultValue, FrameworkPropertyMetadataOptions flags, PropertyChangedCallback propertyChangedCallback)
			: base (defaultValue, propertyChangedCallback)
		{
			_options = flags;
		}

		/// <summary>
		/// Initializes metadata with a default value, options, a change and a coerce callback.
		/// </summary>
		public FrameworkPropertyMetadata (object defaultValue, FrameworkPropertyMetadataOptions flags,
		                                  PropertyChangedCallback propertyChangedCallback, CoerceValueCallback coerceValueCallback)
			: base (defaultValue, propertyChangedCallback, coerceValueCallback)
		{
			_options = flags;
		}

		/// <summary>
		/// Initializes metadata with a default value, options, a change, a coerce and a validate
		/// callback, and whether the property must not be animated.
		/// </summary>
		public FrameworkPropertyMetadata (object defaultValue, FrameworkPropertyMetadataOptions flags,
		                                  PropertyChangedCallback propertyChangedCallback, CoerceValueCallback coerceValueCallback,
		                                  ValidateValueCallback validateValueCallback, bool isAnimationProhibited)
			: base (defaultValue, propertyChangedCallback, coerceValueCallback)
		{
			_options = flags;
			_validateValueCallback = validateValueCallback;
			_isAnimationProhibited = isAnimationProhibited;
		}

		/// <summary>
		/// Gets the option flags.
		/// </summary>
		public FrameworkPropertyMetadataOptions Options
		{
			get { return _options; }
		}

		/// <summary>
		/// Gets the callback that tells whether a value is allowed, or null.
		/// </summary>
		public ValidateValueCallback ValidateValueCallback
		{
			get { return _validateValueCallback; }
		}

		/// <summary>
		/// Gets whether the property must not be animated.
		/// </summary>
		public bool IsAnimationProhibited
		{
			get { return _isAnimationProhibited; }
		}
	}

	/// <summary>
	/// Metadata of a read-only dependency property whose value is computed: every read calls the
	/// <see cref="GetReadOnlyValueCallback"/>.
	/// </summary>
	public class ReadOnlyFrameworkPropertyMetadata : FrameworkPropertyMetadata
	{
		private GetReadOnlyValueCallback _getReadOnlyValueCallback;

		/// <summary>
		/// Initializes metadata with a default value and the callback that computes the value.
		/// </summary>
		public ReadOnlyFrameworkPropertyMetadata (object defaultValue, GetReadOnlyValueCallback getValueCallback)
			: base (defaultValue)
		{
			_getReadOnlyValueCallback = getValueCallback;
		}

		/// <summary>
		/// Gets the callback that computes the value of an instance.
		/// </summary>
		public GetReadOnlyValueCallback GetReadOnlyValueCallback
		{
			get { return _getReadOnlyValueCallback; }
		}
	}

	/// <summary>
	/// Metadata of a dependency property whose value lives in the underlying Xrw object of the
	/// element: reads go to <see cref="XrwObjectGetValueCallback"/> and writes to
	/// <see cref="XrwObjectSetValueCallback"/> instead of the value store of the instance.
	/// </summary>
	public class XrwObjectPropertyMetadata : FrameworkPropertyMetadata
	{
		private XrwObjectGetValueCallback _xrwObjectGetValueCallback;
		private XrwObjectSetValueCallback _xrwObjectSetValueCallback;

		/// <summary>
		/// Initializes metadata with a default value, options and the callbacks that read and
		/// write the value on the Xrw object.
		/// </summary>
		public XrwObjectPropertyMetadata (object defaultValue, FrameworkPropertyMetadataOptions flags,
		                                  XrwObjectGetValueCallback getValueCallback, XrwObjectSetValueCallback setValueCallback)
			: base (defaultValue, flags)
		{
			_xrwObjectGetValueCallback = getValueCallback;
			_xrwObjectSetValueCallback = setValueCallback;
		}

		/// <summary>
		/// Initializes metadata with a default value, options, a change, a coerce and a validate
		/// callback and the callbacks that read and write the value on the Xrw object.
		/// </summary>
		public XrwObjectPropertyMetadata (object defaultValue, FrameworkPropertyMetadataOptions flags,
		                                  PropertyChangedCallback propertyChangedCallback, CoerceValueCallback coerceValueCallback,
		                                  ValidateValueCallback validateValueCallback,
		                                  XrwObjectGetValueCallback getValueCallback, XrwObjectSetValueCallback setValueCallback)
			: base (defaultValue, flags, propertyChangedCallback, coerceValueCallback, validateValueCallback, false)
		{
			_xrwObjectGetValueCallback = getValueCallback;
			_xrwObjectSetValueCallback = setValueCallback;
		}

		/// <summary>
		/// Gets the callback that reads the value from the Xrw object, or null.
		/// </summary>
		public XrwObjectGetValueCallback XrwObjectGetValueCallback
		{
			get { return _xrwObjectGetValueCallback; }
		}

		/// <summary>
		/// Gets the callback that writes the value to the Xrw object, or null.
		/// </summary>
		public XrwObjectSetValueCallback XrwObjectSetValueCallback
		{
			get { return _xrwObjectSetValueCallback; }
		}
	}
}

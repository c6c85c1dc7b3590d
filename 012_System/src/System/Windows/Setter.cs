using System;

namespace System.Windows
{
	/// <summary>
	/// The base of the entries of a style or trigger: sealed together with its owner, after which
	/// it can no longer be changed.
	/// </summary>
	public abstract class SetterBase
	{
		private bool _sealed;

		/// <summary>
		/// Initializes an unsealed entry.
		/// </summary>
		internal SetterBase ()
		{
		}

		/// <summary>
		/// Gets whether the entry is sealed.
		/// </summary>
		public bool IsSealed
		{
			get { return _sealed; }
		}

		/// <summary>
		/// Seals the entry; from now on changes throw.
		/// </summary>
		public virtual void Seal ()
		{
			_sealed = true;
		}

		/// <summary>
		/// Throws if the entry is sealed.
		/// </summary>
		/// <exception cref="InvalidOperationException">The entry is sealed.</exception>
		protected void CheckSealed ()
		{
			if (_sealed)
				throw new InvalidOperationException ("Cannot change instance values after instance '" + GetType ().Name + "' has been sealed.");
		}
	}

	/// <summary>
	/// Sets a dependency property to a value when the style or trigger it belongs to applies.
	/// </summary>
	public class Setter : SetterBase
	{
		private DependencyProperty _property;
		private object _value = DependencyProperty.UnsetValue;

		/// <summary>
		/// Initializes a setter without property and value.
		/// </summary>
		public Setter ()
		{
		}

		/// <summary>
		/// Initializes a setter of property to value.
		/// </summary>
		/// <exception cref="ArgumentNullException">property is null.</exception>
		public Setter (DependencyProperty property, object value)
		{
			if (property == null)
				throw new ArgumentNullException ("property");

			_property = property;
			_value = value;
		}

		/// <summary>
		/// Gets or sets the property to set.
		/// </summary>
		public DependencyProperty Property
		{
			get { return _property; }
			set
			{
				CheckSealed ();
				_property = value;
			}
		}

		/// <summary>
		/// Gets or sets the value to set; it may be a <see cref="TemplateBindingExtension"/>, which
		/// <see cref="ResolveDeferredValue"/> resolves against the element.
		/// </summary>
		public object Value
		{
			get { return _value; }
			set
			{
				CheckSealed ();
				_value = value;
			}
		}

		/// <summary>
		/// Returns the value to set on element: the value itself, or, for a template binding, the
		/// value of the bound property of the element's templated parent (null if the element has
		/// no templated parent).
		/// </summary>
		public object ResolveDeferredValue (DependencyObject element)
		{
			TemplateBindingExtension templateBinding = _value as TemplateBindingExtension;
			if (templateBinding == null)
				return _value;

			FrameworkElement frameworkElement = element as FrameworkElement;
			DependencyObject templatedParent = (frameworkElement != null) ? frameworkElement.TemplatedParent : null;
			if (templatedParent == null || templateBinding.Property == null)
				return null;
			return templatedParent.GetValue (templateBinding.Property);
		}
	}
}

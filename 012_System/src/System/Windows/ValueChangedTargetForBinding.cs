using System;

namespace System.Windows
{
	/// <summary>
	/// A dependency property that an element's value (a range's value, a list's selected item) is
	/// handed on to whenever that value changes.
	/// </summary>
	public class ValueChangedTargetForBinding
	{
		/// <summary>The object whose property receives the value.</summary>
		public DependencyObject TargetObject;

		/// <summary>The property that receives the value.</summary>
		public DependencyProperty TargetProperty;

		/// <summary>The property of the value whose value is handed on instead of the value itself, or null.</summary>
		public string ValuePropertyName;

		/// <summary>
		/// Initializes a new instance of the ValueChangedTargetForBinding class.
		/// </summary>
		/// <param name="targetObject">The object whose property receives the value.</param>
		/// <param name="targetProperty">The property that receives the value.</param>
		/// <param name="valuePropertyName">The property of the value whose value is handed on instead of the value itself, or null.</param>
		public ValueChangedTargetForBinding (DependencyObject targetObject, DependencyProperty targetProperty, string valuePropertyName)
		{
			TargetObject = targetObject;
			TargetProperty = targetProperty;
			ValuePropertyName = valuePropertyName;
		}
	}
}

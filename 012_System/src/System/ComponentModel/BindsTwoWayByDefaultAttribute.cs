using System;

namespace System.ComponentModel
{
	/// <summary>
	/// Marks a control property whose data bindings are two-way unless the binding says otherwise
	/// (read by XrwXAML.Application.IsControlPropertyBindingTwoWayByDefault).
	/// </summary>
	[AttributeUsage (AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
	public sealed class BindsTwoWayByDefaultAttribute : Attribute
	{
		private readonly bool _bindsTwoWayByDefault;

		/// <summary>
		/// Initializes the attribute.
		/// </summary>
		/// <param name="bindsTwoWayByDefault">True if bindings of the property are two-way by default.</param>
		public BindsTwoWayByDefaultAttribute (bool bindsTwoWayByDefault)
		{
			_bindsTwoWayByDefault = bindsTwoWayByDefault;
		}

		/// <summary>
		/// Gets whether bindings of the property are two-way by default.
		/// </summary>
		public bool BindsTwoWayByDefault
		{
			get { return _bindsTwoWayByDefault; }
		}
	}
}

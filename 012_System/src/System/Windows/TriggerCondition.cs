using System;

namespace System.Windows
{
	/// <summary>
	/// One condition of a trigger: the value of a property compared with a value.
	/// </summary>
	internal struct TriggerCondition
	{
		internal readonly DependencyProperty Property;
		internal readonly LogicalOp LogicalOp;
		internal readonly object Value;

		internal TriggerCondition (DependencyProperty property, LogicalOp logicalOp, object value)
		{
			Property = property;
			LogicalOp = logicalOp;
			Value = value;
		}

		/// <summary>
		/// Returns whether the property value state fulfils the condition (compared with
		/// object.Equals, so boxed values compare by value).
		/// </summary>
		internal bool Match (object state)
		{
			bool equals = object.Equals (state, Value);
			return (LogicalOp == LogicalOp.Equals) ? equals : !equals;
		}
	}
}

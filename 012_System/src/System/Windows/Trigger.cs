using System;

namespace System.Windows
{
	/// <summary>
	/// The base of the triggers of a style or template: a condition and the setters the element
	/// gets while the condition holds.
	/// </summary>
	public abstract class TriggerBase : DependencyObject
	{
		/// <summary>
		/// Initializes an unsealed trigger.
		/// </summary>
		protected TriggerBase ()
		{
		}

		/// <summary>
		/// Applies the setters to target: each setter's property is set to the setter's value
		/// (template bindings resolved against target), in the order of the collection.
		/// </summary>
		/// <exception cref="ArgumentNullException">target is null.</exception>
		public void ProcessSettersCollection (DependencyObject target, SetterBaseCollection setters)
		{
			if (target == null)
				throw new ArgumentNullException ("target");
			if (setters == null)
				return;

			foreach (Setter setter in setters)
			{
				if (setter != null && setter.Property != null)
					target.SetValue (setter.Property, setter.ResolveDeferredValue (target));
			}
		}
	}

	/// <summary>
	/// A trigger whose condition is "Property has Value": the element that uses the style gets the
	/// setters while its property has that value; the enter actions run when the condition starts
	/// to hold, the exit actions when it stops.
	/// </summary>
	public class Trigger : TriggerBase
	{
		private DependencyProperty _property;
		private object _value = DependencyProperty.UnsetValue;
		private SetterBaseCollection _setters;
		private TriggerActionCollection _enterActions;
		private TriggerActionCollection _exitActions;

		/// <summary>
		/// Initializes a trigger without condition.
		/// </summary>
		public Trigger ()
		{
		}

		/// <summary>
		/// Gets or sets the property whose value is tested.
		/// </summary>
		public DependencyProperty Property
		{
			get { return _property; }
			set
			{
				VerifyAccess ();
				CheckSealed ();
				_property = value;
			}
		}

		/// <summary>
		/// Gets or sets the value the property must have.
		/// </summary>
		public object Value
		{
			get { return _value; }
			set
			{
				VerifyAccess ();
				CheckSealed ();
				_value = value;
			}
		}

		/// <summary>
		/// Gets the setters applied while the condition holds; created on first access, sealed at
		/// once if the trigger is.
		/// </summary>
		public SetterBaseCollection Setters
		{
			get
			{
				if (_setters == null)
				{
					_setters = new SetterBaseCollection ();
					if (IsSealed)
						_setters.Seal ();
				}
				return _setters;
			}
		}

		/// <summary>
		/// Gets the actions run when the condition starts to hold; created on first access, sealed at
		/// once if the trigger is.
		/// </summary>
		public TriggerActionCollection EnterActions
		{
			get
			{
				if (_enterActions == null)
				{
					_enterActions = new TriggerActionCollection ();
					if (IsSealed)
						_enterActions.Seal (this);
				}
				return _enterActions;
			}
		}

		/// <summary>
		/// Gets the actions run when the condition stops to hold; created on first access, sealed at
		/// once if the trigger is.
		/// </summary>
		public TriggerActionCollection ExitActions
		{
			get
			{
				if (_exitActions == null)
				{
					_exitActions = new TriggerActionCollection ();
					if (IsSealed)
						_exitActions.Seal (this);
				}
				return _exitActions;
			}
		}

		/// <summary>
		/// Gets the condition as "Property equals Value", or null while no property is set.
		/// </summary>
		internal TriggerCondition[] TriggerConditions
		{
			get
			{
				if (_property == null)
					return null;
				return new TriggerCondition[] { new TriggerCondition (_property, LogicalOp.Equals, _value) };
			}
		}

		/// <summary>
		/// Seals the trigger with its setters and actions.
		/// </summary>
		/// <exception cref="InvalidOperationException">No property is set.</exception>
		public override void Seal ()
		{
			if (IsSealed)
				return;
			if (_property == null)
				throw new InvalidOperationException ("A '" + GetType ().Name + "' must have a 'Property' before it is sealed.");

			if (_setters != null)
				_setters.Seal ();
			if (_enterActions != null)
				_enterActions.Seal (this);
			if (_exitActions != null)
				_exitActions.Seal (this);
			base.Seal ();
		}

		/// <summary>
		/// Throws if the trigger is sealed.
		/// </summary>
		private void CheckSealed ()
		{
			if (IsSealed)
				throw new InvalidOperationException ("Cannot change instance values after instance '" + GetType ().Name + "' has been sealed.");
		}
	}

	/// <summary>
	/// An action a trigger runs when its condition starts or stops to hold.
	/// </summary>
	public abstract class TriggerAction : DependencyObject
	{
		private TriggerBase _containingTrigger;

		/// <summary>
		/// Initializes an action that belongs to no trigger yet.
		/// </summary>
		protected TriggerAction ()
		{
		}

		/// <summary>
		/// Runs the action on element.
		/// </summary>
		public abstract void Invoke (DependencyObject element);

		/// <summary>
		/// Seals the action as owned by containingTrigger.
		/// </summary>
		/// <exception cref="InvalidOperationException">The action is already owned by another trigger.</exception>
		internal void Seal (TriggerBase containingTrigger)
		{
			if (IsSealed && containingTrigger != _containingTrigger)
				throw new InvalidOperationException ("The '" + GetType ().Name + "' already belongs to another trigger and cannot be shared.");

			_containingTrigger = containingTrigger;
			Seal ();
		}
	}
}

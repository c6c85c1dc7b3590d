using System.ComponentModel;

namespace System.Windows
{
    /// <summary>
    /// Represent a data trigger.
    /// </summary>
    public class MultiDataTrigger : TriggerBase
    {
        /// <summary>
        /// Initialize a new instance of the <see cref="MultiDataTrigger"/> class.
        /// </summary>
        public MultiDataTrigger()
        {
        }

        /// <summary>
        /// Gets the object that contains the conditions that have to be satisfied before the trigger takes effect or is satisfied.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ConditionCollection Conditions
        {
            get
            {
                // Fails when called from a thread other than the owning one.
                VerifyAccess();
                return _conditions;
            }
        }
        /// <summary>
        /// Created eagerly, so Conditions is never null, unlike Setters which is created on first
        /// read.
        /// </summary>
        private ConditionCollection _conditions = new ConditionCollection();

        /// <summary>
        /// Gets the collection of setters.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public SetterBaseCollection Setters
        {
            get
            {
                VerifyAccess();
                if (_setters == null)
                {
                    _setters = new SetterBaseCollection();
                }
                return _setters;
            }
        }
        private SetterBaseCollection _setters = null;

        /// <summary>
        /// Called to verify whether the object can be modified or not.
        /// </summary>
        protected void CheckSealed()
        {
            // Relies on the _sealed field of the base class, which Seal sets.
            if (_sealed)
            {
                throw new InvalidOperationException("Cannot change instance values after instance '" + GetType().Name + "' has been sealed.");
            }
        }

        /// <summary>
        /// Seals the trigger.
        /// </summary>
        public override void Seal()
        {
            // Sealing only sets the flag; the getters return the collections themselves, so they
            // can still be changed after sealing.
            _sealed = true;
        }
    }
}

/*
 * Matching predicates that find a trigger by property name, optionally combined with a value. The
 * constructor stores the search terms; FindFirstByName or FindFirstByNameAndValue is then passed
 * as a Predicate<TriggerBase>, for example to TriggerCollection.Find. Only Trigger and
 * MultiDataTrigger are handled, and any other trigger type throws ArgumentException.
 */
using System;


namespace System.Windows
{
    internal class TriggerSearch
    {
        private TriggerSearch() { }

        /// <summary>
        /// Rejects a null name and an empty name alike with ArgumentNullException.
        /// </summary>
        public TriggerSearch(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentNullException("propertyName");
            }

            _propertyName = propertyName;
        }

        /// <summary>
        /// The value may be null; in that case FindFirstByNameAndValue matches only entries whose
        /// value is null as well.
        /// </summary>
        public TriggerSearch(string propertyName, object propertyValue)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentNullException("propertyName");
            }

            _propertyName = propertyName;
            _propertyValue = propertyValue;
        }

        /// <summary>
        /// For a Trigger, checks the trigger's own Property name first and then each setter's
        /// property name; for a MultiDataTrigger, checks only setter names. The comparison is
        /// ordinal and case-sensitive, so "Width" does not match "width". A null trigger reaches
        /// the else branch and throws NullReferenceException from GetType.
        /// </summary>
        internal bool FindFirstByName(System.Windows.TriggerBase tr)
        {
            if (tr is Trigger)
            {
                if ((tr as Trigger).Property.Name.Equals(_propertyName))
                {
                    return true;
                }

                foreach (var setter in (tr as Trigger).Setters)
                {
                    if (setter.Property.Name.Equals(_propertyName))
                    {
                        return true;
                    }
                }

                return false;
            }
            else if (tr is MultiDataTrigger)
            {
                foreach (var setter in (tr as MultiDataTrigger).Setters)
                {
                    if (setter.Property.Name.Equals(_propertyName))
                    {
                        return true;
                    }
                }

                return false;
            }
            else
            {
                throw new ArgumentException("Unsupported type '" + tr.GetType().Name + "' of trigger.");
            }
        }

        /// <summary>
        /// Runs the same search, but a name match also needs object.Equals to hold between the
        /// stored value and the trigger or setter value. For example, a boxed int 1 matches another
        /// boxed 1 but not a boxed double 1.0.
        /// </summary>
        internal bool FindFirstByNameAndValue(System.Windows.TriggerBase tr)
        {
            if (tr is Trigger)
            {
                if ((tr as Trigger).Property.Name.Equals(_propertyName) &&
                    object.Equals((tr as Trigger).Value, _propertyValue))
                {
                    return true;
                }

                foreach (var setter in (tr as Trigger).Setters)
                {
                    if (setter.Property.Name.Equals(_propertyName) &&
                        object.Equals(setter.Value, _propertyValue))
                    {
                        return true;
                    }
                }

                return false;
            }
            else if (tr is MultiDataTrigger)
            {
                foreach (var setter in (tr as MultiDataTrigger).Setters)
                {
                    if (setter.Property.Name.Equals(_propertyName) &&
                        object.Equals(setter.Value, _propertyValue))
                    {
                        return true;
                    }
                }

                return false;
            }
            else
            {
                throw new ArgumentException("Unsupported type '" + tr.GetType().Name + "' of trigger.");
            }
        }

        private string _propertyName = null;
        private object _propertyValue = null;
    }
}

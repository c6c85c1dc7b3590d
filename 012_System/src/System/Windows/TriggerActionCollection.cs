/*
 * Sealable list of TriggerAction objects. After sealing, the mutators throw
 * InvalidOperationException, and sealing cascades to every contained action. A second Seal
 * overload hands the owning trigger down to each action. This collection has Add and Clear but no
 * AddRange.
 */
using System.Collections;
using System.Collections.Generic;

namespace System.Windows
{
    public sealed class TriggerActionCollection : System.Collections.ICollection, IEnumerable, IList<TriggerAction>, ICollection<TriggerAction>, IEnumerable<TriggerAction>, ISealable
    {
        public TriggerActionCollection()
        {
            _triggerActions = new List<TriggerAction>();
        }

        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public int Count
        {
            get
            {
                return _triggerActions.Count;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return _sealed;
            }
        }

        public bool IsSynchronized
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the inner list as the lock object; IsSynchronized is false, so callers must take
        /// that lock themselves.
        /// </summary>
        public object SyncRoot
        {
            get
            {
                return _triggerActions;
            }
        }

        public TriggerAction this[int index]
        {
            get
            {
                return _triggerActions[index];
            }

            set
            {
                CheckSealed();

                _triggerActions[index] = value;
            }
        }

        public bool CanSeal
        {
            get { return true; }
        }

        public bool IsSealed
        {
            get { return _sealed; }
        }

        /// <summary>
        /// Reads by index and rereads Count on every step, so actions added during enumeration are
        /// included and no exception is raised for changes.
        /// </summary>
        public IEnumerator<TriggerAction> GetEnumerator()
        {
            for (int i = 0; i < _triggerActions.Count; i++)
            {
                yield return _triggerActions[i];
            }
        }

        public bool Contains(TriggerAction column)
        {
            return _triggerActions.Contains(column);
        }

        /// <summary>
        /// Copies at most array.Length - arrayIndex actions. For example, a 3-slot array with
        /// arrayIndex 1 receives the first two actions, and any remaining actions are skipped
        /// without an error.
        /// </summary>
        public void CopyTo(TriggerAction[] array, int arrayIndex)
        {
            for (int i = 0; i < array.Length - arrayIndex && i < _triggerActions.Count; i++)
            {
                array[arrayIndex + i] = _triggerActions[i];
            }
        }

        /// <summary>
        /// Performs the same truncating copy through Array.SetValue, which throws
        /// InvalidCastException on an incompatible array element type.
        /// </summary>
        public void CopyTo(System.Array array, int arrayIndex)
        {
            for (int i = 0; i < array.Length - arrayIndex && i < _triggerActions.Count; i++)
            {
                array.SetValue(_triggerActions[i], arrayIndex + i);
            }
        }

        public bool Remove(TriggerAction element)
        {
            CheckSealed();

            return _triggerActions.Remove(element);
        }

        public int IndexOf(TriggerAction element)
        {
            return _triggerActions.IndexOf(element);
        }

        public void Insert(int index, TriggerAction element)
        {
            CheckSealed();

            _triggerActions.Insert(index, element);
        }

        public void RemoveAt(int index)
        {
            CheckSealed();

            _triggerActions.RemoveAt(index);
        }

        /// <summary>
        /// Sets the flag before sealing each action, so the collection is locked even if an
        /// action's Seal throws partway through.
        /// </summary>
        public void Seal()
        {
            _sealed = true;

            for (int i = 0; i < this.Count; i++)
            {
                this[i].Seal();
            }
        }

        /// <summary>
        /// Follows the same order as Seal(), but calls each action's Seal overload with
        /// containingTrigger.
        /// </summary>
        internal void Seal(TriggerBase containingTrigger)
        {
            _sealed = true;

            for (int i = 0; i < this.Count; i++)
            {
                this[i].Seal(containingTrigger);
            }
        }

        private void CheckSealed()
        {
            if (_sealed)
            {
                throw new System.InvalidOperationException(
                    "Cannot change after instance '" + this.GetType().Name + "' is sealed.");
            }
        }

        /// <summary>
        /// Returns the first action the predicate accepts, or null if none does.
        /// </summary>
        public TriggerAction Find(Predicate<TriggerAction> match)
        {
            return _triggerActions.Find(match);
        }

        public void Add(TriggerAction column)
        {
            CheckSealed();

            _triggerActions.Add(column);
        }

        public void Clear()
        {
            CheckSealed();

            _triggerActions.Clear();
        }

        private List<TriggerAction> _triggerActions;
        private bool _sealed;
    }
}

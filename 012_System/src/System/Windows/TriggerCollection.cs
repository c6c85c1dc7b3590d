/*
 * Sealable list of triggers that can optionally record an owning FrameworkElement. Sealing sets
 * the flag and then seals every contained trigger; after that, all mutators throw
 * InvalidOperationException through CheckSealed. Find accepts any Predicate<TriggerBase>, such as
 * the matching methods of TriggerSearch.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace System.Windows
{
    public sealed class TriggerCollection : System.Collections.ICollection, IEnumerable, IList<TriggerBase>, ICollection<TriggerBase>, IEnumerable<TriggerBase>, ISealable
    {
        /// <summary>
        /// Leaves Owner null.
        /// </summary>
        public TriggerCollection()
        {
            _triggers = new List<TriggerBase>();
        }

        /// <summary>
        /// Records the owning element, which is exposed only inside the assembly through Owner.
        /// </summary>
        internal TriggerCollection(FrameworkElement owner)
        {
            this._triggers = new List<TriggerBase>();

            _owner = owner;
        }

        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public int Count
        {
            get
            {
                return _triggers.Count;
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
                return _triggers;
            }
        }

        public TriggerBase this[int index]
        {
            get
            {
                return _triggers[index];
            }

            set
            {
                CheckSealed();

                _triggers[index] = value;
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

        internal FrameworkElement Owner
        {
            get { return _owner; }
        }

        /// <summary>
        /// Iterates by index over the live list, so no exception is raised if the list changes
        /// during enumeration, and triggers appended meanwhile are visited.
        /// </summary>
        public IEnumerator<TriggerBase> GetEnumerator()
        {
            for (int i = 0; i < _triggers.Count; i++)
            {
                yield return _triggers[i];
            }
        }

        public bool Contains(TriggerBase column)
        {
            return _triggers.Contains(column);
        }

        /// <summary>
        /// Copies min(array.Length - arrayIndex, Count) triggers. For example, with array length 4,
        /// arrayIndex 2 and three triggers, two are copied and the third is skipped without an
        /// error.
        /// </summary>
        public void CopyTo(TriggerBase[] array, int arrayIndex)
        {
            for (int i = 0; i < array.Length - arrayIndex && i < _triggers.Count; i++)
            {
                array[arrayIndex + i] = _triggers[i];
            }
        }

        /// <summary>
        /// Performs the same truncating copy through Array.SetValue, which throws
        /// InvalidCastException when a trigger does not fit the array's element type.
        /// </summary>
        public void CopyTo(System.Array array, int arrayIndex)
        {
            for (int i = 0; i < array.Length - arrayIndex && i < _triggers.Count; i++)
            {
                array.SetValue(_triggers[i], arrayIndex + i);
            }
        }

        public bool Remove(TriggerBase element)
        {
            CheckSealed();

            return _triggers.Remove(element);
        }

        public int IndexOf(TriggerBase element)
        {
            return _triggers.IndexOf(element);
        }

        public void Insert(int index, TriggerBase element)
        {
            CheckSealed();

            _triggers.Insert(index, element);
        }

        public void RemoveAt(int index)
        {
            CheckSealed();

            _triggers.RemoveAt(index);
        }

        /// <summary>
        /// The flag is set first, so the collection rejects changes even if one trigger's Seal
        /// throws.
        /// </summary>
        public void Seal()
        {
            _sealed = true;

            // seal all unerlying triggers
            for (int i = 0; i < this.Count; i++)
            {
                this[i].Seal();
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
        /// Returns the first trigger that the predicate accepts, or null. A TriggerSearch predicate
        /// throws ArgumentException when it reaches a trigger that is neither Trigger nor
        /// MultiDataTrigger.
        /// </summary>
        public TriggerBase Find(Predicate<TriggerBase> match)
        {
            return _triggers.Find(match);
        }

        public void Add(TriggerBase trigger)
        {
            CheckSealed();

            _triggers.Add(trigger);
        }

        /// <summary>
        /// Checks the sealed flag once, then appends all items in order; a null sequence throws
        /// ArgumentNullException from List.AddRange.
        /// </summary>
        public void AddRange(IEnumerable<TriggerBase> items)
        {
            CheckSealed();

            _triggers.AddRange(items);
        }

        public void Clear()
        {
            CheckSealed();

            _triggers.Clear();
        }

        private List<TriggerBase> _triggers;
        private bool _sealed;

        private FrameworkElement _owner;
    }
}

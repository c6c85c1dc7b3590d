/*
 * Sealable list of Setter objects. Once Seal runs, every mutating member throws
 * InvalidOperationException through CheckSealed, and each contained setter is sealed as well.
 * Reading, searching and copying remain available after sealing, and IsReadOnly reports the same
 * flag as IsSealed.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace System.Windows
{
    public sealed class SetterBaseCollection : System.Collections.ICollection, IEnumerable, IList<Setter>, ICollection<Setter>, IEnumerable<Setter>, ISealable
    {
        public SetterBaseCollection()
        {
            _setters = new List<Setter>();
        }

        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public int Count
        {
            get
            {
                return _setters.Count;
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
                return _setters;
            }
        }

        public Setter this[int index]
        {
            get
            {
                return _setters[index];
            }

            set
            {
                CheckSealed();

                _setters[index] = value;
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
        /// Reads by index and rechecks Count on each step, so it does not throw when the list
        /// changes during enumeration; setters appended meanwhile are also visited.
        /// </summary>
        public IEnumerator<Setter> GetEnumerator()
        {
            for (int i = 0; i < _setters.Count; i++)
            {
                yield return _setters[i];
            }
        }

        public bool Contains(Setter column)
        {
            return _setters.Contains(column);
        }

        /// <summary>
        /// Copies only as many setters as fit after arrayIndex. For example, with an array of
        /// length 5, arrayIndex 3 and four setters, only the first two are copied and no exception
        /// is thrown.
        /// </summary>
        public void CopyTo(Setter[] array, int arrayIndex)
        {
            for (int i = 0; i < array.Length - arrayIndex && i < _setters.Count; i++)
            {
                array[arrayIndex + i] = _setters[i];
            }
        }

        /// <summary>
        /// Performs the same truncating copy through Array.SetValue, which throws
        /// InvalidCastException when a setter does not fit the array's element type.
        /// </summary>
        public void CopyTo(System.Array array, int arrayIndex)
        {
            for (int i = 0; i < array.Length - arrayIndex && i < _setters.Count; i++)
            {
                array.SetValue(_setters[i], arrayIndex + i);
            }
        }

        public bool Remove(Setter element)
        {
            CheckSealed();

            return _setters.Remove(element);
        }

        public int IndexOf(Setter element)
        {
            return _setters.IndexOf(element);
        }

        public void Insert(int index, Setter element)
        {
            CheckSealed();

            _setters.Insert(index, element);
        }

        public void RemoveAt(int index)
        {
            CheckSealed();

            _setters.RemoveAt(index);
        }

        /// <summary>
        /// The flag is set before the setters are sealed, so the collection rejects changes even if
        /// a setter's Seal throws. Calling Seal again reseals every setter.
        /// </summary>
        public void Seal()
        {
            _sealed = true;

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
        /// Returns the first match, or null when no setter matches.
        /// </summary>
        public Setter Find(Predicate<Setter> match)
        {
            return this._setters.Find(match);
        }

        public void Add(Setter setter)
        {
            CheckSealed();

            _setters.Add(setter);
        }

        /// <summary>
        /// Checks the sealed flag once before appending the whole sequence.
        /// </summary>
        public void AddRange(IEnumerable<Setter> setters)
        {
            CheckSealed();

            _setters.AddRange(setters);
        }

        public void Clear()
        {
            CheckSealed();

            _setters.Clear();
        }

        private List<Setter> _setters;
        private bool _sealed;
    }
}

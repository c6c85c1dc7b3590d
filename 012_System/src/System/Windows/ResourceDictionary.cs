/*
 * Resource dictionary backed by a Dictionary<object, object>. Lookups either throw or return null
 * for a missing key, depending on the member used. Add, SetValue and the indexer setter all
 * overwrite an existing entry instead of failing on a duplicate key. A null key throws
 * ArgumentNullException from the inner dictionary.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Threading;
using System.Windows.Markup;
using Microsoft.Internal;

namespace System.Windows
{
    public class ResourceDictionary : System.Collections.IEnumerable
    {
        public ResourceDictionary() { }

        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// With throwError set to true, a missing key throws KeyNotFoundException. Otherwise a
        /// missing key returns null, which cannot be told apart from a stored null value.
        /// </summary>
        public Object GetValue(object key, bool throwError = false)
        {
            if (throwError)
            {
                return _collection[key];
            }
            else
            {
                if (_collection.ContainsKey(key))
                    return _collection[key];
                else
                    return null;
            }
        }

        public void SetValue(object key, object value)
        {
            _collection[key] = value;
        }

        /// <summary>
        /// Unlike FindResource and GetValue's default, the getter throws KeyNotFoundException for a
        /// missing key.
        /// </summary>
        public Object this[object key]
        {
            get
            {
                return _collection[key];
            }

            set
            {
                _collection[key] = value;
            }
        }

        public int Count
        {
            get
            {
                return _collection.Count;
            }
        }

        /// <summary>
        /// Overwrites an existing key instead of throwing as Dictionary.Add would.
        /// </summary>
        public void Add(object key, object resouce)
        {
            _collection[key] = resouce;
        }

        public bool ContainsKey(object key)
        {
            return _collection.ContainsKey(key);
        }

        /// <summary>
        /// Returns the same result as GetValue with throwError set to false.
        /// </summary>
        public Object FindResource(Object key)
        {
            if (_collection.ContainsKey(key)) return _collection[key];
            return null;
        }

        /// <summary>
        /// Returns the dictionary's struct enumerator over key/value pairs; the non-generic
        /// interface method boxes it.
        /// </summary>
        public Dictionary<object, object>.Enumerator GetEnumerator()
        {
            return _collection.GetEnumerator();
        }

        private Dictionary<object, object> _collection = new Dictionary<object, object>();
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Media;
using X11;

namespace System.Windows.Media
{
	/// <summary>
	/// This is a list of path segments that never holds null. Add, Insert and the indexer reject
	/// null.
	/// </summary>
	public sealed class PathSegmentCollection : ICollection<IPathSegment>, IEnumerable<IPathSegment>, IEnumerable, IPathSegmentsCollection, IFormattable
	{
		// Wrapper for a inner List<T> object (like in SilverLight)
		private List<IPathSegment> _collection = new List<IPathSegment> ();
		
		public PathSegmentCollection ()
		{
		}
		
		public PathSegmentCollection (IEnumerable<IPathSegment> collection)
		{
			if (collection == null)
			{
				throw new ArgumentNullException ("collection");
			}
			this._collection.AddRange (collection);
		}
		
		public PathSegmentCollection (int capacity)
		{
			// A negative capacity throws ArgumentOutOfRangeException from List.
			this._collection.Capacity = capacity;
		}
		
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator ()
		{
			return GetEnumerator ();
		}
		
		//
		// Zusammenfassung:
		//     Ruft einen Wert ab, der angibt, ob System.Windows.Media.PathSegmentCollection
		//     schreibgeschützt ist.
		//
		// Rückgabewerte:
		//     Immer false.
		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		//
		// Zusammenfassung:
		//     Ruft die Anzahl der Elemente in der System.Windows.Media.PathSegmentCollection
		//     ab.
		//
		// Rückgabewerte:
		//     Anzahl der Elemente in der System.Windows.Media.PathSegmentCollection
		public int Count
		{
			get
			{
				return this._collection.Count;
			}
		}

		//
		// Zusammenfassung:
		//     Ruft das X11.IPathSegment am angegebenen Index ab.
		//
		// Parameter:
		//   index:
		//     Der nullbasierte Index des X11.IPathSegment, das abgerufen oder
		//     festgelegt werden soll.
		//
		// Ausnahmen:
		//   T:System.ArgumentOutOfRangeException:
		//     index ist negativ oder nicht kleiner als System.Windows.Media.PathSegmentCollection.Count.
		//
		//   T:System.ArgumentException:
		//     Der festzulegende Wert ist null.
		//
		// Rückgabewerte:
		//     Das X11.IPathSegment am angegebenen Index.
		public IPathSegment this[int index]
		{
			get
			{
				if (index < 0 || index >= this._collection.Count)
				{
					throw new ArgumentOutOfRangeException ("index");
				}
				return this._collection[index];
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentException ("The 'value' must not be null.");
				}

				if (index < 0 || index >= this._collection.Count)
				{
					throw new ArgumentOutOfRangeException ("index");
				}
				this._collection[index] = value;
			}
		}

		//
		// Zusammenfassung:
		//     Fügt am Ende der System.Windows.Media.PathSegmentCollection ein X11.IPathSegment
		//     ein.
		//
		// Parameter:
		//   value:
		//     Das dem Ende der System.Windows.Media.PathSegmentCollection hinzuzufügende Objekt.
		//
		// Ausnahmen:
		//   T:System.ArgumentException:
		//     value ist null.
		public void Add (IPathSegment value)
		{
			if (value == null)
			{
				throw new ArgumentException ("The 'value' must not be null.");
			}
			
			this._collection.Add (value);
		}

		//
		// Zusammenfassung:
		//     Entfernt alle X11.IPathSegment-Instanzen von System.Windows.Media.PathSegmentCollection.
		public void Clear ()
		{
			this._collection.Clear ();
		}

		//
		// Zusammenfassung:
		//     Ruft einen Wert ab, der angibt, ob System.Windows.Media.PathSegmentCollection X11.IPathSegment
		//     enthält.
		//
		// Parameter:
		//   value:
		//     Das X11.IPathSegment, das sich in der System.Windows.Media.PathSegmentCollection
		//     befinden kann.
		//
		// Rückgabewerte:
		//     true, wenn value in der System.Windows.Media.PathSegmentCollection gefunden wird;
		//     andernfalls false.
		public bool Contains (IPathSegment value)
		{
			return _collection.Contains (value);
		}

		//
		// Zusammenfassung:
		//     Kopiert die gesamte System.Windows.Media.PathSegmentCollection in ein kompatibles
		//     eindimensionales System.Array beginnend beim angegebenen Zielarrayindex.
		//
		// Parameter:
		//   array:
		//     Das eindimensionale System.Array, das die aus System.Windows.Media.PathSegmentCollection
		//     kopierten Elemente empfangen soll. Beim System.Array muss es sich um ein nullbasiertes
		//     Array handeln.
		//
		//   index:
		//     Der nullbasierte Index im array, beim dem das Kopieren beginnen soll.
		//
		// Ausnahmen:
		//   T:System.ArgumentNullException:
		//     array ist null.
		//
		//   T:System.ArgumentOutOfRangeException:
		//     Index ist kleiner als null.
		//
		//   T:System.ArgumentException:
		//     Array ist mehrdimensional.- oder -Die Anzahl der Elemente in der System.Windows.Media.PathSegmentCollection
		//            ist größer als der restliche verfügbare Platz vom index bis zum Ende des Ziels
		//            array.
		public void CopyTo (IPathSegment[] array, int index)
		{
			if (array == null)
			{
				throw new ArgumentNullException ("array");
			}
			if (index < 0)
			{
				throw new ArgumentOutOfRangeException ("The 'index' must not be less than zero.");
			}
			if (array.Rank > 1)
			{
				throw new ArgumentException ("The 'array' must not be multidimensional.");
			}
			// This form of the test cannot overflow: index + Count is never computed, even when
			// index is close to int.MaxValue.
			if (this.Count > array.Length - index)
			{
				throw new ArgumentException ("The 'array' must be big enough to contain the elements to copy.");
			}
			for (int i = 0; i < this.Count; i++)
			{
				array[index + i] = this._collection[i];
			}
		}

		//
		// Zusammenfassung:
		//     Gibt einen Enumerator zurück, der die System.Windows.Media.PathSegmentCollection
		//     durchläuft.
		//
		// Rückgabewerte:
		//     Ein Enumerator, der für die durchzuführende Iteration der System.Windows.Media.PathSegmentCollection
		//     verwendet werden kann.
		public IEnumerator<IPathSegment> GetEnumerator()
		{
			// The enumerator goes by index and does not use List's version check. Changing the
			// collection while iterating does not throw, but it can skip or repeat elements.
			int index = 0;
			while (index < _collection.Count)
			{
				yield return _collection[index];
				index++;
			}
		}

		//
		// Zusammenfassung:
		//     Ruft den Index eines bestimmten X11.IPathSegment ab.
		//
		// Parameter:
		//   value:
		//     Das X11.IPathSegment, dessen Index abgerufen werden soll.
		//
		// Rückgabewerte:
		//     Der Index von value, falls dieser in der System.Windows.Media.PathSegmentCollection
		//     gefunden wird; andernfalls -1.
		public int IndexOf (IPathSegment value)
		{
			return this._collection.IndexOf (value);			
		}

		//
		// Zusammenfassung:
		//     Fügt ein X11.IPathSegment an der angegebenen Elementposition
		//     in die System.Windows.Media.PathSegmentCollection ein.
		//
		// Parameter:
		//   index:
		//     Der nullbasierte Index, an dem value eingefügt werden soll.
		//
		//   value:
		//     Das einzufügende X11.IPathSegment.
		//
		// Ausnahmen:
		//   T:System.ArgumentException:
		//     value ist null.
		//
		//   T:System.ArgumentOutOfRangeException:
		//     index ist kleiner als null.- oder -index ist größer als System.Windows.Media.PathSegmentCollection.Count.
		public void Insert (int index, IPathSegment value)
		{
			if (value == null)
			{
				throw new ArgumentException ("The 'value' must not be null.");
			}
			if (index < 0 || index > this._collection.Count)
			{
				throw new ArgumentOutOfRangeException ("index");
			}
			this._collection.Insert (index, value);
		}

		//
		// Zusammenfassung:
		//     Entfernt die erste Instanz des jeweiligen X11.IPathSegment
		//     aus der System.Windows.Media.PathSegmentCollection.
		//
		// Parameter:
		//   value:
		//     Das X11.IPathSegment, das aus der System.Windows.Media.PathSegmentCollection
		//     entfernt werden soll.
		//
		// Rückgabewerte:
		//     true, wenn value erfolgreich entfernt wurde; andernfalls false. Diese Methode
		//     gibt auch false zurück, wenn sich value nicht in der System.Windows.Media.PathSegmentCollection
		//     befindet.
		public bool Remove (IPathSegment value)
		{
			return this._collection.Remove (value);
		}

		//
		// Zusammenfassung:
		//     Entfernt das X11.IPathSegment am angegebenen Index von der
		//     System.Windows.Media.PathSegmentCollection.
		//
		// Parameter:
		//   index:
		//     Der nullbasierte Index des Elements, das entfernt werden soll.
		//
		// Ausnahmen:
		//   T:System.ArgumentOutOfRangeException:
		//     index ist kleiner als null.- oder -index ist nicht kleiner als System.Windows.Media.PathSegmentCollection.Count.
		public void RemoveAt (int index)
		{
			if (index < 0 || index >= this._collection.Count)
			{
				throw new ArgumentOutOfRangeException ("index");
			}
			this._collection.RemoveAt (index);
		}

		#region Methods

		public override string ToString ()
		{
			return ToString (null, null);
		}

		public string ToString(IFormatProvider provider)
		{
			return ToString(null, provider);
		}

		public string ToString(string format, IFormatProvider provider)
		{
			if (string.IsNullOrEmpty (format))
			{
				// The default format produces "FullTypeName:{...}". The doubled braces are escaped
				// literal braces in the output.
				format = "{0}:{{{1}}}";
			}

			if (_collection.Count == 0)
			{
				// An empty collection is printed as "Empty", in the same form that
				// PathGeometry.TryParse accepts.
				return string.Format (provider, format, this.GetType ().FullName, "Empty");
			}

			string value = string.Empty;
			for (int i = 0; i < _collection.Count; i++)
			{
				// The result is built by joining strings one at a time, so the cost grows with the
				// square of the segment count.
				value += " " + _collection[i].ToString (provider);
			}

			// For example, two segments give "System.Windows.Media.PathSegmentCollection:{Count:2
			// seg1 seg2}".
			return string.Format (provider, format, this.GetType ().FullName, "Count:" + this.Count.ToString (provider) + value);
		}
		#endregion Methods
	}
}

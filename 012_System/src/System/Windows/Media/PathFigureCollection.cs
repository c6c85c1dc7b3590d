using System.Collections.Generic;
using X11;

namespace System.Windows.Media {

	//-----------------------------------------------------------------------
	/// <summary>
	/// The <see cref="PathFigureCollection"/> class represents a collection of
	/// <see cref="System.Windows.Media.PathFigure"/> objects .
	/// </summary>
	public sealed class PathFigureCollection
		: ICollection<X11.IPathFigure>,
		  IEnumerable<X11.IPathFigure>,
		  IList<X11.IPathFigure>,
		  System.Collections.IEnumerable,
		  IFormattable,
		  X11.IPathFigureCollection {

		/// <summary>
		/// Add, Insert and the indexer setter reject null, but the enumerable constructor can still
		/// bring null entries in through AddRange.
		/// </summary>
		private List<X11.IPathFigure> _collection = new List<X11.IPathFigure>();

		#region .  Construction  .

		/// <summary>
		/// Initializes a new instance of the <see cref="PathFigureCollection"/>
		/// class.
		/// </summary>
		public PathFigureCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="PathFigureCollection"/>
		/// class from a given collection of
		/// <see cref="System.Windows.Media.PathFigure"/> objects.
		/// </summary>
		public PathFigureCollection(IEnumerable<X11.IPathFigure> collection) {
			// The figures are copied into the internal list, so later changes to the source
			// sequence do not affect this collection.
			if (collection == null)
				throw new ArgumentNullException("collection");

			_collection.AddRange(collection);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PathFigureCollection"/>
		/// class with the specified capacity.
		/// </summary>
		public PathFigureCollection(int capacity) {
			// Set intial capacity of the list
			_collection.Capacity = capacity;
		}

		#endregion

		//-------------------------------------------------------------------
		#region .  Commands  .

		System.Collections.IEnumerator System.Collections.IEnumerable.
			GetEnumerator() {
			return GetEnumerator();
		}

		#endregion

		//-------------------------------------------------------------------
		#region .  Properties  .

		/// <summary>
		/// Gets a value indicating whether the collection is read-only.
		/// </summary>
		public bool IsReadOnly {
			// Add, Insert, RemoveAt and the indexer setter all change the list in place.
			get { return false; }
		}

		/// <summary>
		/// Gets the number of elements contained in the
		/// <see cref="System.Windows.Media.PathFigureCollection"/>.
		/// </summary>
		public int Count {
			get { return _collection.Count; }
		}

		/// <summary>
		/// Gets or sets the element at the specified index.
		/// </summary>
		public X11.IPathFigure this[int index] {
			get {
				// This explicit range check throws before List<T> does, so the exception names the
				// "index" parameter.
				if (index < 0 || index >= _collection.Count)
					throw new ArgumentOutOfRangeException("index");

				return _collection[index];
			}
			set {
				// Null is rejected with ArgumentException instead of ArgumentNullException, the
				// same as Add and Insert.
				if (value == null)
					throw new ArgumentException("The 'value' must not be null.");
				if (index < 0 || index >= _collection.Count)
					throw new ArgumentOutOfRangeException("index");

				_collection[index] = value;
			}
		}

		#endregion

		//-------------------------------------------------------------------
		#region .  Methods  .

		/// <summary>
		/// Adds a IPathFigure at the end of the
		/// <see cref="System.Windows.Media.PathFigureCollection"/>.
		/// </summary>
		public void Add(X11.IPathFigure value) {
			if (value == null)
				throw new ArgumentException("The 'value' must not be null.");

			_collection.Add(value);
		}

		/// <summary>
		/// Removes all IPathFigures from the
		/// <see cref="System.Windows.Media.PathFigureCollection"/>.
		/// </summary>
		public void Clear() {
			_collection.Clear();
		}

		/// <summary>
		/// Determines whether a IPathFigure is in the
		/// <see cref="System.Windows.Media.PathFigureCollection"/>.
		/// </summary>
		public bool Contains(X11.IPathFigure value) {
			return _collection.Contains(value);
		}

		/// <summary>
		/// Copies the entire <see cref="System.Windows.Media.PathFigureCollection"/>
		/// to a compatible one-dimensional Array, starting at the specified index
		/// of the target array.
		/// </summary>
		public void CopyTo(X11.IPathFigure[] array, int index) {
			if (array == null)
				throw new ArgumentNullException("array");
			if (index < 0)
				throw new ArgumentOutOfRangeException(
					"The 'index' must not be less than zero.");
			if (array.Rank != 1)
				throw new ArgumentException("The 'array' must not be multidimensional.");
			// Written this way so that Count plus index is never added together, which could
			// overflow; for example Count 3, Length 5 and index 2 fits exactly.
			if (Count > array.Length - index)
				throw new ArgumentException("The 'array' must be big enough to contain the elements to copy.");

			for (int i = 0; i < Count; i++)
				array[index + i] = _collection[i];
		}

		/// <summary>
		/// Returns an enumerator that can iterate through the
		/// <see cref="System.Windows.Media.PathFigureCollection"/>.
		/// </summary>
		public IEnumerator<X11.IPathFigure> GetEnumerator() {
			// Each element is read by index, so a change made during enumeration is not detected,
			// unlike the List<T> enumerator.
			for (int i = 0; i < _collection.Count; i++)
				yield return _collection[i];
		}

		/// <summary>
		/// Searches for the specified IPathFigure and returns the zero-based index
		/// of the first occurrence within the entire
		/// <see cref="System.Windows.Media.PathFigureCollection"/>.
		/// </summary>
		public int IndexOf(X11.IPathFigure value) {
			return _collection.IndexOf(value);
		}

		/// <summary>
		/// Inserts an IPathFigure into the specified location of the
		/// <see cref="System.Windows.Media.PathFigureCollection"/>.
		/// </summary>
		public void Insert(int index, X11.IPathFigure value) {
			if (value == null)
				throw new ArgumentException("The 'value' must not be null.");
			// The index may equal Count, which appends the figure at the end.
			if (index < 0 || index > _collection.Count)
				throw new ArgumentOutOfRangeException("index");

			_collection.Insert(index, value);
		}

		/// <summary>
		/// Removes a speciic IPathFigure from the
		/// <see cref="System.Windows.Media.PathFigureCollection"/>.
		/// </summary>
		public bool Remove(X11.IPathFigure value) {
			// Only the first matching figure is removed, and false is returned when none matches.
			return (_collection.Remove(value));
		}

		/// <summary>
		/// Removes the IPathFigure at the specified location from the
		/// <see cref="System.Windows.Media.PathFigureCollection"/>.
		/// </summary>
		public void RemoveAt(int index) {
			if (index < 0 || index >= _collection.Count)
				throw new ArgumentOutOfRangeException("index");

			_collection.RemoveAt(index);
		}

		/// <summary>
		/// This member overrides <see cref="System.Object.ToString"/>.
		/// </summary>
		public override string ToString() {
			return ToString(null, null);
		}

		/// <summary>
		/// Formats the collection using the specified format provider.
		/// </summary>
		/// <seealso cref="System.IFormattable"/>
		public string ToString(IFormatProvider provider) {
			return ToString(null, provider);
		}

		/// <summary>
		/// This member implements
		/// <see cref="IFormattable.ToString(string, IFormatProvider)"/>.
		/// </summary>
		/// <seealso cref="System.IFormattable"/>
		public string ToString(string format, IFormatProvider provider) {
			// The default pattern gives "System.Windows.Media.PathFigureCollection:{Count:2
			// <figure> <figure>}", or "{Empty}" when there are no figures.
			if (String.IsNullOrEmpty(format))
				format = "{0}:{{{1}}}";

			// An empty collection
			if (_collection.Count == 0)
				return String.Format(provider, format, GetType().FullName, "Empty");

			// Print out figures
			string content = "";
			for (int i = 0; i < _collection.Count; i++) {
				IPathFigure figure = _collection[i];
				// The cast throws InvalidCastException for a figure that does not implement
				// IFormattable.
				content += " " + ((IFormattable)figure).ToString(null, provider);
			}
			// Count is formatted with the provider, and each figure text is preceded by a single
			// space.
			return String.Format(provider, format, GetType().FullName,
			                     "Count:" + Count.ToString(provider) + content);
		}
		#endregion
	}
}

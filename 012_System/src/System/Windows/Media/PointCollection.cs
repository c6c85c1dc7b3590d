using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

using X11;

namespace System.Windows.Media
{
  /// <summary>
  /// A collection of Point structures that must be accessed in ascending index order.
  /// </summary>
  public sealed class PointCollection : ICollection<Point>, IFormattable, IPointCollection
  {
    #region Constructors

    /// <summary>
    /// parameterless constructor
    /// </summary>
    public PointCollection()
    {
    }

    /// <summary>
    /// copy constructor
    /// </summary>
    /// <param name="collection"></param>
    public PointCollection(List<Point> collection)
    {
      if (collection == null)
      {
        throw new ArgumentNullException("collection");
      }

      // The list passed in is adopted, not copied, so changes made by the caller afterwards show
      // up in this collection and the reverse.
      _collection = collection;
    }

    /// <summary>
    /// This constructor allows you to initialize the collection with another collection.
    /// </summary>
    public PointCollection(IEnumerable<Point> collection)
    {
      if (collection == null) { throw new ArgumentNullException("collection"); }

      // Because the constructor above takes a List<Point>, a List argument binds there; only other
      // enumerables reach this copying overload.
      _collection.AddRange(collection);
    }

    /// <summary>
    /// This constructor allows you to specify the initial capacity of the internal List object.
    /// </summary>
    public PointCollection(int capacity)
    {
      _collection.Capacity = capacity;
    }

    #endregion


    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }


    public bool IsReadOnly
    {
      get
      {
        return false;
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
    /// Adds the specified Point to the end of the PointCollection.
    /// </summary>
    /// <param name="point">
    /// The Point to add to the end of the PointCollection.
    /// </param>
    public void Add(Point point)
    {
      _collection.Add(point);
    }


    /// <summary>
    /// Adds the specified collection of points to the end of the PointCollection.
    /// </summary>
    /// <param name="collection">
    /// The collection to add to the end of the PointCollection.
    /// </param>
    public void AddRange(IEnumerable<Point> collection)
    {
      // Passing null throws from List.AddRange, which checks its argument.
      _collection.AddRange(collection);
    }




    /// <summary>
    /// Removes all items from the collection.
    /// </summary>
    public void Clear()
    {
      _collection.Clear();
    }


    /// <summary>
    /// Returns whether the specified value is contained in the collection.
    /// </summary>
    /// <param name="value">
    /// The value.
    /// </param>
    /// <returns>
    /// Returns true if the specified value is found in the collection; otherwise, returns false.
    /// </returns>
    public bool Contains(Point value)
    {
      return _collection.Contains(value);
    }


    /// <summary>
    /// Copies the entire contents of this collection to the specified array.
    /// </summary>
    /// <param name="array">
    /// The array that the collection should be copied to.
    /// </param>
    /// <param name="index">
    /// The index of the array at which the collection's point 0 should be placed.
    /// </param>
    public void CopyTo(Point[] array, int index)
    {
      if (array == null)
      {
        throw new ArgumentNullException("array");
      }

      if (index < 0)
      {
        throw new ArgumentOutOfRangeException("The 'index' must not be less than zero.");
      }

      if (array.Rank != 1)
      {
        throw new ArgumentException("The 'array' must not be multidimensional.");
      }

      // Written as a subtraction to avoid overflow from index plus Count.
      if (Count > (array.Length - index))
      {
        throw new ArgumentException("The 'array' must be big enough to contain the elements to copy.");
      }

      for (int i = 0; i < Count; i++)
      {
        array[index + i] = _collection[i];
      }
    }


    public IEnumerator<Point> GetEnumerator()
    {
      int index = 0;
      // Count is read again on every step, so changes made during enumeration take effect instead
      // of throwing.
      while (index < _collection.Count)
      {
        yield return _collection[index];
        index++;
      }
    }


    /// <summary>
    /// Returns the index of a particular value in this collection, if it is in the collection.
    /// </summary>
    /// <param name="value">
    /// The value.
    /// </param>
    /// <returns>
    /// The index of the value if it is in the collection; otherwise -1.
    /// </returns>
    public int IndexOf(Point value)
    {
      return _collection.IndexOf(value);
    }


    /// <summary>
    /// Inserts a Point into this PointCollection at a specified index.
    /// </summary>
    /// <param name="index">
    /// The index where the Point should be inserted.
    /// </param>
    /// <param name="value">
    /// The Point to insert.
    /// </param>
    public void Insert(Int32 index, Point value)
    {
      if ((index < 0) || (index > _collection.Count))
      {
        throw new ArgumentOutOfRangeException("index");
      }

      _collection.Insert(index, value);
    }


    /// <summary>
    /// Removes the first instance of the specified value from the collection.
    /// </summary>
    /// <param name="value">
    /// The value to remove.
    /// </param>
    /// <returns>
    /// Returns true if a value was found and removed; otherwise, returns false.
    /// </returns>
    public bool Remove(Point value)
    {
      return _collection.Remove(value);
    }


    /// <summary>
    /// Removes the value at the specified index from the collection.
    /// </summary>
    /// <param name="index">
    /// The index of the value to remove.
    /// </param>
    public void RemoveAt(Int32 index)
    {
      if (index < 0 || index >= _collection.Count)
      {
        throw new ArgumentOutOfRangeException("index");
      }

      _collection.RemoveAt(index);
    }

    #region Implementation of IList

    public Point this[Int32 index]
    {
      get
      {
        if (index < 0 || index >= _collection.Count)
        {
          throw new ArgumentOutOfRangeException("index");
        }

        return _collection[index];
      }

      set
      {
        if (index < 0 || index >= _collection.Count)
        {
          throw new ArgumentOutOfRangeException("index");
        }

        _collection[index] = value;
      }
    }

    #endregion Implementation of IList


    /// <summary>
    /// Retrieves all the Points contained in this collection as an array.
    /// Modifying the resulting array will NOT modify the underlying collection.
    /// This method is faster than accessing each item in the collection manually.
    /// </summary>
    /// <returns>
    /// An array containing all the Points contained in this collection.
    /// </returns>
    public Point[] ToArray()
    {
      // Returns a fresh array, so the caller can modify it freely.
      return _collection.ToArray();
    }



    #region ToString


    public override string ToString()
    {
      return ToString(null, null);
    }


    public string ToString(IFormatProvider provider)
    {
      return ToString(null, provider);
    }


    public string ToString(string format, IFormatProvider provider)
    {
      if (String.IsNullOrEmpty(format))
      {
        format = "{0}:{{{1}}}";
      }

      if (_collection.Count == 0)
      {
        return String.Format(provider, format, GetType().FullName, "Empty");
      }
      else
      {
        string ps = "";
        for (int i = 0; i < _collection.Count; i++)
        {
          // Points are formatted with the provider given here, unlike DoubleCollection, so the
          // output can vary with culture.
          ps += " " + _collection[i].ToString(provider);
        }
        return String.Format(provider, format, GetType().FullName, "Count:" + Count.ToString(provider) + ps);
      }
    }


    #endregion ToString


    /// <summary>
    /// Exposes the backing list by reference; the setter swaps the storage completely, and a null
    /// value makes later calls fail.
    /// </summary>
    internal List<System.Windows.Point> UnderlayingCollection
    {
      get { return _collection; }
      set { _collection = value; }
    }


    /// <summary>
    /// The collection that actually contains the Points that this PointCollection is managing.
    /// </summary>
    private List<Point> _collection = new List<Point>();


  }

  /// <summary>
  /// Gives outside assemblies access to the internal backing list through a small wrapper object.
  /// </summary>
  public static class PointCollectionExtensions
  {
    public static PointCollectionFriend Friend(this PointCollection pc)
    {
      return new PointCollectionFriend(pc);
    }
  }

  public sealed class PointCollectionFriend
  {
    private PointCollectionFriend() { }

    internal PointCollectionFriend(PointCollection pc)
    {
      _pc = pc;
    }

    /// <summary>
    /// Reads and writes go straight to the wrapped collection's live list.
    /// </summary>
    public List<System.Windows.Point> UnderlayingCollection
    {
      get { return _pc.UnderlayingCollection; }
      set { _pc.UnderlayingCollection = value; }
    }

    private PointCollection _pc;
  }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;

namespace System.Windows.Media
{
  /// <summary>
  /// A collection of Double structures that must be accessed in ascending index order.
  /// </summary>
  public sealed class DoubleCollection : IList<Double>, IFormattable
  {
    //
    // Properties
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


    //
    // Methods
    public void Add(Double value)
    {
      _collection.Add(value);
    }


    public void Clear()
    {
      _collection.Clear();
    }


    public bool Contains(Double value)
    {
      return _collection.Contains(value);
    }


    public void CopyTo(Double[] array, int index)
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

      // Written as a subtraction to avoid overflow from index plus Count; with 5 items, Length 8
      // and index 4 there are only 4 free slots, so it throws.
      if (Count > (array.Length - index))
      {
        throw new ArgumentException("The 'array' must be big enough to contain the elements to copy.");
      }

      for (int i=0; i<Count; i++)
      {
        array[index+i] = _collection[i];
      }
    }


    /// <summary>
    /// Creates an integer array of the values.
    /// </summary>
    /// <returns>The resulting integer array</returns>
    public int[] ToIntArray()
    {
      int[] array = new int[Count];
      for (int i = 0; i < Count; i++)
      {
        // Rounds by adding half and then truncating toward zero, so 2.5 gives 3 but -2.5 gives -2;
        // values outside the int range overflow without a check.
        array[i] = (int)(_collection[i] + 0.5);
      }
      return array;
    }

    public IEnumerator<Double> GetEnumerator()
    {
      int index = 0;
      // Count is read again on every step, so removing items while enumerating shortens the loop
      // instead of throwing.
      while (index < _collection.Count)
      {
        yield return _collection[index];
        index++;
      }
    }

    System.Collections.IEnumerator
    System.Collections.IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }


    /// <summary>
    /// Returns the index of a particular value, if it is in the collection.
    /// </summary>
    /// <param name="value">
    /// The value.
    /// </param>
    /// <returns>
    /// The index of the value if it is in the collection; otherwise -1.
    /// </returns>
    public int IndexOf(Double value)
    {
      return _collection.IndexOf(value);
    }

    public void Insert(Int32 index, Double value)
    {
      if ((index < 0) || (index > _collection.Count))
      {
        throw new ArgumentOutOfRangeException("index");
      }

      _collection.Insert(index, value);
    }


    public bool Remove(Double value)
    {
      return _collection.Remove(value);
    }


    public void RemoveAt(Int32 index)
    {
      if (index < 0 || index >= _collection.Count)
      {
        throw new ArgumentOutOfRangeException("index");
      }

      _collection.RemoveAt(index);
    }

    /// <summary>
    /// FromString provides a way to create a DoubleCollection from a string. The string
    /// must contain double values and they must be separated by comma's.
    /// </summary>
    public static DoubleCollection FromString(string dashArray)
    {
      DoubleCollection doubleCollection = new DoubleCollection();
      // Null or empty input yields an empty collection instead of an error.
      if (string.IsNullOrEmpty(dashArray)) { return doubleCollection; }

      string[] values = dashArray.Split(',');
      for (int x = 0; x < values.Length; x++)
      {
        double d = 0;
        // Invariant culture means a dot is the only decimal separator, which leaves the comma free
        // as the list separator; tokens that fail to parse are dropped silently, so "1,x,3" gives
        // two items.
        if (double.TryParse(values[x], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d))
        {
          doubleCollection.Add(d);
        }
      }

      return doubleCollection;
    }
    #region Implementation of IList
    public Double this[Int32 index]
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
    #endregion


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
        // The default format gives "TypeName:{...}", where the doubled braces are written out as
        // literal braces.
        format = "{0}:{{{1}}}";
      }

      if (_collection.Count == 0)
      {
        return String.Format(provider, format, GetType().FullName, "Empty");
      }
      else
      {
        string ds = "";
        for (int i = 0; i < _collection.Count; i++)
        {
          // Each value is written in invariant culture whatever the provider, so the output does
          // not depend on the locale; only the count uses the provider.
          ds += " Double:" + _collection[i].ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
        return String.Format(provider, format, GetType().FullName, "Count:" + Count.ToString(provider) + ds);
      }
    }

    /// <summary>
    /// The collection that actually contains the Doubles that this DoubleCollection is managing.
    /// </summary>
    private List<Double>      _collection = new List<Double>();

    #region Constructors

    /// <summary>
    /// parameterless constructor
    /// </summary>
    public DoubleCollection()
    {
    }

    /// <summary>
    /// This constructor allows you to add an array
    /// </summary>
    public DoubleCollection(int[] array) 
    {
      if (array == null) { throw new ArgumentNullException("array"); }

      foreach (int i in array)
      {
        _collection.Add(i);
      }
    }

    /// <summary>
    /// This constructor allows you to initialize the collection with another collection.
    /// </summary>
    public DoubleCollection(IEnumerable<Double> collection)
    {
      if (collection == null) { throw new ArgumentNullException("collection"); }

      _collection.AddRange(collection);
    }

    /// <summary>
    /// This constructor allows you to specify the initial capacity of the internal List object.
    /// </summary>
    public DoubleCollection(int capacity)
    {
      // A negative capacity throws ArgumentOutOfRangeException from List.
      _collection.Capacity = capacity;
    }

    #endregion
  }
}

using System;

namespace System.Windows
{
  /// <summary>
  /// Provides data for the System.Windows.DependencyObject.PropertyChanged event from DependencyObject.
  /// </summary>
  public struct DependencyPropertyChangedEventArgs
  {
    private DependencyProperty _property;
    private object _oldValue;
    private object _newValue;
    private bool _isASubPropertyChange;

    /// <summary>
    /// Initializes a new instance of the DependencyPropertyChangedEventArgs
    /// class using the specified DependencyProperty identifier, former value,
    /// current value, and flags.
    /// </summary>
    /// <param name="property">
    /// A DependencyProperty that identifies the property that was changed.
    /// </param>
    /// <param name="oldValue">
    /// The former property value.
    /// </param>
    /// <param name="newValue">
    /// The new property value.
    /// </param>
    public DependencyPropertyChangedEventArgs(
        DependencyProperty property,
        object oldValue,
        object newValue
        )
    {
      _property = property;
      _oldValue = oldValue;
      _newValue = newValue;
      _isASubPropertyChange = false;
    }

    /// <summary>
    /// True if the change was actually the result of a subproperty change, when raised in a property system path
    /// that represents one property by reference but contains subproperties.
    /// </summary>
    public bool IsASubPropertyChange
    {
      get
      {
        return _isASubPropertyChange;
      }

      set
      {
        _isASubPropertyChange = value;
      }
    }

    /// <summary>
    /// Gets the dependency property whose value has changed.
    /// </summary>
    public DependencyProperty Property
    {
      get
      {
        return _property;
      }
    }

    /// <summary>
    /// Gets the new value of the dependency property reflected in the
    /// property changed event.
    /// </summary>
    public object NewValue
    {
      get
      {
        return _newValue;
      }
    }

    /// <summary>
    /// Gets the former effective value of the dependency property
    /// reflected in the property changed event.
    /// </summary>
    public object OldValue
    {
      get
      {
        return _oldValue;
      }
    }

    /// <summary>
    /// Returns true if the provided DependencyPropertyChangedEventArgs
    /// has the same property, new value and old value.
    /// </summary>
    public bool Equals(DependencyPropertyChangedEventArgs args)
    {
      // This compares by reference through the operators, so boxed values that are equal but
      // separate instances count as different.
      return this == args;
    }

    /// <summary>
    /// Returns true if the object provided is a
    /// DependencyPropertyChangedEventArgs with the same values.
    /// </summary>
    public override bool Equals(Object obj)
    {
      if (obj is DependencyPropertyChangedEventArgs)
      {
        return Equals((DependencyPropertyChangedEventArgs)obj);
      }

      return false;
    }

    /// <summary>
    /// Returns an integer hashcode based on the Property, OldValue, and
    /// NewValue
    /// </summary>
    public override int GetHashCode()
    {
      // A null property, old value or new value contributes zero to the hash.
      return (_property == null ? 0 : _property.GetHashCode()) +
             (OldValue == null ? 0 : OldValue.GetHashCode()) +
             (NewValue == null ? 0 : NewValue.GetHashCode());
    }

    /// <summary>
    /// Returns true if both values are different
    /// </summary>
    public static bool operator !=(DependencyPropertyChangedEventArgs left, DependencyPropertyChangedEventArgs right)
    {
      // Each == here is an object reference comparison, not Equals; IsASubPropertyChange is left
      // out of the comparison.
      if ((left.Property == right.Property) &&
          (left .NewValue == right.NewValue) &&
          (left .OldValue == right.OldValue))
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Returns true if both values are equal
    /// </summary>
    public static bool operator ==(DependencyPropertyChangedEventArgs left, DependencyPropertyChangedEventArgs right)
    {
      if ((left .Property == right.Property) &&
          (left .NewValue == right.NewValue) &&
          (left .OldValue == right.OldValue))
      {
        return true;
      }

      return false;
    }
  }
}

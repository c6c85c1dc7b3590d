/// <summary>
/// .Net stuff, likely not to be supported by Xrw for some time.
/// </summary>

using System;
using System.Windows;
using System.Windows.Input;

namespace System.Windows.Input {
  /// <summary>
  /// Pairs a command with a keyboard gesture. Key and Modifiers are views onto the stored
  /// KeyGesture, so each of their setters replaces the whole gesture.
  /// </summary>
  public class KeyBinding : InputBinding {

    //
    // CONSTRUCTORS
    //

    protected KeyBinding ()
    {
    }

    public KeyBinding (ICommand command, KeyGesture gesture)
    {
      _command = command;
      _gesture = gesture;
    }
    public KeyBinding (ICommand command, Key key, ModifierKeys modifiers)
    {
      _command = command;
      _gesture = new KeyGesture (key, modifiers);
    }

    //
    // PROPERTIES
    //

    private static DependencyProperty _keyProperty = DependencyProperty.Register (
      "KeyProperty", typeof (uint), typeof (KeyBinding));
    private static DependencyProperty _modifiersProperty = DependencyProperty.Register (
      "ModifiersProperty", typeof (ModifierKeys), typeof (KeyBinding));

    public static DependencyProperty KeyProperty {
      get { return _keyProperty; }
    }
    public static DependencyProperty ModifiersProperty {
      get { return _modifiersProperty; }
    }

    public override InputGesture Gesture {
      get { return _gesture; }
      set {
        // Null is accepted and clears the gesture. Any non-null gesture of another type is
        // rejected, which keeps the casts in Key and Modifiers valid.
        if (value != null && !(value is KeyGesture))
          throw new ArgumentException ("The gesture must be of type 'KeyGesture'. Currently it is of type '" + value.GetType ().FullName + "'.");
        _gesture = value;
      }
    }
    public Key Key {
      // Needs a gesture to be set. With none, as after the protected constructor, the 'as' cast
      // yields null and reading Key throws.
      get { return (_gesture as KeyGesture).Key; }
      // Keeps the current modifiers by reading Modifiers, so it also needs an existing gesture.
      // Setting Key to A on Ctrl+S gives Ctrl+A.
      set { _gesture = new KeyGesture (value, Modifiers); }
    }
    public ModifierKeys Modifiers {
      get { return (_gesture as KeyGesture).Modifiers; }
      set { _gesture = new KeyGesture (Key, value); }
    }
  }
} // Namespace: System.Windows.Input

/// <summary>
/// .Net stuff, likely not to be supported by Xrw for some time.
/// </summary>

using System;
using System.Windows.Threading;
using System.Collections;
using System.Collections.Generic;

using Xrw;
using Xrw.Utils;

namespace System.Windows {
  /// <summary>
  /// A static front end that passes every Show overload to XrwMessageBox. It takes the parent shell
  /// either from the application framework or from an explicit owner window. Omitted arguments
  /// default to a null caption, an OK button and no icon.
  /// </summary>
  public sealed class MessageBox {

    public MessageBox ()
    {
    }

    public static MessageBoxResult Show (string messageBoxText)
    {
      // Overloads without an owner need an ApplicationShell registered with
      // XrwApplicationFramework. Without one they fail here, before any dialog is built.
      if (XrwApplicationFramework.Instance.ApplicationShell == null)
        throw new NullReferenceException (typeof (MessageBox).Name + "::Show () Unable to show message box without GUI framework (registered ApplicationShell).");
      return XrwMessageBox.Show (XrwApplicationFramework.Instance.ApplicationShell, messageBoxText, null, MessageBoxButton.OK, MessageBoxImage.None);
    }

    public static MessageBoxResult Show (string messageBoxText, string caption)
    {
      if (XrwApplicationFramework.Instance.ApplicationShell == null)
        throw new NullReferenceException (typeof (MessageBox).Name + "::Show () Unable to show message box without GUI framework (registered ApplicationShell).");
      return XrwMessageBox.Show (XrwApplicationFramework.Instance.ApplicationShell, messageBoxText, caption, MessageBoxButton.OK, MessageBoxImage.None);
    }

    public static MessageBoxResult Show (
          string messageBoxText, string caption, MessageBoxButton button)
    {
      if (XrwApplicationFramework.Instance.ApplicationShell == null)
        throw new NullReferenceException (typeof (MessageBox).Name + "::Show () Unable to show message box without GUI framework (registered ApplicationShell).");
      return XrwMessageBox.Show (XrwApplicationFramework.Instance.ApplicationShell, messageBoxText, caption, button, MessageBoxImage.None);
    }

    public static MessageBoxResult Show (string messageBoxText, string caption,
          MessageBoxButton button, MessageBoxImage icon)
    {
      if (XrwApplicationFramework.Instance.ApplicationShell == null)
        throw new NullReferenceException (typeof (MessageBox).Name + "::Show () Unable to show message box without GUI framework (registered ApplicationShell).");
      return XrwMessageBox.Show (XrwApplicationFramework.Instance.ApplicationShell, messageBoxText, caption, button, icon);
    }

    public static MessageBoxResult Show (XrwXAML.Window owner, string messageBoxText)
    {
      // Owner overloads bypass the registered shell and use the window's underlying object. That
      // object must be an XrwApplicationShell, or the cast throws InvalidCastException.
      if (owner == null)
        throw new ArgumentNullException (typeof (MessageBox).Name + "::Show () Argument 'owner' must not be null.");
      // The overload chosen decides the parent: Show (w, "Saved") is parented to w's shell, while
      // Show ("Saved") is parented to the framework's registered shell.
      return XrwMessageBox.Show ((XrwApplicationShell) owner.UnderlayingObjectForXaml, messageBoxText, null, MessageBoxButton.OK, MessageBoxImage.None);
    }

    public static MessageBoxResult Show (XrwXAML.Window owner, string messageBoxText, string caption)
    {
      if (owner == null)
        throw new ArgumentNullException (typeof (MessageBox).Name + "::Show () Argument 'owner' must not be null.");
      return XrwMessageBox.Show ((XrwApplicationShell) owner.UnderlayingObjectForXaml, messageBoxText, caption, MessageBoxButton.OK, MessageBoxImage.None);
    }

    public static MessageBoxResult Show (XrwXAML.Window owner, string messageBoxText, string caption, MessageBoxButton button)
    {
      if (owner == null)
        throw new ArgumentNullException (typeof (MessageBox).Name + "::Show () Argument 'owner' must not be null.");
      return XrwMessageBox.Show ((XrwApplicationShell) owner.UnderlayingObjectForXaml, messageBoxText, caption, button, MessageBoxImage.None);
    }

    public static MessageBoxResult Show (XrwXAML.Window owner, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
    {
      if (owner == null)
        throw new ArgumentNullException (typeof (MessageBox).Name + "::Show () Argument 'owner' must not be null.");
      return XrwMessageBox.Show ((XrwApplicationShell) owner.UnderlayingObjectForXaml, messageBoxText, caption, button, icon);
    }
  }

  /// <summary>
  /// Holds a target type, an optional parent style, and collections of setters and triggers. Once
  /// Seal runs, BasedOn, TargetType, AddSetter and AddTrigger refuse changes with
  /// InvalidOperationException.
  /// </summary>
  public class Style : DispatcherObject, ISealable {

    private Type _targetType;
    private Style _basedOn;
    private SetterBaseCollection _setters = new SetterBaseCollection ();
    private TriggerCollection _triggers = new TriggerCollection ();
    /// <summary>
    /// Set true by Seal. It is protected, so derived styles can read it, and no member of this
    /// class resets it.
    /// </summary>
    protected bool _sealed = false;

    public Style ()
    {
      // The target type stays null here; it can be set later through TargetType while the style is
      // unsealed.
      _basedOn = null;
    }

    public Style (Type targetType)
    {
      _basedOn = null;
      _targetType = targetType;
    }

    /// <summary>
    /// basedOn is stored as given, with no check here for cycles or for a matching target type.
    /// </summary>
    public Style (Type targetType, Style basedOn)
    {
      _basedOn = basedOn;
      _targetType = targetType;
    }

    /// <summary>
    /// A null setter sequence leaves the collection empty instead of failing.
    /// </summary>
    public Style (Type targetType, Style basedOn, IEnumerable<Setter> setter)
    {
      _basedOn = basedOn;
      _targetType = targetType;
      if (setter != null) {
        _setters.AddRange (setter);
      }
    }

    /// <summary>
    /// Same as the three-argument form with triggers added; either sequence may be null.
    /// </summary>
    public Style (Type targetType, Style basedOn, IEnumerable<Setter> setter, IEnumerable<TriggerBase> trigger)
    {
      _basedOn = basedOn;
      _targetType = targetType;
      if (setter != null) {
        _setters.AddRange (setter);
      }
      if (trigger != null) {
        _triggers.AddRange (trigger);
      }
    }

    /// <summary>
    /// Shared static instances that are not sealed here, so a change to their setters reaches every
    /// user. The two differ only in the brush colour value.
    /// </summary>
    public static Style ErrorBorderStyle =
      new Style (
        typeof (FrameworkElement),
        null,
        new Setter [] {
          new Setter (System.Windows.Controls.Control.BorderThicknessProperty, new Thickness (1)),
          new Setter (System.Windows.Controls.Control.BorderBrushProperty, new System.Windows.Media.SolidColorBrush (
            System.Windows.Media.Color.FromScUInt32 (0xffff8888)))
        }
        );

    public static Style DefaultBorderStyle =
      new Style (
        typeof (FrameworkElement),
        null,
        new Setter [] {
          new Setter (System.Windows.Controls.Control.BorderThicknessProperty, new Thickness (1)),
          new Setter (System.Windows.Controls.Control.BorderBrushProperty, new System.Windows.Media.SolidColorBrush (
            System.Windows.Media.Color.FromScUInt32 (0xffcccccc)))
        }
        );

    /// <summary>
    /// Always true, so callers may seal any style at any time, including one already sealed.
    /// </summary>
    public bool CanSeal {
      get { return true; }
    }
    public bool IsSealed {
      get { return _sealed; }
    }

    public Style BasedOn {
      get { return _basedOn; }
      set {
        // The access check comes before the sealed check, so it applies whether or not the style
        // is sealed.
        base.VerifyAccess ();
        if (_sealed)
          throw new InvalidOperationException ("Cannot change instance values after instance '" + base.GetType ().Name + "' has been sealed.");
        // Assigning null is allowed and removes the parent style.
        _basedOn = value;
      }
    }

    public Type TargetType {
      get { return _targetType; }
      set {
        base.VerifyAccess ();
        if (_sealed)
          throw new InvalidOperationException ("Cannot change instance values after instance '" + base.GetType ().Name + "' has been sealed.");
        _targetType = value;
      }
    }

    public SetterBaseCollection Setters {
      get { return _setters; }
    }

    public TriggerCollection Triggers {
      get { return _triggers; }
    }

    /// <summary>
    /// Same test and message as the inline checks in the property setters and Add methods, offered
    /// to derived classes.
    /// </summary>
    protected void CheckSealed ()
    {
      if (_sealed)
        throw new InvalidOperationException ("Cannot change instance values after instance '" + base.GetType ().Name + "' has been sealed.");
    }

    /// <summary>
    /// Seals each setter and then each trigger, and sets the flag last. Calling it again seals the
    /// children once more and leaves the flag true. An override should call this base method so the
    /// flag still gets set.
    /// </summary>
    public virtual void Seal ()
    {
      foreach (Setter setter in _setters) {
        setter.Seal ();
      }
      foreach (TriggerBase trigger in _triggers) {
        trigger.Seal ();
      }
      _sealed = true;
    }

    public void AddSetter (Setter setter)
    {
      VerifyAccess ();
      if (_sealed)
        throw new InvalidOperationException ("Cannot change instance values after instance '" + base.GetType ().Name + "' has been sealed.");
      // A null setter is ignored silently, so this method never adds a null entry to the
      // collection.
      if (null != setter) {
        _setters.Add (setter);
      }
    }

    public void AddTrigger (TriggerBase trigger)
    {
      VerifyAccess ();
      if (_sealed)
        throw new InvalidOperationException ("Cannot change instance values after instance '" + base.GetType ().Name + "' has been sealed.");
      // Null triggers are dropped in the same way.
      if (null != trigger) {
        _triggers.Add (trigger);
      }
    }
  }

} // Namespace: System.Windows

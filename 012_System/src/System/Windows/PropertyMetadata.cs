using System.Runtime.CompilerServices;

namespace System.Windows
{
    /// <summary>
    /// Supplies the current value of a read-only property for d.
    /// </summary>
    public delegate object GetReadOnlyValueCallback(DependencyObject d);
    /// <summary>
    /// Receives the object whose property value changed together with the change details.
    /// </summary>
    public delegate void NotifyDependencyPropertyValueChanged(DependencyObject source, DependencyPropertyChangedEventArgs args);
    /// <summary>
    /// This delegate is used to notify when a property changes. As a result of the change, other processing may
    /// be performed including validation, coercion, and other actions.
    /// </summary>
    public delegate void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e);
}

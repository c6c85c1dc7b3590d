namespace System.Windows
{
    /// <summary>
    /// Handler for the change of a dependency property value.
    /// </summary>
    public delegate void DependencyPropertyChangedEventHandler(object sender, DependencyPropertyChangedEventArgs e);

    /// <summary>
    /// Handler for the change of an element's size.
    /// </summary>
    public delegate void SizeChangedEventHandler(object sender, SizeChangedEventArgs e);

    /// <summary>
    /// Validates a value for a dependency property.
    /// </summary>
    public delegate bool ValidateValueCallback(object value);

    /// <summary>
    /// Gets a value from a dependency object instance.
    /// </summary>
    public delegate object XrwObjectGetValueCallback(DependencyObject instance);

    /// <summary>
    /// Sets a value on a dependency object instance.
    /// </summary>
    public delegate void XrwObjectSetValueCallback(DependencyObject instance, object value);
}

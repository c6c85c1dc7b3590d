namespace System.Windows.Input
{
    /// <summary>
    /// A source of click events.
    /// </summary>
    public interface IClickSource
    {
        /// <summary>
        /// Gets the click handler.
        /// </summary>
        System.Windows.RoutedEventHandler GetClick { get; }

        /// <summary>
        /// Gets the mouse click handler.
        /// </summary>
        System.Windows.RoutedEventHandler GetMouseClick { get; }
    }

    /// <summary>
    /// Handler for keyboard events.
    /// </summary>
    public delegate void KeyEventHandler(object sender, KeyEventArgs e);

    /// <summary>
    /// Handler for mouse button events.
    /// </summary>
    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);

    /// <summary>
    /// The state of a mouse button.
    /// </summary>
    public enum MouseButtonState
    {
        /// <summary>
        /// The button is released.
        /// </summary>
        Released = 0,

        /// <summary>
        /// The button is pressed.
        /// </summary>
        Pressed = 1,
    }

    /// <summary>
    /// Handler for mouse events.
    /// </summary>
    public delegate void MouseEventHandler(object sender, MouseEventArgs e);

    /// <summary>
    /// Handler for mouse wheel events.
    /// </summary>
    public delegate void MouseWheelEventHandler(object sender, MouseWheelEventArgs e);
}

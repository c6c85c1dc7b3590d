using System.Windows;


namespace System.Windows.Controls
{
    /// <summary>
    /// Signature for an event indicating add or remove in a UIElementCollection.
    /// </summary>
    public delegate void NotifyAddRemoveElementEventHandler(UIElementCollection collection, UIElement element);
}

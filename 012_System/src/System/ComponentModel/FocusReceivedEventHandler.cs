namespace System.ComponentModel
{
    /// <summary>
    /// Notify that a widget has received the focus
    /// </summary>
    /// <param name="sender"></param>
    public delegate void FocusReceivedEventHandler(object sender);
}

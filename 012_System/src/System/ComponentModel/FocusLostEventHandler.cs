namespace System.ComponentModel
{
    /// <summary>
    /// Notify that the widget has lost the focus
    /// </summary>
    /// <param name="sender"></param>
    public delegate void FocusLostEventHandler(object sender);
}

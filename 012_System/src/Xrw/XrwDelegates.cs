/*
 * Declares the event handler signatures used by Xrw widgets, one delegate per kind of
 * notification. Most handlers receive the XrwRectObj that raised the event, often followed by an
 * event record; the child added and removed, range change and switch handlers receive an XrwCore
 * instead.
 */
namespace Xrw
{
    public delegate void ButtonPressDelegate(XrwRectObj source, XrwButtonEvent e);

    public delegate void ButtonReleaseDelegate(XrwRectObj source, XrwButtonEvent e);

    public delegate void ChildAddedDelegate(XrwCore source, XrwICompositeChildWrapper added);

    public delegate void ChildRemovedDelegate(XrwCore source, XrwICompositeChildWrapper removed);

    public delegate void ClickedDelegate(XrwRectObj source);

    public delegate void ClientMessageDelegate(XrwRectObj source, XrwClientMessageEvent e);

    /// <summary>
    /// The selected color is passed twice, once as an int value and once in a string form.
    /// </summary>
    public delegate void ColorSelectedDelegate(XrwRectObj source, int newValue, string newValueHtml);

    /// <summary>
    /// The shell's end data is an untyped object, so handlers must cast it themselves.
    /// </summary>
    public delegate void DialogShellEndDelegate(XrwRectObj source, object data);

    public delegate void EnterDelegate(XrwRectObj source, XrwCrossingEvent e);

    /// <summary>
    /// Handlers get the previously selected entries as a list but the newly selected entry as a
    /// single element.
    /// </summary>
    public delegate void EntrySelectionChangedDelegate(XrwRectObj source, System.Collections.Generic.List<XrwIGridViewElement> oldEntries, XrwIGridViewElement newEntry);

    public delegate void ExposeDelegate(XrwRectObj source, XrwExposeEvent e);

    public delegate void FocusInForShellDelegate(XrwRectObj source);

    public delegate void FocusInForX11ShellDelegate(XrwRectObj source, XrwFocusChangeEvent e);

    public delegate void FocusOutForShellDelegate(XrwRectObj source);

    public delegate void FocusOutForX11UnreliableDelegate(XrwRectObj source, XrwFocusChangeEvent e);

    public delegate void KeyPressCharDelegate(XrwRectObj source, XrwKeyCharEvent e);

    /// <summary>
    /// Key press and release handlers also get a native input context pointer along with the key
    /// event.
    /// </summary>
    public delegate void KeyPressDelegate(XrwRectObj source, XrwKeyEvent e, System.IntPtr inputContext);

    public delegate void KeyReleaseDelegate(XrwRectObj source, XrwKeyEvent e, System.IntPtr inputContext);

    public delegate void LeaveDelegate(XrwRectObj source, XrwCrossingEvent e);

    public delegate void MotionDelegate(XrwRectObj source, XrwMotionEvent e);

    /// <summary>
    /// Handlers receive both the old and the new float value of the range.
    /// </summary>
    public delegate void RangeValueChangedDelegate(XrwCore source, float oldValue, float newValue);

    public delegate void SizeChangedDelegate(XrwRectObj source, XrwSizeChangedEvent e);

    public delegate void SizePreferenceChangedDelegate(XrwRectObj source);

    public delegate void SwitchedOffDelegate(XrwCore source);

    public delegate void SwitchedOnDelegate(XrwCore source);
}

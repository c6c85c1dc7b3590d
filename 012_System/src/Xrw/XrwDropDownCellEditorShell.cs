/*
 * The enum-choice popup menu that XrwBaseCellEditorShell.FindCellEditor builds, with one entry per
 * enum value. Releasing an entry maps its child index back to the enum value and stores it in a
 * property-grid node, through the binding, or in Data, then redraws the data parent. When focus is
 * lost the handler writes back only for string data and logs an error otherwise; in every case it
 * then unrealizes the shell.
 */
using System;
using System.Diagnostics;
using X11;

namespace Xrw {
  public partial class XrwDropDownCellEditorShell : XrwSimpleMenu, XrwICellEditorShell {
    public static XrwDropDownCellEditorShell NewDropDownCellEditorShell(XrwApplicationShell parentShell, System.Drawing.Point assignedPosition, System.Drawing.Size assignedSize) {
      XrwDropDownCellEditorShell result = new XrwDropDownCellEditorShell(parentShell, assignedPosition, assignedSize);
      RegisterDefaultEvents(result);
      return result;
    }
    /// <summary>
    /// Reads s.Parent, so the shell must already have its parent when this runs; the factory calls
    /// it right after construction.
    /// </summary>
    protected static void RegisterDefaultEvents(XrwDropDownCellEditorShell s) {
      s.FocusInForX11Shell += s.HandleFocusInForX11ShellDefault;
      s.FocusOutForX11Unreliable += s.HandleFocusOutForX11UnreliableDefault;

      s.Motion += s.HandleMotionDefault;
      s.ButtonPress += s.HandleButtonPressDefault;
      s.ButtonRelease += s.HandleButtonReleaseDefault;
      s.Parent.ClientMessage += s.HandleParentRoutedClientMessage;
    }
    #region implements XrwICellEditorShell
    public object Data {
      get { return _data; }
      set { _data = value; }
    }
    public XrwCore DataParent {
      get { return _dataParent; }
      internal set { _dataParent = value; }
    }
    public XrwBinding DataBinding {
      get { return _dataBinding; }
      internal set { _dataBinding = value; }
    }
    /// <summary>
    /// Must be an enum type before a menu entry is released, because Enum.GetValues throws for any
    /// other type.
    /// </summary>
    public Type DataType {
      get { return _dataType; }
      internal set { _dataType = value; }
    }
    public Object InitialDataValue {
      get { return _initialDataValue; }
      internal set { _initialDataValue = value; }
    }
    #endregion

    #region handler

    /// <summary>
    /// The source's position among the children selects the value: for an enum { A, B, C },
    /// releasing the second entry gives index 1 and stores B. A source that is not a child gives -1
    /// and nothing is stored. A property-grid node takes priority over the binding, and the binding
    /// takes priority over replacing Data.
    /// </summary>
    public void HandleMenuEntryButtonReleaseDefault(XrwRectObj source, XrwButtonEvent e) {
      Array values = Enum.GetValues(_dataType);
      int index = _children.IndexOf(source as XrwCore);
      if (index >= 0 && index < values.Length) {
        if (Data is XrwPropertyGrid.PropertyNode) (Data as XrwPropertyGrid.PropertyNode).Value.WrapedValue = values.GetValue(index);
        else if (_dataBinding != null) _dataBinding.TrySetDataValue(_data, values.GetValue(index));
        else Data = values.GetValue(index);
      }
      // The data parent is redrawn even when nothing was stored, so _dataParent must be set.
      e.Result = 1;
      this._dataParent.InvokeRedraw();
    }
    protected void HandleFocusOutForX11UnreliableDefault(XrwRectObj source, XrwFocusChangeEvent e) {
      // Now set the new value.
      if (_dataType == typeof(string)) {
        XrwText keyboardRequestor = Children.Count > 0 ? Children[0] as XrwText : null;
        if (keyboardRequestor != null) {
          string newValue = keyboardRequestor.Text;
          if (_initialDataValue.ToString() != newValue && _dataBinding != null) {
            if (_dataBinding.TrySetDataValue(_data, newValue) == false)
              X11.SimpleLog.LogLine(TraceEventType.Error, "XrwDropDownCellEditor::HandleFocusOutDefault () Unable to set new value for data type " + this._dataType.ToString() + "!");
          }
        } else X11.SimpleLog.LogLine(TraceEventType.Error, "XrwDropDownCellEditor::HandleFocusOutDefault () Unable to access the editor for data type " + this._dataType.ToString() + "!");
      } else X11.SimpleLog.LogLine(TraceEventType.Error, "XrwDropDownCellEditor::HandleFocusOutDefault () Unable to determine the editor for data type " + this._dataType.ToString() + "!");
      // Runs on every branch, so the menu closes even when the value could not be written.
      Unrealize();
      e.Result = 1;
    }
    #endregion
  }
}

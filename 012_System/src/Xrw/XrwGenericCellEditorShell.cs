/*
 * The text popup editor that FindCellEditor creates for string values, holding one XrwText child.
 * Layout starts every realizable child at the border width; Realize records the first child as the
 * keyboard requestor. Write-back happens in Unrealize: when the text differs from the initial
 * value it is set through the binding before the base unrealize runs. The focus-out handler only
 * marks the event and does not close the editor.
 */
using System.Drawing;
using System.Diagnostics;
using System.Windows;
using X11;

namespace Xrw {
  public partial class XrwGenericCellEditorShell : XrwBaseCellEditorShell, XrwIOverrideShellWithKeyboardRequest {
    /// <summary>
    /// Unlike the drop-down factory, this one registers no event handlers.
    /// </summary>
    public static XrwGenericCellEditorShell NewGenericCellEditorShell(XrwApplicationShell parentShell, System.Drawing.Point assignedPosition, System.Drawing.Size assignedSize) {
      return new XrwGenericCellEditorShell(parentShell, assignedPosition, assignedSize);
    }
    public XrwCore KeyboardRequestor {
      get { return _keyboardRequestor; }
    }

    /// <summary>
    /// Every realizable child starts at (border width, border width), so with border 1 all of them
    /// overlap from (1,1); assignedPosition is not used.
    /// </summary>
    public override void CalculateChildLayout(System.Drawing.Point assignedPosition, System.Drawing.Size availableSize) {
      System.Drawing.Point actualPosition = new System.Drawing.Point(_borderStyle.Width, _borderStyle.Width);
      availableSize.Add(ref availableSize, -2 * _borderStyle.Width, -2 * _borderStyle.Width);
      for (int i = 0; i < _children.Count; i++) {
        if (_children[i].Unwrap().IsRealizable) {
          XrwCore child = _children[i].Unwrap().AsRealizable;
          GeometryManagerAccess.SetAssignedGeometry(child, actualPosition, availableSize);
        }
      }
    }
    /// <summary>
    /// Expects a first child to exist; FindCellEditor adds the XrwText before calling Realize. A
    /// missing application shell is only logged.
    /// </summary>
    public override void Realize() {
      if (_realized) return;
      base.Realize();
      XrwApplicationShell appshell = ApplicationShell;
      if (appshell == null) X11.SimpleLog.LogLine(TraceEventType.Error, "XrwCellEditorShell::Realize () Can not investigate application shell to unregister from.");
      // Now get the keyboard requestor.
      _keyboardRequestor = (XrwCore)Children[0];
    }
    /// <summary>
    /// The _realized guard makes a second call a no-op, so the value is written at most once per
    /// realization.
    /// </summary>
    public override void Unrealize() {
      if (!_realized) return;
      // Now set the new value.
      if (_dataType == typeof(string)) {
        XrwText keyboardRequestor = Children.Count > 0 ? Children[0] as XrwText : null;
        if (keyboardRequestor != null) {
          string newValue = keyboardRequestor.Text;
          // A null initial value compares as "", so opening a null value and leaving the text
          // empty writes nothing, while typing "a" writes "a".
          if ((_initialDataValue == null ? "" : _initialDataValue.ToString()) != newValue && _dataBinding != null) {
            if (_dataBinding.TrySetDataValue(_data, newValue) == false)
              X11.SimpleLog.LogLine(TraceEventType.Error, "XrwCellEditorShell::HandleFocusOutDefault () Unable to set new value for data type " + this._dataType.ToString() + "!");
          }
        } else X11.SimpleLog.LogLine(TraceEventType.Error, "XrwCellEditorShell::HandleFocusOutDefault () Unable to access the editor for data type " + this._dataType.ToString() + "!");
      } else X11.SimpleLog.LogLine(TraceEventType.Error, "XrwCellEditorShell::HandleFocusOutDefault () Unable to determine the editor for data type " + this._dataType.ToString() + "!");
      // Runs on every branch, after any write-back, so the shell closes even when the write fails.
      base.Unrealize();
    }
    protected void HandleFocusOutForX11UnreliableDefault(XrwRectObj source, XrwFocusChangeEvent e) {
      e.Result = 1;
    }
  }
}

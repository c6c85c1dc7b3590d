/*
 * Picks and builds the popup editor for one bound value of a data object. FindCellEditor reads the
 * value and its type through the binding, then builds a text editor shell for strings or a
 * drop-down menu shell for enum types. It copies the data, parent, binding, type and initial value
 * into that shell, lays it out and realizes it. Any other type is logged and yields null, as do
 * missing inputs. The properties below keep what an editor needs later to write a changed value
 * back.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using X11;

namespace Xrw {
  public abstract partial class XrwBaseCellEditorShell : XrwOverrideShell, XrwICellEditorShell {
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
    public Type DataType {
      get { return _dataType; }
      internal set { _dataType = value; }
    }
    /// <summary>
    /// The value read when the editor was opened; the generic shell compares the edited text with
    /// it on Unrealize to decide whether to write back.
    /// </summary>
    public Object InitialDataValue {
      get { return _initialDataValue; }
      internal set { _initialDataValue = value; }
    }

    /// <summary>
    /// Returns null, without building anything, when data is null, when the binding or its Path is
    /// null, when the binding cannot read the value, or when no editor exists for the type; area
    /// supplies the editor's position and, for text, its size.
    /// </summary>
    public static XrwICellEditorShell FindCellEditor(Object data, XrwBinding dataBinding, XrwCore dataParent, System.Drawing.Rectangle area) {
      if (data == null) {
        X11.SimpleLog.LogLine(TraceEventType.Error, "XrwBaseCellEditorShell::ctr () A valid 'data' object is required!");
        return null;
      } else if (dataBinding == null || dataBinding.Path == null) {
        X11.SimpleLog.LogLine(TraceEventType.Error, "XrwBaseCellEditorShell::ctr () A valid 'binding' object is required!");
        return null;
      }
      Type dataType = null;
      Object dataValue = null;
      // A failed read returns null without logging here.
      if (dataBinding.TryGetDataValueAndType(data, false, out dataValue, out dataType) == false) return null;
      else if (dataType == typeof(string)) {
        System.Drawing.Point position = area.Location;
        System.Drawing.Size size = area.Size;
        XrwGenericCellEditorShell textEditor = XrwGenericCellEditorShell.NewGenericCellEditorShell(dataParent.ApplicationShell, position, size);
        textEditor.Data = data;
        textEditor.DataParent = dataParent;
        textEditor.DataBinding = dataBinding;
        textEditor.DataType = dataType;
        textEditor.InitialDataValue = dataValue;
        // Construct a default text editor.
        XrwText defaultTextEditor = XrwText.NewTextWidget(textEditor);
        defaultTextEditor.TopMargin = 0;
        defaultTextEditor.BottomMargin = 0;
        defaultTextEditor.ExpandToAvailableWidth = true;
        defaultTextEditor.ExpandToAvailableHeight = true;
        // A null value is shown as empty text, since calling ToString on null would throw.
        defaultTextEditor.Text = dataValue == null ? "" : dataValue.ToString();
        textEditor.AddChild(defaultTextEditor);
        // Use the given size without investigation, for now!
        textEditor.CalculateChildLayout(position, size);
        // Present it to the screen.
        textEditor.Realize();
        return textEditor;
      } else if (dataType.BaseType == typeof(Enum)) {
        System.Drawing.Point position = area.Location;
        System.Drawing.Size inAreaSize = area.Size;
        XrwDropDownCellEditorShell menuEditor = XrwDropDownCellEditorShell.NewDropDownCellEditorShell(dataParent.ApplicationShell, position, inAreaSize);
        menuEditor.Data = data;
        menuEditor.DataParent = dataParent;
        menuEditor.DataBinding = dataBinding;
        menuEditor.DataType = dataType;
        menuEditor.InitialDataValue = dataValue;
        // Construct a default menu editor.
        Array values = Enum.GetValues(dataType);
        // Entries are added in the order Enum.GetValues returns them, so child index i matches
        // value i; HandleMenuEntryButtonReleaseDefault depends on this to map a clicked entry back
        // to its value.
        for (int i = 0; i < values.Length; i++) {
          XrwSme enumEntry = XrwSme.NewSmeGadget(menuEditor, values.GetValue(i).ToString(), null, false, null, false);
          menuEditor.AddChild(enumEntry);
          enumEntry.ButtonRelease += menuEditor.HandleMenuEntryButtonReleaseDefault;
        }
        // Unlike the text editor, the menu takes its own preferred size and uses area only for its
        // position; children are laid out from (0,0) because they are placed relative to the
        // shell, which is then moved.
        System.Drawing.Size bestSize = menuEditor.PreferredSize();
        menuEditor.CalculateChildLayout(new System.Drawing.Point(0, 0), bestSize);
        menuEditor.MoveResize(position, bestSize);
        // Present it to the screen.
        menuEditor.Realize();
        return menuEditor;
      } else {
        X11.SimpleLog.LogLine(TraceEventType.Error, "XrwBaseCellEditorShell::FindCellEditor () Unable to determine the editor for data type " + dataType.ToString() + "!");
        return null;
      }
    }
  }
}

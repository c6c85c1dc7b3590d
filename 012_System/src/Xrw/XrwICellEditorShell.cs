using System;

namespace Xrw {
  /// <summary>
  /// A popup shell that edits one value of a data object in place (a cell of a list or a property
  /// grid).
  /// </summary>
  public interface XrwICellEditorShell {
    /// <summary>The data object whose value is edited.</summary>
    object Data { get; set; }
    /// <summary>The widget that shows the data.</summary>
    XrwCore DataParent { get; }
    /// <summary>The binding that reads and writes the edited value of the data object.</summary>
    XrwBinding DataBinding { get; }
    /// <summary>The type of the edited value.</summary>
    Type DataType { get; }
    /// <summary>The value when editing has started.</summary>
    Object InitialDataValue { get; }
  }
}

using System;
using X11;

namespace Xrw {
  /// <summary>
  /// The fields and the constructor of <see cref="XrwDropDownCellEditorShell"/>: the data the
  /// editor edits and where it comes from.
  /// </summary>
  public partial class XrwDropDownCellEditorShell {
    /// <summary>The data object whose value is edited.</summary>
    protected object _data = null;
    /// <summary>The widget that shows the data (redrawn after an edit).</summary>
    protected XrwCore _dataParent = null;
    /// <summary>The binding that reads and writes the edited value of the data object.</summary>
    protected XrwBinding _dataBinding = null;
    /// <summary>The type of the edited value (an enum).</summary>
    protected Type _dataType = null;
    /// <summary>The value when editing has started.</summary>
    protected Object _initialDataValue = null;

    /// <summary>
    /// Create a drop-down cell editor (a menu of the enum values, added by the caller).
    /// </summary>
    /// <param name="parentShell">The application shell.</param>
    /// <param name="assignedPosition">The position on the screen.</param>
    /// <param name="assignedSize">The size.</param>
    protected XrwDropDownCellEditorShell(XrwApplicationShell parentShell, System.Drawing.Point assignedPosition, System.Drawing.Size assignedSize)
      : base(parentShell, ref assignedPosition, ref assignedSize) {
    }
  }
}

using X11;

namespace Xrw {
  /// <summary>
  /// The field and the constructor of <see cref="XrwGenericCellEditorShell"/>.
  /// </summary>
  public partial class XrwGenericCellEditorShell {
    /// <summary>The widget that takes the key events while the editor is shown (its first child).</summary>
    private XrwCore _keyboardRequestor = null;

    /// <summary>
    /// Create a cell editor for a value edited as text (the text widget is added by the caller).
    /// </summary>
    /// <param name="parentShell">The application shell.</param>
    /// <param name="assignedPosition">The position on the screen.</param>
    /// <param name="assignedSize">The size.</param>
    protected XrwGenericCellEditorShell(XrwApplicationShell parentShell, System.Drawing.Point assignedPosition, System.Drawing.Size assignedSize)
      : base(parentShell, ref assignedPosition, ref assignedSize) {
      FocusOutForX11Unreliable += HandleFocusOutForX11UnreliableDefault;
    }
  }
}

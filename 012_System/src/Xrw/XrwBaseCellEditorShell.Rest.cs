using System;
using X11;

namespace Xrw {
  /// <summary>
  /// The fields and the constructor of <see cref="XrwBaseCellEditorShell"/>: the data the editor
  /// edits and where it comes from. While shown, the editor takes the pointer: a press outside
  /// it ends editing.
  /// </summary>
  public abstract partial class XrwBaseCellEditorShell {
    /// <summary>The data object whose value is edited.</summary>
    protected object _data = null;
    /// <summary>The widget that shows the data (redrawn when editing ends).</summary>
    protected XrwCore _dataParent = null;
    /// <summary>The binding that reads and writes the edited value of the data object.</summary>
    protected XrwBinding _dataBinding = null;
    /// <summary>The type of the edited value.</summary>
    protected Type _dataType = null;
    /// <summary>The value when editing has started.</summary>
    protected Object _initialDataValue = null;

    /// <summary>
    /// Create a cell editor: a popup shell of the application at a position on the screen.
    /// </summary>
    /// <param name="parentShell">The application shell.</param>
    /// <param name="assignedPosition">The position on the screen.</param>
    /// <param name="assignedSize">The size.</param>
    protected XrwBaseCellEditorShell(XrwApplicationShell parentShell, ref System.Drawing.Point assignedPosition, ref System.Drawing.Size assignedSize)
      : base(parentShell, ref assignedPosition, ref assignedSize) {
      ButtonPress += HandleButtonPressOutside;
    }

    /// <summary>
    /// Show the editor and take the pointer: every pointer event goes to the editor until editing
    /// ends.
    /// </summary>
    public override void Realize() {
      if (_realized) return;
      base.Realize();
      X11lib.XGrabPointer(_display, _window, TBoolean.False,
        XEventMask.ButtonPressMask | XEventMask.ButtonReleaseMask | XEventMask.PointerMotionMask,
        X11lib.XGrabMode.GrabModeAsync, X11lib.XGrabMode.GrabModeAsync, IntPtr.Zero, IntPtr.Zero, (TUlong)0);
      X11lib.XFlush(_display);
    }

    /// <summary>
    /// End editing: give the pointer back, hide the editor and redraw the widget that shows the
    /// data.
    /// </summary>
    public override void Unrealize() {
      if (!_realized) return;
      X11lib.XUngrabPointer(_display, (TUlong)0);
      base.Unrealize();
      if (_dataParent != null) _dataParent.InvokeRedraw();
    }

    /// <summary>A mouse button has been pressed outside the editor: editing ends.</summary>
    private void HandleButtonPressOutside(XrwRectObj source, XrwButtonEvent e) {
      if (e.Event.x < 0 || e.Event.y < 0 || e.Event.x >= _assignedSize.Width || e.Event.y >= _assignedSize.Height) Unrealize();
      e.Result = 1;
    }
  }
}

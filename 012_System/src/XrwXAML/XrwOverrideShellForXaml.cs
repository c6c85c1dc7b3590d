/*
 * Wraps an Xrw override shell as a XAML window object whose size, visibility and X11 events are
 * driven from the XAML side. Show and Close realize and unrealize the shell. SetAssignedSize
 * records the size and resizes the X window. Each Process* method hands its X event on to the
 * wrapper when that wrapper is a PopupWindow. The public constructor takes the Xrw parent from the
 * XAML window's window-manager shell and keeps the window as XamlParent.
 */
using System.Diagnostics;      
using System.Windows;

using X11;

using Xrw;

namespace XrwXAML {
  internal partial class XrwOverrideShellForXaml : XrwOverrideShell, XrwIWindowForXaml {
    #region includes of XrwIObjectForXaml
    #region accessors
    public AttributeStoreForCore UnderlayingAttributeStore {
      get { return __attributeStore as AttributeStoreForCore; }
      set { __attributeStore = value; }
    }

    public FrameworkElement XamlParent {
      get { return _xamlParent; }
    }

    public FrameworkElement XamlWrapper {
      get { return _xamlWrapper; }
    }
    #endregion // accessors
    #endregion // includes of XrwIObjectForXaml

    #region includes of XrwIWindowForHybrid
    #region accessors
    public string Title {
      get {
	return ("");
      }
      set {}
    }
    #endregion // accessors

    public void SetMinimumSize(System.Drawing.Size minimumSize) {
      // this method is intentionally no code as PopupWindow has no application shell or window manager to respect minimum sizes
    }

    public void SetAssignedSize(System.Drawing.Size assignedSize) {
      // Example: a size of (300, 0) returns here, leaving both _assignedSize and the X window
      // untouched.
      if (assignedSize.Width <= 0.0 || assignedSize.Height <= 0.0) {
	return; // XLib.XResizeWindow requires > 0 sizes
      }
      _assignedSize.Set(assignedSize); // _assignedSize would normally reflect the _preferredSize as used by the parent, but a shell layout will conventionally not adapt to the size of the previously measured child, so we keep _preferredSize and _assignedSize independent of each other
      // Width and height are positive at this point, so the casts to unsigned keep their values.
      X11lib.XResizeWindow(Surface.Display, Surface.Drawable, (TUint)(uint)assignedSize.Width, (TUint)(uint)assignedSize.Height);
    }

    public void Show() {
      // A missing application shell is only logged; Realize runs regardless.
      if (ApplicationShell == null) {
	SimpleLog.LogLine(TraceEventType.Error, GetType().Name + "::Show () Failed to determinre application shell!");
      }
      Realize();
    }

    public void Close() {
      // As in Show, the log entry does not stop Unrealize.
      if (ApplicationShell == null) {
	SimpleLog.LogLine(TraceEventType.Error, GetType().Name + "::Close () Failed to determinre application shell!");
      }
      Unrealize();
    }
    #endregion // includes of XrwIWindowForHybrid

    #region events
    public void ProcessConfigure(ref XConfigureEvent x11ConfigureEvent) {
      // The event is dropped when the wrapper is not a PopupWindow; the other Process* methods
      // below follow the same pattern.
      PopupWindow popupWindow = _xamlWrapper as PopupWindow;
      if (popupWindow != null) {
	popupWindow.ProcessConfigure(ref x11ConfigureEvent);
      }
    }

    public void ProcessExpose(ref XExposeEvent x11ExposeEvent) {
      PopupWindow popupWindow = _xamlWrapper as PopupWindow;
      if (popupWindow != null) {
	popupWindow.ProcessExpose(ref x11ExposeEvent);
      }
    }

    public void ProcessFocusChange(ref XFocusChangeEvent x11FocusChangeEvent) {
      PopupWindow popupWindow = _xamlWrapper as PopupWindow;
      if (popupWindow != null) {
	popupWindow.ProcessFocusChange(ref x11FocusChangeEvent);
      }
    }

    public void ProcessCrossing(ref XCrossingEvent x11CrossingEvent) {
      PopupWindow popupWindow = _xamlWrapper as PopupWindow;
      if (popupWindow != null) {
	popupWindow.ProcessCrossing(ref x11CrossingEvent);
      }
    }

    public void ProcessMotionNotify(ref XMotionEvent x11MotionEvent) {
      PopupWindow popupWindow = _xamlWrapper as PopupWindow;
      if (popupWindow != null) {
	popupWindow.ProcessMotionNotify(ref x11MotionEvent);
      }
    }

    public void ProcessButtonEvent(ref XButtonEvent x11ButtonEvent) {
      PopupWindow popupWindow = _xamlWrapper as PopupWindow;
      if (popupWindow != null) {
	popupWindow.ProcessButtonEvent(ref x11ButtonEvent);
      }
    }
    #endregion // events

    #region static constructors and operators
    /// <summary>
    /// A null parent, or a window-manager shell that is not an XrwApplicationShell, makes the
    /// chained constructor receive a null shell. _xamlParent is then set to parent as given, null
    /// included.
    /// </summary>
    public XrwOverrideShellForXaml(Window parent,
				   FrameworkElement wrapper,
				   ref Point assignedPosition,
				   ref Size assignedSize) : this((parent == null ? null : parent.UnderlayingWmShell) as XrwApplicationShell, wrapper, ref assignedPosition, ref assignedSize) {
      _xamlParent = parent;
    }
    #endregion // static constructors and operators
  }
}

/*
 * A container that gives its children no geometry: layout only pushes the combined scale of the
 * enclosing XrwFrame ancestors into each child's ChildConstraints. It paints itself with the
 * theme's editable background and interactive frame, then redraws its windowless children and
 * figures in child order. The Enter and Leave handlers toggle the focused flag. Children that have
 * their own window are still added, but a warning is logged.
 */
using System;
using System.Diagnostics;

namespace Xrw {
  /// <summary>The canvas is a special constraint, which contains a population of children without implying a set of constraints.</summary>
  public partial class XrwCanvas : XrwConstraint {
    public partial class ChildConstraints {
      /// <summary>
      /// Keeps the four edge values as given; SetChildConstraints passes 0 for any edge string that
      /// failed to parse.
      /// </summary>
      public ChildConstraints(double left, double right, double top, double bottom) {
        Left = 0;
        Right = 0;
        Top = 0;
        Bottom = 0;
        Left = left; Right = right; Top = top; Bottom = bottom;
      }
    }

    /// <summary>
    /// All six background colours are the one allocated editable colour, so gaining focus does not
    /// change the background shade.
    /// </summary>
    protected XrwCanvas(XrwCore parent, bool hasOwnWindow, ref System.Drawing.Point assignedPosition, ref System.Drawing.Size assignedSize)
        : base(parent, hasOwnWindow, ref assignedPosition, ref assignedSize) {
      _frameWidth = XrwTheme.InteractiveFrameWidth;
      _frameType = XrwTheme.InteractiveFrameType;
      _backgroundColorLight = AllocateClosestColor(XrwTheme.EditableBackgroundColor);
      _backgroundColorMedium = _backgroundColorLight;
      _backgroundColorDark = _backgroundColorLight;
      _focusedBackgroundColorLight = _backgroundColorLight;
      _focusedBackgroundColorMedium = _backgroundColorLight;
      _focusedBackgroundColorDark = _backgroundColorLight;
    }
    /// <summary>
    /// The widget gets its own window (hasOwnWindow true), while the gadget below does not; both
    /// register the same Enter and Leave handlers.
    /// </summary>
    public static XrwCanvas NewCanvasWidget(XrwCore parent) {
      System.Drawing.Point assignedPosition = new System.Drawing.Point(0, 0);
      System.Drawing.Size assignedSize = new System.Drawing.Size(-1, -1);
      XrwCanvas result = new XrwCanvas(parent, true, ref assignedPosition, ref assignedSize);
      RegisterDefaultEvents(result);
      return result;
    }
    public static XrwCanvas NewCanvasGadget(XrwCore parent) {
      System.Drawing.Point assignedPosition = new System.Drawing.Point(0, 0);
      System.Drawing.Size assignedSize = new System.Drawing.Size(-1, -1);
      XrwCanvas result = new XrwCanvas(parent, false, ref assignedPosition, ref assignedSize);
      RegisterDefaultEvents(result);
      return result;
    }
    protected static void RegisterDefaultEvents(XrwCanvas c) {
      c.Enter += c.HandleEnterDefault;
      c.Leave += c.HandleLeaveDefault;
    }

    public override void Dispose() {
      X11.SimpleLog.LogLine(TraceEventType.Verbose, "XrwCanvas::Dispose ()");
      DisposeByParent(true);
      GC.SuppressFinalize(this);
    }
    /// <summary>
    /// The _disposed flag turns repeated calls into no-ops, so the base is released only once.
    /// </summary>
    protected override void DisposeByParent(bool disposing) {
      if (!_disposed) {
        if (disposing) {
          // free managed resources here
        }
        // free unmanaged resources here
        base.DisposeByParent(true);
        _disposed = true;
      }
    }


    /// <summary>
    /// Each edge string is parsed with double.TryParse in the current culture, and a null or
    /// unparsable string leaves 0; for example ("10", "x", null, "2.5") stores 10, 0, 0, 2.5. A
    /// null child is ignored.
    /// </summary>
    public void SetChildConstraints(Xrw.XrwICompositeChild child, string left, string right, string top, string bottom) {
      if (child != null) {
        double valLeft = 0;
        if (double.TryParse(left, out valLeft)) { }
        double valRight = 0;
        if (double.TryParse(right, out valRight)) { }
        double valTop = 0;
        if (double.TryParse(top, out valTop)) { }
        double valBottom = 0;
        if (double.TryParse(bottom, out valBottom)) { }
        child.Constraints = new ChildConstraints(valLeft, valRight, valTop, valBottom);
      }
    }

    /// <summary>
    /// The canvas assigns no geometry to its children; it places them at the scale of the frames
    /// around it that draw their child scaled (a viewbox), see <see cref="ChildConstraints.Scale"/>.
    /// </summary>
    public override void CalculateChildLayout(System.Drawing.Point assignedPosition, System.Drawing.Size availableSize) {
      // Scales multiply up the whole ancestor chain: a frame with ChildScale (2,2) inside one with
      // (1.5,1) gives (3,2). The assignedPosition and availableSize arguments are not used.
      System.Windows.Point scale = new System.Windows.Point(1, 1);
      for (XrwCore ancestor = Parent; ancestor != null; ancestor = ancestor.Parent)
        if (ancestor is XrwFrame) scale = new System.Windows.Point(scale.X * (ancestor as XrwFrame).ChildScale.X, scale.Y * (ancestor as XrwFrame).ChildScale.Y);
      // Children whose constraints are not ChildConstraints, including null, keep whatever scale
      // they had.
      foreach (XrwICompositeChildWrapper childWrapper in _children) {
        ChildConstraints constraints = childWrapper.Unwrap().Constraints as ChildConstraints;
        if (constraints != null) constraints.Scale = scale;
      }
    }

    /// <summary>
    /// A 16x16 content area plus border and frame on each side; a fixed size wins only when it is
    /// at least that large. With border 1 and frame 2 the result is 22x22, a fixed width of 30
    /// gives 30, and a fixed width of 20 is ignored, giving 22.
    /// </summary>
    public override System.Drawing.Size MinimumSize() {
      int borderWidth = _borderStyle.Width + _frameWidth;
      System.Drawing.Size theParameters = new System.Drawing.Size(16, 16);
      if (_fixedSize.Width > 0 && _fixedSize.Width >= theParameters.Width + (borderWidth * 2)) theParameters.Width = _fixedSize.Width; else theParameters.Width += (borderWidth * 2);
      if (_fixedSize.Height > 0 && _fixedSize.Height >= theParameters.Height + (borderWidth * 2)) theParameters.Height = _fixedSize.Height; else theParameters.Height += (borderWidth * 2);
      return theParameters;
    }
    /// <summary>
    /// Computes the same result as MinimumSize, so the canvas prefers its minimum size unless a
    /// fixed size is larger.
    /// </summary>
    public override System.Drawing.Size PreferredSize() {
      int borderWidth = _borderStyle.Width + _frameWidth;
      System.Drawing.Size theParameters = new System.Drawing.Size(16, 16);
      if (_fixedSize.Width > 0 && _fixedSize.Width >= theParameters.Width + (borderWidth * 2)) theParameters.Width = _fixedSize.Width; else theParameters.Width += (borderWidth * 2);
      if (_fixedSize.Height > 0 && _fixedSize.Height >= theParameters.Height + (borderWidth * 2)) theParameters.Height = _fixedSize.Height; else theParameters.Height += (borderWidth * 2);
      return theParameters;
    }

    /// <summary>
    /// A windowed child is only warned about, not refused; InsertChild below applies the same
    /// check.
    /// </summary>
    public override void AddChild(XrwICompositeChild child) {
      if (child.IsRealizable) {
        XrwCore childWidget = child.AsRealizable;
        if (childWidget.HasOwnWindow) X11.SimpleLog.LogLine(TraceEventType.Warning, "XrwCanvas::InsertChild () The child has an own window (and is not a suitable child for XrwCanvas).");
      }
      base.AddChild(child);
    }
    public override void InsertChild(int index, XrwICompositeChild child) {
      if (child.IsRealizable) {
        XrwCore childWidget = child.AsRealizable;
        if (childWidget.HasOwnWindow) X11.SimpleLog.LogLine(TraceEventType.Warning, "XrwCanvas::InsertChild () The child has an own window (and is not a suitable child for XrwCanvas).");
      }
      base.InsertChild(index, child);
    }

    /// <summary>
    /// Nothing is painted before Realize. Children with their own window are skipped here, figures
    /// receive the same paint arguments, and any other non-realizable child is not drawn.
    /// </summary>
    protected override void Redraw(X11.X11PaintEventArgs paintEventArgs) {
      if (_realized == false) return;
      // Gadget redraw
      base.Redraw(paintEventArgs);
      // Redraw all children, too.
      for (int i = 0; i < _children.Count; i++) {
        XrwICompositeChild iChild = _children[i].Unwrap();
        if (iChild.IsRealizable) {
          XrwCore childWidget = iChild.AsRealizable;
          if (childWidget.HasOwnWindow == false) {
            childWidget.InvokeRedraw();
          }
        } else if (iChild is XrwFigure) {
          (iChild as XrwFigure).Redraw(paintEventArgs);
        }
      }
    }
    /// <summary>
    /// Paints only the canvas itself, letting a subclass such as XrwCanvasForXaml draw the children
    /// on its own.
    /// </summary>
    protected void RedrawWithoutChildren(X11.X11PaintEventArgs paintEventArgs) {
      if (_realized == false) return;
      base.Redraw(paintEventArgs);
    }
    protected void HandleEnterDefault(XrwRectObj source, XrwCrossingEvent e) {
      _focused = true;
      e.Result = 1;
    }
    protected void HandleLeaveDefault(XrwRectObj source, XrwCrossingEvent e) {
      _focused = false;
      e.Result = 1;
    }
  }
}

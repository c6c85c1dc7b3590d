/*
 * A canvas tied to the XAML element tree: it stores the XAML parent and wrapper and takes its Xrw
 * parent from the XAML parent's UnderlayingObject. InvokeRedraw paints the canvas without the base
 * child pass and then draws the XAML figures, all inside one blended drawing. Reparent changes the
 * XAML and Xrw parent links together.
 */
using System;
using System.Windows;
using System.Drawing;
using X11;
using Xrw;

namespace XrwXAML {
public partial class XrwCanvasForXaml : Xrw.XrwCanvas, XrwICoreForXaml {
  /// <summary>
  /// The Xrw parent is the XAML parent's UnderlayingObject cast to XrwCore, which becomes null when
  /// that object is not an XrwCore.
  /// </summary>
  protected XrwCanvasForXaml(System.Windows.FrameworkElement parent, System.Windows.FrameworkElement wrapper, bool hasOwnWindow,
      System.Drawing.Point assignedPosition, System.Drawing.Size assignedSize)
      : base((parent.UnderlayingObject as XrwCore), hasOwnWindow, ref assignedPosition, ref assignedSize) {
    if (parent == null) throw new ArgumentNullException(nameof(parent), "The parent must be a 'FrameworkElement'!");
    if (wrapper == null) throw new ArgumentNullException(nameof(wrapper), "The wrapper must be a 'FrameworkElement'!");
    _xamlParent = parent;
    _xamlWrapper = wrapper;
  }
  /// <summary>
  /// Draws the canvas itself first, so figures paint on top of it. All figures share one paint
  /// context, clipped to this canvas. The drawing is blended as the opacities of the canvas and its
  /// parents say.
  /// </summary>
  public override void InvokeRedraw() {
    // All figures share this one graphics on the canvas surface and gc, clipped to ClipArea.
    X11PaintEventArgs paintEventArgs = new X11PaintEventArgs(new X11Graphics(_surface, _gc), this.ClipArea());
    DrawBlended(() => {
      this.RedrawWithoutChildren(paintEventArgs);
      foreach (XrwICompositeChildWrapper childWrapper in _children) {
        // Realizable children are not drawn here; only non-realizable children that implement
        // XrwIFigureForXaml are drawn, in child order.
        XrwICompositeChild child = childWrapper.Unwrap(); if (child != null && child.IsRealizable == false) {
          if (child is XrwIFigureForXaml) (child as XrwIFigureForXaml).Draw(paintEventArgs);
        }
      }
    });
  }

  /// <summary>
  /// Neither factory registers the Enter and Leave focus handlers that XrwCanvas.NewCanvasWidget
  /// and NewCanvasGadget add.
  /// </summary>
  public static XrwCanvasForXaml NewCanvasGadgetForXaml(System.Windows.FrameworkElement parent, System.Windows.FrameworkElement wrapper) {
    System.Drawing.Point assignedPosition = new System.Drawing.Point(0, 0);
    System.Drawing.Size assignedSize = new System.Drawing.Size(-1, -1);
    return new XrwCanvasForXaml(parent, wrapper, false, assignedPosition, assignedSize);
  }
  public static XrwCanvasForXaml NewCanvasWidgetForXaml(System.Windows.FrameworkElement parent, System.Windows.FrameworkElement wrapper) {
    System.Drawing.Point assignedPosition = new System.Drawing.Point(0, 0);
    System.Drawing.Size assignedSize = new System.Drawing.Size(-1, -1);
    return new XrwCanvasForXaml(parent, wrapper, true, assignedPosition, assignedSize);
  }

  public System.Windows.FrameworkElement XamlParent {
    get { return _xamlParent; }
  }
  public System.Windows.FrameworkElement XamlWrapper {
    get { return _xamlWrapper; }
  }
  /// <summary>
  /// If the new parent's UnderlayingObject is not an XrwCore, Parent becomes null while XamlParent
  /// still holds the new element.
  /// </summary>
  public void Reparent(System.Windows.FrameworkElement parent) {
    if (parent == null) throw new ArgumentNullException(nameof(parent), "The parent must be a 'FrameworkElement'!");
    _xamlParent = parent;
    this.Parent = (parent.UnderlayingObject as XrwCore);
  }
}
}

/*
 * Wraps XrwRibbonPanel for the XAML layer, keeping the XAML parent and wrapper elements, passing
 * the label to the base, and using the XAML parent's UnderlayingObject as the Xrw parent.
 */
using System;
using System.Windows;
using System.Drawing;
using Xrw;

namespace XrwXAML {
public partial class XrwRibbonPanelForXaml : Xrw.XrwRibbonPanel, XrwICoreForXaml {
  /// <summary>
  /// The label goes straight to the XrwRibbonPanel base; the Xrw parent is the XAML parent's
  /// UnderlayingObject cast to XrwCore.
  /// </summary>
  protected XrwRibbonPanelForXaml(System.Windows.FrameworkElement parent, System.Windows.FrameworkElement wrapper, bool hasOwnWindow,
      System.Drawing.Point assignedPosition, System.Drawing.Size assignedSize, string label)
      : base((parent.UnderlayingObject as XrwCore), hasOwnWindow, ref assignedPosition, ref assignedSize, label) {
    if (parent == null) throw new ArgumentNullException(nameof(parent), "The parent must be a 'FrameworkElement'!");
    if (wrapper == null) throw new ArgumentNullException(nameof(wrapper), "The wrapper must be a 'FrameworkElement'!");
    _xamlParent = parent;
    _xamlWrapper = wrapper;
  }
  /// <summary>
  /// Always builds a gadget (hasOwnWindow false) at (0,0) carrying the given label.
  /// </summary>
  public static XrwRibbonPanelForXaml NewRibbonPanelGadgetForXaml(System.Windows.FrameworkElement parent, System.Windows.FrameworkElement wrapper, string label) {
    System.Drawing.Point assignedPosition = new System.Drawing.Point(0, 0);
    System.Drawing.Size assignedSize = new System.Drawing.Size(-1, -1);
    return new XrwRibbonPanelForXaml(parent, wrapper, false, assignedPosition, assignedSize, label);
  }

  public System.Windows.FrameworkElement XamlParent {
    get { return _xamlParent; }
  }
  public System.Windows.FrameworkElement XamlWrapper {
    get { return _xamlWrapper; }
  }
  /// <summary>
  /// Keeps the XAML parent and the Xrw Parent paired; Parent becomes null when the new element's
  /// UnderlayingObject is not an XrwCore.
  /// </summary>
  public void Reparent(System.Windows.FrameworkElement parent) {
    if (parent == null) throw new ArgumentNullException(nameof(parent), "The parent must be a 'FrameworkElement'!");
    _xamlParent = parent;
    this.Parent = (parent.UnderlayingObject as XrwCore);
  }
}
}

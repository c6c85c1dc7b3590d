/*
 * Wraps an Xrw ribbon panel for XAML, keeping its XAML parent and wrapper next to the Xrw object.
 * The factory creates the panel with hasOwnWindow set to false, placed at the origin and carrying
 * a label. Afterwards, RenewAttributeStore and Reparent let the XAML side change its attributes
 * and parent.
 */
using System;
using System.Windows;
using System.Windows.Markup;

using X11;
using Gdk;

using Xrw;

namespace XrwXAML {
  public class XrwRibbonPanelForXaml : XrwRibbonPanel, XrwICoreForXaml {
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

    #region includes of XrwICompositeChild
    /// <summary>
    /// The first call installs the template; later calls merge it into the existing
    /// AttributeStoreForCore with UpdateWith.
    /// </summary>
    public AttributeStoreForCore RenewAttributeStore(AttributeStoreForCore templateAttributes) { //PRE: templateAttributes != null as specified in interface
      AttributeStoreForCore store = AttributeStore as AttributeStoreForCore;

      if (store == null) {
        AttributeStore = templateAttributes; // this will implicitly cast templateAttributes to InjectableAttributeStore
      }
      else {
        store.UpdateWith(templateAttributes);
      }

      return (AttributeStore as AttributeStoreForCore);
    }

    /// <summary>
    /// A null parent throws before either link changes; XamlParent is set first, then the Xrw
    /// Parent.
    /// </summary>
    public void Reparent(FrameworkElement parent) {
      if (parent == null) {
	throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
      }
      _xamlParent = parent;
      Parent = parent.ToReparentableXrwCore(); // the original Xrw parent will stay to remain in an undefined state that should not be accesed anyway
    }
    #endregion // includes of XrwICompositeChild

    /// <summary>
    /// hasOwnWindow goes straight to the base. The constructor is protected, so outside code goes
    /// through NewRibbonPanelGadgetForXaml.
    /// </summary>
    protected XrwRibbonPanelForXaml(FrameworkElement parent,
				    FrameworkElement wrapper,
				    bool hasOwnWindow,
				    Point assignedPosition,
				    Size assignedSize,
				    string label) : base(parent.UnderlayingObjectForXaml as XrwCore, hasOwnWindow,
											      ref assignedPosition, ref assignedSize,
											      label) {
      if (parent == null) {
	throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
      }
      if (wrapper == null) {
	throw new ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");
      }
      _xamlParent = parent;
      _xamlWrapper = wrapper;
    }

    public void RegisterDefaultEvents() {
    }

    #region static constructors and other methods
    public static XrwRibbonPanelForXaml NewRibbonPanelGadgetForXaml(FrameworkElement parent, FrameworkElement wrapper, string label) {
      Point location = new Point(0.0, 0.0);
      Size size = new Size(-1.0, -1.0);
      // Always passes hasOwnWindow false, position (0, 0) and size (-1, -1).
      XrwRibbonPanelForXaml result = new XrwRibbonPanelForXaml(parent, wrapper, false, location, size, label);
      return (result);
    }
    #endregion // static constructors and other methods
  }
}

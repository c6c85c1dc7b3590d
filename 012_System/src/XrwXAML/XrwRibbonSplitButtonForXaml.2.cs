/*
 * Wraps an Xrw ribbon split button for XAML and lets the XAML side create its dropdown. The public
 * constructor links the button to the parent's underlying Xrw core. XamlCreateMenu then builds a
 * RibbonButtonMenu from a XAML control and keeps that menu's underlying Xrw object as _dropdown.
 * RegisterDefaultEvents hands this instance to the inherited registration.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

using X11;
using Gdk;

using Xrw;
using Drawing  = System.Drawing;
using XamlMenu = System.Windows.Controls.RibbonButtonMenu;

namespace XrwXAML {
  internal class XrwRibbonSplitButtonForXaml : XrwRibbonSplitButton, XrwICoreForXaml {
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
    /// Installs the template when no AttributeStoreForCore exists yet, otherwise merges it via
    /// UpdateWith.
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
    /// A null parent throws before anything changes; XamlParent is updated before the Xrw Parent.
    /// </summary>
    public void Reparent(FrameworkElement parent) {
      if (parent == null) {
	throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
      }
      _xamlParent = parent;
      Parent = parent.ToReparentableXrwCore(); // the original Xrw parent will stay to remain in an undefined state that should not be accesed anyway
    }
    #endregion // includes of XrwICompositeChild

    public XrwRibbonSplitButtonForXaml(FrameworkElement parent,
				       FrameworkElement wrapper,
				       Drawing.Point assignedPosition,
				       Drawing.Size assignedSize,
				       string label) : base(parent.UnderlayingObjectForXaml as XrwCore, false,
											      ref assignedPosition, ref assignedSize,
											      label, null, false, null, false) {
      _xamlParent = parent;
      _xamlWrapper = wrapper;
    }

    public void RegisterDefaultEvents() {
      // Delegates to the inherited overload with this instance as the target.
      RegisterDefaultEvents(this);
    }

    #region regular methods
    /// <summary>
    /// Position (20, 20) and size (-1, -1) are passed by reference to the XamlMenu constructor.
    /// _dropdown ends up null if the menu's underlying object is not an XrwSimpleMenu.
    /// </summary>
    internal void XamlCreateMenu(System.Windows.Controls.Control me) {
      Drawing.Point location = new Drawing.Point(20, 20);
      Drawing.Size  size     = new Drawing.Size(-1, -1);
      XamlMenu      menu      = new XamlMenu(me, ref location, ref size);
      _dropdown = menu.UnderlayingObjectForXaml as XrwSimpleMenu;
    }
    #endregion // regular methods
  }
}

/*
 * Wraps an Xrw simple menu for XAML, with a factory that creates the menu at the origin under the
 * parent's underlying Xrw core. XrwMenuButtonForXaml uses that factory for its dropdown.
 * RegisterDefaultEvents passes this instance to the inherited registration. The attribute-store
 * and reparenting members let the XAML layer update the menu later.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

using X11;
using Gdk;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

using Xrw;

namespace XrwXAML {
  internal class XrwSimpleMenuForXaml : XrwSimpleMenu, XrwICoreForXaml {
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
    /// AttributeStoreForCore via UpdateWith.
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
    /// Throws on null before any change; XamlParent is updated before the Xrw Parent.
    /// </summary>
    public void Reparent(FrameworkElement parent) {
      if (parent == null) {
	throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
      }
      _xamlParent = parent;
      Parent = parent.ToReparentableXrwCore(); // the original Xrw parent will stay to remain in an undefined state that should not be accesed anyway
    }
    #endregion // includes of XrwICompositeChild

    protected XrwSimpleMenuForXaml(FrameworkElement parent,
				   FrameworkElement wrapper,
				   Point assignedPosition,
				   Size assignedSize) : base(parent.UnderlayingObjectForXaml as XrwCore,
							     ref assignedPosition, ref assignedSize) {
      // Parent and wrapper are kept as given for the XamlParent and XamlWrapper accessors.
      _xamlParent = parent;
      _xamlWrapper = wrapper;
    }

    public void RegisterDefaultEvents() {
      RegisterDefaultEvents(this);
    }

    #region static constructors and other methods
    public static XrwSimpleMenuForXaml NewSimpleMenuForXaml(FrameworkElement parent, FrameworkElement wrapper) {
      // The menu starts at (0, 0) with a (-1, -1) size, both passed on by reference.
      Point location = new Point(0, 0);
      Size size = new Size(-1, -1);
      XrwSimpleMenuForXaml result = new XrwSimpleMenuForXaml(parent, wrapper, location, size);
      return (result);
    }
    #endregion // static constructors and other methods
  }
}

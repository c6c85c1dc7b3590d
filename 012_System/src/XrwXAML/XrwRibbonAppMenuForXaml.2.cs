/*
 * Connects an Xrw ribbon application menu to its XAML parent and wrapper. NewRibbonAppMenuForXaml
 * builds the menu at the origin, and the base constructor links it to the parent's underlying Xrw
 * core. RenewAttributeStore and Reparent later let the XAML side replace or merge attributes and
 * move the menu to another XAML parent.
 */
using System;
using System.Windows;
using System.Windows.Markup;

using X11;
using Gdk;

using Xrw;

namespace XrwXAML {
  internal class XrwRibbonAppMenuForXaml : XrwRibbonAppMenu, XrwICoreForXaml {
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
    /// Installs the template when no AttributeStoreForCore is present, otherwise merges it in with
    /// UpdateWith; the result is re-read from AttributeStore.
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
    /// A null parent throws before either link changes; otherwise XamlParent is updated first and
    /// then the Xrw Parent.
    /// </summary>
    public void Reparent(FrameworkElement parent) {
      if (parent == null) {
	throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
      }
      _xamlParent = parent;
      Parent = parent.ToReparentableXrwCore(); // the original Xrw parent will stay to remain in an undefined state that should not be accesed anyway
    }
    #endregion // includes of XrwICompositeChild

    protected XrwRibbonAppMenuForXaml(FrameworkElement parent,
				      FrameworkElement wrapper,
				      Point assignedPosition,
				      Size assignedSize) : base(parent.UnderlayingObjectForXaml as XrwCore, ref assignedPosition, ref assignedSize) {
      if (parent == null) {
	throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
      }
      if (wrapper == null) {
	throw new ArgumentNullException("wrapper", "The wrapper must be a 'Control'!");
      }
      _xamlParent = parent;
      _xamlWrapper = wrapper;
    }

    public void RegisterDefaultEvents() {
      // Delegates to the inherited overload with this instance as the target.
      RegisterDefaultEvents(this);
    }

    #region static constructors and other methods
    public static XrwRibbonAppMenuForXaml NewRibbonAppMenuForXaml(FrameworkElement parent, FrameworkElement wrapper) {
      // The menu starts at (0, 0) with a (-1, -1) size; both are passed to the base by reference.
      Point location = new Point(0.0, 0.0);
      Size size = new Size(-1.0, -1.0);
      XrwRibbonAppMenuForXaml result = new XrwRibbonAppMenuForXaml(parent, wrapper, location, size);
      return (result);
    }
    #endregion // static constructors and other methods
  }
}

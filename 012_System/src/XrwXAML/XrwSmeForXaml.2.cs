/*
 * Wraps an XrwSme, a labelled item created with no bitmaps, for XAML. NewSmeGadgetForXaml creates
 * the item at the origin under the parent's underlying Xrw core. RenewAttributeStore and Reparent
 * let the XAML layer change its attributes and parent afterwards.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

using X11;
using Gdk;

using Xrw;

namespace XrwXAML {
  internal class XrwSmeForXaml : XrwSme, XrwICoreForXaml {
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
    /// Installs the template when no AttributeStoreForCore exists yet, otherwise merges it with
    /// UpdateWith, then returns the store read back from AttributeStore.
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
    /// The base receives false as its second argument and null bitmaps, each marked unshared, on
    /// both sides.
    /// </summary>
    protected XrwSmeForXaml(FrameworkElement parent,
			    FrameworkElement wrapper,
			    Point assignedPosition,
			    Size assignedSize,
			    string label) : base(parent.UnderlayingObjectForXaml as XrwCore, false,
											    ref assignedPosition, ref assignedSize,
											    label, null, false, null, false) {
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
    public static XrwSmeForXaml NewSmeGadgetForXaml(FrameworkElement parent, FrameworkElement wrapper, string label) {
      Point location = new Point(0.0, 0.0);
      Size size = new Size(-1.0, -1.0);
      // Position (0, 0) and size (-1, -1) go to the protected constructor together with the label.
      XrwSmeForXaml result = new XrwSmeForXaml(parent, wrapper, location, size, label);
      return (result);
    }
    #endregion // static constructors and other methods
  }
}

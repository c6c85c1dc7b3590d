/*
 * Adapts an Xrw ribbon button for use under a XAML parent, keeping the parent and wrapper elements
 * alongside the Xrw object. It has a public constructor and no factory, so callers supply position
 * and size themselves. The button is created with null bitmaps on both sides.
 */
using System;
using System.Windows;
using System.Windows.Markup;

using X11;
using Gdk;

using Xrw;

namespace XrwXAML {
  internal class XrwRibbonButtonForXaml : XrwRibbonButton, XrwICoreForXaml {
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
    /// The first call installs the template as the store; later calls merge it into the existing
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
    /// A null parent throws before anything changes; XamlParent is set before the Xrw Parent.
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
    /// The base receives false as its second argument and null bitmaps, each marked unshared, for
    /// both sides.
    /// </summary>
    public XrwRibbonButtonForXaml(FrameworkElement parent,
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
	throw new ArgumentNullException("wrapper", "The wrapper must be a 'Control'!");
      }
      // Kept for the XamlParent and XamlWrapper accessors.
      _xamlParent = parent;
      _xamlWrapper = wrapper;
    }

    public void RegisterDefaultEvents() {
    }
  }
}

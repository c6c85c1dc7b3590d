/*
 * Wraps an Xrw ribbon tab, identified by its text, for XAML. Point and Size are aliased to
 * System.Drawing here, so the factory's integer points and sizes match what the base constructor
 * takes by reference. NewRibbonTabForXaml places the tab at the origin. RenewAttributeStore and
 * Reparent let the XAML layer change attributes and parent afterwards.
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
  internal class XrwRibbonTabForXaml : XrwRibbonTab, XrwICoreForXaml {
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
    /// The first call installs the template; every later call merges it into the existing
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
    /// Throws on null before any change; XamlParent is set first, then the Xrw Parent.
    /// </summary>
    public void Reparent(FrameworkElement parent) {
      if (parent == null) {
	throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
      }
      _xamlParent = parent;
      Parent = parent.ToReparentableXrwCore(); // the original Xrw parent will stay to remain in an undefined state that should not be accesed anyway
    }
    #endregion // includes of XrwICompositeChild

    protected XrwRibbonTabForXaml(FrameworkElement parent,
				  FrameworkElement wrapper,
				  Point assignedPosition,
				  Size assignedSize,
				  string text) : base(parent.UnderlayingObjectForXaml as XrwCore,
						      ref assignedPosition, ref assignedSize,
						      text) {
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
    /// <summary>
    /// The wrapper must be a Control here. The tab starts at (0, 0) with size (-1, -1) and the
    /// given text.
    /// </summary>
    public static XrwRibbonTabForXaml NewRibbonTabForXaml(FrameworkElement parent, Control wrapper, string text) {
      Point location = new Point(0, 0);
      Size size = new Size(-1, -1);
      XrwRibbonTabForXaml result = new XrwRibbonTabForXaml(parent, wrapper, location, size, text);
      return (result);
    }
    #endregion // static constructors and other methods
  }
}

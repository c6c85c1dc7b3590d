/*
 * Wraps an Xrw ribbon for XAML. The factory builds the ribbon at the origin under the parent's
 * underlying Xrw core. XamlCreateRibbonAppMenu attaches an application menu created from a XAML
 * control. The attribute-store and reparenting members let the XAML layer adjust the ribbon after
 * construction, while XamlParent and XamlWrapper expose the elements it was created with.
 */
using System;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;

using X11;
using Gdk;

using Xrw;

namespace XrwXAML {
  internal class XrwRibbonForXaml : XrwRibbon, XrwICoreForXaml {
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
    /// Throws on null before touching either parent link; XamlParent is updated first, then the Xrw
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

    protected XrwRibbonForXaml(FrameworkElement parent,
			       FrameworkElement wrapper,
			       Point assignedPosition,
			       Size assignedSize) : base(parent.UnderlayingObjectForXaml as XrwCore, ref assignedPosition, ref assignedSize) {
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
    /// The factory requires a Control as wrapper, although the constructor accepts any
    /// FrameworkElement; the ribbon starts at (0, 0) with a (-1, -1) size.
    /// </summary>
    public static XrwRibbonForXaml NewRibbonForXaml(FrameworkElement parent, Control wrapper) {
      Point location = new Point(0.0, 0.0);
      Size size = new Size(-1.0, -1.0);
      XrwRibbonForXaml result = new XrwRibbonForXaml(parent, wrapper, location, size);
      return (result);
    }

    #region regular methods
    /// <summary>
    /// The XAML RibbonApplicationMenu factory builds the menu from me, and its underlying Xrw
    /// object becomes _appMenu. If that object is not an XrwRibbonAppMenu, the as-cast leaves
    /// _appMenu null.
    /// </summary>
    internal void XamlCreateRibbonAppMenu(Control me) {
      _appMenu = RibbonApplicationMenu.NewRibbonApplicationMenu(me).UnderlayingObjectForXaml as XrwRibbonAppMenu;
    }
    #endregion // regular methods
    #endregion // static constructors and other methods
  }
}

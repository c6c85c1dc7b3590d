/*
 * Adapts a labelled ribbon panel to a XAML element tree, storing the XAML parent and wrapper
 * beside the underlying panel. Its only factory builds a windowless gadget at position (0, 0) with
 * the given label. Once created, the panel can take attribute templates and move to a new XAML
 * parent. It also exposes background brush and font settings to XAML through explicit interface
 * members that forward to the inherited ones.
 */
using System;
using System.Windows;
using X11;
using Xrw;

namespace XrwXAML {
  public class XrwRibbonPanelForXaml : XrwRibbonPanel, XrwICompositeChild, XrwIObjectForXaml, XrwICoreForXaml {
    // XAML specific
    // =============

    #region Private and protected fields

    #endregion Private and protected fields


    #region Constructor

    protected XrwRibbonPanelForXaml (FrameworkElement parent, FrameworkElement wrapper, Boolean hasOwnWindow, Point assignedPosition, Size assignedSize, String label)
      : base ((parent.UnderlayingObjectForXaml as XrwCore), hasOwnWindow, ref assignedPosition, ref assignedSize, label) {
      if (parent == null) {
        throw (new ArgumentNullException ("parent", "The parent must be a 'FrameworkElement'!"));
      }
      // The wrapper is validated only after the base constructor has run. By then the base has
      // already received the parent's underlying object cast to XrwCore, or null if that object is
      // of another type.
      if (wrapper == null) {
        throw (new ArgumentNullException ("wrapper", "The wrapper must be a 'FrameworkElement'!"));
      }

      _xamlParent  = parent;
      _xamlWrapper = wrapper;
    }
    #endregion Constructor


    #region XrwWidget implementation

    /// <summary>
    /// Empty, so no default handlers are hooked for the panel.
    /// </summary>
    public void RegisterDefaultEvents () {}

    #endregion XrwWidget implementation


    #region Public functions for XAML

    public static XrwRibbonPanelForXaml NewRibbonPanelGadgetForXaml (FrameworkElement parent, FrameworkElement wrapper, String label ) {
      // Create XrwRibbonPanelWidgetForXaml...
      Point assignedPosition = new Point (0, 0);
      Size  assignedSize     = new Size (-1, -1);
      // Passing false for hasOwnWindow makes this a gadget. The label goes straight to the base,
      // without the underscore shortcut parsing that the menu button factory applies.
      XrwRibbonPanelForXaml newRibbonPanelGadget = new XrwRibbonPanelForXaml (parent, wrapper, false, assignedPosition, assignedSize, label);

      return (newRibbonPanelGadget);
    }
    #endregion Public functions for XAML


    #region Properties

    public AttributeStoreForCore UnderlayingAttributeStore {
      // Yields null when the stored object is not an AttributeStoreForCore. The setter skips the
      // AttributeStore property.
      get { return (__attributeStore as AttributeStoreForCore); }
      set { __attributeStore = value; }
    }

    public FrameworkElement XamlParent {
      get { return (_xamlParent); }
    }

    public FrameworkElement XamlWrapper {
      get { return (_xamlWrapper); }
    }
    #endregion Properties


    #region Public functions

    /// <summary>
    /// Returns whichever store is in place afterwards. That is the template itself if no store of
    /// the right type was present; otherwise it is the existing store, after UpdateWith has merged
    /// the template into it.
    /// </summary>
    public AttributeStoreForCore RenewAttributeStore (AttributeStoreForCore templateAttributes) {
      // Check to see if the store in place is empty...
      AttributeStoreForCore currentStore = (base.AttributeStore as AttributeStoreForCore);
      if (currentStore == null) {
        // ...Store is empty, we use the passed onein its place...
        base.AttributeStore = templateAttributes;
      } else {
        // ...Store is not empty, so update it with the passed one...
        currentStore.UpdateWith (templateAttributes);
      }

      // Return the new store...
      return (base.AttributeStore as AttributeStoreForCore);
    }

    /// <summary>
    /// Null is refused before either parent reference is touched. After that, the XAML parent and
    /// then the widget's parent are updated, in that order.
    /// </summary>
    public void Reparent (FrameworkElement parent) {
      if (parent == null) {
        throw (new ArgumentNullException ("parent", "The parent must be a 'FrameworkElement'!"));
      }

      _xamlParent = parent;
      base.Parent = parent.ToReparentableXrwCore ();
    }
    #endregion Public functions

    #region XrwCore: Property Backgound Color functions

    // Setters and getters for BackgroundBrush. Needed to work with XAML since
    // XAML can only set NET-Properties while DRW uses the X11-Specific one...
    X11BrushInfo XrwICoreForXaml.BackgroundBrush {
      // The unqualified BackgroundBrush refers to the inherited member, since an explicit
      // interface implementation cannot be reached by simple name.
      set { BackgroundBrush = value; }
      get { return BackgroundBrush; }
    }
    #endregion XrwCore: Property Backgound Color functions


    #region XrwCore: Font access functions

    /// <summary>
    /// These font members only delegate to the inherited methods, so the values and success flags
    /// are those of the base.
    /// </summary>
    String XrwICoreForXaml.GetFontFamily () {
      return (GetFontFamily ());
    }

    Boolean XrwICoreForXaml.SetFontFamily (String fontFamilyName) {
      return (SetFontFamily (fontFamilyName));
    }


    Single XrwICoreForXaml.GetFontSize () {
      return (GetFontSize ());
    }

    Boolean XrwICoreForXaml.SetFontSize (Single fontSize) {
      return (SetFontSize (fontSize));
    }


    FontStretch XrwICoreForXaml.GetFontStretch () {
      return (GetFontStretch ());
    }

    Boolean XrwICoreForXaml.SetFontStretch (FontStretch fontStretch) {
      return (SetFontStretch (fontStretch));
    }


    FontStyle XrwICoreForXaml.GetFontStyle () {
      return (GetFontStyle ());
    }

    Boolean XrwICoreForXaml.SetFontStyle (FontStyle fontStyle) {
      return (SetFontStyle (fontStyle));
    }


    FontWeight XrwICoreForXaml.GetFontWeight () {
      return (GetFontWeight ());
    }

    Boolean XrwICoreForXaml.SetFontWeight (FontWeight fontWeight) {
      return (SetFontWeight (fontWeight));
    }
    #endregion XrwCore: Font access functions
  }
}

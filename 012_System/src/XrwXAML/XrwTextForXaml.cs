/*
 * Adapts a text widget, internal to its assembly, to a XAML element tree, keeping the XAML parent
 * and wrapper beside it. Its factory always creates the widget with its own window at position (0,
 * 0). Unlike the empty registration in the container wrappers, RegisterDefaultEvents installs the
 * text widget's default handlers. The factory does not call it, so callers invoke it themselves
 * after creation. Attribute templates, reparenting, background brush and font access follow the
 * same forwarding pattern as the other wrappers.
 */
using System;
using System.Windows;
using X11;
using Xrw;

namespace XrwXAML {
  internal class XrwTextForXaml : XrwText, XrwICompositeChild, XrwIObjectForXaml, XrwICoreForXaml {
    // XAML specific
    // =============

    #region Private and protected fields

    #endregion Private and protected fields


    #region Constructor

    protected XrwTextForXaml (FrameworkElement parent, FrameworkElement wrapper, Point assignedPosition, Size assignedSize)
      : base ((parent.UnderlayingObjectForXaml as XrwCore), true, ref assignedPosition, ref assignedSize) {
      if (parent == null) {
        throw (new ArgumentNullException ("parent", "The parent must be a 'FrameworkElement'!"));
      }
      // The base has already been built with hasOwnWindow fixed to true, so this text widget is
      // never a windowless gadget. The wrapper is checked only afterwards.
      if (wrapper == null) {
        throw (new ArgumentNullException ("wrapper", "The wrapper must be a 'FrameworkElement'!"));
      }

      _xamlParent  = parent;
      _xamlWrapper = wrapper;
    }
  
    #endregion Constructor


    #region Public functions for XAML

    public static XrwTextForXaml NewTextForXaml (FrameworkElement parent, FrameworkElement wrapper) {
      Point assignedPosition = new Point (0, 0);
      // Both locals are passed on by ref to the base, which may overwrite them; they are not read
      // again here.
      Size  assignedSize     = new Size (-1, -1);

      // No default handlers exist on the returned widget until RegisterDefaultEvents is called on
      // it.
      return (new XrwTextForXaml (parent, wrapper, assignedPosition, assignedSize));
    }

    public void RegisterDefaultEvents () {
      // Hands this instance to XrwText's static registration.
      XrwText.RegisterDefaultEvents (this);
    }

    #endregion Public functions for XAML


    #region Properties

    public AttributeStoreForCore UnderlayingAttributeStore {
      // The 'as' cast returns null when the field holds a different store type. The setter assigns
      // the field without going through AttributeStore.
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
    /// Example: a fresh widget with no AttributeStoreForCore adopts templateAttributes as its
    /// store. Later calls keep that store and fold each new template into it through UpdateWith.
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
    /// Throws on null before changing anything. Otherwise the XAML parent is updated first, then
    /// the widget parent is set to the parent's reparentable core.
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
      // This resolves to the inherited BackgroundBrush, because a simple name never binds to an
      // explicit interface member, so there is no recursion.
      set { BackgroundBrush = value; }
      get { return BackgroundBrush; }
    }
    #endregion XrwCore: Property Backgound Color functions


    #region XrwCore: Font access functions

    /// <summary>
    /// Thin forwarding to the inherited font methods; the values and success flags come from the
    /// base.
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

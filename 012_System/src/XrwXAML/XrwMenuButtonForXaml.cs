using System;
using System.Windows;
using X11;
using Xrw;

namespace XrwXAML {
  /// <summary>
  /// Adapter for a menu button created from markup. It always carries a drop-down simple menu, and
  /// it can bind an Alt keyboard shortcut taken from its label.
  /// </summary>
  public class XrwMenuButtonForXaml : XrwMenuButton, XrwIComposite, XrwICompositeChild, XrwIObjectForXaml, XrwICoreForXaml {
    // XAML specific
    // =============

    #region Private and protected fields

    #endregion Private and protected fields


    #region Constructor

    protected XrwMenuButtonForXaml (FrameworkElement parent, FrameworkElement wrapper, Point assignedPosition, Size assignedSize, String label,
                                    X11Graphic leftBitmap, Boolean leftShared,
                                    X11Graphic rightBitmap, Boolean rightShared)
      : base ((parent.UnderlayingObjectForXaml as XrwCore), true, ref assignedPosition, ref assignedSize, label, leftBitmap, leftShared, rightBitmap, rightShared) {
      if (parent == null) {
        throw (new ArgumentNullException ("parent", "The parent must be a 'FrameworkElement'!"));
      }
      if (wrapper == null) {
        throw (new ArgumentNullException ("wrapper", "The wrapper must be a 'FrameworkElement'!"));
      }

      // Store the markup parent and wrapper only after both null checks pass.
      _xamlParent  = parent;
      _xamlWrapper = wrapper;
    }
  
    #endregion Constructor


    #region XrwWidget implementation

    /// <summary>
    /// Left empty on purpose here; the factory hooks the press, click and command handlers itself.
    /// </summary>
    public void RegisterDefaultEvents () {}
    #endregion XrwWidget implementation


    #region Public functions for XAML

    /// <summary>
    /// Only the first '_' counts. For example, "_Exit" gives shortcut 'E' and label
    /// "&lt;markup&gt;&lt;u&gt;E&lt;/u&gt;xit&lt;/markup&gt;", and "Save _As" gives 'A' and
    /// "&lt;markup&gt;Save &lt;u&gt;A&lt;/u&gt;s&lt;/markup&gt;". A '_' as the last character
    /// leaves the label unchanged and sets no shortcut.
    /// </summary>
    public static XrwMenuButtonForXaml NewMenuButtonForXaml (FrameworkElement parent, FrameworkElement wrapper,
                                                             String label) {
      // Parse XAML DOM: Capture keyboard shortcut from the Label. For example, if the menu entry has Label "_Exit",
      // then, the shortcut is 'E' and the Label is recomputed as markup with the shortcut character underlined,
      // i.e. we strip the '_' specifier and capture the shortcut equal to the character coming next to the '_'...
      Char shortcut = '\x00';
      if (label.Contains ("_")) {
        // ...Stripping is needed...
        Int32 shortcutMarkIdx = label.IndexOf ("_");
        // This check keeps label[shortcutMarkIdx+1] and the Substring calls inside the string.
        if (shortcutMarkIdx < label.Length-1) {
          // ...Found a valid shortcut mark followed by a shortcut character...
          shortcut = label[shortcutMarkIdx+1];
          label = "<markup>" + label.Substring (0, shortcutMarkIdx) + "<u>" +
                                                label.Substring (shortcutMarkIdx+1, 1) + "</u>" +
                                                label.Substring (shortcutMarkIdx+2) + "</markup>";
        }
      }

      // Create XrwMenuButtonWidgetForXaml...
      Point assignedPosition = new Point (20, 20);
      // The menu button is placed at (20, 20), unlike the other adapters, which start at (0, 0).
      Size  assignedSize     = new Size (-1, -1);
      XrwMenuButtonForXaml newMenuButton = new XrwMenuButtonForXaml (parent, wrapper, assignedPosition, assignedSize,
                                                                     label, null, false, null, false);

      // Create the simple menu to embed at the menu button by default...
      XrwSimpleMenuForXaml simpleMenu = XrwSimpleMenuForXaml.NewSimpleMenuForXaml (parent, wrapper);
      // The drop-down shares the button's markup parent and wrapper. Its default events are
      // registered before it is attached.
      simpleMenu.RegisterDefaultEvents ();
      newMenuButton._dropdown = simpleMenu;

      // ...Hook various event handlers for basic XrwMenuButtonWidget-Menu interactions...
      // Standard event handlers and commands...
      newMenuButton.ButtonPress += newMenuButton.HandleButtonPressDefault;
      newMenuButton.Clicked     += newMenuButton.HandleClickDefault;
      // The default command is built after the click handlers are hooked. The shortcut binding
      // below reuses this command, so it must exist before the binding is created.
      newMenuButton._execute_CommandDefault = new Xrw.Utils.RelayCommand (newMenuButton.MenuButton_Execute_ActionDefault,
                                                                          newMenuButton.MenuButton_Execute_CanActionDefault);

      // Register keyboard shortcut only if we previously captured one from the Label...
      XrwApplicationShell shell = newMenuButton.ApplicationShell;
      // The binding is skipped without a shell or without a captured shortcut. '\x00' here means
      // that no shortcut was found.
      if (shell != null && shortcut != '\x00') {
        X11lib.XKeySym shortcutKeySym = X11lib.ToXKeySym (shortcut);
        // A character with no matching key symbol yields the default value. No binding is added in
        // that case.
        if (shortcutKeySym != default (X11lib.XKeySym)) {
          Xrw.Utils.KeyGestureBinding shortcutBinding = new Xrw.Utils.KeyGestureBinding (newMenuButton.Execute_CommandDefault, null, null,
                                                                                         shortcutKeySym, System.Windows.Input.ModifierKeys.Alt);
          shell.InputReceiver.Add (shortcutBinding);
        }
      }
      // ... Return new fully populated XrwMenuButtonWidget
      return (newMenuButton);
    }
    #endregion Public functions for XAML


    #region Properties

    public AttributeStoreForCore UnderlayingAttributeStore {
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


    #region Public methods

    /// <summary>
    /// The composite members only log a warning. HasChild always reports false, IndexOf always
    /// returns -1, and added or removed children are ignored.
    /// </summary>
    public virtual void AddChild (XrwICompositeChildWrapper childWrapper) {
      System.Console.WriteLine ("WARNING: " + this.GetType().Name + "::AddChild (): Not implemented!");
    }

    public virtual Boolean HasChild (XrwICompositeChildWrapper childWrapper) {
      System.Console.WriteLine ("WARNING: " + this.GetType().Name + "::HasChild (): Not implemented!");
      return (false);
    }

    public virtual Int32 IndexOf (XrwICompositeChildWrapper childWrapper) {
      System.Console.WriteLine ("WARNING: " + this.GetType().Name + "::IndexOf (): Not implemented!");
      return (-1);
    }

    public virtual void InsertChild (Int32 index, XrwICompositeChildWrapper childWrapper) {
      System.Console.WriteLine ("WARNING: " + this.GetType().Name + "::InsertChild (): Not implemented!");
    }

    public virtual void RemoveChild (XrwICompositeChildWrapper childWrapper) {
      System.Console.WriteLine ("WARNING: " + this.GetType().Name + "::RemoveChild (): Not implemented!");
    }
    #endregion Public methods

    #region Public functions

    /// <summary>
    /// Adopts the template if no store is in place, else merges the template into the current
    /// store. Returns the store now in place.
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
    /// Sets the markup parent and the native parent together, so the two stay in step.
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
      // Forwards to the inherited brush so markup and the native widget share one value.
      set { BackgroundBrush = value; }
      get { return BackgroundBrush; }
    }
    #endregion XrwCore: Property Backgound Color functions


    #region XrwCore: Font access functions

    /// <summary>
    /// Font members forward unchanged to the inherited methods.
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

/*
 * Binds an Xrw menu button to a XAML parent and wrapper element and builds it ready to use.
 * NewMenuButtonForXaml turns an underscore in the label into underlined markup and constructs the
 * button. It then attaches a simple menu as the dropdown and wires the default press and click
 * handlers and the default relay command. When an application shell is reachable, it also
 * registers an Alt+key gesture for the underlined character. After construction, the attribute
 * store and parent members let the XAML layer swap or merge attributes and move the button under
 * another XAML parent.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

using Gdk;
using X11;

using Xrw;
using Xrw.Utils;

namespace XrwXAML {
  public class XrwMenuButtonForXaml : XrwMenuButton, XrwIComposite, XrwICoreForXaml, XrwIObjectForXaml {
    #region includes of XrwIObjectForXaml
    #region accessors
    /// <summary>
    /// Reads the inherited store through an as-cast, so it yields null whenever that store is not
    /// an AttributeStoreForCore; the setter writes the field directly with no such check.
    /// </summary>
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

    #region includes of XrwIComposite
    public virtual void AddChild(XrwICompositeChildWrapper childWrapper) {
      Console.WriteLine("WARNING: " + GetType().Name + "::AddChild (): Not implemented!");
    }

    public virtual Boolean HasChild(XrwICompositeChildWrapper childWrapper) {
      Console.WriteLine("WARNING: " + GetType().Name + "::HasChild (): Not implemented!");

      return (false);
    }

    public virtual int IndexOf(XrwICompositeChildWrapper childWrapper) {
      Console.WriteLine("WARNING: " + GetType().Name + "::IndexOf (): Not implemented!");

      return (-1);
    }

    public virtual void InsertChild(int index, XrwICompositeChildWrapper childWrapper) {
      Console.WriteLine("WARNING: " + GetType().Name + "::InsertChild (): Not implemented!");
    }

    public virtual void RemoveChild(XrwICompositeChildWrapper childWrapper) {
      Console.WriteLine("WARNING: " + GetType().Name + "::RemoveChild (): Not implemented!");
    }
    #endregion // includes of XrwIComposite

    #region includes of XrwICompositeChild
    /// <summary>
    /// The first call, while no AttributeStoreForCore is installed, puts the template in place;
    /// every later call merges the template into the existing store through UpdateWith. Either way
    /// the returned store is read back from AttributeStore.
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
    /// then the Xrw Parent, so both move together.
    /// </summary>
    public void Reparent(FrameworkElement parent) {
      if (parent == null) {
	throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
      }
      _xamlParent = parent;
      Parent = parent.ToReparentableXrwCore(); // the original Xrw parent will stay to remain in an undefined state that should not be accesed anyway
    }
    #endregion // includes of XrwICompositeChild

    protected XrwMenuButtonForXaml(FrameworkElement parent,
				   FrameworkElement wrapper,
				   Point assignedPosition,
				   Size assignedSize,
				   string label, X11Graphic leftBitmap, bool leftShared, X11Graphic rightBitmap, bool rightShared) : base(parent.UnderlayingObjectForXaml as XrwCore, true,
																			       ref assignedPosition, ref assignedSize,
																			       label, leftBitmap, leftShared, rightBitmap, rightShared) {
      if (parent == null) {
	throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
      }
      if (wrapper == null) {
	throw new ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");
      }
      // Both references back the XamlParent and XamlWrapper accessors; the Xrw parent was already
      // set by the base constructor from parent.UnderlayingObjectForXaml.
      _xamlParent = parent;
      _xamlWrapper = wrapper;
    }
	
    public void RegisterDefaultEvents() {
    }

    #region static constructors and other methods
    /// <summary>
    /// Builds a fully wired menu button whose dropdown shares the button's XAML parent and wrapper.
    /// </summary>
    public static XrwMenuButtonForXaml NewMenuButtonForXaml(FrameworkElement parent, FrameworkElement wrapper, string label) {
      char keyChar = '\0';
      int position;
      // Only the first underscore counts, and only when a character follows it. "Save _As" gives
      // keyChar 'A' and the label "<markup>Save <u>A</u>s</markup>". "Open_" ends in the
      // underscore, so the label stays unchanged and keyChar stays '\0'.
      if (label.Contains("_")) {
	position = label.IndexOf("_"); // label underscores only exist in single form i.e. for one of those markup elements
	if (position < label.Length - 1) {
	  keyChar = label[position + 1];
	  label =
	    "<markup>" + label.Substring(0, position) + // markup always starts at index 0
	    "<u>" + label.Substring(position + 1, 1) + "</u>" +
	    label.Substring(position + 2) + "</markup>"; // no need to set the index specifically to (position + 1)
	}
      }
      // Fixed start position (20, 20) with a (-1, -1) size, both handed to the base constructor by
      // reference.
      Point location = new Point(20.0, 20.0);
      Size size = new Size(-1.0, -1.0);
      XrwMenuButtonForXaml result = new XrwMenuButtonForXaml(parent, wrapper, location, size, label, null, false, null, false);
      // The dropdown gets its default events registered before it is stored in _dropdown.
      XrwSimpleMenuForXaml dropdown = XrwSimpleMenuForXaml.NewSimpleMenuForXaml(parent, wrapper); // there is no attribute bridging mechanism for XrwMenuButton like "dropdownAttributes" in XamlJet::XjtWindowShell that for example could be perceived and used by this method
      dropdown.RegisterDefaultEvents();
      result._dropdown = dropdown;
      // The default handlers are attached to the new instance's own events, so each button made
      // here reacts to press and click without further setup.
      result.ButtonPress += result.HandleButtonPressDefault;
      result.Clicked += result.HandleClickDefault;
      // Pairs the default execute action with its can-execute check.
      result._execute_CommandDefault = new RelayCommand(result.MenuButton_Execute_ActionDefault, result.MenuButton_Execute_CanActionDefault);

      // The Alt gesture is registered only when the button finds an application shell, a key char
      // came from the label, and that char maps to an X key symbol other than NoSymbol. Otherwise
      // the button is returned with no keyboard shortcut.
      XrwApplicationShell appShell = result.ApplicationShell;
      if (appShell != null && keyChar != '\0') {
	X11lib.XKeySym keySym = keyChar.ToXKeySym();
	if (keySym != X11lib.XKeySym.NoSymbol) {
	  // Alt plus the underlined character invokes Execute_CommandDefault through the shell's input
	  // receiver.
	  KeyGestureBinding handler = new KeyGestureBinding(result.Execute_CommandDefault, null, null, keySym, ModifierKeys.Alt);
	  appShell.InputReceiver.Add(handler);
	}
      }
      return (result);
    }
    #endregion // static constructors and other methods
  }
}

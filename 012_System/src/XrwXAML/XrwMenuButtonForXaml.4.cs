namespace XrwXAML
{
    using System;
    using System.Linq;
    using System.Windows;
    using X11;
    using System.Drawing;
    using System.Windows.Controls;
    using System.Runtime.InteropServices;
    using System.Windows.Input;
    using System.Windows.Media;
    using Xrw;
    using Xrw.Utils;

    /// <summary>
    /// A drop down menu button,for usage in Xrw Library with C# XAML
    /// </summary>
    public class XrwMenuButtonForXaml : XrwMenuButton, XrwIObjectForXaml
    {
        /// <summary>
        /// To hold the Xaml Parent
        /// </summary>
        private System.Windows.FrameworkElement _xamlParent;

        /// <summary>
        ///  To hold the Xaml Wrapper.
        /// </summary>
        private System.Windows.FrameworkElement _xamlWrapper;

        /// <summary>
        /// For the internal usage only, set the _underlayingObject member on the Xrw.XrwObject _underlayingObject member
        /// object parent - the parent object for this object
        /// object wrapper - the wrapper
        /// Point assignedPosition - the assigned position in the parents area to place this object
        /// Size assignedSize - the assigned size in the parents area for this object
        /// System.String label - the text for the button
        /// X11Graphic leftBitmap - the bitmap on the left side of the label
        /// bool leftShared - true, to free the image on disposing this object
        /// X11Graphic rightBitmap - the bitmap on the right side of the label
        /// bool rightShared - true, to free the image on disposing this object
        /// </summary>
        protected XrwMenuButtonForXaml(
            System.Windows.FrameworkElement parent,
            System.Windows.FrameworkElement wrapper,
            System.Drawing.Point assignedPosition,
            System.Drawing.Size assignedSize,
            System.String label,
            X11.X11Graphic leftBitmap,
            bool leftShared,
            X11.X11Graphic rightBitmap,
            bool rightShared) :
            base(parent.UnderlayingObject as Xrw.XrwCore, true, ref assignedPosition, ref assignedSize, label, leftBitmap, leftShared, rightBitmap, rightShared)
        {
            // Parent and wrapper are kept so the XAML side can reach them again through XamlParent
            // and XamlWrapper.
            if (parent == null)
            {
                throw new System.ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }

            if (wrapper == null)
            {
                throw new System.ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");
            }

            // Both references are held for the lifetime of this object; nothing here replaces them
            // later.
            _xamlParent = parent;
            _xamlWrapper = wrapper;
        }

        /// <summary>
        /// For internal use in Xrw-Library. Our own New method
        /// object parent - the parent
        /// object wrapper - the wrapper
        /// label - the string/text 
        /// </summary>
        public static XrwMenuButtonForXaml NewMenuButtonForXaml(
            System.Windows.FrameworkElement parent,
            System.Windows.FrameworkElement wrapper,
            string label)
        {
            // A zero char means "no accelerator"; it stays zero unless the label has an underscore
            // followed by at least one more character.
            char keyAccel = (char)0;
            // The label must not be null, since Contains is called on it directly.
            if (label.Contains("_"))
            {
                // Only the first underscore counts; any later underscores stay in the label as
                // plain text.
                int pos = label.IndexOf("_");
                // An underscore as the last character has no letter after it, so no accelerator is
                // set and the label is left unchanged.
                if (pos < label.Length - 1)
                {
                    // The character right after the underscore becomes the Alt shortcut key and is
                    // not removed from the visible text.
                    keyAccel = label[pos + 1];
                    // Example: "_File" gives pos 0, keyAccel 'F' and the label
                    // "<markup><u>F</u>ile</markup>"; "Sa_ve" gives 'v' and
                    // "<markup>Sa<u>v</u>e</markup>". The underscore itself is dropped.
                    label = "<markup>" + label.Substring(0, pos) + "<u>" + label.Substring(pos + 1, 1) + "</u>" + label.Substring(pos + 2) + "</markup>";
                }
            }

            // Position and size are passed by reference to the base constructor, which receives
            // these starting values.
            System.Drawing.Point assignedLocation = new System.Drawing.Point(20, 20);
            System.Drawing.Size availableSize = new System.Drawing.Size(-1, -1);
            // No left or right bitmaps are used, so both shared flags are false.
            XrwMenuButtonForXaml m = new XrwMenuButtonForXaml(parent, wrapper, assignedLocation, availableSize, label, null, false, null, false);

            // The drop-down menu is built on the same XAML parent and wrapper as the button.
            XrwSimpleMenuForXaml s = XrwSimpleMenuForXaml.NewSimpleMenuForXaml(parent, wrapper);
            // Default events are registered on the menu before it is attached as this button's
            // drop-down.
            s.RegisterDefaultEvents();
            // The button opens this menu as its drop-down.
            m._dropdown = s;

            // Press and click handlers are attached here in the factory, not in the constructor,
            // so a button built any other way has none of them.
            m.ButtonPress += m.HandleButtonPressDefault;
            m.Clicked += m.HandleClickDefault;

            // The default command wraps the button's own execute and can-execute handlers; the Alt
            // key gesture below invokes it.
            m._execute_CommandDefault = new RelayCommand(m.MenuButton_Execute_ActionDefault, m.MenuButton_Execute_CanActionDefault);

            //And now the special thins for the XAML world:
            //Add a key gesture for the new menu at the constructure's application shell, if available
            XrwApplicationShell shell = m.ApplicationShell;
            // The key gesture is added only when both an application shell exists and the label
            // produced an accelerator.
            if (shell != null && keyAccel!=(char)0)
            {
                // The accelerator character is turned into an X key symbol; a default result means
                // no matching symbol was found.
                X11lib.XKeySym sym = X11lib.XToKeySym(keyAccel);
                if (sym != default(X11lib.XKeySym))
                {
                    // Alt plus the underscored letter runs the same default command as clicking
                    // the button.
                    KeyGestureBinding o = new KeyGestureBinding(m.Execute_CommandDefault, null, null, sym, ModifierKeys.Alt);
                    // The binding is registered on the shell's input receiver, so it works for the
                    // whole shell, not just when the button has focus.
                    shell.InputReceiver.Add(o);
                }
            }

            return m;
        }

        /// <summary>
        /// Return the value of the XamlParent property.
        /// This is the object for the parent of this object.
        /// You can use the special XAML Get*Element() methods to convert into the needed object
        /// </summary>
        public System.Windows.FrameworkElement XamlParent
        {
            get { return _xamlParent; }
        }

        /// <summary>
        /// Return the value of the XamlWrapper property.
        /// </summary>
        public System.Windows.FrameworkElement XamlWrapper
        {
            get { return _xamlWrapper; }
        }

        /// <summary>
        /// For internal use. Taken from XrwCore.
        /// 
        /// go XrwIObjectForXaml Get*Family 
        ///  
        /// Get Font Family of this object
        /// </summary>
        /// <returns>see above, the current Font Family name of this object, 
        /// see System.Drawing.FontFamily for available font names</returns>
        string XrwICoreForXaml.GetFontFamily()
        {
            // Forwards the interface call to the inherited font implementation.
            return GetFontFamily();
        }

        /// <summary>
        /// For internal use, set the Font Family of this object
        /// 
        /// go XrwIObjectForXaml Get*Family 
        /// 
        /// string fontFamilyName - the font family name, see System.Drawing.FontFamily for available names
        /// returns the success flag true/false
        /// </summary>
        bool XrwICoreForXaml.SetFontFamily(string fontFamilyName)
        {
            // Forwards to the inherited setter; its success flag is returned unchanged.
            return SetFontFamily(fontFamilyName);
        }

        /// <summary>
        /// For internal use, get the current set Font Size of this object
        /// 
        /// go XrwIObjectForXaml Get*Size
        /// 
        /// Returns the current Font Size
        /// </summary>
        float XrwICoreForXaml.GetFontSize()
        {
            // Forwards to the inherited font size getter.
            return GetFontSize();
        }

        /// <summary>
        /// For internal use, set the Font Size of this object
        /// 
        /// go XrwIObjectForXaml Get*Size
        /// 
        /// float fontSize - the new Font Size
        /// returns true for success and false for failure
        /// </summary>
        bool XrwICoreForXaml.SetFontSize(float fontSize)
        {
            // Forwards to the inherited setter and returns its success flag.
            return SetFontSize(fontSize);
        }

        /// <summary>
        /// For internal use, get the current set Font Stretch of this object
        /// 
        /// go XrwIObjectForXaml Get*Stretch
        /// 
        /// returns the current Font Stretch value of this object
        /// </summary>
        FontStretch XrwICoreForXaml.GetFontStretch()
        {
            // Forwards to the inherited font stretch getter.
            return GetFontStretch();
        }

        /// <summary>
        /// For internal use, set the Font Stretch value of this object
        /// 
        /// go XrwIObjectForXaml Get*Stretch
        /// 
        /// FontStretch fontStretch - the new font stretch value
        /// returns true for success, false for failure
        /// </summary>
        bool XrwICoreForXaml.SetFontStretch(FontStretch fontStretch)
        {
            // Forwards to the inherited setter and returns its success flag.
            return SetFontStretch(fontStretch);
        }

        /// <summary>
        /// For internal use, get the current set Font Style of this object
        /// 
        /// go XrwIObjectForXaml Get*Style
        /// 
        /// returns the current FontStyle
        /// </summary>
        System.Windows.FontStyle XrwICoreForXaml.GetFontStyle()
        {
            // Forwards to the inherited font style getter.
            return GetFontStyle();
        }

        /// <summary>
        /// For internal use, set the current Font Style of this object
        /// 
        /// go XrwIObjectForXaml Get*Style
        /// 
        /// FontStyle fontStyle - the value
        /// returns true for success, false for failure
        /// </summary>
        bool XrwICoreForXaml.SetFontStyle(System.Windows.FontStyle fontStyle)
        {
            // Forwards to the inherited setter and returns its success flag.
            return SetFontStyle(fontStyle);
        }

        /// <summary>
        /// For internal use, get the current set Font Weight of this object
        /// 
        /// go XrwIObjectForXaml Get*Weight
        /// 
        /// returns the current FontWeight value
        /// </summary>
        FontWeight XrwICoreForXaml.GetFontWeight()
        {
            // Forwards to the inherited font weight getter.
            return GetFontWeight();
        }

        /// <summary>
        /// For internal use, set the Font Weight value
        /// 
        /// go XrwIObjectForXaml Get*Weight
        /// 
        /// FontWeight fontWeight - the value
        /// returns true for success, false for failure
        /// </summary>
        bool XrwICoreForXaml.SetFontWeight(FontWeight fontWeight)
        {
            // Forwards to the inherited setter and returns its success flag.
            return SetFontWeight(fontWeight);
        }
    } // XrwMenuButtonForXaml
} // namespace

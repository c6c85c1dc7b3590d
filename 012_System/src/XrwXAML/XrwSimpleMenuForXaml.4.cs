namespace XrwXAML
{
    using System.Linq;
    using System.Windows;
    using X11;
    using System.Drawing;
    using System.Windows.Controls;
    using System.Windows.Media;
    using Xrw;

    /// <summary>
    /// A gadget for the display of a popup list of simple menus.
    /// </summary>
    internal class XrwSimpleMenuForXaml : XrwSimpleMenu, XrwIObjectForXaml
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
        /// for internal use only, to create a new XrwSimpleMenu object.
        /// 
        /// It is calling from C# XAML in the XrwSimpleMenu class.
        /// 
        /// set the _objectWindow member from the Xrw.XrwObject member
        /// </summary>
        protected XrwSimpleMenuForXaml(
            System.Windows.FrameworkElement parent,
            System.Windows.FrameworkElement wrapper,
            System.Drawing.Point assignedPosition,
            System.Drawing.Size assignedSize) :

           base(parent.UnderlayingObject as Xrw.XrwCore, ref assignedPosition, ref assignedSize)
        {
            // Unlike most sibling adapters, this constructor has no null checks on parent or
            // wrapper before storing them.
            _xamlParent = parent;
            _xamlWrapper = wrapper;
        }

        /// <summary>
        /// Create a new SimpleMenu, for internal use
        /// </summary>
        public static XrwSimpleMenuForXaml NewSimpleMenuForXaml(
            System.Windows.FrameworkElement parent,
            System.Windows.FrameworkElement wrapper)
        {
            // Starts at the origin of the parent's area; size and position are passed by reference
            // to the base constructor.
            System.Drawing.Point theLocation = new System.Drawing.Point(0, 0);
            System.Drawing.Size theSize = new System.Drawing.Size(-1, -1);
            // The factory does not register events; the menu button factory calls
            // RegisterDefaultEvents right after this.
            XrwSimpleMenuForXaml s = new XrwSimpleMenuForXaml(parent, wrapper, theLocation, theSize);

            return s;
        }

        /// <summary>
        /// Register the callback handler
        /// </summary>
        public void RegisterDefaultEvents()
        {
            // Delegates to the static registration on the base class, passing this instance.
            XrwSimpleMenu.RegisterDefaultEvents(this);
        }

        /// <summary>
        /// Return the value of the XamlParent property.
        /// This is the object for the parent of this object.
        /// You can use the special XAML Get*Element() methods to convert into the needed object
        /// </summary>
        public System.Windows.FrameworkElement XamlParent
        {
            // Returns the parent given at construction.
            get { return _xamlParent; }
        }

        /// <summary>
        /// Return the value of the XamlWrapper property.
        /// </summary>
        public System.Windows.FrameworkElement XamlWrapper
        {
            // Returns the wrapper given at construction.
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
    }
}

/*
 * Wraps a native simple menu for the XAML layer. The constructor passes the parent's underlying
 * native object to the base menu and stores the XAML parent and wrapper, and the static factory
 * supplies a zero position and a (-1, -1) size. RegisterDefaultEvents hands this instance to the
 * static registration on XrwSimpleMenu. The attribute store, parent, wrapper, background brush and
 * font members of the XAML interfaces forward to the inherited members, and Reparent changes the
 * XAML and native parent in one call.
 */
using System;
using System.Drawing;
using System.Windows;
using Xrw;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using X11;

namespace XrwXAML
{
    /// <summary>
    /// Native XRW renderer for a WPF simple menu.
    /// </summary>
    class XrwSimpleMenuForXaml : XrwSimpleMenu, XrwICompositeChild, XrwIObjectForXaml, XrwICoreForXaml
    {       
        /// <summary>
        /// Initialises a new instance of the XrwSimpleMenuForXaml class.
        /// </summary>
        protected XrwSimpleMenuForXaml(FrameworkElement parent, FrameworkElement wrapper, Point assignedPosition, Size assignedPreferredSizeSize)
            : base (parent.UnderlayingObjectForXaml as XrwCore, ref assignedPosition, ref assignedPreferredSizeSize)
        {
            // Both references are stored as passed; the base got the parent's native object
            // through an as cast, which gives null when that object is not an XrwCore.
            this._xamlParent = parent;
            this._xamlWrapper = wrapper;
        }

        // <summary>
        // Registers the default signals for the SimpleMenu.
        // </summary>
        public void RegisterDefaultEvents()
        {
            // The static registration on the base type receives this object.
            XrwSimpleMenu.RegisterDefaultEvents(this);
        }
        
        public static XrwSimpleMenuForXaml NewSimpleMenuForXaml(FrameworkElement parent, FrameworkElement wrapper)
        {
            // The constructor takes these by value and forwards its own copies by reference to the
            // base, so the base cannot alter these locals.
            Point assignedPosition = new Point(0, 0);
            Size assignedSize = new Size(-1, -1);
            
            return new XrwSimpleMenuForXaml(
                parent,
                wrapper,
                assignedPosition,
                assignedSize);
        }

        #region XrwIObjectForXaml Members

        /// <see cref="XrwIObjectForXaml.UnderlayingAttributeStore"/>
        public AttributeStoreForCore UnderlayingAttributeStore
        {
            get
            {
                // A store of another type reads back as null through the as cast.
                return this.__attributeStore as AttributeStoreForCore;
            }
            set
            {
                this.__attributeStore = value;
            }
        }

        /// <see cref="XrwIObjectForXaml.XamlParent"/>
        public FrameworkElement XamlParent
        {
            get
            {
                return this._xamlParent;
            }
        }

        /// <see cref="XrwIObjectForXaml.XamlWrapper"/>
        public FrameworkElement XamlWrapper
        {
            get
            {
                return this._xamlWrapper;
            }
        }

        /// <see cref="XrwIObjectForXaml.RenewAttributeStore"/>
        public AttributeStoreForCore RenewAttributeStore(AttributeStoreForCore templateAttributes)
        {
            // Get the attributes.
            AttributeStoreForCore attributeStore = this.AttributeStore as AttributeStoreForCore;

            // Need to create a new attribute store?
            if(attributeStore == null)
            {
                // Inject the template attributes.
                this.AttributeStore = templateAttributes;
            }
            // Or update the existing one with the specified template's one?
            else
            {
                // Update the attribute store.
                attributeStore.UpdateWith(templateAttributes);
            }

            // The value read back is the installed template on the first branch or the updated
            // existing store on the second; a current store that is not an AttributeStoreForCore
            // is handled as if absent.
            return AttributeStore as AttributeStoreForCore; 
        }
        #endregion

        #region XrwICoreForXaml implementation

        /// <see cref="XrwICoreForXaml.Reparent"/>
        public void Reparent(FrameworkElement parent)
        {
            // Checking first means a null argument leaves both parents as they were.
            if(parent == null)
            {
                throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }

            this._xamlParent = parent;

            // The native parent is taken from the new XAML parent, keeping both parents
            // consistent.
            this.Parent = parent.ToReparentableXrwCore();
        }
        #endregion

        /// <summary>
        /// Inside this explicit accessor, this.BackgroundBrush is the inherited property, so there
        /// is no self-call.
        /// </summary>
        X11BrushInfo XrwICoreForXaml.BackgroundBrush
        {
            get
            {
                return this.BackgroundBrush;
            }
            set
            {
                this.BackgroundBrush = value;
            }
        }

        /// <summary>
        /// Each explicit font member below forwards to the inherited method of the same name and
        /// returns its result.
        /// </summary>
        string XrwICoreForXaml.GetFontFamily()
        {
            return this.GetFontFamily();
        }

        bool XrwICoreForXaml.SetFontFamily(string fontFamilyName)
        {
            return this.SetFontFamily(fontFamilyName);
        }

        float XrwICoreForXaml.GetFontSize()
        {
            return this.GetFontSize();
        }

        bool XrwICoreForXaml.SetFontSize(float fontSize)
        {
            return this.SetFontSize(fontSize);
        }

        System.Windows.FontStretch XrwICoreForXaml.GetFontStretch()
        {
            return this.GetFontStretch();
        }

        bool XrwICoreForXaml.SetFontStretch(System.Windows.FontStretch fontStretch)
        {
            return this.SetFontStretch(fontStretch);
        }

        System.Windows.FontStyle XrwICoreForXaml.GetFontStyle()
        {
            return this.GetFontStyle();
        }

        bool XrwICoreForXaml.SetFontStyle(System.Windows.FontStyle fontStyle)
        {
            return this.SetFontStyle(fontStyle);
        }

        System.Windows.FontWeight XrwICoreForXaml.GetFontWeight()
        {
            return this.GetFontWeight();
        }
        
        bool XrwICoreForXaml.SetFontWeight(System.Windows.FontWeight fontWeight)
        {
            return this.SetFontWeight(fontWeight);
        }
    }
}

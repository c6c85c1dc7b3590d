/*
 * Wraps a native ribbon so the XAML layer can treat it as a core element. It records the XAML
 * parent and wrapper and hands the parent's underlying native object to the base ribbon. On
 * request it creates the application menu through the RibbonApplicationMenu factory. Attribute
 * store access, reparenting, background brush and font get/set calls from the XAML interfaces are
 * routed to the inherited native members. Reparent keeps the XAML parent and the native parent in
 * step by changing both in one call.
 */
using System;
using System.Drawing;
using System.Windows;
using Xrw;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using X11;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;

namespace XrwXAML
{
    /// <summary>
    /// Native XRW renderer for the WPF System.Windows.Controls.Ribbon.
    /// </summary>
    class XrwRibbonForXaml : XrwRibbon, XrwICompositeChild, XrwIObjectForXaml, XrwICoreForXaml
    {       
        /// <summary>
        /// Initialises a new instance of the XrwRibbonForXaml class.
        /// </summary>
        protected XrwRibbonForXaml(FrameworkElement parent, FrameworkElement wrapper, Point assignedPosition, Size assignedPreferredSizeSize)
            : base (parent.UnderlayingObjectForXaml as XrwCore, ref assignedPosition, ref assignedPreferredSizeSize)
        {
            // The wrapper and parent are both checked before either reference is stored.
            if(parent == null)
            {
                throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }

            if(wrapper == null)
            {
                throw new ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");
            }

            // The base call received the parent's underlying native object through an as cast, so
            // it sees null when that object is not an XrwCore. The XAML parent itself is kept here
            // for the XamlParent property and for Reparent.
            this._xamlParent = parent;
            this._xamlWrapper = wrapper;
        }

        /// <summary>
        /// Registers the default signals for the Ribbon.
        /// </summary>
        public void RegisterDefaultEvents()
        {
        }
        
        public static XrwRibbonForXaml NewRibbonForXaml(FrameworkElement parent, Control wrapper)
        {
            // Position (0, 0) and size (-1, -1) go to the constructor by value, which hands its
            // own copies by reference to the base, so nothing the base writes reaches these
            // locals.
            Point assignedPosition = new Point(0, 0);
            Size assignedSize = new Size(-1, -1);
            
            return new XrwRibbonForXaml(
                parent,
                wrapper,
                assignedPosition,
                assignedSize);
        }

        internal void XamlCreateRibbonAppMenu(Control me)
        {
            // The menu is built by the RibbonApplicationMenu factory with me as its parent
            // control, and only its native object is kept; the as cast leaves _appMenu null if
            // that object is not an XrwRibbonAppMenu.
            this._appMenu = RibbonApplicationMenu.NewRibbonApplicationMenu(me).UnderlayingObjectForXaml as XrwRibbonAppMenu;
        }

        #region XrwIObjectForXaml Members

        /// <see cref="XrwIObjectForXaml.UnderlayingAttributeStore"/>
        public AttributeStoreForCore UnderlayingAttributeStore
        {
            get
            {
                // The as cast yields null if the stored attribute store is some other type.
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

            // Re-reading AttributeStore returns what the first branch installed from the template,
            // or the existing store after UpdateWith on the second branch. A current store of
            // another type counts as missing, because the as cast gives null, and it is replaced
            // by the template.
            return AttributeStore as AttributeStoreForCore; 
        }
        #endregion

        #region XrwICoreForXaml implementation

        /// <see cref="XrwICoreForXaml.Reparent"/>
        public void Reparent(FrameworkElement parent)
        {
            // The null check comes before both assignments, so a rejected call leaves the XAML and
            // native parents unchanged.
            if(parent == null)
            {
                throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }

            this._xamlParent = parent;

            // ToReparentableXrwCore converts the new XAML parent into the native parent, keeping
            // the native tree in line with _xamlParent set just above.
            this.Parent = parent.ToReparentableXrwCore();
        }
        #endregion

        /// <summary>
        /// This explicit interface member calls the same-named class member; this.BackgroundBrush
        /// inside it resolves to the inherited property, not to this accessor.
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
        /// The font getters and setters that follow each forward to the inherited method of the
        /// same name and return its result unchanged, including the setters' bool.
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

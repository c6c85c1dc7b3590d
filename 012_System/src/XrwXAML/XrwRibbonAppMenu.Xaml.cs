/*
 * Wraps a native ribbon application menu for the XAML layer. The constructor hands the parent's
 * underlying native object to the base menu and stores the XAML parent and wrapper, and the static
 * factory supplies a zero position and a (-1, -1) size. RegisterDefaultEvents delegates to the
 * static registration on XrwRibbonAppMenu, passing this instance. The XAML interface members for
 * attribute store, parent, wrapper, background brush and fonts forward to the inherited native
 * members, and Reparent moves both the XAML and the native parent at once.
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
    /// Native XRW renderer for the WPF System.Windows.Controls.Ribbon application menu.
    /// </summary>
    class XrwRibbonAppMenuForXaml : XrwRibbonAppMenu, XrwICompositeChild, XrwIObjectForXaml, XrwICoreForXaml
    {       
        /// <summary>
        /// Initialises a new instance of the XrwRibbonAppMenuForXaml class.
        /// </summary>
        protected XrwRibbonAppMenuForXaml(FrameworkElement parent, FrameworkElement wrapper, Point assignedPosition, Size assignedPreferredSizeSize)
            : base (parent.UnderlayingObjectForXaml as XrwCore, ref assignedPosition, ref assignedPreferredSizeSize)
        {
            // Parent and wrapper are validated before either field is assigned.
            if(parent == null)
            {
                throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }

            if(wrapper == null)
            {
                throw new ArgumentNullException("wrapper", "The wrapper must be a 'Control'!");
            }

            // Both references are kept so XamlParent and XamlWrapper can report them later; the
            // native parent is held by the base, which received it through an as cast.
            this._xamlParent = parent;
            this._xamlWrapper = wrapper;
        }

        /// <summary>
        /// Registers the default signals for the RibbonAppMenu.
        /// </summary>
        public void RegisterDefaultEvents()
        {            
            // Event registration lives in a static method on the base type, which receives this
            // object.
            XrwRibbonAppMenu.RegisterDefaultEvents(this);
        }
        
        public static XrwRibbonAppMenuForXaml NewRibbonAppMenuForXaml(FrameworkElement parent, FrameworkElement wrapper)
        {
            // These locals are passed by value into the constructor, so anything the base does
            // with its ref arguments is not seen here.
            Point assignedPosition = new Point(0, 0);
            Size assignedSize = new Size(-1, -1);
            
            return new XrwRibbonAppMenuForXaml(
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
                // Returns null when the store held by the base is not an AttributeStoreForCore.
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

            // On the first branch the value read back is whatever the AttributeStore setter kept
            // from the template; on the second it is the existing store after UpdateWith. An
            // existing store of a different type counts as missing and is replaced.
            return AttributeStore as AttributeStoreForCore; 
        }
        #endregion

        #region XrwICoreForXaml implementation

        /// <see cref="XrwICoreForXaml.Reparent"/>
        public void Reparent(FrameworkElement parent)
        {
            // Rejecting null first keeps the XAML and native parents from diverging on a failed
            // call.
            if(parent == null)
            {
                throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }

            this._xamlParent = parent;

            // The native parent is derived from the new XAML parent, matching the _xamlParent
            // assignment just above.
            this.Parent = parent.ToReparentableXrwCore();
        }
        #endregion

        /// <summary>
        /// With an explicit implementation, this.BackgroundBrush here refers to the inherited
        /// property, so the accessors do not call themselves.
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
        /// Each explicit font member below passes its argument straight to the inherited method and
        /// returns that method's result.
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

/*
 * Wraps a native ribbon button for the XAML layer. Its public constructor takes the label and
 * passes it, with the parent's underlying native object, to the base button; the base's remaining
 * arguments are fixed here. The XAML parent and wrapper are stored for the XAML interface
 * properties, and Reparent updates the XAML parent together with the native parent. Attribute
 * store, background brush and font calls from the XAML interfaces forward to the inherited
 * members.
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
    /// Native XRW renderer for the WPF System.Windows.Controls.Ribbon button.
    /// </summary>
    class XrwRibbonButtonForXaml : XrwRibbonButton, XrwICompositeChild, XrwIObjectForXaml, XrwICoreForXaml
    {       
        /// <summary>
        /// Initialises a new instance of the XrwRibbonButtonForXaml class.
        /// </summary>
        public XrwRibbonButtonForXaml(FrameworkElement parent, FrameworkElement wrapper, Point assignedPosition, Size assignedPreferredSizeSize, String label)
            : base (parent.UnderlayingObjectForXaml as XrwCore, false, ref assignedPosition, ref assignedPreferredSizeSize, label, null, false, null, false)
        {
            // Both arguments are checked before any field is set.
            if(parent == null)
            {
                throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }

            if(wrapper == null)
            {
                throw new ArgumentNullException("wrapper", "The wrapper must be a 'Control'!");
            }

            // The base call passed parent.UnderlayingObjectForXaml through an as cast, so the base
            // sees null when that object is not an XrwCore. The label and the fixed false and null
            // arguments go to the base unchanged.
            this._xamlParent = parent;
            this._xamlWrapper = wrapper;
        }

        /// <summary>
        /// Registers the default signals for the RibbonButton.
        /// </summary>
        public void RegisterDefaultEvents()
        {
        }
    
        #region XrwIObjectForXaml Members

        /// <see cref="XrwIObjectForXaml.UnderlayingAttributeStore"/>
        public AttributeStoreForCore UnderlayingAttributeStore
        {
            get
            {
                // The as cast gives null for a stored store of another type.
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

            // Reading AttributeStore again returns what the first branch installed or what the
            // second updated. A current store that is not an AttributeStoreForCore is treated as
            // absent and replaced by the template.
            return AttributeStore as AttributeStoreForCore; 
        }
        #endregion

        #region XrwICoreForXaml implementation

        /// <see cref="XrwICoreForXaml.Reparent"/>
        public void Reparent(FrameworkElement parent)
        {
            // The check comes before either assignment, so a null argument changes nothing.
            if(parent == null)
            {
                throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }

            this._xamlParent = parent;

            // ToReparentableXrwCore supplies the native parent that matches the new XAML parent.
            this.Parent = parent.ToReparentableXrwCore();
        }
        #endregion

        /// <summary>
        /// Because this is an explicit interface member, this.BackgroundBrush binds to the
        /// inherited property and there is no recursion.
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
        /// The font members below mirror the inherited ones one to one, passing arguments through
        /// and returning results, including the setters' bool.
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

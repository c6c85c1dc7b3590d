/*
 * Wraps a native text control for the XAML layer. The constructor checks its arguments, stores the
 * XAML parent and wrapper, and hands the parent's underlying native object to the base text
 * widget; the static factory supplies a zero position and a (-1, -1) size. RegisterDefaultEvents
 * delegates to the static registration on XrwText with this instance. The XAML interface members
 * forward attribute store, background brush and font calls to the inherited members, and Reparent
 * sets the XAML and native parent together.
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
    /// Native XRW renderer for a WPF text control.
    /// </summary>
    class XrwTextForXaml : XrwText, XrwICompositeChild, XrwIObjectForXaml, XrwICoreForXaml
    {       
        /// <summary>
        /// Initialises a new instance of the XrwTextForXaml class.
        /// </summary>
        protected XrwTextForXaml(FrameworkElement parent, FrameworkElement wrapper, Point assignedPosition, Size assignedPreferredSizeSize)
            : base (parent.UnderlayingObjectForXaml as XrwCore, true, ref assignedPosition, ref assignedPreferredSizeSize)
        {
            // Both arguments are validated before the fields are assigned.
            if(parent == null)
            {
                throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }

            if(wrapper == null)
            {
                throw new ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");
            }

            // The native parent is held by the base, which got parent.UnderlayingObjectForXaml
            // through an as cast; the XAML parent is kept here for XamlParent and Reparent.
            this._xamlParent = parent;
            this._xamlWrapper = wrapper;
        }
        
        public static XrwTextForXaml NewTextForXaml(FrameworkElement parent, FrameworkElement wrapper)
        {
            // These are passed by value to the constructor, so the base's ref parameters do not
            // write back here.
            Point assignedPosition = new Point(0, 0);
            Size assignedSize = new Size(-1, -1);
            
            return new XrwTextForXaml(
                parent,
                wrapper,
                assignedPosition,
                assignedSize);
        }

        /// <summary>
        /// Registers the default signals for the Text.
        /// </summary>
        public void RegisterDefaultEvents()
        {
            // Registration is delegated to XrwText's static method, which is given this object.
            XrwText.RegisterDefaultEvents(this);
        }
    
        #region XrwIObjectForXaml Members

        /// <see cref="XrwIObjectForXaml.UnderlayingAttributeStore"/>
        public AttributeStoreForCore UnderlayingAttributeStore
        {
            get
            {
                // Yields null if the stored attribute store is not an AttributeStoreForCore.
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

            // Returns the installed template on the first branch, or the existing store after
            // UpdateWith on the second; a store of another type is replaced as if absent.
            return AttributeStore as AttributeStoreForCore; 
        }
        #endregion

        #region XrwICoreForXaml implementation

        /// <see cref="XrwICoreForXaml.Reparent"/>
        public void Reparent(FrameworkElement parent)
        {
            // The null check runs first, so a failed call changes neither parent.
            if(parent == null)
            {
                throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }

            this._xamlParent = parent;

            // ToReparentableXrwCore yields the native parent for the new XAML parent set just
            // above.
            this.Parent = parent.ToReparentableXrwCore();
        }
        #endregion

        /// <summary>
        /// this.BackgroundBrush refers to the inherited property, so the explicit interface
        /// accessor does not recurse.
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
        /// The explicit font members below forward their arguments to the inherited methods and
        /// return the results as given.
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

/*
 * Wraps a native ribbon split button for the XAML layer. The constructor passes the label and the
 * parent's underlying native object to the base and stores the XAML parent and wrapper.
 * XamlCreateMenu builds the dropdown as a RibbonButtonMenu whose native object becomes _dropdown.
 * RegisterDefaultEvents hands this instance to the static registration on XrwRibbonSplitButton.
 * The XAML interface members forward attribute store, background brush and font calls to the
 * inherited members, and Reparent changes the XAML and native parent together.
 */
using System;
using System.Drawing;
using System.Windows;
using Xrw;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using X11;
using System.Windows.Controls;

namespace XrwXAML
{
    /// <summary>
    /// Native XRW renderer for the WPF System.Windows.Controls.Ribbon split button.
    /// </summary>
    class XrwRibbonSplitButtonForXaml : XrwRibbonSplitButton, XrwICompositeChild, XrwIObjectForXaml, XrwICoreForXaml
    {       
        /// <summary>
        /// Initialises a new instance of the XrwRibbonSplitButtonForXaml class.
        /// </summary>
        public XrwRibbonSplitButtonForXaml(FrameworkElement parent, FrameworkElement wrapper, Point assignedPosition, Size assignedPreferredSizeSize, String label)
            : base (parent.UnderlayingObjectForXaml as XrwCore, false, ref assignedPosition, ref assignedPreferredSizeSize, label, null, false, null, false)
        {
            // Parent and wrapper are stored as passed. The base already received the parent's
            // underlying native object, which is null after the as cast if it is not an XrwCore.
            this._xamlParent = parent;
            this._xamlWrapper = wrapper;
        }

        /// <summary>
        /// Registers the default signals for the RibbonSplitButton.
        /// </summary>
        public void RegisterDefaultEvents()
        {
            // Registration is done by the static method on the base type, which is given this
            // object.
            XrwRibbonSplitButton.RegisterDefaultEvents(this);
        }
    
        internal void XamlCreateMenu(Control me)
        {
            // The dropdown is placed at (20, 20) with a (-1, -1) size; the menu constructor takes
            // both by reference, and these locals are not read afterwards.
            Point assignedPosition = new Point(20, 20);
            Size assignedSize = new Size(-1, -1);

            // Only the menu's native object is kept; the as cast leaves _dropdown null if it is
            // not an XrwSimpleMenu.
            this._dropdown = new RibbonButtonMenu(me, ref assignedPosition, ref assignedSize).UnderlayingObjectForXaml as XrwSimpleMenu;
        }

        #region XrwIObjectForXaml Members

        /// <see cref="XrwIObjectForXaml.UnderlayingAttributeStore"/>
        public AttributeStoreForCore UnderlayingAttributeStore
        {
            get
            {
                // A stored store of another type reads back as null.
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

            // Returns the template as installed on the first branch, or the existing store after
            // UpdateWith on the second; a store of another type is treated as missing.
            return AttributeStore as AttributeStoreForCore; 
        }
        #endregion

        #region XrwICoreForXaml implementation

        /// <see cref="XrwICoreForXaml.Reparent"/>
        public void Reparent(FrameworkElement parent)
        {
            // Validation precedes the assignments, so null leaves both parents untouched.
            if(parent == null)
            {
                throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }

            this._xamlParent = parent;

            // The native parent is recomputed from the new XAML parent so the two trees stay
            // aligned.
            this.Parent = parent.ToReparentableXrwCore();
        }
        #endregion

        /// <summary>
        /// this.BackgroundBrush in these accessors is the inherited property, so the explicit
        /// implementation does not call itself.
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
        /// The explicit font members that follow forward to the inherited methods and return their
        /// results as they are.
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

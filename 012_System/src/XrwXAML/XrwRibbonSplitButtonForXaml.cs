using System;
using System.Windows;
using System.Windows.Controls;
using Drawing = System.Drawing;
using Xrw;
using X11;


namespace XrwXAML
{
    /// <summary>
    /// Adapter for a ribbon split button, whose dropdown is an Xrw simple menu.
    /// </summary>
    internal class XrwRibbonSplitButtonForXaml : XrwRibbonSplitButton, XrwICompositeChild, XrwIObjectForXaml, XrwICoreForXaml
    {
        #region constructors 

        /// <summary>
        /// Takes no null checks; the base call reads parent.UnderlayingObjectForXaml, so a null
        /// parent fails there, while a null wrapper is stored.
        /// </summary>
        public XrwRibbonSplitButtonForXaml(FrameworkElement parent, FrameworkElement wrapper,
                                 Point assignedPosition, Size assignedSize, string label) :
            base(parent.UnderlayingObjectForXaml as XrwCore, false, ref assignedPosition, ref assignedSize, label, null, false, null, false)
        {
            this._xamlParent = parent;
            this._xamlWrapper = wrapper;
        }

        public void RegisterDefaultEvents()
        {
            XrwRibbonSplitButton.RegisterDefaultEvents(this);
        }
        #endregion

        #region subelements creation
        internal void XamlCreateMenu(Control me)
        {
            // The dropdown starts at (20, 20) with a size of (-1, -1).
            Drawing.Point _menuPos = new Drawing.Point(20, 20);
            Drawing.Size _menuSize = new Drawing.Size(-1, -1);
            RibbonButtonMenu rbm = new RibbonButtonMenu(me, ref _menuPos, ref _menuSize);
            // Only the menu's underlying widget is kept; if it is not an XrwSimpleMenu, _dropdown
            // becomes null.
            this._dropdown = rbm.UnderlayingObjectForXaml as XrwSimpleMenu;
        }
        #endregion

        #region XrwICompositeChild

        public AttributeStoreForCore UnderlayingAttributeStore
        {
            get { return this.__attributeStore as AttributeStoreForCore; }
            set { this.__attributeStore = value; }
        }

        public FrameworkElement XamlParent { get { return this._xamlParent; } }
        public FrameworkElement XamlWrapper { get { return this._xamlWrapper; } }

        /// <summary>
        /// With no store yet, the template object itself becomes the store; otherwise the existing
        /// store is updated from it.
        /// </summary>
        public AttributeStoreForCore RenewAttributeStore(AttributeStoreForCore templateAttributes)
        {
            AttributeStoreForCore currentAttributes =
                this.AttributeStore as AttributeStoreForCore;
            if (currentAttributes == null)
            {
                this.AttributeStore = templateAttributes;
            }
            else
            {
                currentAttributes.UpdateWith(templateAttributes);
            }
            return this.AttributeStore as AttributeStoreForCore;
        }

        /// <summary>
        /// Moves both the markup parent and the widget parent; a null parent is refused before
        /// either changes.
        /// </summary>
        public void Reparent(FrameworkElement parent)
        {
            if (parent == null)
                throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");

            this._xamlParent = parent;
            this.Parent = parent.ToReparentableXrwCore();
        }
        #endregion

        #region XrwICoreForXaml

        /// <summary>
        /// Forwards to the inherited brush so both views share one background.
        /// </summary>
        X11BrushInfo XrwICoreForXaml.BackgroundBrush { get => this.BackgroundBrush; set => this.BackgroundBrush = value; } 

        /// <summary>
        /// Gets font families like "Sans Serif" or "Arial"
        /// </summary>
        string XrwICoreForXaml.GetFontFamily()
        {
            return this.GetFontFamily();
        }

        /// <summary>
        /// Sets font families like "Sans Serif" or "Arial"
        /// </summary>
        bool XrwICoreForXaml.SetFontFamily(string fontFamilyName)
        {
            return this.SetFontFamily(fontFamilyName);
        }

        /// <summary>
        /// Gets point sizes like 12.0f
        /// </summary>
        float XrwICoreForXaml.GetFontSize()
        {
            return this.GetFontSize();
        }

        /// <summary>
        /// Sets point sizes like 12.0f
        /// </summary>
        bool XrwICoreForXaml.SetFontSize(float fontSize)
        {
            return this.SetFontSize(fontSize);
        }

        /// <summary>
        /// Xaml deviation from X11. Ignores the Font Stretch on Gtk
        /// </summary>
        FontStretch XrwICoreForXaml.GetFontStretch()
        {
            return this.GetFontStretch();
        }

        /// <summary>
        /// Xaml deviation from X11. Ignores the Font Stretch on Gtk
        /// </summary>
        bool XrwICoreForXaml.SetFontStretch(FontStretch fontStretch)
        {
            return this.SetFontStretch(fontStretch);
        }

        /// <summary>
        /// Yet unsupported 
        /// </summary>
        FontStyle XrwICoreForXaml.GetFontStyle()
        {
            return this.GetFontStyle();
        }

        /// <summary>
        /// Yet unsupported 
        /// </summary>
        bool XrwICoreForXaml.SetFontStyle(FontStyle fontStyle)
        {
            return this.SetFontStyle(fontStyle);
        }

        /// <summary>
        /// Xaml deviation from X11. Ignores the font weight on Gtk
        /// </summary> 
        FontWeight XrwICoreForXaml.GetFontWeight()
        {
            return this.GetFontWeight();
        }

        /// <summary>
        /// Xaml deviation from X11. Ignores the font weight on Gtk
        /// </summary> 
        bool XrwICoreForXaml.SetFontWeight(FontWeight fontWeight)
        {
            return this.SetFontWeight(fontWeight);
        }
        #endregion
    }
}

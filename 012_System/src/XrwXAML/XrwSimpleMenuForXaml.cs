using System;
using System.Windows;
using Xrw;
using X11;

namespace XrwXAML
{
    /// <summary>
    /// Adapter that lets a markup-side simple menu drive an Xrw simple menu widget.
    /// </summary>
    internal class XrwSimpleMenuForXaml : XrwSimpleMenu, XrwICompositeChild, XrwIObjectForXaml, XrwICoreForXaml
    {
        #region constructors 

        /// <summary>
        /// Takes no null checks; the base call reads parent.UnderlayingObjectForXaml, so a null
        /// parent fails there, while a null wrapper is stored as it is.
        /// </summary>
        protected XrwSimpleMenuForXaml(FrameworkElement parent, FrameworkElement wrapper, 
                                 Point assignedPosition, Size assignedSize) :
            base(parent.UnderlayingObjectForXaml as XrwCore, ref assignedPosition, ref assignedSize)
        {
            this._xamlParent = parent;
            this._xamlWrapper = wrapper;
        }

        #endregion

        public void RegisterDefaultEvents()
        {
            // Attaches the simple menu's default handlers to this instance.
            XrwSimpleMenu.RegisterDefaultEvents(this);

        }
        #region publics

        // generator for Xaml
        public static XrwSimpleMenuForXaml NewSimpleMenuForXaml(FrameworkElement parent, FrameworkElement wrapper)
        {
            Point assignedPosition = new Point(0.0, 0.0);
            // A size of (-1, -1) is passed as the assigned size instead of a real width and
            // height.
            Size assignedSize = new Size(-1, -1);

            XrwSimpleMenuForXaml menu = new XrwSimpleMenuForXaml(parent, wrapper, assignedPosition, assignedSize);
            return menu;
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
            AttributeStoreForCore currentAttributes = this.AttributeStore as AttributeStoreForCore;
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
        /// Markup parent first, then the widget parent from the new parent's reparentable core.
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

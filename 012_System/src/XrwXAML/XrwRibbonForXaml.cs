/*
 * Puts the inherited ribbon under a XAML FrameworkElement and keeps the XAML parent and wrapper
 * next to it. Outside code builds it through NewRibbonForXaml, which requires a Control as the
 * wrapper. The XAML side can then have it build its application menu through
 * XamlCreateRibbonAppMenu, which stores that menu's underlying object in _appMenu.
 * RenewAttributeStore installs or merges attribute stores, and Reparent swaps both parent links.
 * Font and background access forwards through explicit interface members to the inherited ones.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using Xrw;
using X11;


namespace XrwXAML
{
    internal class XrwRibbonForXaml : XrwRibbon, XrwICompositeChild, XrwIObjectForXaml, XrwICoreForXaml
    {
        #region constructors 

        /// <summary>
        /// The constructor is protected, so code outside the class and its subclasses must use
        /// NewRibbonForXaml. The parent's underlying object is cast to XrwCore for the base
        /// constructor, which runs before this body.
        /// </summary>
        protected XrwRibbonForXaml(FrameworkElement parent, FrameworkElement wrapper, 
                                 Point assignedPosition, Size assignedSize) :
            base(parent.UnderlayingObjectForXaml as XrwCore, ref assignedPosition, ref assignedSize)
        {
            if (parent == null)
                throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            if (wrapper == null)
                throw new ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");

            this._xamlParent = parent;
            this._xamlWrapper = wrapper;
        }

        /// <summary>
        /// The body is empty, so no default handlers are attached for the ribbon itself.
        /// </summary>
        public void RegisterDefaultEvents()
        {
            // nothing to do yet (?)
        }
        #endregion

        #region publics

        /// <summary>
        /// The wrapper must be a Control here, narrower than the FrameworkElement the constructor
        /// accepts; every ribbon starts at (0, 0) with size (-1, -1).
        /// </summary>
        public static XrwRibbonForXaml NewRibbonForXaml(FrameworkElement parent, 
                                 Control wrapper)
        {
            Point assignedPosition = new Point(0.0, 0.0);
            Size assignedSize = new Size(-1, -1);

            XrwRibbonForXaml ribbon = new XrwRibbonForXaml(parent, wrapper, assignedPosition, assignedSize);
            return ribbon;
        }

        #region subelements creation
        internal void XamlCreateRibbonAppMenu(Control me)
        {
            // The menu is made through RibbonApplicationMenu.NewRibbonApplicationMenu with me, and
            // only its underlying object is kept. The as cast stores null in _appMenu unless that
            // object is an XrwRibbonAppMenu, which XrwRibbonAppMenuForXaml is by inheritance.
            // Calling this again replaces the stored menu reference.
            this._appMenu = (RibbonApplicationMenu.NewRibbonApplicationMenu(me).UnderlayingObjectForXaml) 
                as XrwRibbonAppMenu;
        }
        #endregion

        #endregion

        #region XrwICompositeChild

        public AttributeStoreForCore UnderlayingAttributeStore
        {
            get { return this.__attributeStore as AttributeStoreForCore; }
            set { this.__attributeStore = value; }
        }

        public FrameworkElement XamlParent { get { return this._xamlParent; } }
        public FrameworkElement XamlWrapper { get { return this._xamlWrapper; } }

        public AttributeStoreForCore RenewAttributeStore(AttributeStoreForCore templateAttributes)
        {
            // When no AttributeStoreForCore is present, the template becomes the store; otherwise
            // its values are merged in. The store is read back so the caller gets what the ribbon
            // now holds.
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

        public void Reparent(FrameworkElement parent)
        {
            // The null check comes before both assignments, so a rejected call changes nothing.
            if (parent == null)
                throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");

            this._xamlParent = parent;
            this.Parent = parent.ToReparentableXrwCore();
        }
        #endregion

        #region XrwICoreForXaml

        X11BrushInfo XrwICoreForXaml.BackgroundBrush { get => this.BackgroundBrush; set => this.BackgroundBrush = value; } 


        /// <summary>
        /// Gets font families like "Sans Serif" or "Arial"
        /// </summary>
        string XrwICoreForXaml.GetFontFamily()
        {
            // Each forwarder calls the inherited member; explicit interface members are not
            // reachable through this, so the call does not land back here.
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

/*
 * Wraps the inherited ribbon application menu for a XAML FrameworkElement and keeps the XAML
 * parent and wrapper next to it. The constructor is protected, so code outside the class and its
 * subclasses creates the menu through the static factory. After that, a caller may call
 * RegisterDefaultEvents to attach the base class's default handlers. RenewAttributeStore installs
 * or merges attributes, and Reparent moves the menu to a new XAML parent and its core. Font and
 * background access from XAML goes through explicit interface members that forward to the
 * inherited ones.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Xrw;
using X11;

namespace XrwXAML
{
    internal class XrwRibbonAppMenuForXaml : XrwRibbonAppMenu, XrwICompositeChild, XrwIObjectForXaml, XrwICoreForXaml
    {
        #region constructors 

        /// <summary>
        /// The base constructor runs before this body. It gets the parent's underlying object
        /// through an as cast, which passes null on when that object is not an XrwCore.
        /// </summary>
        protected XrwRibbonAppMenuForXaml(FrameworkElement parent, FrameworkElement wrapper,
                                 Point assignedPosition, Size assignedSize) :
            base(parent.UnderlayingObjectForXaml as XrwCore, ref assignedPosition, ref assignedSize)
        {
            if (parent == null)
                throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            if (wrapper == null)
                throw new ArgumentNullException("wrapper", "The wrapper must be a 'Control'!");

            this._xamlParent = parent;
            this._xamlWrapper = wrapper;
        }

        public void RegisterDefaultEvents()
        {
            // Nothing is attached until a caller invokes this; the static method on
            // XrwRibbonAppMenu receives this instance.
            XrwRibbonAppMenu.RegisterDefaultEvents(this);
        }
        #endregion

        #region publics

        // generator for Xaml
        public static XrwRibbonAppMenuForXaml NewRibbonAppMenuForXaml(FrameworkElement parent, FrameworkElement wrapper)
        {
            // Each menu made here starts at (0, 0) with size (-1, -1), because the factory takes
            // no geometry from the caller.
            Point assignedPosition = new Point(0.0, 0.0);
            Size assignedSize = new Size(-1, -1);

            XrwRibbonAppMenuForXaml RibbonAppMenu = new XrwRibbonAppMenuForXaml(parent, wrapper,
                                                                          assignedPosition, assignedSize);
            return RibbonAppMenu;
        }

        #endregion

        #region XrwICompositeChild

        public AttributeStoreForCore UnderlayingAttributeStore
        {
            // A failed as cast yields null, so this reads null when the field is unset or holds
            // another store type; the setter writes the field without going through
            // AttributeStore.
            get { return this.__attributeStore as AttributeStoreForCore; }
            set { this.__attributeStore = value; }
        }

        public FrameworkElement XamlParent { get { return this._xamlParent; } }
        public FrameworkElement XamlWrapper { get { return this._xamlWrapper; } }

        public AttributeStoreForCore RenewAttributeStore(AttributeStoreForCore templateAttributes)
        {
            AttributeStoreForCore currentAttributes = this.AttributeStore as AttributeStoreForCore;
            // Example: on a first call the store is unset, so the template is installed; on a
            // later call the existing store takes the template's values through UpdateWith. A
            // store of another type counts as missing.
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
            // A null parent is rejected before either parent link changes; after the check, the
            // XAML parent is stored before the core parent is derived from it.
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
            // This reaches the inherited member, not this method, because an explicit interface
            // member is only callable through the interface type; none of these forwarders
            // recurse.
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

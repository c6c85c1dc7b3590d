/*
 * Adapts four Xrw widgets, Sme, label, frame and list, so the XAML layer can host them. Each
 * subclass keeps the FrameworkElement that serves as its XAML parent and the wrapper that stands
 * for it, and implements XrwIObjectForXaml and XrwICoreForXaml on top of the widget it inherits.
 * Instances come from static factories, or for the frame from its public constructor, at position
 * 0,0 with size -1,-1; only the label factories call RegisterDefaultEvents themselves.
 * RenewAttributeStore either installs or merges attributes, Reparent moves a widget under another
 * XAML parent, and the explicit interface members pass background and font access to the inherited
 * widget.
 */
using System;
using System.Drawing;
using System.Windows;

using Xrw;

using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace XrwXAML
{
#region Classes

    // Variants of all widgets and composites adapted to XAML.
    //
    // Sme
    // Label
    // Frame
    // List
    
    internal class XrwSmeForXaml
        : 
        XrwSme,
        XrwICompositeChild,
        XrwIObjectForXaml,
        XrwICoreForXaml
    {
        #region Static Constructors

        /// <summary>
        /// The base constructor runs first and gets the parent's underlying object cast to XrwCore,
        /// which is null if that object is not an XrwCore; only after that are parent and wrapper
        /// checked and stored. The Sme never gets its own window (false).
        /// </summary>
        protected XrwSmeForXaml(FrameworkElement parent, FrameworkElement wrapper, Point assignedPosition, Size assignedSize, string label)
            :
            base(parent.UnderlayingObjectForXaml as XrwCore, false, ref assignedPosition, ref assignedSize, label, null, false, null, false)
        {
            if (parent == null)
            {
                throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }
            if (wrapper == null)
            {
                throw new ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");
            }

            _xamlParent    = parent;
            _xamlWrapper   = wrapper;
        }
        
        /// <summary>
        /// Empty, because the Sme hooks up no events.
        /// </summary>
        public void RegisterDefaultEvents()
        {
        }
        
        /// <summary>
        /// Position and size are locals because the constructor passes them on to the base by
        /// reference.
        /// </summary>
        public static XrwSmeForXaml NewSmeGadgetForXaml(FrameworkElement parent, FrameworkElement wrapper, string label)
        {
            Point assignedPosition = new Point(0, 0);
            Size assignedSize = new Size(-1, -1);
            return new XrwSmeForXaml(parent, wrapper, assignedPosition, assignedSize, label);
        }

        #endregion

        #region IXrwForXaml

        /// <summary>
        /// The getter uses an as-cast, so it returns null when the stored attributes are of another
        /// type; the setter writes the backing field directly and does not go through the
        /// AttributeStore property.
        /// </summary>
        public AttributeStoreForCore UnderlayingAttributeStore
        {
            get
            {
                return __attributeStore as AttributeStoreForCore;
            }
            set
            {
                __attributeStore = value;
            }
        }

        public FrameworkElement XamlParent
        {
            get
            {
                return _xamlParent;
            }
        }

        public FrameworkElement XamlWrapper
        {
            get
            {
                return _xamlWrapper;
            }
        }

        /// <summary>
        /// When the current store is not an AttributeStoreForCore, including when none exists, the
        /// template is installed through the AttributeStore property; otherwise the existing store
        /// is updated in place with the template's values. Either way the caller gets back the
        /// store now in use.
        /// </summary>
        public AttributeStoreForCore RenewAttributeStore(AttributeStoreForCore templateAttributes)
        {
            AttributeStoreForCore attributeStore = AttributeStore as AttributeStoreForCore;
            if (attributeStore == null)
            {
                AttributeStore = templateAttributes;
            }
            else
            {
                attributeStore.UpdateWith(templateAttributes);
            }
            return AttributeStore as AttributeStoreForCore;
        }

        /// <summary>
        /// The XAML parent is updated before the Xrw parent, which is converted from the new
        /// FrameworkElement by ToReparentableXrwCore.
        /// </summary>
        public void Reparent(FrameworkElement parent)
        {
            if (parent == null)
            {
                throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }
            _xamlParent = parent;
            Parent = parent.ToReparentableXrwCore();
        }
        
        #endregion

        #region IXrwCoreForXaml

        /// <summary>
        /// Explicit implementations are reachable only through an XrwICoreForXaml reference; each
        /// one just forwards to the inherited member of the same name.
        /// </summary>
        X11.X11BrushInfo XrwICoreForXaml.BackgroundBrush
        {
            get
            {
                return BackgroundBrush;
            }
            set
            {
                BackgroundBrush = value;
            }
        }

        string  XrwICoreForXaml.GetFontFamily()
        {
            return GetFontFamily();
        }
        
        bool    XrwICoreForXaml.SetFontFamily(string fontFamilyName)
        {
            return SetFontFamily(fontFamilyName);
        }
        
        float      XrwICoreForXaml.GetFontSize()
        {
            return GetFontSize();
        }
        
        bool    XrwICoreForXaml.SetFontSize(float fontSize)
        {
            return SetFontSize(fontSize);
        }
        
        System.Windows.FontStretch    XrwICoreForXaml.GetFontStretch()
        {
            return GetFontStretch();
        }
        
        bool    XrwICoreForXaml.SetFontStretch(System.Windows.FontStretch fontStretch)
        {
            return SetFontStretch(fontStretch);
        }
        
        System.Windows.FontStyle    XrwICoreForXaml.GetFontStyle()
        {
            return GetFontStyle();
        }
        
        bool    XrwICoreForXaml.SetFontStyle(System.Windows.FontStyle fontStyle)
        {
            return SetFontStyle(fontStyle);
        }
        
        System.Windows.FontWeight    XrwICoreForXaml.GetFontWeight()
        {
            return GetFontWeight();
        }
        
        bool    XrwICoreForXaml.SetFontWeight(System.Windows.FontWeight fontWeight)
        {
            return SetFontWeight(fontWeight);
        }
        #endregion
    }

    internal class XrwLabelForXaml
        : 
        XrwLabel,
        XrwICompositeChild,
        XrwIObjectForXaml,
        XrwICoreForXaml
    {
        #region Static Constructors

        /// <summary>
        /// hasOwnWindow decides whether the label gets its own window, and the two factories choose
        /// it. As with the Sme, the base constructor receives the parent's underlying object before
        /// the checks run.
        /// </summary>
        protected XrwLabelForXaml(FrameworkElement parent, FrameworkElement wrapper, bool hasOwnWindow, Point assignedPosition, Size assignedSize, string label)
            :
            base(parent.UnderlayingObjectForXaml as XrwCore, hasOwnWindow, ref assignedPosition, ref assignedSize, label, null, false, null, false)
        {
            if (parent == null)
            {
                throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }
            if (wrapper == null)
            {
                throw new ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");
            }

            _xamlParent    = parent;
            _xamlWrapper   = wrapper;
        }
        
        /// <summary>
        /// Uses += for each event, so calling this twice subscribes each handler twice and they
        /// fire twice.
        /// </summary>
        public void RegisterDefaultEvents()
        {
            Enter += HandleEnterDefault;
            Leave += HandleLeaveDefault;
            ButtonRelease += HandleButtonRelease;
        }
        
        /// <summary>
        /// The windowed variant centres its text on both axes (0.5) and gets a transparent
        /// background before its events are hooked up.
        /// </summary>
        public static XrwLabelForXaml NewLabelWidgetForXaml(FrameworkElement parent, FrameworkElement wrapper, string text)
        {
            Point assignedPosition = new Point(0, 0);
            Size assignedSize = new Size(-1, -1);
            XrwLabelForXaml res = new XrwLabelForXaml(parent, wrapper, true, assignedPosition, assignedSize, text);
            res.HorzTextAlign = 0.5f;
            res.VertTextAlign = 0.5f;
            res.SetBackgroundTransparent();
            res.RegisterDefaultEvents();
            return res;
        }

        /// <summary>
        /// The windowless variant keeps the inherited alignment and background.
        /// </summary>
        public static XrwLabelForXaml NewLabelGadgetForXaml(FrameworkElement parent, FrameworkElement wrapper, string text)
        {
            Point assignedPosition = new Point(0, 0);
            Size assignedSize = new Size(-1, -1);
            XrwLabelForXaml res = new XrwLabelForXaml(parent, wrapper, false, assignedPosition, assignedSize, text);
            res.RegisterDefaultEvents();
            return res;
        }

        #endregion

        #region IXrwForXaml

        public AttributeStoreForCore UnderlayingAttributeStore
        {
            get
            {
                return __attributeStore as AttributeStoreForCore;
            }
            set
            {
                __attributeStore = value;
            }
        }

        public FrameworkElement XamlParent
        {
            get
            {
                return _xamlParent;
            }
        }

        public FrameworkElement XamlWrapper
        {
            get
            {
                return _xamlWrapper;
            }
        }

        /// <summary>
        /// Reads and writes the inherited _space field with no checks.
        /// </summary>
        public Int32 Spacing
        {
            get
            {
                return _space;
            }
            set
            {
                _space = value;
            }
        }

        /// <summary>
        /// Same install-or-merge rule as in the Sme variant.
        /// </summary>
        public AttributeStoreForCore RenewAttributeStore(AttributeStoreForCore templateAttributes)
        {
            AttributeStoreForCore attributeStore = AttributeStore as AttributeStoreForCore;
            if (attributeStore == null)
            {
                AttributeStore = templateAttributes;
            }
            else
            {
                attributeStore.UpdateWith(templateAttributes);
            }
            return AttributeStore as AttributeStoreForCore;
        }

        public void Reparent(FrameworkElement parent)
        {
            if (parent == null)
            {
                throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }
            _xamlParent = parent;
            Parent = parent.ToReparentableXrwCore();
        }
        
        #endregion

        #region Event Handling

        /// <summary>
        /// Pointer crossings on the label are raised again as mouse enter and leave on the XAML
        /// wrapper, so XAML handlers see them.
        /// </summary>
        protected void HandleEnterDefault(XrwRectObj source, XrwCrossingEvent e)
        {
            _xamlWrapper.RaiseMouseEnter();
        }

        protected void HandleLeaveDefault(XrwRectObj source, XrwCrossingEvent e)
        {
            _xamlWrapper.RaiseMouseLeave();
        }

        protected void HandleButtonRelease(XrwRectObj source, XrwButtonEvent e)
        {
            // The X11 button number from the native event is passed on as an int.
            _xamlWrapper.RaiseMouseUp((int)e.Event.button);
        }
        
        #endregion

        #region IXrwCoreForXaml

        /// <summary>
        /// Forwards to the inherited label members; reachable only through the interface.
        /// </summary>
        X11.X11BrushInfo XrwICoreForXaml.BackgroundBrush
        {
            get
            {
                return BackgroundBrush;
            }
            set
            {
                BackgroundBrush = value;
            }
        }

        string  XrwICoreForXaml.GetFontFamily()
        {
            return GetFontFamily();
        }
        
        bool    XrwICoreForXaml.SetFontFamily(string fontFamilyName)
        {
            return SetFontFamily(fontFamilyName);
        }
        
        float      XrwICoreForXaml.GetFontSize()
        {
            return GetFontSize();
        }
        
        bool    XrwICoreForXaml.SetFontSize(float fontSize)
        {
            return SetFontSize(fontSize);
        }
        
        System.Windows.FontStretch    XrwICoreForXaml.GetFontStretch()
        {
            return GetFontStretch();
        }
        
        bool    XrwICoreForXaml.SetFontStretch(System.Windows.FontStretch fontStretch)
        {
            return SetFontStretch(fontStretch);
        }
        
        System.Windows.FontStyle    XrwICoreForXaml.GetFontStyle()
        {
            return GetFontStyle();
        }
        
        bool    XrwICoreForXaml.SetFontStyle(System.Windows.FontStyle fontStyle)
        {
            return SetFontStyle(fontStyle);
        }
        
        System.Windows.FontWeight    XrwICoreForXaml.GetFontWeight()
        {
            return GetFontWeight();
        }
        
        bool    XrwICoreForXaml.SetFontWeight(System.Windows.FontWeight fontWeight)
        {
            return SetFontWeight(fontWeight);
        }
        #endregion
    }

    internal class XrwFrameForXaml 
        :
        XrwFrame,
        XrwICompositeChild,
        XrwIObjectForXaml,
        XrwICoreForXaml,
        XrwICoreForXamlExt,
        XrwIConstraintForXaml
    {
        /// <summary>
        /// Unlike the other variants, this constructor is public and there is no factory. After
        /// storing parent and wrapper, it overwrites what the base set with no border, an IN frame
        /// type and a 1 pixel frame.
        /// </summary>
        public XrwFrameForXaml(FrameworkElement parent, FrameworkElement wrapper, bool hasOwnWindow, Point assignedPosition, Size assignedSize)
            :
            base(parent.UnderlayingObjectForXaml as XrwCore, hasOwnWindow, ref assignedPosition, ref assignedSize)
        {
            if (parent == null)
            {
                throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }
            if (wrapper == null)
            {
                throw new ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");
            }
            
            _xamlParent    = parent;
            _xamlWrapper   = wrapper;

            BorderWidth = 0;
            FrameType = X11.TFrameType.IN;
            FrameWidth = 1;
        }

        /// <summary>
        /// The handlers come from the inherited frame; nothing here calls this method, so the
        /// creator has to.
        /// </summary>
        public void RegisterDefaultEvents()
        {
            // Propagate mouse enter and leave.
            Enter += HandleEnterDefault;
            Leave += HandleLeaveDefault;
        }

        
        #region IXrwForXaml

        public AttributeStoreForCore UnderlayingAttributeStore
        {
            get
            {
                return __attributeStore as AttributeStoreForCore;
            }
            set
            {
                __attributeStore = value;
            }
        }

        public FrameworkElement XamlParent
        {
            get
            {
                return _xamlParent;
            }
        }

        public FrameworkElement XamlWrapper
        {
            get
            {
                return _xamlWrapper;
            }
        }

        /// <summary>
        /// Returns null both when there is no child and when the child does not implement
        /// XrwIObjectForXaml.
        /// </summary>
        public XrwIObjectForXaml Child
        {
            get
            {
                XrwICompositeChildWrapper childWrapper = base.Child;
                return (childWrapper != null) ? childWrapper.Unwrap() as XrwIObjectForXaml : null;
            }
        }

        /// <summary>
        /// Returns this instance itself as its Xrw implementation.
        /// </summary>
        public XrwCore Implementation
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Besides the frame itself, the setter updates each child that is an XrwCore, then
        /// recolours the dark shadow of the wrapper's underlying object with the sensitive or
        /// insensitive theme colour.
        /// </summary>
        public override bool Sensitive
        {
            get
            {
                return base.Sensitive;
            }
            set
            {
                // Returning early skips the propagation and the colour allocation when nothing
                // changes.
                if (base.Sensitive == value) return;

                
                base.Sensitive = value;
                // Children that are not XrwCore keep their current sensitivity.
                foreach (XrwICompositeChildWrapper childWrapper in base.Children)
                {
                    XrwICompositeChild child = childWrapper.Unwrap();
                    if (child is XrwCore)
                    {
                        (child as XrwCore).Sensitive = value;
                    }
                }

                // The wrapper is only recoloured when its underlying object is an XrwCore;
                // otherwise only the sensitivity changes.
                if (base.Sensitive && XamlWrapper != null && XamlWrapper.UnderlayingObjectForXaml is XrwCore)
                {
                    (XamlWrapper.UnderlayingObjectForXaml as XrwCore).ShadowColorDark = (XamlWrapper.UnderlayingObjectForXaml as XrwCore).AllocateClosestColor(XrwTheme.ShadowFrameColorDark);
                }
                else if (!base.Sensitive && XamlWrapper != null && XamlWrapper.UnderlayingObjectForXaml is XrwCore)
                {
                    (XamlWrapper.UnderlayingObjectForXaml as XrwCore).ShadowColorDark = (XamlWrapper.UnderlayingObjectForXaml as XrwCore).AllocateClosestColor(XrwTheme.ShadowFrameColorDarkInsensitive);
                }
            }
        }
        /// <summary>
        /// Always reports Both, and values that are set are dropped.
        /// </summary>
        public System.Windows.Controls.StretchDirection StretchDirection
        {
            get
            {
                return System.Windows.Controls.StretchDirection.Both;
            }
            set
            {
            }
        }

        /// <summary>
        /// Reads and writes the inherited Stretch value unchanged.
        /// </summary>
        public System.Windows.Media.Stretch    Stretch
        {
            get
            {
                return base.Stretch;
            }
            set
            {
                base.Stretch = value;
            }
        }

        /// <summary>
        /// Same install-or-merge rule as in the Sme variant.
        /// </summary>
        public AttributeStoreForCore RenewAttributeStore(AttributeStoreForCore templateAttributes)
        {
            AttributeStoreForCore attributeStore = AttributeStore as AttributeStoreForCore;
            if (attributeStore == null)
            {
                AttributeStore = templateAttributes;
            }
            else
            {
                attributeStore.UpdateWith(templateAttributes);
            }
            return AttributeStore as AttributeStoreForCore;
        }

        public void Reparent(FrameworkElement parent)
        {
            if (parent == null)
            {
                throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }
            _xamlParent = parent;
            Parent = parent.ToReparentableXrwCore();
        }
        
        #endregion

        #region IXrwConstraintForXaml

        /// <summary>
        /// Explicit so the reset is only reached through XrwIConstraintForXaml; it forwards to the
        /// inherited method and returns what that method returns.
        /// </summary>
        XrwICompositeChildWrapper XrwIConstraintForXaml.ResetToOneChild(XrwICompositeChildWrapper childWrapper)
        {
            return ResetToOneChild(childWrapper);
        }
        
        #endregion

        #region IXrwCoreForXaml

        /// <summary>
        /// Forwards to the inherited frame members; reachable only through the interface.
        /// </summary>
        X11.X11BrushInfo XrwICoreForXaml.BackgroundBrush
        {
            get
            {
                return BackgroundBrush;
            }
            set
            {
                BackgroundBrush = value;
            }
        }

        string  XrwICoreForXaml.GetFontFamily()
        {
            return GetFontFamily();
        }
        
        bool    XrwICoreForXaml.SetFontFamily(string fontFamilyName)
        {
            return SetFontFamily(fontFamilyName);
        }
        
        float      XrwICoreForXaml.GetFontSize()
        {
            return GetFontSize();
        }
        
        bool    XrwICoreForXaml.SetFontSize(float fontSize)
        {
            return SetFontSize(fontSize);
        }
        
        System.Windows.FontStretch    XrwICoreForXaml.GetFontStretch()
        {
            return GetFontStretch();
        }
        
        bool    XrwICoreForXaml.SetFontStretch(System.Windows.FontStretch fontStretch)
        {
            return SetFontStretch(fontStretch);
        }
        
        System.Windows.FontStyle    XrwICoreForXaml.GetFontStyle()
        {
            return GetFontStyle();
        }
        
        bool    XrwICoreForXaml.SetFontStyle(System.Windows.FontStyle fontStyle)
        {
            return SetFontStyle(fontStyle);
        }
        
        System.Windows.FontWeight    XrwICoreForXaml.GetFontWeight()
        {
            return GetFontWeight();
        }
        
        bool    XrwICoreForXaml.SetFontWeight(System.Windows.FontWeight fontWeight)
        {
            return SetFontWeight(fontWeight);
        }
        #endregion
    }

    internal class XrwListForXaml 
        :
        XrwList,
        XrwICompositeChild,
        XrwIObjectForXaml,
        XrwICoreForXaml
    {
        #region Static Constructors

        /// <summary>
        /// The list always gets its own window (true); apart from that it follows the Sme variant:
        /// the base runs first, then parent and wrapper are checked and stored.
        /// </summary>
        protected XrwListForXaml(FrameworkElement parent, FrameworkElement wrapper, Point assignedPosition, Size assignedSize)
            :
            base(parent.UnderlayingObjectForXaml as XrwCore, true, ref assignedPosition, ref assignedSize)
        {
            if (parent == null)
            {
                throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }
            if (wrapper == null)
            {
                throw new ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");
            }
            
            _xamlParent    = parent;
            _xamlWrapper   = wrapper;
        }
        
        /// <summary>
        /// Empty, because the list hooks up no default events.
        /// </summary>
        public void RegisterDefaultEvents()
        {
        }

        /// <summary>
        /// Like the Sme factory it does not call RegisterDefaultEvents, since that method is empty.
        /// </summary>
        public static XrwListForXaml NewListForXaml(FrameworkElement parent, FrameworkElement wrapper)
        {
            Point assignedPosition = new Point(0, 0);
            Size assignedSize = new Size(-1, -1);
            return new XrwListForXaml(parent, wrapper, assignedPosition, assignedSize);
        }
        
        #endregion

        #region IXrwForXaml

        /// <summary>
        /// As-cast getter and direct field setter, as in the other variants.
        /// </summary>
        public AttributeStoreForCore UnderlayingAttributeStore
        {
            get
            {
                return __attributeStore as AttributeStoreForCore;
            }
            set
            {
                __attributeStore = value;
            }
        }

        public FrameworkElement XamlParent
        {
            get
            {
                return _xamlParent;
            }
        }

        public FrameworkElement XamlWrapper
        {
            get
            {
                return _xamlWrapper;
            }
        }

        /// <summary>
        /// Same install-or-merge rule as in the Sme variant.
        /// </summary>
        public AttributeStoreForCore RenewAttributeStore(AttributeStoreForCore templateAttributes)
        {
            AttributeStoreForCore attributeStore = AttributeStore as AttributeStoreForCore;
            if (attributeStore == null)
            {
                AttributeStore = templateAttributes;
            }
            else
            {
                attributeStore.UpdateWith(templateAttributes);
            }
            return AttributeStore as AttributeStoreForCore;
        }

        /// <summary>
        /// The XAML parent changes before the Xrw parent, as in the other variants.
        /// </summary>
        public void Reparent(FrameworkElement parent)
        {
            if (parent == null)
            {
                throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }
            _xamlParent = parent;
            Parent = parent.ToReparentableXrwCore();
        }
        
        #endregion

        #region IXrwCoreForXaml

        /// <summary>
        /// Forwards to the inherited list members; reachable only through the interface.
        /// </summary>
        X11.X11BrushInfo XrwICoreForXaml.BackgroundBrush
        {
            get
            {
                return BackgroundBrush;
            }
            set
            {
                BackgroundBrush = value;
            }
        }

        string  XrwICoreForXaml.GetFontFamily()
        {
            return GetFontFamily();
        }
        
        bool    XrwICoreForXaml.SetFontFamily(string fontFamilyName)
        {
            return SetFontFamily(fontFamilyName);
        }
        
        float      XrwICoreForXaml.GetFontSize()
        {
            return GetFontSize();
        }
        
        bool    XrwICoreForXaml.SetFontSize(float fontSize)
        {
            return SetFontSize(fontSize);
        }
        
        System.Windows.FontStretch    XrwICoreForXaml.GetFontStretch()
        {
            return GetFontStretch();
        }
        
        bool    XrwICoreForXaml.SetFontStretch(System.Windows.FontStretch fontStretch)
        {
            return SetFontStretch(fontStretch);
        }
        
        System.Windows.FontStyle    XrwICoreForXaml.GetFontStyle()
        {
            return GetFontStyle();
        }
        
        bool    XrwICoreForXaml.SetFontStyle(System.Windows.FontStyle fontStyle)
        {
            return SetFontStyle(fontStyle);
        }
        
        System.Windows.FontWeight    XrwICoreForXaml.GetFontWeight()
        {
            return GetFontWeight();
        }
        
        bool    XrwICoreForXaml.SetFontWeight(System.Windows.FontWeight fontWeight)
        {
            return SetFontWeight(fontWeight);
        }
        #endregion
    }
    #endregion
}

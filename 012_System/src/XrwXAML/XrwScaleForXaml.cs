/*
 * Puts the inherited scale under a XAML FrameworkElement as a horizontal or vertical slider and
 * keeps the XAML parent and wrapper next to it. The constructor is protected, so two static
 * factories build the slider. After construction, each factory sets orientation, width expansion
 * and a step width derived from the thumb range. The thumb properties and the XrwIRangeForXaml
 * step width pass straight through to the inherited scale. RenewAttributeStore and Reparent keep
 * the attribute store and both parent links in step.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Xrw;
using X11;

namespace XrwXAML
{
    internal class XrwScaleForXaml : XrwScale, XrwIRangeForXaml, XrwICompositeChild, XrwIObjectForXaml, XrwICoreForXaml
    {
        #region constructors 

        /// <summary>
        /// The minimum and maximum thumb values go straight to the base constructor along with the
        /// parent's underlying object. That object is cast to XrwCore with as, which gives null for
        /// any other type.
        /// </summary>
        protected XrwScaleForXaml(FrameworkElement parent, FrameworkElement wrapper,
                                 Point assignedPosition, Size assignedSize, float thumbMinValue, float thumbMaxValue) :
            base(parent.UnderlayingObjectForXaml as XrwCore, true, ref assignedPosition, ref assignedSize, thumbMinValue, thumbMaxValue)
        {
            if (parent == null)
                throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            if (wrapper == null)
                throw new ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");

            this._xamlParent = parent;
            this._xamlWrapper = wrapper;
        }
        #endregion

        #region publics

        public static XrwScaleForXaml NewHScaleForXaml(FrameworkElement parent, Control wrapper,
                                 float thumbMinValue, float thumbMaxValue)
        {
            Point assignedPosition = new Point(0.0, 0.0);
            Size assignedSize = new Size(-1, -1);

            XrwScaleForXaml range = new XrwScaleForXaml(parent, wrapper, assignedPosition, assignedSize, thumbMinValue, thumbMaxValue);

            // These fields are assigned after the constructor returns, so the base constructor
            // runs before orientation and step width are set here.
            range._isHorizontal = true;
            range.ExpandToAvailableWidth = true;
            // The step is one hundredth of the range: min 0 and max 50 give 0.5. Equal bounds give
            // 0, and a max below the min gives a negative step.
            range._rangeStepWidth = (thumbMaxValue - thumbMinValue) / 100.0f;
            return range;
        }

        public static XrwScaleForXaml NewVScaleForXaml(FrameworkElement parent, Control wrapper,
                         float thumbMinValue, float thumbMaxValue)
        {
            Point assignedPosition = new Point(0.0, 0.0);
            Size assignedSize = new Size(-1, -1);

            XrwScaleForXaml range = new XrwScaleForXaml(parent, wrapper, assignedPosition, assignedSize, thumbMinValue, thumbMaxValue);

            // The vertical factory differs from the horizontal one only in this flag;
            // ExpandToAvailableWidth and the step width are set the same way.
            range._isHorizontal = false;
            range.ExpandToAvailableWidth = true;
            range._rangeStepWidth = (thumbMaxValue - thumbMinValue) / 100.0f;

            return range;
        }

        public void RegisterDefaultEvents()
        {
            // The default handlers come from the static method on XrwScale; nothing is attached
            // until this is called.
            XrwScale.RegisterDefaultEvents(this);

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
        /// These three properties need base. here; this. would resolve to the same property
        /// declared in this class and recurse without end.
        /// </summary>
        public float ThumbMaxValue { get => base.ThumbMaxValue; set => base.ThumbMaxValue = value; }
        public float ThumbMinValue { get => base.ThumbMinValue; set => base.ThumbMinValue = value; }
        public float ThumbValue { get => base.ThumbValue; set => base.ThumbValue = value; }

        public AttributeStoreForCore RenewAttributeStore(AttributeStoreForCore templateAttributes)
        {
            // Example: with no AttributeStoreForCore yet, the template is installed; with one
            // present, UpdateWith merges the template into it. Either way the store is read back
            // and returned.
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
            // Rejecting null first keeps both parent links unchanged; the XAML parent is then
            // stored before the core parent is derived from it.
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
            // This calls the inherited member, because explicit interface members cannot be
            // reached through this, so the call never recurses.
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

        /// <summary>
        /// This forwards to the inherited ThumbStepWidth, the same way the explicit font members
        /// forward.
        /// </summary>
        float XrwIRangeForXaml.ThumbStepWidth { get => this.ThumbStepWidth; set => this.ThumbStepWidth = value; }
        #endregion
    }
}

/*
 * Wraps a native scale as a XAML range control. Two factories build it horizontal or vertical.
 * Each sets the orientation flag, expands the scale along that axis and derives the step width
 * from the value range, all in an object initializer that runs after the constructor. The thumb
 * min, max and value properties and the explicit ThumbStepWidth forward to the inherited scale
 * members. Attribute store, parent, reparenting, background brush and font calls are forwarded to
 * the inherited members as well.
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
    /// Native XRW renderer for a WPF range control.
    /// </summary>
    class XrwScaleForXaml : XrwScale, XrwIRangeForXaml, XrwICompositeChild, XrwIObjectForXaml, XrwICoreForXaml
    {       
        /// <summary>
        /// Initialises a new instance of the XrwScaleForXaml class.
        /// </summary>
        protected XrwScaleForXaml(FrameworkElement parent, FrameworkElement wrapper, Point assignedPosition, Size assignedPreferredSizeSize, float thumbMinValue, float thumbMaxValue)
            : base (parent.UnderlayingObjectForXaml as XrwCore, true, ref assignedPosition, ref assignedPreferredSizeSize, thumbMinValue, thumbMaxValue)
        {
            // Parent and wrapper are checked before either field is set.
            if(parent == null)
            {
                throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }

            if(wrapper == null)
            {
                throw new ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");
            }

            // The base received the parent's underlying native object through an as cast, together
            // with the thumb range passed in.
            this._xamlParent = parent;
            this._xamlWrapper = wrapper;
        }
        
        public static XrwScaleForXaml NewHScaleForXaml(FrameworkElement parent, Control wrapper, float thumbMinValue, float thumbMaxValue)
        {
            // Position (0, 0) and size (-1, -1) go in by value; the base's ref parameters do not
            // write back to these locals.
            Point assignedPosition = new Point(0, 0);
            Size assignedSize = new Size(-1, -1);

            // The initializer values are assigned after the constructor returns, so they replace
            // whatever the base set for orientation and step width. Example: min 0 and max 50 give
            // a step of 50 divided by INITIAL_THUMB_MAX_VALUE, computed in float, so a fractional
            // step is kept.
            return new XrwScaleForXaml(parent, wrapper, assignedPosition, assignedSize, thumbMinValue, thumbMaxValue)
            {
                _isHorizontal = true,
                ExpandToAvailableWidth = true,
                _rangeStepWidth = (thumbMaxValue-thumbMinValue) / INITIAL_THUMB_MAX_VALUE
            };
        }

        /// <summary>
        /// Factory for a vertical scale. It sets ExpandToAvailableHeight, as the horizontal
        /// factory sets ExpandToAvailableWidth.
        /// </summary>
        public static XrwScaleForXaml NewVScaleForXaml(FrameworkElement parent, Control wrapper, float thumbMinValue, float thumbMaxValue)
        {
            Point assignedPosition = new Point(0, 0);
            Size assignedSize = new Size(-1, -1);

            // The range is divided the same way here, so horizontal and vertical scales over equal
            // ranges get equal step widths.
            return new XrwScaleForXaml(parent, wrapper, assignedPosition, assignedSize, thumbMinValue, thumbMaxValue)
            {
                _isHorizontal = false,
                ExpandToAvailableHeight = true,
                _rangeStepWidth = (thumbMaxValue - thumbMinValue) / INITIAL_THUMB_MAX_VALUE
            };
        }

        /// <summary>
        /// Registers the default signals for the Scale.
        /// </summary>
        public void RegisterDefaultEvents()
        {
            // Registration is delegated to the static method on XrwScale, which is given this
            // object.
            XrwScale.RegisterDefaultEvents(this);
        }
    
        #region XrwIObjectForXaml Members

        /// <see cref="XrwIObjectForXaml.UnderlayingAttributeStore"/>
        public AttributeStoreForCore UnderlayingAttributeStore
        {
            get
            {
                // A store that is not an AttributeStoreForCore reads back as null.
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

        /// <see cref="XrwIRangeForXaml.ThumbMaxValue"/>
        public float ThumbMaxValue
        {
            get
            {
                // The base keyword reaches XrwScale's property, which this public property hides;
                // this property also serves as the XrwIRangeForXaml implementation.
                return base.ThumbMaxValue;
            }
            set
            {
                base.ThumbMaxValue = value;
            }
        }

        /// <see cref="XrwIRangeForXaml.ThumbMinValue"/>
        public float ThumbMinValue
        {
            get
            {
                // Reads and writes go straight to the XrwScale property through base.
                return base.ThumbMinValue;
            }
            set
            {
                base.ThumbMinValue = value;
            }
        }

        /// <see cref="XrwIRangeForXaml.ThumbValue"/>
        public float ThumbValue
        {
            get
            {
                // The thumb value is held by XrwScale; this property only passes it through.
                return base.ThumbValue;
            }
            set
            {
                base.ThumbValue = value;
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

            // Returns the template as installed when no core store existed, where a store of
            // another type counts as none; otherwise it returns the existing store after
            // UpdateWith.
            return AttributeStore as AttributeStoreForCore; 
        }
        #endregion

        #region XrwICoreForXaml implementation

        /// <see cref="XrwICoreForXaml.Reparent"/>
        public void Reparent(FrameworkElement parent)
        {
            // Null is rejected before anything changes, so the XAML and native parents cannot
            // drift apart on a failed call.
            if(parent == null)
            {
                throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }

            this._xamlParent = parent;

            // ToReparentableXrwCore turns the new XAML parent into the native parent.
            this.Parent = parent.ToReparentableXrwCore();
        }
        #endregion

        /// <summary>
        /// this.BackgroundBrush binds to the inherited property, not to this explicit accessor.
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

        #region XrwIRangeForXaml Members

        float XrwIRangeForXaml.ThumbStepWidth
        {
            get
            {
                // this.ThumbStepWidth names the class member, not this explicit interface
                // property, so the call does not loop.
                return this.ThumbStepWidth;
            }
            set
            {
                this.ThumbStepWidth = value;
            }
        }
        #endregion

        /// <summary>
        /// The explicit font members below pass their arguments to the inherited methods and return
        /// the results unchanged.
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

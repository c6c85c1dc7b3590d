using System;
using Xrw;
using X11;
using System.Drawing;
using System.Windows;
using Xrw.Utils;

namespace XrwXAML
{
    #region XrwFrameForXaml

    internal class XrwFrameForXaml : XrwFrame, XrwIObjectForXaml, XrwICoreForXaml
    {
        #region Fields

        #region _xamlParent

        private FrameworkElement _xamlParent;

        #endregion

        #region _xamlWrapper

        private FrameworkElement _xamlWrapper;

        #endregion

        #endregion

        #region Constructors

        #region XrwFrameForXaml

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        /// <param name="parent"> Object of the parent Control. </param>
        /// <param name="wrapper"> Object of this control. </param>
        /// <param name="hasOwnWindow"> The value indicating whether this control has an operating system window. If it has, hasOwnWindow should be true, otherwise the value must be false. </param>
        /// <param name="assignedPosition"> It is an instance of a Point struct, which contains the x and y coordinate of the position related to the window, where this control should be placed. </param>
        /// <param name="assignedSize"> It is an instance of a Size struct, which contains the height and the width of this control. </param>
        public XrwFrameForXaml(FrameworkElement parent, FrameworkElement wrapper, bool hasOwnWindow, Point assignedPosition, Size assignedSize)
            : base(parent.UnderlayingObject as XrwCore, hasOwnWindow, ref assignedPosition, ref assignedSize)
        {
            // A null parent or wrapper is rejected with ArgumentNullException.
            if (parent == null)
                throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            if (wrapper == null)
                throw new ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");
            // Both references are kept for the lifetime of the frame. The Sensitive setter later
            // uses the wrapper's underlying object to recolour the shadow.
            _xamlParent = parent;
            _xamlWrapper = wrapper;
        }

        #endregion

        #endregion

        #region Methods

        #region RegisterDefaultEvents

        /// <summary>
        /// Registers the default events.
        /// </summary>
        public void RegisterDefaultEvents()
        {
            // Each call adds another pair of handlers, so calling this twice makes Enter and Leave
            // fire the defaults twice.
            this.Enter += new EnterDelegate(this.HandleEnterDefault);
            this.Leave += new LeaveDelegate(this.HandleLeaveDefault);
        }

        #endregion

        #endregion

        #region General Properties

        #region XamlParent

        /// <summary>
        /// Gets the XamlParent of this Frame.
        /// </summary>
        public FrameworkElement XamlParent
        {
            get { return this._xamlParent; }
        }

        #endregion

        #region XamlWrapper

        /// <summary>
        /// Gets the XamlWrapper of this Frame.
        /// </summary>
        public FrameworkElement XamlWrapper
        {
            get { return this._xamlWrapper; }
        }

        #endregion

        #region Sensitive

        /// <summary>
        /// Gets or sets the value indicating whether this gadget is sensitive or not.
        /// </summary>
        public override bool Sensitive
        {
            get { return base.Sensitive; }
            set
            {
                // An unchanged value returns early, so the children are not touched again and no
                // shadow colour is allocated again.
                if (base.Sensitive == value) return;
                // The order is fixed: this frame first, then every child that is an XrwCore, then
                // the dark shadow colour. Children that are not XrwCore keep their state. The
                // shadow is changed only when the wrapper's underlying object is an XrwCore, using
                // the sensitive or insensitive theme colour.
                base.Sensitive = value;

                // If this gadget is a composite core, sets the sensitive-state to all the children
                foreach (XrwICompositeChild xrwc in base.Children)
                    if (xrwc is XrwCore)
                        (xrwc as XrwCore).Sensitive = value;

                // Adjust the dark part of the frame shadow to be sensitive or not
                if (base.Sensitive && this.XamlWrapper != null && this.XamlWrapper.UnderlayingObject is XrwCore)
                    (this.XamlWrapper.UnderlayingObject as XrwCore).ShadowColorDark = (this.XamlWrapper.UnderlayingObject as XrwCore).AllocateClosestColor(XrwTheme.ShadowFrameColorDark);
                else if (!base.Sensitive && this.XamlWrapper != null && this.XamlWrapper.UnderlayingObject is XrwCore)
                    (this.XamlWrapper.UnderlayingObject as XrwCore).ShadowColorDark = (this.XamlWrapper.UnderlayingObject as XrwCore).AllocateClosestColor(XrwTheme.ShadowFrameColorDarkInsensitive);
            }
        }

        #endregion

        #endregion

        #region Font Properties

        #region GetFontFamily

        /// <summary>
        /// Returns the name of the font family of this control
        /// </summary>
        /// <returns> The name of the font family of this control. </returns>
        string XrwICoreForXaml.GetFontFamily()
        {
            // This forwards to the base widget so the font can be read through XrwICoreForXaml.
            return base.GetFontFamily();
        }

        #endregion

        #region SetFontFamily

        /// <summary>
        /// Sets the name of the font family of this control
        /// </summary>
        /// <param name="fontFamilyName"> The name of the new font family </param>
        /// <returns> True if the font family was set, false otherwise. </returns>
        bool XrwICoreForXaml.SetFontFamily(string fontFamilyName)
        {
            // This returns the base result unchanged; false means the family was not applied.
            return base.SetFontFamily(fontFamilyName);
        }

        #endregion

        #region GetFontSize

        /// <summary>
        /// Returns the size of the font of this control.
        /// </summary>
        /// <returns> The size of the font. </returns>
        float XrwICoreForXaml.GetFontSize()
        {
            return base.GetFontSize();
        }

        #endregion

        #region SetFontSize

        /// <summary>
        /// Sets the size of the font of this control
        /// </summary>
        /// <param name="fontSize"> The size of the new font. </param>
        /// <returns> True if the size of the font was set, false otherwise. </returns>
        bool XrwICoreForXaml.SetFontSize(float fontSize)
        {
            // This returns the base result unchanged; false means the size was not applied.
            return base.SetFontSize(fontSize);
        }

        #endregion

        #region GetFontStretch

        /// <summary>
        /// Returns the stretch level of the font of this control.
        /// </summary>
        /// <returns> Returns the stretch level of the font of this control. </returns>
        System.Windows.FontStretch XrwICoreForXaml.GetFontStretch()
        {
            return base.GetFontStretch();
        }

        #endregion

        #region SetFontStretch

        /// <summary>
        /// Sets the sretch level of the font.
        /// </summary>
        /// <param name="fontStretch"> The stretch level of the font. </param>
        /// <returns> True if the font stretch level was set, false otherwise. </returns>
        bool XrwICoreForXaml.SetFontStretch(System.Windows.FontStretch fontStretch)
        {
            return base.SetFontStretch(fontStretch);
        }

        #endregion

        #region GetFontStyle

        /// <summary>
        /// Returns the style of the font
        /// </summary>
        /// <returns> The style of the font. </returns>
        System.Windows.FontStyle XrwICoreForXaml.GetFontStyle()
        {
            return base.GetFontStyle();
        }

        #endregion

        #region SetFontStyle

        /// <summary>
        /// Sets the style of the font
        /// </summary>
        /// <param name="fontStyle"> The style of the font. </param>
        /// <returns> True if the font style was set, false otherwise. </returns>
        bool XrwICoreForXaml.SetFontStyle(System.Windows.FontStyle fontStyle)
        {
            return base.SetFontStyle(fontStyle);
        }

        #endregion

        #region GetFontWeight

        /// <summary>
        /// Returns the weight of the font
        /// </summary>
        /// <returns> Returns the value indicating the weight of the font. </returns>
        System.Windows.FontWeight XrwICoreForXaml.GetFontWeight()
        {
            return base.GetFontWeight();
        }

        #endregion

        #region SetFontWeight

        /// <summary>
        /// Sets the weight of the font
        /// </summary>
        /// <param name="fontWeight"> The weight of the font. </param>
        /// <returns> True if the weight was set, false otherwise. </returns>
        bool XrwICoreForXaml.SetFontWeight(System.Windows.FontWeight fontWeight)
        {
            return base.SetFontWeight(fontWeight);
        }

        #endregion

        #endregion
    }

    #endregion
}

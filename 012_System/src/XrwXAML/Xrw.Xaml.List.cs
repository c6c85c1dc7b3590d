using System;
using X11;
using Xrw;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;

namespace XrwXAML
{
    #region XrwListForXaml

    internal class XrwListForXaml : XrwList, XrwIObjectForXaml, XrwICoreForXaml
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

        #region XrwListForXaml

        /// <summary>
        /// Creates a new instance of this class. The widget has an opearting system window.
        /// </summary>
        /// <param name="parent"> Object of the parent Control. </param>   
        /// <param name="wrapper"> Object of this control. </param>
        /// <param name="assignedPosition"> It is an instance of a Point struct, which contains the x and y coordinate of the position related to the window, where this control should be placed. </param>
        /// <param name="assignedSize"> It is an instance of a Size struct, which contains the Height and the Width of this control. </param>
        protected XrwListForXaml(FrameworkElement parent, FrameworkElement wrapper, Point assignedPosition, Size assignedSize)
            : base(parent.UnderlayingObject as XrwCore, true, ref assignedPosition, ref assignedSize)
        {
            // A null parent or wrapper is rejected with ArgumentNullException.
            if (parent == null)
                throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            if (wrapper == null)
                throw new ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");
            // Both references are kept for the lifetime of the list and are exposed through
            // XamlParent and XamlWrapper.
            _xamlParent = parent;
            _xamlWrapper = wrapper;
        }

        #endregion

        #endregion

        #region Methods

        #region NewListForXaml

        /// <summary>
        /// Creates a new instace of this class. The widget has an opearting system window.
        /// </summary>
        /// <returns> XrwList object. </returns>
        public static XrwListForXaml NewListForXaml(FrameworkElement parent, FrameworkElement wrapper)
        {
            Point assignedPosition = new System.Drawing.Point(0, 0);
            Size assignedSize = new System.Drawing.Size(-1, -1);
            // The constructor always passes true to the base, so every list gets its own operating
            // system window.
            XrwListForXaml xxl = new XrwListForXaml(parent, wrapper, assignedPosition, assignedSize);
            return xxl;
        }

        #endregion

        #endregion

        #region General Properties

        #region XamlParent

        /// <summary>
        /// Gets the XamlParent of this List.
        /// </summary>
        public FrameworkElement XamlParent
        {
            get { return this._xamlParent; }
        }

        #endregion

        #region XamlWrapper

        /// <summary>
        /// Gets the XamlWrapper of this List.
        /// </summary>
        public FrameworkElement XamlWrapper
        {
            get { return this._xamlWrapper; }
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

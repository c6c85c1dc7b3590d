using System;
using System.Drawing;
using X11;
using Xrw;
using System.Windows;

namespace XrwXAML
{
    #region XrwBox

    /// <summary>
    /// Represents a Box composite widgets as an actual widget object This widget arranges its children in a horizontal row or in a vertical column inside a displayed rectangular area. XrwBoxs are well shaped-out grids built of internal Boxs arranged in Slots, just like tiles. Each tile span from up to down and from left to right. A XrwBox as a whole is initially an empty space belonging the window containing it. This space is divided into two equally sized Box Slots. Each Slot can be further divided into two Box Slots, or it can contain some byte of an actual widget. This way to fill up space with either Boxs or actual widgets is recursive, always producing two new Slots to further fill.
    /// </summary>
    public class XrwBoxForXaml : XrwBox, XrwIObjectForXaml, XrwICoreForXaml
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

        #region XrwBox

        /// <summary>
        /// Creates a new instace of this class.
        /// </summary>
        protected XrwBoxForXaml(FrameworkElement parent, FrameworkElement wrapper, bool hasOwnWindow, Point assignedPosition, Size assignedSize)
            : base(parent.UnderlayingObject as XrwCore, hasOwnWindow, ref assignedPosition, ref assignedSize)
        {
            // A null parent or wrapper is rejected with ArgumentNullException.
            if (parent == null)
                throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            if (wrapper == null)
                throw new ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");
            // Both references are kept for the lifetime of the box and are exposed through
            // XamlParent and XamlWrapper.
            _xamlParent = parent;
            _xamlWrapper = wrapper;
        }

        #endregion

        #endregion

        #region Methods

        #region NewHBoxWidget

        /// <summary>
        /// Creates a new instance of this class with a horizontal orientation, and allocates an operating system window for it.
        /// </summary>        
        /// <returns> XrwBox object. </returns>
        public static XrwBoxForXaml NewHBoxWidgetForXaml(FrameworkElement parent, FrameworkElement wrapper)
        {
            Point assignedPosition = new System.Drawing.Point(0, 0);
            // Every box factory starts from the origin and a -1 x -1 size. The factories differ
            // only in the window flag and the orientation.
            Size assignedSize = new System.Drawing.Size(-1, -1);
            // No orientation is set here, so this widget keeps the base class default, which the
            // factory names as horizontal.
            XrwBoxForXaml xxb = new XrwBoxForXaml(parent, wrapper, true, assignedPosition, assignedSize);
            return xxb;
        }

        #endregion

        #region NewVBoxWidget

        /// <summary>
        /// Creates a new instace of this class with a vertical orientation, and allocates an operating system window for it.
        /// </summary>        
        /// <returns> XrwBox object. </returns>
        public static XrwBoxForXaml NewVBoxWidgetForXaml(FrameworkElement parent, FrameworkElement wrapper)
        {
            Point assignedPosition = new System.Drawing.Point(0, 0);
            Size assignedSize = new System.Drawing.Size(-1, -1);
            XrwBoxForXaml xxb = new XrwBoxForXaml(parent, wrapper, true, assignedPosition, assignedSize);
            // The orientation is written straight to the field right after construction, before
            // any child can exist, so the SetOrientation guard is not needed.
            xxb._orientation = TOrientation.VERTICAL;
            return xxb;
        }

        #endregion

        #region NewHBoxGadget

        /// <summary>
        /// Creates a new instace of this class with a horizontal orientation. The widget has not an opearting system window.
        /// </summary>   
        /// <returns> XrwBox object. </returns>
        public static XrwBoxForXaml NewHBoxGadgetForXaml(FrameworkElement parent, FrameworkElement wrapper)
        {
            Point assignedPosition = new System.Drawing.Point(0, 0);
            Size assignedSize = new System.Drawing.Size(-1, -1);
            // Passing false means this gadget is created without an operating system window of its
            // own.
            XrwBoxForXaml xxb = new XrwBoxForXaml(parent, wrapper, false, assignedPosition, assignedSize);
            return xxb;
        }

        #endregion

        #region NewVBoxGadget

        /// <summary>
        /// Creates a new instace of this class with a vertical orientation. The widget has not an opearting system window.
        /// </summary>   
        /// <returns> XrwBox object. </returns>
        public static XrwBoxForXaml NewVBoxGadgetForXaml(FrameworkElement parent, FrameworkElement wrapper)
        {
            Point assignedPosition = new System.Drawing.Point(0, 0);
            Size assignedSize = new System.Drawing.Size(-1, -1);
            XrwBoxForXaml xxb = new XrwBoxForXaml(parent, wrapper, false, assignedPosition, assignedSize);
            // This is the same as the vertical widget factory, but without an own window.
            xxb._orientation = TOrientation.VERTICAL;
            return xxb;
        }

        #endregion

        #region SetOrientation

        /// <summary>
        /// Sets a value indicating the orientation of this widget if it is has not child widgets.
        /// </summary>
        /// <param name="orientation"> The new orientation of this widget. </param>
        /// <returns> True if the orientation has been set, else false. </returns>
        internal bool SetOrientation(TOrientation orientation)
        {
            // The orientation can change only while the box is empty. Once any child exists, the
            // method returns false and the orientation stays as it was.
            if (this._children.Count > 0)
                return false;
            else
                this._orientation = orientation;
            return true;
        }

        #endregion

        #endregion

        #region General Properties

        #region XamlParent

        /// <summary>
        /// Gets the XamlParent of this Pane.
        /// </summary>
        public FrameworkElement XamlParent
        {
            get { return this._xamlParent; }
        }

        #endregion

        #region XamlWrapper

        /// <summary>
        /// Gets the XamlWrapper of this Pane.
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
            // The XrwICoreForXaml font members are explicit implementations. Each one simply
            // forwards to the base widget, so the XAML layer reaches font settings through the
            // interface.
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

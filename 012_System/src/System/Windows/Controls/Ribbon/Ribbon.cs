namespace System.Windows.Controls.Ribbon {
	using System;
	using System.Windows;
	using System.Windows.Media;
	using System.Windows.Shapes;
	using System.Windows.Media.Animation;
	using System.Windows.Controls.Primitives;
	using System.Windows.Markup;
	using System.Windows.Forms;
	using XrwXAML;
	using Xrw;
	using X11; // PixelFormat
	using Drawing=System.Drawing;
	using SizeDouble=System.Windows.Size;
	using PointDouble=System.Windows.Point;
	using RectangleDouble=System.Windows.Rect;
	using ColorSet=Xrw.XrwTheme.XrwGeneralColorSet;
	using ColorIndex=Xrw.XrwTheme.XrwGeneralColorSet.IndexOfElements;

	using XrwColorRGB=X11.TColorRGB;
	using XrwColor=X11.TColor;

	/// <summary>
	/// A ribbon bar backed by an Xrw ribbon widget. It must be created after a Window exists.
	/// </summary>
	public class Ribbon : ItemsControl
	{
	    static Ribbon()
	    {
	        _dType = DependencyObjectType.FromClrType(typeof(Ribbon));
	    }

	    public Ribbon()
		{
		    // Query the last created X-Window in which I want to present myself:
		    WindowBase XmlWindow = FrameworkElement.RecentlyCreatedWindow;
		    if (XmlWindow == null) {
		        throw new System.NullReferenceException("The current application must have at least one 'Window'!");
		    }
		    // Create a Xrw panel and extend the DependencyObject for further services
		    this.SetUnderlayingObject( XrwRibbonForXaml.NewRibbonForXaml (XmlWindow, this) );
		    // Create an Application Button in Ribbon aswell.
            UnderlayingRibbon.XamlCreateRibbonAppMenu(this);
		}
		
		
        /// <summary>
        ///     Gets the theme style key corresponding to this object's Type
        ///     for use as a lookup into themes.  If one is not found,
        ///     the Theme Style key will be used instead.
        /// </summary>
        internal override DependencyObjectType ThemeStyleKey
        {
            get { return _dType; }
        }
		
		
        // ------------------------------ Properties  - static constructors used ------------------------------
        private static DependencyObjectType _dType;
        // ------------------------------ End Properties  - static constructors used ------------------------------

		#region Self-Defined Methods and Properties
        internal XrwRibbonForXaml UnderlayingRibbon
        {
            get { return this.UnderlayingObjectForXaml as XrwRibbonForXaml; }
        }
        public RibbonApplicationMenu ApplicationMenu
        {
            get {
                // Throws if the widget's menu is not of the XAML-aware type, instead of returning
                // null.
                XrwRibbonAppMenuForXaml menuForXaml = this.UnderlayingRibbon.AppMenu as XrwRibbonAppMenuForXaml;
                if (menuForXaml == null) {
                    throw new InvalidCastException("Can't cast Menu member to XrwXAML's XrwRibbonAppMenuForXaml!");
                }
                return menuForXaml.XamlWrapper as RibbonApplicationMenu;
            }
        }
		public override object Parent {
			get {
				if (this.ParentBuffer != null) {
					return this.ParentBuffer;
				}
				else if (this.UnderlayingObjectForXaml != null) {
					return this.UnderlayingObjectForXaml.XamlParent;
				}
				else {
					return System.Windows.FrameworkElement.RecentlyCreatedWindow;
				}
			}
		}
        /// <summary>
        /// The widget adds the child first, and only then is the element reparented to this Ribbon.
        /// </summary>
        protected override void InternalAddChild (System.Windows.FrameworkElement element)
        {
            if (element.UnderlayingObjectForXaml == null || element.UnderlayingObjectForXaml == null) {
                throw new System.ArgumentException("The 'element' must implement the 'Xrw.IXrwCompositeChild' interface!");
            }
            this.UnderlayingRibbon.AddChild(element);
            element.XrwReparent(this);
        }

		#endregion
 	}
}

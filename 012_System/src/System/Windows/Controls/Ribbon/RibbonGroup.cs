/*
 * Represents a ribbon group as a HeaderedItemsControl backed by an Xrw ribbon panel in the most
 * recently created window, which must exist or construction throws. The header text reads and
 * writes the panel's label, and children are handed to the panel. For theme styles other than the
 * listed Windows ones, a Click event is raised from the panel's button releases.
 */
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

	public class RibbonGroup : HeaderedItemsControl, System.Windows.Markup.IAddChild
	{
	    public event RoutedEventHandler Click;
	    static RibbonGroup()
	    {
	        _dType = DependencyObjectType.FromClrType(typeof(RibbonGroup));
	    }

	    public RibbonGroup()
		{
		    // Query the last created X-Window in which I want to present myself:
		    WindowBase XmlWindow = FrameworkElement.RecentlyCreatedWindow;
		    if (XmlWindow == null) {
		        throw new System.NullReferenceException("The current application must have at least one 'Window'!");
		    }
		    // Create a Xrw panel and extend the DependencyObject for further services
		    XrwRibbonPanelForXaml panel = XrwRibbonPanelForXaml.NewRibbonPanelGadgetForXaml(XmlWindow, this, "   "); // Standard group label.
		    this.SetUnderlayingObject (panel);
		    // Click is wired only for styles other than Unknown, WinLuna, WinRoyale and WinMidori;
		    // under those four styles this class never raises Click.
		    if (Xrw.XrwTheme.Style != Xrw.XrwTheme.GeneralStyle.Unknown && Xrw.XrwTheme.Style != XrwTheme.GeneralStyle.WinLuna && Xrw.XrwTheme.Style != XrwTheme.GeneralStyle.WinRoyale && Xrw.XrwTheme.Style != XrwTheme.GeneralStyle.WinMidori)
		    {
    		    this.UnderlayingRibbonPanel.ButtonRelease += (source, e)=>{
    		        // The handler is copied to a local first, so the null check and the call see
    		        // the same delegate even if subscribers change in between.
    		        RoutedEventHandler clickHandler = this.Click;
		            if (clickHandler != null)
		            {
		                // A new bubbling RoutedEvent named Click is built on each release, with
		                // the release source's type as owner and the source as sender. Handlers
		                // are invoked directly, not routed through the tree.
		                RoutedEvent clickEvent = new RoutedEvent(typeof(RoutedEventHandler), "Click", source.GetType(), RoutingStrategy.Bubble);
		                RoutedEventArgs args = new RoutedEventArgs(clickEvent, source);
		                clickHandler(source, args);
		            }
		        };
		    }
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
        private XrwRibbonPanelForXaml UnderlayingRibbonPanel
        {
            get { return this.UnderlayingObjectForXaml as XrwRibbonPanelForXaml; }
        }
		/// <summary>
		/// Parent prefers ParentBuffer, then the panel's XAML parent, and falls back to the most
		/// recently created window.
		/// </summary>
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

        protected override string InternalGetHeader ()
		{
		    return this.UnderlayingRibbonPanel.Label;
		}

		protected override bool InternalSetHeader (object text)
		{
            // The header must be a string or null, since the cast throws for any other type; the
            // method always reports success.
            this.UnderlayingRibbonPanel.Label = (string)text;
			return true;
		}
		
        protected override void InternalAddChild (System.Windows.FrameworkElement element)
        {
            if (element.UnderlayingObjectForXaml == null || element.UnderlayingObjectForXaml == null) {
                throw new System.ArgumentException("The 'element' must implement the 'Xrw.IXrwCompositeChild' interface!");
            }
            element.ParentBuffer = this;
            this.UnderlayingRibbonPanel.AddChild(element);
            element.XrwReparent(this);
        }
		#endregion
 	}
}

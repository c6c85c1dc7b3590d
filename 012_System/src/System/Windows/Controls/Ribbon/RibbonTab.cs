/* This package defines the 'RibbonTab' class. */

#region Using directives
using System;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media.Animation;

using XrwXAML;
#endregion

namespace System.Windows.Controls.Ribbon {
	public class RibbonTab : HeaderedItemsControl, IAddChild {
		/// <summary>
		/// Type key created once and shared by every tab; ThemeStyleKey returns it for theme style
		/// lookup.
		/// </summary>
		private static DependencyObjectType _dType = DependencyObjectType.FromClrType (typeof (RibbonTab));

		internal override DependencyObjectType ThemeStyleKey {
			get { return _dType; }
			}

		private XrwXAML.XrwRibbonTabForXaml UnderlayingRibbonTab {
			get { return UnderlayingObjectForXaml as XrwRibbonTabForXaml; }
			}

		public override object Parent {
			get {
				if (ParentBuffer != null) return ParentBuffer;
				// Buffered parent first, then the widget's XAML parent, and finally the most
				// recently created window.
				if (UnderlayingObjectForXaml != null) return UnderlayingObjectForXaml.XamlParent;

				return FrameworkElement.RecentlyCreatedWindow;
				}
			}

		 //#### Methods ##############################################################
		/// <summary>
		/// Initializes a new instance of the 'RibbonTab' class.
		/// </summary>
		public RibbonTab () : base () {
			XrwXAML.WindowBase recentlyCreatedWindow = FrameworkElement.RecentlyCreatedWindow;
			if (recentlyCreatedWindow == null) throw new NullReferenceException ("The current application must have at least one 'Window'!");
			// The tab widget is created inside the most recently created window, starting with a
			// three-space label until a header is set.
			XrwXAML.XrwRibbonTabForXaml cir = XrwXAML.XrwRibbonTabForXaml.NewRibbonTabForXaml (recentlyCreatedWindow, this, "   ");

			SetUnderlayingObject (cir);
			}

		#region Organization 
		protected override string InternalGetHeader () {
			return UnderlayingRibbonTab.Label;
			}

		protected override bool InternalSetHeader (object text) {
			// The cast throws InvalidCastException for any header that is not a string; returning
			// true reports that the header was applied.
			UnderlayingRibbonTab.Label = (String)text;

			return true;
			}

		protected override void InternalAddChild (FrameworkElement element) {
			// The element's widget is added to the tab widget first, and only after that is the
			// element itself reparented to this tab.
			if (element.UnderlayingObjectForXaml == null || element.UnderlayingObjectForXaml == null) throw new ArgumentException ("The 'control' must implement the 'Xrw.IXrwCompositeChild' interface!");
			UnderlayingRibbonTab.AddChild (element);

			element.XrwReparent (this);
			}
		#endregion Organization
		}
	}

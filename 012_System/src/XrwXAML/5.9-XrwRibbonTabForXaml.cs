/*
 * Adapts an Xrw ribbon tab for XAML loading: the constructor links it to the native parent taken
 * from the XAML parent and stores the XAML parent and wrapper, which the two properties return.
 * The single factory fixes position (0,0) and size (-1,-1) and passes the caption text through.
 * Reparent switches both the stored XAML parent and the Xrw parent.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using XrwEnums;
using XrwEventType;
using XrwXAML;

namespace XrwXAML{

	/// <summary>
	/// <para>A 'RibbonTab' is a virtual window that provides its content to the 'Ribbon' it is attached to.</para>
	/// </summary>
	internal partial class XrwRibbonTabForXaml : Xrw.XrwRibbonTab, XrwICoreForXaml, XrwIObjectForXaml{

		protected XrwRibbonTabForXaml (FrameworkElement parent, FrameworkElement wrapper, Point assignedPosition, Size assignedSize, string text):
			base ((parent.UnderlayingObject as Xrw.XrwCore), ref assignedPosition, ref assignedSize, text)
		{
			if(parent==null) throw new ArgumentNullException ("parent", "The parent must be a 'FrameworkElement'!");
			if(wrapper==null) throw new ArgumentNullException ("wrapper", "The wrapper must be a 'FrameworkElement'!");
			this._xamlParent=parent;
			this._xamlWrapper=wrapper;
		}
		#region factory
		/// <summary>
		/// The wrapper is typed Control here, narrower than the constructor's FrameworkElement, so
		/// only controls can wrap a tab created through this factory.
		/// </summary>
		public static XrwRibbonTabForXaml NewRibbonTabForXaml (FrameworkElement parent, Control wrapper, string text){
			Point assignedPosition=new Point(0,0);
			Size assignedSize=new Size (-1,-1);
			XrwRibbonTabForXaml x;
			x = new XrwRibbonTabForXaml (parent, wrapper, assignedPosition, assignedSize, text);
			return x;
		}
		#endregion
		public FrameworkElement XamlParent {
			get {
				return this._xamlParent;
			}
		}

		public FrameworkElement XamlWrapper{
			get {
				return this._xamlWrapper;
			}
		}
		public void Reparent(FrameworkElement parent){
			if(parent==null) throw new ArgumentNullException ("parent", "The parent must be a 'FrameworkElement'!");
			this._xamlParent=parent;
			this.Parent = (parent.UnderlayingObject as Xrw.XrwCore);
		}
	}
}

/*
 * Wraps an Xrw box as a toolbar that a XAML loader can place in a tree of FrameworkElement
 * objects, keeping the XAML parent and wrapper next to the native Xrw parent. Callers use one of
 * the two factories, which differ only in the hasOwnWindow flag they pass to the constructor.
 * Reparent later moves the toolbar by updating both parents together.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using XrwEnums;
using XrwEventType;
using XrwXAML;

namespace XrwXAML{
	public partial class XrwToolBarForXaml : Xrw.XrwBox, XrwICoreForXaml, XrwIObjectForXaml{

		/// <summary>
		/// The base box is built from the parent's UnderlayingObject cast to Xrw.XrwCore; the
		/// as-cast yields null instead of throwing when that object is of another type.
		/// </summary>
		protected XrwToolBarForXaml (FrameworkElement parent, FrameworkElement wrapper, bool hasOwnWindow, Point assignedPosition, Size assignedSize):
			base ((parent.UnderlayingObject as Xrw.XrwCore),hasOwnWindow, ref assignedPosition, ref assignedSize)
		{
			if(parent==null) throw new ArgumentNullException ("parent", "The parent must be a 'FrameworkElement'!");
			if(wrapper==null) throw new ArgumentNullException ("wrapper", "The wrapper must be a 'FrameworkElement'!");
			this._xamlParent=parent;
			this._xamlWrapper=wrapper;
		}

		#region factory
		/// <summary>
		/// Widget form: passes true for hasOwnWindow, with position (0,0) and size (-1,-1).
		/// </summary>
		public static XrwToolBarForXaml NewToolBarWidgetForXaml (FrameworkElement parent, FrameworkElement wrapper){
			Point assignedPosition=new Point(0,0);
			Size assignedSize=new Size (-1,-1);
			XrwToolBarForXaml x;
			x = new XrwToolBarForXaml (parent, wrapper, true, assignedPosition, assignedSize);
			return x;
		}

		/// <summary>
		/// Gadget form: identical to the widget factory except that it passes false for
		/// hasOwnWindow.
		/// </summary>
		public static XrwToolBarForXaml NewToolBarGadgetForXaml (FrameworkElement parent, FrameworkElement wrapper){
			Point assignedPosition=new Point(0,0);
			Size assignedSize=new Size (-1,-1);
			XrwToolBarForXaml x;
			x = new XrwToolBarForXaml (parent, wrapper, false, assignedPosition, assignedSize);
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
		/// <summary>
		/// Changes the XAML parent and the Xrw parent in one call so both follow the new parent.
		/// </summary>
		public void Reparent(FrameworkElement parent){
			if(parent==null) throw new ArgumentNullException ("parent", "The parent must be a 'FrameworkElement'!");
			this._xamlParent=parent;
			this.Parent = (parent.UnderlayingObject as Xrw.XrwCore);
		}
	}
}

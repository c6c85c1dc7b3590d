/*
 * Adapts an Xrw command for XAML loading, storing the XAML parent and wrapper beside the native
 * Xrw parent. Only the factory registers the default events, after construction, so code that
 * calls the constructor directly must call RegisterDefaultEvents itself to get the same setup.
 * Reparent moves it by updating both parents.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using XrwEnums;
using XrwEventType;
using XrwXAML;

namespace XrwXAML{

	internal partial class XrwCommandForXaml : Xrw.XrwCommand, XrwICoreForXaml, XrwIObjectForXaml{

		/// <summary>
		/// Besides the label, the base constructor always receives true and the fixed arguments
		/// null, false, null, false.
		/// </summary>
		protected XrwCommandForXaml (FrameworkElement parent, FrameworkElement wrapper, Point assignedPosition, Size assignedSize, string label):
			base ((parent.UnderlayingObject as Xrw.XrwCore), true, ref assignedPosition, ref assignedSize, label, null, false, null, false)
		{
			if(parent==null) throw new ArgumentNullException ("parent", "The parent must be a 'FrameworkElement'!");
			if(wrapper==null) throw new ArgumentNullException ("wrapper", "The wrapper must be a 'FrameworkElement'!");
			this._xamlParent=parent;
			this._xamlWrapper=wrapper;
		}
		#region factory
		public static XrwCommandForXaml NewCommandWidgetForXaml (FrameworkElement parent, FrameworkElement wrapper, string label){
			Point assignedPosition=new Point(0,0);
			Size assignedSize=new Size (-1,-1);
			XrwCommandForXaml x;
			x = new XrwCommandForXaml (parent, wrapper, assignedPosition, assignedSize, label);
			x.RegisterDefaultEvents();
			return x;
		}
		#endregion

		public void RegisterDefaultEvents() {
			Xrw.XrwCommand.RegisterDefaultEvents (this);
		}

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
		/// The null check has to come before the assignment to Parent, because that line reads
		/// UnderlayingObject from the same argument.
		/// </summary>
		public void Reparent(FrameworkElement parent){
			if(parent==null) throw new ArgumentNullException ("parent", "The parent must be a 'FrameworkElement'!");
			this._xamlParent=parent;
			this.Parent = (parent.UnderlayingObject as Xrw.XrwCore);
		}
	}
}

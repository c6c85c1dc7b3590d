/*
 * Wraps the toolkit simple menu for XAML use. It keeps the XAML parent and wrapper next to the
 * toolkit parent. The factory places the menu at (0,0) with size (-1,-1) and attaches no handlers.
 * The menu button factory creates such a menu and then calls RegisterDefaultEvents, which hands
 * the instance to the base class's static registration.
 */
using d = System.Drawing;
using System;
using X11;
using Xrw;
using Sys = System;
using System.Windows;

namespace XrwXAML {

	internal class XrwSimpleMenuForXaml : XrwSimpleMenu, XrwICoreForXaml, XrwIObjectForXaml {

		/// <summary>
		/// The base receives only the parent core, position and size, with no hasOwnWindow flag.
		/// </summary>
		protected XrwSimpleMenuForXaml(
		       System.Windows.FrameworkElement parent, System.Windows.FrameworkElement wrapper,
		         d.Point assignedPosition, d.Size assignedSize) 
		       : base (parent.UnderlayingObject as XrwCore, ref assignedPosition, ref assignedSize) {

			_xamlParent = parent;
			_xamlWrapper = wrapper;
		}

		/// <summary>
		/// Delegates to the base static helper with this instance.
		/// </summary>
		public void RegisterDefaultEvents() {
			XrwSimpleMenu.RegisterDefaultEvents(this);
		}

		public static XrwSimpleMenuForXaml NewSimpleMenuForXaml(
		       System.Windows.FrameworkElement parent, System.Windows.FrameworkElement wrapper) {

			d.Point position = new d.Point(0, 0);
			d.Size size = new d.Size(-1, -1);

			// No events are registered here, so the caller decides when to call
			// RegisterDefaultEvents.
			XrwSimpleMenuForXaml m = new XrwSimpleMenuForXaml(parent, wrapper, position, size);

			return m;
		}


		private System.Windows.FrameworkElement _xamlParent;
		private System.Windows.FrameworkElement _xamlWrapper;

		public System.Windows.FrameworkElement XamlParent {
			get {
				return _xamlParent;
			}
		}

		public System.Windows.FrameworkElement XamlWrapper {
			get {
				return _xamlWrapper;
			}
		}

		/// <summary>
		/// Keeps XamlParent and the toolkit Parent in step. Parent becomes null when the new
		/// parent's underlying object is not an XrwCore.
		/// </summary>
		public void Reparent(System.Windows.FrameworkElement parent) {
			if (parent == null)
				throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");

			_xamlParent = parent;
			Parent = parent.UnderlayingObject as XrwCore;
		}

	}

}

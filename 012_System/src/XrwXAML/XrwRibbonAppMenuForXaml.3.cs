/*
 * Wraps the toolkit ribbon application menu for XAML use. It keeps the XAML parent and wrapper
 * next to the toolkit parent. The factory places the menu at (0,0) with size (-1,-1) and leaves
 * its event handlers unattached. A caller wanting the standard behavior has to call
 * RegisterDefaultEvents, which hands this instance to the base class's static registration.
 */
using System;
using System.Windows;

using Xrw;
using d = System.Drawing;
using W = System.Windows;
using M = System.Windows.Media;
using Input = System.Windows.Input;
using X11;
using X = System.Windows.Markup.XamlReader;
using Xrw.Utils;

namespace XrwXAML {
	internal class XrwRibbonAppMenuForXaml : XrwRibbonAppMenu, XrwICoreForXaml, XrwIObjectForXaml {

		/// <summary>
		/// The base constructor receives no hasOwnWindow flag, only the parent core, position and
		/// size.
		/// </summary>
		protected XrwRibbonAppMenuForXaml(
			System.Windows.FrameworkElement parent,
			System.Windows.FrameworkElement wrapper,
			d.Point assignedPosition, d.Size assignedSize) 
		: base(
			parent.UnderlayingObject as XrwCore,
			ref assignedPosition, ref assignedSize) {

			if (parent == null)
				throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");

			if (wrapper == null)
				throw new ArgumentNullException("wrapper", "The wrapper must be a 'Control'!");

			_xamlParent = parent;
			_xamlWrapper = wrapper;
		}


		/// <summary>
		/// Delegates to the base class's static helper with this instance, so the same handlers
		/// apply as for a plain ribbon app menu.
		/// </summary>
		public void RegisterDefaultEvents() {
			XrwRibbonAppMenu.RegisterDefaultEvents(this);
		}

		public static XrwRibbonAppMenuForXaml NewRibbonAppMenuForXaml(
		    System.Windows.FrameworkElement parent,
		    System.Windows.FrameworkElement wrapper) {

			// Returned without default events. Callers needing them must call
			// RegisterDefaultEvents.
			XrwRibbonAppMenuForXaml rabm = new XrwRibbonAppMenuForXaml(parent, wrapper, new d.Point(0, 0), new d.Size(-1, -1));
			// no RegisterDefaultEvents
			return rabm;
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

/*
 * Wraps the toolkit ribbon split button for XAML use. It is built through its public constructor
 * as a text-only gadget without its own window. XamlCreateMenu creates its dropdown from a XAML
 * RibbonButtonMenu and keeps the toolkit menu behind it. RegisterDefaultEvents hands this instance
 * to the base class's static registration, and the constructor does not call it.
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
	internal class XrwRibbonSplitButtonForXaml : XrwRibbonSplitButton, XrwICoreForXaml, XrwIObjectForXaml {
			
			/// <summary>
			/// hasOwnWindow is false and both bitmap slots are null, matching the plain ribbon
			/// button.
			/// </summary>
			public XrwRibbonSplitButtonForXaml(
		       		System.Windows.FrameworkElement parent, System.Windows.FrameworkElement wrapper,
		                d.Point assignedPosition, d.Size assignedSize,
		                string label)
		: base(
			parent.UnderlayingObject as XrwCore,
			false,
			ref assignedPosition, ref assignedSize,
			label, null, false, null, false) {

			_xamlParent = parent;
			_xamlWrapper = wrapper;
		}

		public void RegisterDefaultEvents() {
			XrwRibbonSplitButton.RegisterDefaultEvents(this);
		}
		
		internal void XamlCreateMenu(System.Windows.Controls.Control me){
			// The menu is created at (20,20) with size (-1,-1), the same values the menu button
			// factory uses for itself.
			d.Point position = new System.Drawing.Point(20,20);
			d.Size size = new System.Drawing.Size(-1, -1);
			System.Windows.Controls.RibbonButtonMenu rbm = 
				new System.Windows.Controls.RibbonButtonMenu(me, ref position, ref size);
			// _dropdown is overwritten. It becomes null if the menu's underlying object is not an
			// XrwSimpleMenu.
			_dropdown = rbm.UnderlayingObject as XrwSimpleMenu;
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

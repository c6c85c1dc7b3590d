/*
 * Wraps the toolkit ribbon for XAML use. It keeps the XAML parent and wrapper next to the toolkit
 * parent. The factory places the ribbon at (0,0) with size (-1,-1). XamlCreateRibbonAppMenu builds
 * the ribbon's application menu through the XAML-side RibbonApplicationMenu and stores the toolkit
 * object behind it in _appMenu.
 */
using System;
using System.Windows;
using X11;
using Xrw;
using d = System.Drawing;
using W = System.Windows;
using M = System.Windows.Media;
using Input = System.Windows.Input;


namespace XrwXAML {
	internal class XrwRibbonForXaml : XrwRibbon, XrwICoreForXaml, XrwIObjectForXaml {

		protected XrwRibbonForXaml(
			System.Windows.FrameworkElement parent,
			System.Windows.FrameworkElement wrapper,
			d.Point assignedPosition, d.Size assignedSize) 
		: base(
			parent.UnderlayingObject as XrwCore,
			ref assignedPosition, ref assignedSize) {

			if (parent == null)
				throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");

			if (wrapper == null)
				throw new ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");

			_xamlParent = parent;
			_xamlWrapper = wrapper;
		}
		
		/// <summary>
		/// The wrapper must be a Control here, although the constructor accepts any
		/// FrameworkElement.
		/// </summary>
		public static XrwRibbonForXaml NewRibbonForXaml(
		    System.Windows.FrameworkElement parent,
		    System.Windows.Controls.Control wrapper) {

			d.Point position = new d.Point(0, 0);
			d.Size size = new d.Size(-1, -1);

			XrwRibbonForXaml l = new XrwRibbonForXaml(parent, wrapper, position, size);

			return l;
		}

		/// <summary>
		/// Replaces any existing _appMenu. If the created menu's underlying object is not an
		/// XrwRibbonAppMenu, _appMenu becomes null.
		/// </summary>
		internal void XamlCreateRibbonAppMenu(System.Windows.Controls.Control me) {
			_appMenu = System.Windows.Controls.Ribbon.RibbonApplicationMenu.NewRibbonApplicationMenu(me).UnderlayingObject as XrwRibbonAppMenu;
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

/*
 * Wraps the toolkit uniform grid for XAML use. It keeps the XAML parent and wrapper next to the
 * toolkit parent. The only factory creates a gadget without its own window at (0,0) with size
 * (-1,-1). A grid with its own window can be made only by a subclass calling the protected
 * constructor with hasOwnWindow set to true.
 */
using System;
using System.Drawing;
using Xrw;
using X11;
using X = System.Windows.Markup.XamlReader;
using System.Windows;

namespace XrwXAML {
	public class XrwUniformGridForXaml : XrwUniformGrid, XrwICoreForXaml, XrwIObjectForXaml {

		/// <summary>
		/// hasOwnWindow is passed through to the base, and the toolkit parent is the XAML parent's
		/// underlying object cast to XrwCore.
		/// </summary>
		protected XrwUniformGridForXaml(
			System.Windows.FrameworkElement parent, System.Windows.FrameworkElement wrapper,
			bool hasOwnWindow,
			Point assignedPosition, Size assignedSize)
		: base(
			parent.UnderlayingObject as XrwCore, hasOwnWindow,
			ref assignedPosition, ref assignedSize) {
			
			if (parent == null)
				throw new ArgumentNullException("parent",
				                                "The parent must be a 'FrameworkElement'!");

			if (wrapper == null)
				throw new ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");
			
			_xamlParent = parent;
			_xamlWrapper = wrapper;
		}

	
		public static XrwUniformGridForXaml NewUniformGridGadgetForXaml(
			System.Windows.FrameworkElement parent, System.Windows.FrameworkElement wrapper) {

			Point position = new Point(0, 0);
			Size size = new Size(-1, -1);

			// hasOwnWindow is false, so the grid draws in its parent's window.
			XrwUniformGridForXaml b = new XrwUniformGridForXaml(parent, wrapper, false, position, size);

			return b;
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

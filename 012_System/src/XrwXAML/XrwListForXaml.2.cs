/*
 * Wraps the toolkit list for XAML use. It keeps the XAML parent and wrapper next to the toolkit
 * parent. Its single factory places the list at (0,0) with size (-1,-1) and always gives it its
 * own window. The factory attaches no event handlers.
 */
using System;
using System.Windows;
using X11;
using Xrw;
using d = System.Drawing;
using M = System.Windows.Media;
using Input = System.Windows.Input;


namespace XrwXAML {
	internal class XrwListForXaml : XrwList, XrwICoreForXaml, XrwIObjectForXaml {

		/// <summary>
		/// hasOwnWindow is fixed to true here, so every list made through this class has its own
		/// window.
		/// </summary>
		protected XrwListForXaml(
			System.Windows.FrameworkElement parent,
			System.Windows.FrameworkElement wrapper,
			d.Point assignedPosition, d.Size assignedSize) 
		: base(
			parent.UnderlayingObject as XrwCore,
			true,
			ref assignedPosition, ref assignedSize) {

			if (parent == null)
				throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");

			if (wrapper == null)
				throw new ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");

			_xamlParent = parent;
			_xamlWrapper = wrapper;
		}
		
		public static XrwListForXaml NewListForXaml(
		    System.Windows.FrameworkElement parent,
		    System.Windows.FrameworkElement wrapper) {

			d.Point position = new d.Point(0, 0);
			d.Size size = new d.Size(-1, -1);

			// The list is returned without registering any default events.
			XrwListForXaml l = new XrwListForXaml(parent, wrapper, position, size);
			return l;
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

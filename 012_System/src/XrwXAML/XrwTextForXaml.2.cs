/*
 * Wraps the toolkit text widget for XAML use. It keeps the XAML parent and wrapper next to the
 * toolkit parent. The factory places the widget at (0,0) with size (-1,-1), always with its own
 * window. Default handlers are not attached by the factory and come only from
 * RegisterDefaultEvents, which hands the instance to the base static registration.
 */
using System;
using System.Windows;
using X11;
using Xrw;
using System.Drawing;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using X = System.Windows.Markup.XamlReader;
using Shapes = System.Windows.Shapes;
using M = System.Windows.Media;

namespace XrwXAML {

	internal class XrwTextForXaml : XrwText, XrwICoreForXaml, XrwIObjectForXaml {


		/// <summary>
		/// hasOwnWindow is fixed to true for every text widget made through this class.
		/// </summary>
		protected XrwTextForXaml(
			FrameworkElement parent,
			FrameworkElement wrapper,
			Point assignedPosition, Size assignedSize)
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
		
		public static XrwTextForXaml NewTextForXaml( 
		    System.Windows.FrameworkElement parent, System.Windows.FrameworkElement wrapper) {
			    
			Point position = new Point(0, 0);
			Size size = new Size(-1, -1);
			
			// Returned without default events. Callers must call RegisterDefaultEvents for
			// standard input handling.
			XrwTextForXaml t = new XrwTextForXaml(parent, wrapper, position, size);
			return t;
		}
		
		public void RegisterDefaultEvents() {
			XrwText.RegisterDefaultEvents(this);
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

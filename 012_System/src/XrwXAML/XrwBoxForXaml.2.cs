/*
 * Wraps the toolkit box so a XAML element can create it and reparent it. Four static factories
 * build horizontal or vertical boxes, each either as a widget with its own window or as a gadget
 * without one. Every instance keeps the XAML parent and the XAML wrapper next to the toolkit
 * parent. Reparent keeps those two parents in step. SetOrientation allows the orientation to
 * change only while the box is still empty.
 */
using System;
using System.Drawing;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using Xrw;
using X11;
using X = System.Windows.Markup.XamlReader;
using System.Windows;

namespace XrwXAML {
	public class XrwBoxForXaml : XrwBox, XrwICoreForXaml, XrwIObjectForXaml {

		/// <summary>
		/// The toolkit parent is taken from the XAML parent's underlying object and passed to the
		/// base class. It becomes null when that object is not an XrwCore.
		/// </summary>
		protected XrwBoxForXaml(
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


		/// <summary>
		/// The four factories differ only in hasOwnWindow (true for widgets, false for gadgets) and
		/// in orientation. All of them use the same (0,0) position and (-1,-1) size.
		/// </summary>
		public static XrwBoxForXaml NewHBoxWidgetForXaml(
			System.Windows.FrameworkElement parent, System.Windows.FrameworkElement wrapper) {

			Point position = new Point(0, 0);
			Size size = new Size(-1, -1);

			// The horizontal variants leave _orientation as the base class set it.
			XrwBoxForXaml b = new XrwBoxForXaml(parent, wrapper, true, position, size);

			return b;
		}

		public static XrwBoxForXaml NewVBoxWidgetForXaml(
			System.Windows.FrameworkElement parent, System.Windows.FrameworkElement wrapper) {

			Point position = new Point(0, 0);
			Size size = new Size(-1, -1);

			XrwBoxForXaml b = new XrwBoxForXaml(parent, wrapper, true, position, size);
			// Orientation is set right after construction, before any child can be added.
			b._orientation = TOrientation.XrwVertical;

			return b;
		}

		public static XrwBoxForXaml NewHBoxGadgetForXaml(
			System.Windows.FrameworkElement parent, System.Windows.FrameworkElement wrapper) {

			Point position = new Point(0, 0);
			Size size = new Size(-1, -1);

			XrwBoxForXaml b = new XrwBoxForXaml(parent, wrapper, false, position, size);

			return b;
		}

		public static XrwBoxForXaml NewVBoxGadgetForXaml(
			System.Windows.FrameworkElement parent, System.Windows.FrameworkElement wrapper) {

			Point position = new Point(0, 0);
			Size size = new Size(-1, -1);

			XrwBoxForXaml b = new XrwBoxForXaml(parent, wrapper, false, position, size);
			b._orientation = TOrientation.XrwVertical;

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
		/// Both parents are updated together, so XamlParent and Parent keep pointing at the same
		/// element. If the new parent's underlying object is not an XrwCore, Parent becomes null.
		/// </summary>
		public void Reparent(System.Windows.FrameworkElement parent) {
			if (parent == null)
				throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");

			_xamlParent = parent;
			Parent = parent.UnderlayingObject as XrwCore;
		}

		/// <summary>
		/// Returns false and changes nothing once the box has any children. Returns true after
		/// switching an empty box.
		/// </summary>
		internal bool SetOrientation(TOrientation orientation) {
			if (_children.Count > 0)
				return false;
			_orientation = orientation;
			return true;
		}

	}

}

/*
 * Wraps the toolkit ribbon button for XAML use. It has no static factory, so callers use the
 * public constructor directly with their own position and size. The button never has its own
 * window and gets no bitmaps. Reparent keeps the XAML parent and the toolkit parent in step.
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
	internal class XrwRibbonButtonForXaml : XrwRibbonButton, XrwICoreForXaml, XrwIObjectForXaml {

		/// <summary>
		/// hasOwnWindow is passed as false, and both bitmap slots as null and not shared, so the
		/// button is a text-only gadget.
		/// </summary>
		public XrwRibbonButtonForXaml(
		       		System.Windows.FrameworkElement parent, System.Windows.FrameworkElement wrapper,
		                d.Point assignedPosition, d.Size assignedSize,
		                string label)
		: base(
			parent.UnderlayingObject as XrwCore,
			false,
			ref assignedPosition, ref assignedSize,
			label, null, false, null, false) {

			if (parent == null)
				throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
			if (wrapper == null)
				throw new ArgumentNullException("wrapper", "The wrapper must be a 'Control'!");

			_xamlParent = parent;
			_xamlWrapper = wrapper;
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

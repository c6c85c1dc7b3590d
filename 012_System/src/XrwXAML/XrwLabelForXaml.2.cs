/*
 * Wraps the toolkit label for XAML use. Mouse enter, leave and button release on the label are
 * forwarded to the XAML wrapper as its own mouse events. Both factories build a label at (0,0)
 * with size (-1,-1), one with its own window and one without. Both then attach the forwarding
 * handlers, so a label from either factory reports mouse activity without any further call.
 * Spacing exposes the base _space field directly.
 */
using System;
using X11;
using Xrw;
using System.Drawing;
using X = System.Windows.Markup.XamlReader;
using Shapes = System.Windows.Shapes;
using M = System.Windows.Media;

namespace XrwXAML {

	internal class XrwLabelForXaml : XrwLabel, XrwICoreForXaml, XrwIObjectForXaml {


		/// <summary>
		/// Both bitmap slots are passed as null and not shared, so a label created here shows text
		/// only.
		/// </summary>
		protected XrwLabelForXaml(
			System.Windows.FrameworkElement parent,
			System.Windows.FrameworkElement wrapper,
			bool hasOwnWindow,
			Point assignedPosition, Size assignedSize,
			string label) 
		: base(
			parent.UnderlayingObject as XrwCore, 
			hasOwnWindow, 
			ref assignedPosition, 
			ref assignedSize, 
			label,
			null, false,
			null, false) {

			if (parent == null)
				throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
			if (wrapper == null)
				throw new ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");

			_xamlParent = parent;
			_xamlWrapper = wrapper;
		}

		public static XrwLabelForXaml NewLabelWidgetForXaml(
			System.Windows.FrameworkElement parent, System.Windows.FrameworkElement wrapper,
			string text) {
			
			Point position = new Point(0, 0);
			Size size = new Size(-1, -1);

			XrwLabelForXaml l = new XrwLabelForXaml(parent, wrapper, true, position, size, text);
			// Handlers are attached at creation. That is why the handlers below can assume
			// _xamlWrapper is set by the constructor.
			RegisterDefaultEvents(l);

			return l;
		}
		
		public static XrwLabelForXaml NewLabelGadgetForXaml(
			System.Windows.FrameworkElement parent, System.Windows.FrameworkElement wrapper,
		    string text) {

			Point position = new Point(0, 0);
			Size size = new Size(-1, -1);

			XrwLabelForXaml l = new XrwLabelForXaml(parent, wrapper, false, position, size, text);
			RegisterDefaultEvents(l);

			return l;
		}
		
		/// <summary>
		/// Wires three toolkit events to the instance's forwarding methods. Calling this again on
		/// the same label attaches each handler once more.
		/// </summary>
		protected static void RegisterDefaultEvents(XrwLabelForXaml l) {
			l.Enter += new EnterDelegate(l.HandleEnterDefault);
			l.Leave += new LeaveDelegate(l.HandleLeaveDefault);
			l.ButtonRelease += new ButtonReleaseDelegate(l.HandleButtonRelease);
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
		/// Reads and writes _space with no range check, so any int, including a negative one, is
		/// stored as given.
		/// </summary>
		public int Spacing {
			get {
				return _space;
			}
			set {
				_space = value;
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
		
		protected void HandleEnterDefault(XrwRectObj source, XrwCrossingEvent e) {
			// Raises MouseEnter on the XAML wrapper so XAML-side listeners see the crossing.
			_xamlWrapper.RaiseMouseEnter();
		}
		
		protected void HandleLeaveDefault(XrwRectObj source, XrwCrossingEvent e) {
			_xamlWrapper.RaiseMouseLeave();
		}
		
		protected void HandleButtonRelease(XrwRectObj source, XrwButtonEvent e) {
			// The X11 button number from the event is cast to int and passed on as the mouse
			// button identifier.
			_xamlWrapper.RaiseMouseUp((int)e.Event.button);
		}

	}

}

/*
 * Adapts the toolkit's application shell so a XAML window object can drive it. Show lays out the
 * children, realizes the shell and then runs the message loop, so Show returns only once
 * RunMessageLoop returns. Close routes through the shell's own close handling.
 */
using Xrw;
using System.Drawing;
using X11;

namespace XrwXAML {
	internal class XrwApplicationShellForXaml : XrwApplicationShell, XrwIWindowForXaml, XrwIObjectForXaml {

		public XrwApplicationShellForXaml(
		       System.Windows.FrameworkElement wrapper,
		       ref Point assignedPosition, ref Size assignedSize)
		   : base(ref assignedPosition, ref assignedSize) {

			_xamlWrapper = wrapper;
		}


		private System.Windows.FrameworkElement _xamlWrapper;

		public System.Windows.FrameworkElement XamlWrapper {

			get {
				return _xamlWrapper;
			}
		}

		public string IconFilePath {

			get {
				return AppIconFilePath;
			}
			set {
				// The setter writes the backing field and then reads the path back through
				// AppIconFilePath to set the window manager icon, so the getter and setter need
				// not return the same text.
				_appIconFileName = value;
				SetWmShellIcon(AppIconFilePath);
			}
		}

		public void Show() {

			CalculateChildLayout(AssignedPosition, AssignedSize);
			Realize();
			RunMessageLoop();
		}

		public void Close() {
			// A default-initialized client message is enough to pass to OnClose here.
			XClientMessageEvent e = new XClientMessageEvent();
			OnClose(new XrwClientMessageEvent(ref e));
		}

	}

}

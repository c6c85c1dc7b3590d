/*
 * Builds a toolkit menu button for XAML use, together with its dropdown menu, its default command
 * and an optional Alt-key shortcut. The factory first pulls a mnemonic out of the label and
 * rewrites the label as markup with that letter underlined. It then creates the button and a
 * simple menu sharing the same parent and wrapper, registers the menu's default events and hooks
 * press and click handlers. If both a mnemonic and an application shell are present, Alt plus that
 * key is bound to the button's default command through the shell's input receiver.
 */
using System;
using System.Drawing;
using Xrw;
using X11;
using X = System.Windows.Markup.XamlReader;
using utils = Xrw.Utils;
using sysutils = System.Windows.Input;
using System.Windows;

namespace XrwXAML {
	public class XrwMenuButtonForXaml : XrwMenuButton, XrwICoreForXaml, XrwIObjectForXaml {

		protected XrwMenuButtonForXaml(
		       System.Windows.FrameworkElement parent, System.Windows.FrameworkElement wrapper,
		       Point assignedPosition, Size assignedSize,
		       string label, X11Graphic leftBitmap, bool leftShared, X11Graphic rightBitmap, bool rightShared) 
		       : base (
			parent.UnderlayingObject as XrwCore, true, 
			ref assignedPosition, ref assignedSize, 
			label, leftBitmap, leftShared, rightBitmap, rightShared) {

			if (parent == null)
				throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
			if (wrapper == null)
				throw new ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");

			_xamlParent = parent;
			_xamlWrapper = wrapper;
		}

		
		public static XrwMenuButtonForXaml NewMenuButtonForXaml(
		       System.Windows.FrameworkElement parent, 
		       System.Windows.FrameworkElement wrapper,
		       string label) {

			// '\0' means no mnemonic was found, and it is checked again before binding the key.
			char mnemonic = '\0';
			if (label.Contains("_")) {
				// Only the first underscore counts. If the underscore is the last character there
				// is nothing to underline, so the label stays unchanged and no mnemonic is set.
				int pos = label.IndexOf("_");
				if (pos < label.Length - 1) {
					mnemonic = label[pos + 1];
					// Example: "_File" gives pos 0 and mnemonic 'F', and the label becomes
					// "<markup><u>F</u>ile</markup>". "Sa_ve" gives 'v' and
					// "<markup>Sa<u>v</u>e</markup>".
					label = "<markup>" + label.Substring(0, pos) + "<u>" + label.Substring(pos + 1, 1) + "</u>" + label.Substring(pos + 2) + "</markup>";
				}
			}

			// Unlike the other factories in this namespace, the button is created at (20,20).
			Point position = new Point(20, 20);
			Size size = new Size(-1, -1);

			XrwMenuButtonForXaml mb = new XrwMenuButtonForXaml(
			       parent, wrapper,
				position, size,
				label, null, false, null, false);
			// The dropdown gets the button's XAML parent and wrapper, not the button itself.
			XrwSimpleMenuForXaml m = XrwSimpleMenuForXaml.NewSimpleMenuForXaml(
			       parent, wrapper);
			m.RegisterDefaultEvents();
			mb._dropdown = m;
			mb.ButtonPress += new ButtonPressDelegate(mb.HandleButtonPressDefault);
			mb.Clicked += new ClickedDelegate(mb.HandleClickDefault);
			// The default command pairs an execute action with a can-execute predicate. The key
			// binding below invokes this command.
			mb._execute_CommandDefault = new Xrw.Utils.RelayCommand(
			       new Action<object>(mb.MenuButton_Execute_ActionDefault),
			       new Predicate<object>(mb.MenuButton_Execute_CanActionDefault));

			// The mnemonic activates the menu button.
			XrwApplicationShell s = mb.ApplicationShell;
			if (s != null && mnemonic != '\0') {
				X11lib.XKeySym keysym = X11lib.ToXKeySym(mnemonic);
				// Characters that map to no X key symbol are skipped silently, so the button then
				// has no keyboard shortcut.
				if (keysym != X11lib.XKeySym.NoSymbol) {
					Xrw.Utils.KeyGestureBinding kgb = new Xrw.Utils.KeyGestureBinding(
					       mb.Execute_CommandDefault, null, null,
					  keysym, System.Windows.Input.ModifierKeys.Alt);
					s.InputReceiver.Add(kgb);
				}
			}

			return mb;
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

/*
 * Wraps the toolkit frame for XAML use. It records the XAML parent and wrapper and lets a XAML
 * element set the frame's single child through InternalSetChild. Enter and Leave handlers are
 * attached only when RegisterDefaultEvents is called, since the constructor does not do it.
 * Changing Sensitive spreads the new state to the child cores and recolors the wrapper's dark
 * shadow to match.
 */
using System;
using X11;
using Xrw;
using System.Drawing;
using X = System.Windows.Markup.XamlReader;
using M = System.Windows.Media;
using System.Windows;
using System.Windows.Media;

namespace XrwXAML {

	internal class XrwFrameForXaml : XrwFrame, XrwICoreForXaml, XrwIObjectForXaml {


		public XrwFrameForXaml(
			System.Windows.FrameworkElement parent,
			System.Windows.FrameworkElement wrapper,
			bool hasOwnWindow,
			Point assignedPosition, Size assignedSize)
		: base(
			parent.UnderlayingObject as XrwCore, 
			hasOwnWindow, 
			ref assignedPosition, 
			ref assignedSize) {

			if (parent == null)
				throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
			if (wrapper == null)
				throw new ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");
				
			_xamlParent = parent;
			_xamlWrapper = wrapper;		
		}
		
		/// <summary>
		/// Callers must invoke this themselves after construction. Calling it twice attaches each
		/// handler twice.
		/// </summary>
		public void RegisterDefaultEvents(){
			base.Enter += new EnterDelegate(HandleEnterDefault);
			base.Leave += new LeaveDelegate(HandleLeaveDefault);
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


		public override bool Sensitive {
			get {
				return base.Sensitive;
			}
			set {
				// Returning early on an unchanged value avoids walking the children and allocating
				// a color again.
				if (base.Sensitive == value)
					return;
					
				base.Sensitive = value;

				// Only children that are XrwCore receive the new value. Other composite children
				// are skipped.
				foreach (XrwICompositeChild child in Children)
				if (child is XrwCore)
					(child as XrwCore).Sensitive = value;

				// The wrapper's underlying core gets the theme's dark shadow color when the frame
				// is sensitive, and the insensitive variant otherwise. Nothing is recolored if the
				// wrapper is null or its underlying object is not an XrwCore.
				if (Sensitive && XamlWrapper != null
				    && XamlWrapper.UnderlayingObject is XrwCore) {

					(XamlWrapper.UnderlayingObject as XrwCore).ShadowColorDark = (XamlWrapper.UnderlayingObject as XrwCore)
					    .AllocateClosestColor(XrwTheme.ShadowFrameColorDark);
				}
				else if (!Sensitive && XamlWrapper != null
				         && XamlWrapper.UnderlayingObject is XrwCore) {

					(XamlWrapper.UnderlayingObject as XrwCore).ShadowColorDark = (XamlWrapper.UnderlayingObject as XrwCore)
					    .AllocateClosestColor(XrwTheme.ShadowFrameColorDarkInsensitive);
				}
			}
		}

		public System.Windows.Controls.StretchDirection StretchDirection {
			get {
				return System.Windows.Controls.StretchDirection.Both;
			}
			set {
			}
		}

		public Stretch Stretch {
			// Passes straight through to the base Stretch, with no checks or side effects.
			get { return base.Stretch; }
			set { base.Stretch = value; }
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
		
		/// <summary>
		/// Sets the child.
		/// Exposes the setter as InternalSetChild.  
		/// </summary>
		public XrwICompositeChild InternalSetChild(XrwICompositeChild child) {
			return SetChild(child);
		}
		
	}

}

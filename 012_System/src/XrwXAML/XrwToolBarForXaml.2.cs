/*
 * Adapts an Xrw box to serve as a XAML tool bar, storing the XAML parent and wrapper elements
 * alongside the Xrw parent. Two static factories create it at the origin and differ only in the
 * hasOwnWindow flag passed to the base box: true for the widget form and false for the gadget
 * form. Neither factory registers events, and RegisterDefaultEvents is empty. Attribute renewal
 * and reparenting use the same steps as the other XAML adapters, and the explicit XrwICoreForXaml
 * members forward font and background access to the inherited box members.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using X11;
using Xrw;

namespace XrwXAML {
	public class XrwToolBarForXaml : XrwBox, XrwICompositeChild, XrwIObjectForXaml, XrwICoreForXaml {
		/// <summary>
		/// hasOwnWindow goes straight to the XrwBox base, together with position and size by ref.
		/// The Xrw parent is taken from the XAML parent's UnderlayingObjectForXaml.
		/// </summary>
		protected XrwToolBarForXaml(FrameworkElement parent, FrameworkElement wrapper, bool hasOwnWindow, System.Drawing.Point assignedPosition, System.Drawing.Size assignedSize) : base((XrwCore)parent.UnderlayingObjectForXaml, hasOwnWindow, ref assignedPosition, ref assignedSize) {
			if (parent == null) {
				throw new ArgumentNullException ("parent", "The parent must be a 'FrameworkElement'!");
			}
			if (wrapper == null) {
				throw new ArgumentNullException ("wrapper", "The wrapper must be a 'FrameworkElement'!");
			}

			// These fields back XamlParent and XamlWrapper. Only Reparent changes the parent after
			// construction.
			this._xamlParent = parent;
			this._xamlWrapper = wrapper;
		}

		public void RegisterDefaultEvents(){
		}

		public static XrwToolBarForXaml NewToolBarWidgetForXaml(FrameworkElement parent, FrameworkElement wrapper){
			System.Drawing.Point assignedPosition = new System.Drawing.Point (0, 0);
			System.Drawing.Size assignedSize = new System.Drawing.Size (-1, -1);

			// Widget form: hasOwnWindow is true.
			return new XrwToolBarForXaml(parent, wrapper, true, assignedPosition, assignedSize);
		}
		public static XrwToolBarForXaml NewToolBarGadgetForXaml(FrameworkElement parent, FrameworkElement wrapper){
			System.Drawing.Point assignedPosition = new System.Drawing.Point (0, 0);
			System.Drawing.Size assignedSize = new System.Drawing.Size (-1, -1);

			// Gadget form: the same as above except hasOwnWindow is false.
			return new XrwToolBarForXaml(parent, wrapper, false, assignedPosition, assignedSize);
		}

		public AttributeStoreForCore UnderlayingAttributeStore {
			get {
				return this.AttributeStore as AttributeStoreForCore;
			}
			set {
				this.AttributeStore = value;
			}
		}

		public FrameworkElement XamlParent {
			get {
				return this._xamlParent;
			}
		}

		public FrameworkElement XamlWrapper {
			get {
				return this._xamlWrapper;
			}
		}

		/// <summary>
		/// For example, with no store yet, the template itself becomes the store. With an existing
		/// AttributeStoreForCore, the template is merged into it via UpdateWith and the existing
		/// object is returned.
		/// </summary>
		public AttributeStoreForCore RenewAttributeStore(AttributeStoreForCore templateAttributes){
			AttributeStoreForCore currentORNull = this.AttributeStore as AttributeStoreForCore;
			if (currentORNull == null) {
				this.AttributeStore = templateAttributes;
			} else {
				currentORNull.UpdateWith (templateAttributes);
			}
			return this.AttributeStore as AttributeStoreForCore;
		}

		/// <summary>
		/// The XamlParent and the Xrw Parent are both changed here, so they stay paired.
		/// </summary>
		public void Reparent(FrameworkElement parent){
			if (parent == null) {
				throw new ArgumentNullException ("parent", "The parent must be a 'FrameworkElement'!");
			}

			this._xamlParent = parent;
			// This runs after _xamlParent is already updated, so a throw here leaves the two
			// parents mismatched.
			this.Parent = parent.ToReparentableXrwCore ();
		}

		#region Underlaying XrwCore methods (of XrwICoreForXaml)

		/// <summary>
		/// Explicit forwarding members, visible only through XrwICoreForXaml, each delegating to
		/// the inherited member of the same name.
		/// </summary>
		X11BrushInfo XrwICoreForXaml.BackgroundBrush { 
			get { return this.BackgroundBrush; }
			set { this.BackgroundBrush = value; }
		}

		string XrwICoreForXaml.GetFontFamily(){ 
			return this.GetFontFamily(); }

		bool XrwICoreForXaml.SetFontFamily(string fontFamilyName){ 
			return this.SetFontFamily(fontFamilyName); }

		float XrwICoreForXaml.GetFontSize(){ 
			return this.GetFontSize(); }

		bool XrwICoreForXaml.SetFontSize(float fontSize){ 
			return this.SetFontSize(fontSize); }

		FontStretch XrwICoreForXaml.GetFontStretch(){ 
			return this.GetFontStretch(); }

		bool XrwICoreForXaml.SetFontStretch(FontStretch fontStretch){ 
			return this.SetFontStretch(fontStretch); }

		FontStyle XrwICoreForXaml.GetFontStyle(){ 
			return this.GetFontStyle(); }

		bool XrwICoreForXaml.SetFontStyle(FontStyle fontStyle){ 
			return this.SetFontStyle(fontStyle); }

		FontWeight XrwICoreForXaml.GetFontWeight(){ 
			return this.GetFontWeight(); }

		bool XrwICoreForXaml.SetFontWeight(FontWeight fontWeight){ 
			return this.SetFontWeight(fontWeight); }

		#endregion
	}
}

/*
 * Adapts the Xrw ribbon tab to a XAML element tree and holds the XAML parent and wrapper elements
 * beside the Xrw parent. The static factory creates the tab at the origin with the given text.
 * Unlike the command adapter, it wires no events, and RegisterDefaultEvents is empty here.
 * Attribute renewal and reparenting follow the same steps as the other XAML adapters, and the font
 * and background members are forwarded explicitly to the inherited ones.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using X11;
using Xrw;

namespace XrwXAML {
	internal class XrwRibbonTabForXaml : XrwRibbonTab, XrwICompositeChild, XrwIObjectForXaml, XrwICoreForXaml {
		/// <summary>
		/// The text goes to the base with position and size by ref. The Xrw parent comes from the
		/// XAML parent's UnderlayingObjectForXaml cast to XrwCore.
		/// </summary>
		protected XrwRibbonTabForXaml(FrameworkElement parent, FrameworkElement wrapper, System.Drawing.Point assignedPosition, System.Drawing.Size assignedSize, string text) : base((XrwCore)parent.UnderlayingObjectForXaml, ref assignedPosition, ref assignedSize, text) {
			if (parent == null) {
				throw new ArgumentNullException ("parent", "The parent must be a 'FrameworkElement'!");
			}
			if (wrapper == null) {
				throw new ArgumentNullException ("wrapper", "The wrapper must be a 'FrameworkElement'!");
			}

			this._xamlParent = parent;
			this._xamlWrapper = wrapper;
		}

		/// <summary>
		/// Does nothing, and the factory below does not call it either.
		/// </summary>
		public void RegisterDefaultEvents(){
		}

		/// <summary>
		/// The wrapper is typed Control here but is stored as a FrameworkElement. Callers get a tab
		/// with no events registered.
		/// </summary>
		public static XrwRibbonTabForXaml NewRibbonTabForXaml(FrameworkElement parent, Control wrapper, string text){
			System.Drawing.Point assignedPosition = new System.Drawing.Point (0, 0);
			System.Drawing.Size assignedSize = new System.Drawing.Size (-1, -1);

			return new XrwRibbonTabForXaml(parent, wrapper, assignedPosition, assignedSize, text);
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
		/// The template replaces a missing or differently typed store. Otherwise it is merged with
		/// UpdateWith into the existing one, whose identity stays the same.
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

		public void Reparent(FrameworkElement parent){
			if (parent == null) {
				throw new ArgumentNullException ("parent", "The parent must be a 'FrameworkElement'!");
			}

			// The XAML parent changes first, so a throw from ToReparentableXrwCore leaves it out
			// of step with the Xrw Parent.
			this._xamlParent = parent;
			this.Parent = parent.ToReparentableXrwCore ();
		}

		#region Underlaying XrwCore methods (of XrwICoreForXaml)

		/// <summary>
		/// These explicit members only forward to the inherited font and brush members, so they
		/// behave exactly like those.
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

/*
 * Adapts the Xrw command widget to a XAML element tree by keeping the XAML parent and wrapper
 * elements next to the underlying Xrw parent. Instances come from the static factory, which builds
 * the widget at the origin and then registers its default events. The XAML layer reaches fonts and
 * background through the explicit XrwICoreForXaml members, and attributes and parent through the
 * XrwICompositeChild members. The XAML parent field and the Xrw Parent are set together, first by
 * the constructor and later by Reparent.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using X11;
using Xrw;

namespace XrwXAML {
	internal class XrwCommandForXaml : XrwCommand, XrwICompositeChild, XrwIObjectForXaml, XrwICoreForXaml {
		/// <summary>
		/// The Xrw parent is the object the XAML parent exposes as UnderlayingObjectForXaml, cast
		/// to XrwCore. Position and size are passed by ref, so the base may change them.
		/// </summary>
		protected XrwCommandForXaml(FrameworkElement parent, FrameworkElement wrapper, System.Drawing.Point assignedPosition, System.Drawing.Size assignedSize, string label) : base((XrwCore)parent.UnderlayingObjectForXaml, true, ref assignedPosition, ref assignedSize, label, null, false, null, false) {
			if (parent == null) {
				throw new ArgumentNullException ("parent", "The parent must be a 'FrameworkElement'!");
			}
			if (wrapper == null) {
				throw new ArgumentNullException ("wrapper", "The wrapper must be a 'FrameworkElement'!");
			}

			// These two fields back XamlParent and XamlWrapper, and only Reparent changes the
			// parent afterwards.
			this._xamlParent = parent;
			this._xamlWrapper = wrapper;
		}

		public static XrwCommandForXaml NewCommandWidgetForXaml(FrameworkElement parent, FrameworkElement wrapper, string label){
			System.Drawing.Point assignedPosition = new System.Drawing.Point (0, 0);
			// The size (-1, -1) is passed unchanged to the base constructor, as in the other XAML
			// adapters.
			System.Drawing.Size assignedSize = new System.Drawing.Size (-1, -1);

			XrwCommandForXaml command = new XrwCommandForXaml(parent, wrapper, assignedPosition, assignedSize, label);
			// Events are registered only after construction completes, so the static registration
			// in XrwCommand receives a fully built instance.
			command.RegisterDefaultEvents ();

			return command;
		}

		public void RegisterDefaultEvents(){
			XrwCommand.RegisterDefaultEvents (this);
		}

		#region Underlaying XrwCore methods (of XrwICoreForXaml)

		/// <summary>
		/// Each explicit member forwards to the inherited member of the same name and is reachable
		/// only through an XrwICoreForXaml reference.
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

		#region Underlaying XrwCore methods (of XrwICompositeChild)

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
		/// A store that is null or not an AttributeStoreForCore is replaced by the template. An
		/// existing one is merged in place with UpdateWith, so the same store object is kept. The
		/// result is read back with "as", so it is null when the final store is of another type.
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

			// The XAML parent is stored before the Xrw parent is derived from it, so if
			// ToReparentableXrwCore throws, the two no longer match.
			this._xamlParent = parent;
			this.Parent = parent.ToReparentableXrwCore ();
		}

		#endregion
	}
}

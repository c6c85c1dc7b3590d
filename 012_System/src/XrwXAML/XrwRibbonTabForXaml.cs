using System;
using System.Windows;
using System.Windows.Controls;
using XrwXAML;
using Xrw;
using X11;

namespace XrwXAML {
internal partial class XrwRibbonTabForXaml : XrwRibbonTab, XrwICompositeChild, XrwIObjectForXaml, XrwICoreForXaml
{
	/// <summary>
	/// Initializes a new instance of the <see cref="XrwRibbonTabForXaml"/> class.
	/// Do not use this constructor directly.
	/// </summary>
	/// <param name="parent">Parent.</param>
	/// <param name="wrapper">Wrapper.</param>
	/// <param name="text">Text.</param>
	protected XrwRibbonTabForXaml(FrameworkElement parent, FrameworkElement wrapper,
	                              Point assignedPosition, Size assignedSize, string text) :
	base(parent.UnderlayingObjectForXaml as XrwCore, ref assignedPosition, ref assignedSize, text) {
		if (parent == null) {
			throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
		}
		if (wrapper == null) {
			throw new ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");
		}
		// The wrapper is kept for walking back from the widget to its markup element.
		this._xamlParent = parent;
		this._xamlWrapper = wrapper;	
	}
	
	/// <summary>
	/// Register default event handlers.
	/// </summary>
	public void RegisterDefaultEvents() {}
	
	/// <summary>
	/// News the ribbon tab for xaml.
	/// </summary>
	/// <returns>The ribbon tab for xaml.</returns>
	/// <param name="parent">Parent.</param>
	/// <param name="text">Text.</param>
	public static XrwRibbonTabForXaml
	NewRibbonTabForXaml(FrameworkElement parent, Control wrapper, string text) {
		// Unlike the toolbar, there is no own-window choice, and the wrapper must be a Control.
		Point assignedPosition = new Point(0, 0);
		Size assignedSize = new Size(-1, -1);
		// RegisterDefaultEvents is an empty method here, so the factory does not call it.
		XrwRibbonTabForXaml tb =
			new XrwRibbonTabForXaml(parent, wrapper, assignedPosition, assignedSize, text);
		return tb;
	}
	
	/// <summary>
	/// Gets or sets the underlaying attribute store for core.
	/// </summary>
	/// <value>The underlaying attribute store for core.</value>
	public AttributeStoreForCore UnderlayingAttributeStore {
		get {
			// Yields null when the store is not an AttributeStoreForCore.
			return base.__attributeStore as AttributeStoreForCore;
		}
		set {
			// Writes the base field directly, bypassing the AttributeStore property.
			base.__attributeStore = value;
		}
	}
					
	/// <summary>
	/// Gets the xaml parent.
	/// </summary>
	/// <value>The xaml parent.</value>
	public FrameworkElement XamlParent {
		get {
			return this._xamlParent;
		}
	}

		
	/// <summary>
	/// Gets the xaml wrapper.
	/// </summary>
	/// <value>The xaml wrapper.</value>
	public FrameworkElement XamlWrapper {
		get {
			return this._xamlWrapper;
		}
	}

	public AttributeStoreForCore RenewAttributeStore(AttributeStoreForCore templateAttributes) {
		// A store of another type counts as absent and is replaced by the template.
		AttributeStoreForCore attrs = base.AttributeStore as AttributeStoreForCore;
		if (attrs == null) {
			// The template is adopted by reference; a null template leaves the store null.
			base.AttributeStore = templateAttributes;
		} else {
			// An existing store keeps its identity and is merged in place.
			attrs.UpdateWith (templateAttributes);
		}
		// Returns either the adopted template or the merged original store.
		return base.AttributeStore as AttributeStoreForCore;
	}

	public void Reparent(FrameworkElement parent) {
		if (parent == null) {
			throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
		}
		// Updated before the widget parent; a throw from the conversion below leaves the two
		// parents out of step.
		this._xamlParent = parent;
		base.Parent = ((FrameworkElement)parent).ToReparentableXrwCore ();
	}

	/// <summary>
	/// Explicit interface members, visible only through XrwICoreForXaml, each forwarding to the
	/// base unchanged.
	/// </summary>
	X11BrushInfo XrwICoreForXaml.BackgroundBrush {
		get {
			return base.BackgroundBrush;
		}
		set {
			base.BackgroundBrush = value;
		}
	}
	
	string XrwICoreForXaml.GetFontFamily ()
	{
		return base.GetFontFamily ();
	}
	
	bool XrwICoreForXaml.SetFontFamily (string fontFamilyName)
	{
		return base.SetFontFamily (fontFamilyName);
	}
	
	float XrwICoreForXaml.GetFontSize ()
	{
		return base.GetFontSize ();
	}
	
	bool XrwICoreForXaml.SetFontSize (float fontSize)
	{
		return base.SetFontSize (fontSize);
	}
	
	FontStretch XrwICoreForXaml.GetFontStretch ()
	{
		return base.GetFontStretch ();
	}
	
	bool XrwICoreForXaml.SetFontStretch (FontStretch fontStretch)
	{
		return base.SetFontStretch (fontStretch);
	}
	
	FontStyle XrwICoreForXaml.GetFontStyle ()
	{
		return base.GetFontStyle ();
	}
	
	bool XrwICoreForXaml.SetFontStyle (FontStyle fontStyle)
	{
		return base.SetFontStyle (fontStyle);
	}
	
	FontWeight XrwICoreForXaml.GetFontWeight ()
	{
		return base.GetFontWeight ();
	}
	
	bool XrwICoreForXaml.SetFontWeight (FontWeight fontWeight)
	{
		return base.SetFontWeight (fontWeight);
	}
}
}

using System;
using System.Windows;
using Xrw;
using X11;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
namespace XrwXAML {
internal partial class XrwCommandForXaml : XrwCommand, XrwICompositeChild, XrwIObjectForXaml, XrwICoreForXaml {

	/// <summary>
	/// Initializes a new instance of the <see cref="XrwCommandForXaml"/> class.
	/// Do not use this constructor directly; rather the factory method.
	/// </summary>
	/// <param name="parent">Parent of this widget.</param>
	/// <param name="wrapper">Wrapper of this widget.</param>
	/// <param name="assignedPosition">Assigned position.</param>
	/// <param name="assignedSize">Assigned size.</param>
	/// <param name="label">Label.</param>
	protected XrwCommandForXaml(FrameworkElement parent, FrameworkElement wrapper,
	                            Point assignedPosition, Size assignedSize, string label)
	: base(parent.UnderlayingObjectForXaml as XrwCore, true, ref assignedPosition,
	       ref assignedSize, label, null, false, null, false) {
		if (parent == null) {
			throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
		}
		if (wrapper == null) {
			throw new ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");
		}
		this._xamlParent = parent;
		// The wrapper is kept for walking back from the command to its markup element.
		this._xamlWrapper = wrapper;
	}
	
	/// <summary>
	/// News the command widget for xaml.
	/// </summary>
	/// <returns>The command widget for xaml.</returns>
	/// <param name="parent">Parent.</param>
	/// <param name="label">Label.</param>
	public static XrwCommandForXaml
	NewCommandWidgetForXaml(FrameworkElement parent, FrameworkElement wrapper, string label) {
		Point assignedPosition = new Point(0, 0);
		Size assignedSize = new Size(-1, -1);
		// The constructor only builds the widget; event handlers are attached by the factory.
		XrwCommandForXaml cmd =
		new XrwCommandForXaml(parent, wrapper, assignedPosition, assignedSize, label);
		// Handlers are registered after construction completes, so they see a fully initialised
		// instance. Objects built another way must call this themselves.
		cmd.RegisterDefaultEvents();
		return cmd;
	}


		
	/// <summary>
	/// Register default event handlers.
	/// </summary>
	public void RegisterDefaultEvents() {
		// Delegates to the static base helper, passing this instance.
		XrwCommand.RegisterDefaultEvents(this);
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
			// The template is adopted by reference, so later edits to it affect this command. A
			// null template leaves the store null.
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
		// Set before the widget parent; if the conversion below throws, the markup parent has
		// already changed.
		this._xamlParent = parent;
		base.Parent = ((FrameworkElement)parent).ToReparentableXrwCore ();
	}

	/// <summary>
	/// Explicit interface members, reachable only through XrwICoreForXaml, each forwarding
	/// unchanged to the base.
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

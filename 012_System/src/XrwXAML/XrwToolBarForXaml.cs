using System;
using System.Windows;
using XrwXAML;
using Xrw;
using X11;

namespace XrwXAML {
public partial class XrwToolBarForXaml : XrwBox, XrwICompositeChild, XrwIObjectForXaml, XrwICoreForXaml {

	/// <summary>
	/// Initializes a new instance of the <see cref="XrwToolBarForXaml"/> class.
	/// Do not use this constructor directly; rather one of these two factory methods.
	/// </summary>
	/// <param name="parent">Parent of this widget.</param>
	/// <param name="wrapper">Wrapper of this widget.</param>
	/// <param name="hasOwnWindow">If set to <c>true</c> this widget has its own window.</param>
	/// <param name="assignedPosition">Assigned position.</param>
	/// <param name="assignedSize">Assigned size.</param>
	protected XrwToolBarForXaml(FrameworkElement parent, FrameworkElement wrapper,
	                            bool hasOwnWindow, Point assignedPosition, Size assignedSize) :
	base (parent.UnderlayingObjectForXaml as XrwCore, hasOwnWindow,
	      ref assignedPosition, ref assignedSize) {
		if (parent == null) {
			throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
		}
		if (wrapper == null) {
			throw new ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");
		}
		// Both references are kept so the markup tree can be walked back from the widget;
		// XamlParent is replaced only by Reparent.
		this._xamlParent = parent;
		this._xamlWrapper = wrapper;
	}
	
	/// <summary>
	/// Register default event handlers.
	/// </summary>
	public void RegisterDefaultEvents() {}

	/// <summary>
	/// News the tool bar widget for xaml.
	/// </summary>
	/// <returns>The tool bar widget for xaml.</returns>
	/// <param name="parent">Parent.</param>
	public static XrwToolBarForXaml
	NewToolBarWidgetForXaml(FrameworkElement parent, FrameworkElement wrapper) {
		// Both factories use the same position and size; they differ only in the own-window flag
		// passed to the constructor.
		Point assignedPosition = new Point(0, 0);
		Size assignedSize = new Size(-1, -1);
		// Passing true gives the widget its own window; NewToolBarGadgetForXaml passes false.
		XrwToolBarForXaml tb =
		new XrwToolBarForXaml(parent, wrapper, true, assignedPosition, assignedSize);
		return tb;
	}
	
	/// <summary>
	/// News the tool bar gadget for xaml.
	/// </summary>
	/// <returns>The tool bar gadget for xaml.</returns>
	/// <param name="parent">Parent.</param>
	public static XrwToolBarForXaml
	NewToolBarGadgetForXaml(FrameworkElement parent, FrameworkElement wrapper) {
		Point assignedPosition = new Point(0, 0);
		Size assignedSize = new Size(-1, -1);
		XrwToolBarForXaml tb =
			new XrwToolBarForXaml(parent, wrapper, false, assignedPosition, assignedSize);
		return tb;
	}
	
	/// <summary>
	/// Gets or sets the underlaying attribute store for core.
	/// </summary>
	/// <value>The underlaying attribute store for core.</value>
	public AttributeStoreForCore UnderlayingAttributeStore {
		get {
			// Yields null when the store exists but is not an AttributeStoreForCore.
			return base.__attributeStore as AttributeStoreForCore;
		}
		set {
			// Writes the base field directly rather than going through the AttributeStore
			// property.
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
		// A store of another type counts as absent here and is replaced outright by the template.
		AttributeStoreForCore attrs = base.AttributeStore as AttributeStoreForCore;
		if (attrs == null) {
			// The template is adopted by reference, so later changes to it show up in this
			// widget's store. A null template leaves the store null.
			base.AttributeStore = templateAttributes;
		} else {
			// An existing store is merged in place and keeps its identity.
			attrs.UpdateWith (templateAttributes);
		}
		// Returns the live store: either the adopted template itself or the merged original.
		return base.AttributeStore as AttributeStoreForCore;
	}

	public void Reparent(FrameworkElement parent) {
		if (parent == null) {
			throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
		}
		// The markup parent is set before the widget parent. If the conversion below throws, the
		// two parents disagree.
		this._xamlParent = parent;
		base.Parent = ((FrameworkElement)parent).ToReparentableXrwCore ();
	}

	/// <summary>
	/// The explicit interface members are reachable only through an XrwICoreForXaml reference. Each
	/// one forwards unchanged to the base implementation.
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

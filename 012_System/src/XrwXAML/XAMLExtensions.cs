/*
 * Wraps Xrw gadgets and constraints in XAML-style element classes for dock panels, images, uniform
 * grids, stack panels and an abstract panel base, plus a stylus input device. Each panel works in
 * two phases. At preprocessing time, its static PreprocessorParseControl reads one XML node and
 * appends C# text to two shared strings: field declarations go to attributesCode, and construction
 * and setup code goes to initializationCode. It then hands the node's children to
 * Application.PreprocessorParseChildClassInstances. At run time, the generated code calls the
 * constructors, which create the Xrw object under the parent and store it as the underlying
 * object. Properties and AddChild then forward to that object.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

using SWC = System.Windows.Controls;

using X11;
using Xrw;
using XrwXAML;
using SWM = System.Windows.Media;
using System.Xml;
using WinFile = System.IO.File;
using IOPath = System.IO.Path;

namespace XrwXAML
{
	/// <summary>
	/// 
	/// </summary>
	public class DockPanel : Panel {
		#region Public Fields
		/// <summary>
		/// 
		/// </summary>
		public const string CLASS_NAME = "DockPanel";
		#endregion
		#region Private Fields
		/// <summary>
		/// 
		/// </summary>
		private FrameworkElement _xamlParent;

		#endregion
		#region Public Methods
		/// <summary>
		/// 
		/// </summary>
		public DockPanel (FrameworkElement parent)
		{
			// Both checks are needed because the dock panel gadget is created inside the parent's
			// Xrw object, so a parent that wraps nothing can't host it.
			if (parent == null) {
				throw new ArgumentNullException ("parent", "The parent must be a 'FrameworkElement'!");
			}
			if (parent.UnderlayingObject == null) {
				throw new ArgumentNullException ("parent", "The parent must wrap a 'XrwCore'!");
			}
			_xamlParent = parent;
			// The factory receives both the parent and this wrapper, so the gadget knows the XAML
			// element that owns it. The result becomes the object that UnderlayingDockPanel and
			// SetChildConstraints later cast back.
			XrwDockPanelForXaml dockPanel = XrwDockPanelForXaml.NewDockPanelGadgetForXaml (parent, this);
			_underlayingObject = dockPanel;
			// Always assign the max available space
			dockPanel.ExpandToAvailableWidth = true;
			dockPanel.ExpandToAvailableHeight = true;
			// The panel also grows to match its largest sibling in both directions, not just to
			// the space its parent offers.
			dockPanel.ExpandToMaxSiblingWidth = true;
			dockPanel.ExpandToMaxSiblingHeight = true;
		}

		/// <summary>
		/// 
		/// </summary>
		public static void PreprocessorParseControl (string parentInstanceName, string instanceName, ref string attributesCode, ref string initializationCode, string attributesCodeIndent, string initializationCodeIndent, XmlNode dockpanelNode, Dictionary<string, string> namespaceList, Dictionary<string, string> resourceList)
		{
			// If any argument is missing, the method logs the problem and returns before touching
			// attributesCode or initializationCode. Nothing is emitted for this node or its
			// children.
			if (String.IsNullOrEmpty (parentInstanceName)) {
				Console.WriteLine ("ERROR: DockPanel::PreprocessorParseControl (): Argument 'parentInstanceName' is null. Skip processing!");
				return;
			}
			if (String.IsNullOrEmpty (instanceName)) {
				Console.WriteLine ("ERROR: DockPanel::PreprocessorParseControl (): Argument 'instanceName' is null. Skip processing!");
				return;
			}
			if (dockpanelNode == null) {
				Console.WriteLine ("ERROR: DockPanel::PreprocessorParseControl (): Argument 'dockpanelNode' is null. Skip processing!");
				return;
			}
			// Attributes
			string dataContext = dockpanelNode.AttributeValue ("DataContext");

			// Attributes source code
			attributesCode += "\t\t" + attributesCodeIndent + "public XrwXAML.DockPanel " + instanceName + ";\n";

			// Initialization source code
			initializationCode += "\n" + initializationCodeIndent + "// Initialize " + XrwXAML.DockPanel.CLASS_NAME + " '" + instanceName + "'.\n";
			// The generated code guards on the parent at run time. For parent "grid1", instance
			// "dock1" and indent "\t\t", it emits "\t\tif (grid1 != null)", "\t\t{", "\t\t\tdock1
			// = new XrwXAML.DockPanel (grid1);" and then a nested null check on dock1.
			initializationCode += initializationCodeIndent + "if (" + parentInstanceName + " != null)\n";
			initializationCode += initializationCodeIndent + "{\n";
			initializationCode += initializationCodeIndent + "\t" + instanceName + " = new XrwXAML.DockPanel (" + parentInstanceName + ");\n";
			initializationCode += initializationCodeIndent + "\tif (" + instanceName + " != null)\n";
			initializationCode += initializationCodeIndent + "\t{\n";
			// Add this widget to its parent
			initializationCode += initializationCodeIndent + "\t\t" + parentInstanceName + ".AddChild (" + instanceName + ");\n";
			// The generated code sets Name after AddChild, so the element is already part of its
			// parent when it is named. The name is the instance name itself.
			initializationCode += initializationCodeIndent + "\t\t" + instanceName + ".Name = \"" + instanceName + "\";\n";
			// Parent constraints of this widget
			string childConstraints = null;
			// The parent XML node's name chooses which parent's constraint code is emitted. A node
			// under any other element gets none.
			if (dockpanelNode.ParentNode.Name == "Grid") {
				childConstraints = Grid.PreprocessChildConstraints (initializationCodeIndent + "\t\t", parentInstanceName, instanceName, dockpanelNode);
				// PreprocessChildConstraints ends its last line without a newline, so the newline
				// is added here. An empty result adds nothing.
				initializationCode += ((String.IsNullOrEmpty (childConstraints)) ? "" : childConstraints + "\n");
			}
			if (dockpanelNode.ParentNode.Name == XrwXAML.DockPanel.CLASS_NAME) {
				childConstraints = XrwXAML.DockPanel.PreprocessChildConstraints (initializationCodeIndent + "\t\t", parentInstanceName, instanceName, dockpanelNode);
				initializationCode += ((String.IsNullOrEmpty (childConstraints)) ? "" : childConstraints + "\n");

			}

			// Background
			string background = dockpanelNode.AttributeValue ("Background");
			// An empty or missing Background attribute emits no code. A value TryParseHtmlColor
			// rejects is logged and skipped, and the rest of the node is still processed.
			if (!String.IsNullOrEmpty (background)) {
				string backgroundHtmlColor;
				if (XamlPreprocessorHelper.TryParseHtmlColor (background, out backgroundHtmlColor)) {
					// The generated code receives the parsed colour as a string literal and builds
					// the brush at run time.
					initializationCode += initializationCodeIndent + "\t\t" + instanceName + ".Background = X11.X11BrushInfo.SolidBrushFromColorName (\"" + backgroundHtmlColor + "\");\n";
				} else {
					Console.WriteLine ("ERROR: DockPanel::PreprocessorParseControl (): Argument 'Background' with value '" + background + "' can't be parsed. Skip processing!");
				}


			}
			// Data context
			if (!String.IsNullOrEmpty (dataContext)) {
				// ParseDataContext returns ready-indented code at the same depth as the other
				// statements inside the inner block.
				initializationCode += XamlPreprocessorHelper.ParseDataContext (initializationCodeIndent + "\t\t", dataContext, instanceName, namespaceList, resourceList);
			}



			// These two lines close the inner instance-null block and the outer parent-null block,
			// in that order.
			initializationCode += initializationCodeIndent + "\t}\n";
			// Children are parsed only after both blocks are closed. Their code therefore follows
			// this panel's code at the same initialization indent, which keeps the order
			// construct-parent-first. Only the attribute indent grows by one tab.
			initializationCode += initializationCodeIndent + "}\n";
			// Create child instances if necessary
			Application.PreprocessorParseChildClassInstances (instanceName, ref attributesCode, ref initializationCode, attributesCodeIndent + "\t", initializationCodeIndent, dockpanelNode, namespaceList, resourceList);

		}

		/// <summary>
		/// 
		/// </summary>
		public static string PreprocessChildConstraints (string indent, string parentInstanceName, string instanceName, XmlNode controlNode)
		{
			// Bad arguments yield the empty string, which callers treat as "no constraint".
			string childConstraints = "";
			if (String.IsNullOrEmpty (parentInstanceName)) {
				Console.WriteLine ("ERROR: DockPanel::PreprocessChildConstraints (): Argument 'parentInstanceName' is null. Skip processing!");
				return childConstraints;
			}
			if (String.IsNullOrEmpty (instanceName)) {
				Console.WriteLine ("ERROR: DockPanel::PreprocessChildConstraints (): Argument 'instanceName' is null. Skip processing!");
				return childConstraints;
			}
			if (controlNode == null) {
				Console.WriteLine ("ERROR: DockPanel::PreprocessChildConstraints (): Argument 'controlNode' is null. Skip processing!");
				return childConstraints;
			}
			// Code is emitted only when the child node carries a DockPanel.Dock attribute. For
			// parent "dock1", child "btn1" and value "Left", it produces "if (dock1 is
			// XrwXAML.DockPanel)" and then "\t(dock1 as XrwXAML.DockPanel).SetChildConstraints
			// (btn1, \"Left\");". The value is copied verbatim into the string literal.
			if (controlNode.Attributes ["DockPanel.Dock"] != null) {
				string docking = controlNode.AttributeValue ("DockPanel.Dock");
				childConstraints += indent + "if (" + parentInstanceName + " is XrwXAML.DockPanel)\n";
				childConstraints += indent + "\t(" + parentInstanceName + " as XrwXAML.DockPanel).SetChildConstraints (" + instanceName + ", \"" + docking + "\");";
			}
			return childConstraints;
		}

		/// <summary>
		/// 
		/// </summary>
		public void SetChildConstraints (FrameworkElement element, string docking)
		{
			// A missing element or one without an Xrw object is logged and ignored. No exception
			// reaches the generated code.
			if (element == null || element.UnderlayingObject == null) {
				SimpleLog.LogLine (TraceEventType.Error, "DockPanelSetChildConstraints (): Error determining 'UnderlayingObject' for element of type! {0}", (element != null ? element.GetType ().FullName : "null"));
				return;
			}
			// The docking text is passed on as given. Its interpretation belongs to the Xrw dock
			// panel, which receives the child's Xrw object rather than the XAML wrapper.
			UnderlayingDockPanel.SetChildConstraints (element.UnderlayingObject, docking);
		}
		#endregion
		#region Private Properties
		/// <summary>
		/// 
		/// </summary>
		private XrwDockPanel UnderlayingDockPanel {
			get {
				// The "as" cast yields null when the underlying object is not an XrwDockPanel.
				return (UnderlayingObject as Xrw.XrwDockPanel);
			}
		}
		#endregion
		#region Public Properties
		/// <summary>
		/// 
		/// </summary>
		public override object Parent {
			get {
				// Returns the element given to the constructor, not anything read back from the
				// gadget.
				return _xamlParent;
			}
		}
		#endregion


	}
}
namespace System.Windows.Controls
{
	/// <summary>
	/// 
	/// </summary>
	public class Image : FrameworkElement {

		#region Public Fields
		/// <summary>
		/// 
		/// </summary>
		public const string CLASS_NAME = "Image";
		#endregion
		#region Constructors and Destructors
		/// <summary>
		/// Initializes a new instance of the Image class; at least one window must exist, the
		/// image's gadget is created in the most recently created one.
		/// </summary>
		public Image ()
		{
			// The gadget is created in a window, not in a parent element, so an Image can be built
			// before it is added anywhere.
			WindowBase window = RecentlyCreatedWindow;
			if (window == null)
				throw new NullReferenceException ("The current application must have at least one 'Window'!");
			// SetUnderlayingObject stores the gadget before the mouse events are unregistered,
			// because unregistering acts on the underlying object.
			SetUnderlayingObject (XrwImageForXaml.NewImageGadgetForXaml (window, this));
			// The gadget raises the mouse events of the image itself (a second time would be a
			// second click).
			UnregisterUnderlayingObjectMouseEvents ();
		}
		#endregion
		#region Private Fields
		/// <summary>
		/// The picture shown.
		/// </summary>
		private ImageSource _source = null;
		/// <summary>
		/// 
		/// </summary>
		private static DependencyProperty _stretchDirectionProperty = DependencyProperty.Register ("StretchDirection", typeof (System.Windows.Controls.StretchDirection), typeof (Image));
		/// <summary>
		/// The Stretch and StretchDirection accessors unbox the stored value as the registered enum type.
		/// </summary>
		private static DependencyProperty _stretchProperty = DependencyProperty.Register ("Stretch", typeof (Stretch), typeof (Image));

		#endregion
		#region Public Properties
		/// <summary>
		/// 
		/// </summary>
		public static DependencyProperty StretchDirectionProperty {
			get {
				// This is the same static instance for every Image. GetValue and SetValue use it
				// as the key.
				return _stretchDirectionProperty;
			}
		}
		/// <summary>
		/// 
		/// </summary>
		public static DependencyProperty StretchProperty {
			get {
				return _stretchProperty;
			}
		}
		#endregion
		#region Internal Properties
		/// <summary>
		/// 
		/// </summary>
		internal XrwImageForXaml UnderlayingImage {
			get {
				// The "as" cast yields null when the underlying object is not an XrwImageForXaml.
				return (UnderlayingObject as XrwImageForXaml);
			}
		}
		#endregion
		#region Public Properties
		/// <summary>
		/// The picture shown: the bitmap of a bitmap image becomes the X11 picture of the image's
		/// gadget (null shows none; an image file that can't be read is logged and shows none).
		/// </summary>
		public ImageSource Source {
			get {
				return _source;
			}
			set {
				// The field is stored first, so the getter returns the assigned source even when
				// the bitmap can't be read.
				_source = value;
				// Only a BitmapImage yields a picture. Any other ImageSource, like null, leaves
				// picture null and clears the gadget's bitmap.
				System.Windows.Media.Imaging.BitmapImage bitmapImage = value as System.Windows.Media.Imaging.BitmapImage;
				// The picture is built with the display, screen, colormap and depth of the
				// gadget's own surface, so it matches the window it is drawn into.
				X11Surface surface = UnderlayingImage.Surface;
				X11Graphic picture = null;
				try {
					if (bitmapImage != null)
						picture = new X11Graphic (surface.Display, surface.ScreenNumber, surface.Colormap, surface.Depth, bitmapImage.UnderlayingBitmap);
				} catch (Exception e) {
					// The message takes its URI from bitmapImage, which is non-null whenever the
					// X11Graphic constructor was reached.
					SimpleLog.LogLine (TraceEventType.Error, "Image::Source_set () The image '" + bitmapImage.UriSource + "' can not be read: " + e.Message);
				}
				// SetBitmap runs in every case, so a failed read replaces any earlier picture with
				// none.
				UnderlayingImage.SetBitmap (picture, false);
				// This requests a redraw so the new picture shows without waiting for another
				// change.
				InvalidateVisual ();
			}
		}
		/// <summary>
		/// 
		/// </summary>
		public Stretch Stretch {
			get {
				// The value lives only in the dependency property store. Nothing in this class
				// passes Stretch on to the gadget.
				return (Stretch)GetValue (Image.StretchProperty);
			}
			set {
				SetValue (Image.StretchProperty, value);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public StretchDirection StretchDirection {
			get {
				// Like Stretch, this value is stored but not forwarded to the gadget by this
				// class.
				return (StretchDirection)GetValue (Image.StretchDirectionProperty);
			}
			set {
				SetValue (Image.StretchDirectionProperty, value);
			}
		}
		/// <summary>
		/// 
		/// </summary>
		public override object Parent {
			get {
				// The parent is read from the gadget, unlike DockPanel and StackPanel, which keep
				// their own field.
				return (UnderlayingImage.XamlParent);
			}
		}
		#endregion

	}

	/// <summary>
	/// 
	/// </summary>
	public class UniformGrid : Panel {

		#region Public Fields
		/// <summary>
		/// 
		/// </summary>
		public const string CLASS_NAME = "UniformGrid";
		#endregion
		#region Constructors and Destructors
		/// <summary>
		/// 
		/// </summary>
		public UniformGrid (FrameworkElement parent)
		{
			// Called through the parameterless constructor, a missing recent window also ends here
			// as an ArgumentNullException.
			if (parent == null) {
				throw new ArgumentNullException ("parent", "The parent must be a 'FrameworkElement'!");
			}
			if (parent.UnderlayingObject == null) {
				throw new ArgumentNullException ("parent", "The parent must wrap a 'XrwCore'!");
			}
			// The gadget is created under the parent's Xrw object. The parent is not stored in
			// this wrapper, so Parent reads it back from the gadget.
			XrwUniformGridForXaml uniformGrid = XrwUniformGridForXaml.NewUniformGridGadgetForXaml (parent, this);
			_underlayingObject = uniformGrid;
		}
		/// <summary>
		/// A uniform grid whose gadget is created in the most recently created window (the code
		/// generated for a window adds it to its parent afterwards).
		/// </summary>
		public UniformGrid () : this (RecentlyCreatedWindow)
		{
		}
		#endregion
		#region Private Fields
		/// <summary>
		/// 
		/// </summary>
		private static DependencyProperty _columnsProperty = DependencyProperty.Register ("Columns", typeof (X11BrushInfo), typeof (UniformGrid));
		/// <summary>
		/// 
		/// </summary>
		private static DependencyProperty _firstColumnProperty = DependencyProperty.Register ("FirstColumn", typeof (bool), typeof (UniformGrid));
		/// <summary>
		/// 
		/// </summary>
		private static DependencyProperty _rowsProperty = DependencyProperty.Register ("Rows", typeof (int), typeof (UniformGrid));

		#endregion
		#region Public Properties
		/// <summary>
		/// 
		/// </summary>
		public static DependencyProperty ColumnsProperty {
			get {
				return _columnsProperty;
			}
		}
		/// <summary>
		/// 
		/// </summary>
		public static DependencyProperty FirstColumnProperty {
			get {
				return _firstColumnProperty;
			}
		}
		/// <summary>
		/// 
		/// </summary>
		public static DependencyProperty RowsProperty {
			get {
				return _rowsProperty;
			}
		}
		#endregion
		#region Private Properties
		/// <summary>
		/// 
		/// </summary>
		private XrwUniformGridForXaml UnderlayingUniformGrid {
			get {
				return (UnderlayingObject as XrwUniformGridForXaml);
			}
		}
		#endregion
		#region Public Properties
		/// <summary>
		/// 
		/// </summary>
		public int Columns {
			get {
				// Columns and Rows read and write the gadget's counts directly. ColumnsProperty
				// and RowsProperty are never consulted.
				return UnderlayingUniformGrid.ColumnCount;
			}
			set {
				UnderlayingUniformGrid.ColumnCount = value;
			}
		}
		/// <summary>
		/// 
		/// </summary>
		public int FirstColumn {
			get {
				// FirstColumn always reports 0 and has no setter, so FirstColumnProperty has no
				// effect here.
				return 0;
			}
		}
		/// <summary>
		/// 
		/// </summary>
		public int Rows {
			get {
				// The value is taken live from the gadget, so it reflects any change made there.
				return UnderlayingUniformGrid.RowCount;
			}
			set {
				UnderlayingUniformGrid.RowCount = value;
			}
		}
		/// <summary>
		/// 
		/// </summary>
		public override object Parent {
			get {
				// The "as" cast in UnderlayingUniformGrid yields null when the underlying object
				// is not a uniform grid gadget.
				return (UnderlayingUniformGrid.XamlParent);
			}
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// 
		/// </summary>
		public static void PreprocessorParseControl (string parentInstanceName, string instanceName, ref string attributesCode, ref string initializationCode, string attributesCodeIndent, string initializationCodeIndent, XmlNode uniformgridNode, Dictionary<string, string> namespaceDictionary, Dictionary<string, string> resourceDictionary)
		{
			// If any argument is missing, the method logs the problem and returns with both code
			// strings unchanged.
			if (String.IsNullOrEmpty (parentInstanceName)) {
				Console.WriteLine ("ERROR: UniformGrid::PreprocessorParseControl (): Argument 'parentInstanceName' is null. Skip processing!");
				return;
			}
			if (String.IsNullOrEmpty (instanceName)) {
				Console.WriteLine ("ERROR: UniformGrid::PreprocessorParseControl (): Argument 'instanceName' is null. Skip processing!");
				return;
			}
			if (uniformgridNode == null) {
				Console.WriteLine ("ERROR: UniformGrid::PreprocessorParseControl (): Argument 'uniformgridNode' is null. Skip processing!");
				return;
			}
			// Attributes
			string columns = uniformgridNode.AttributeValue ("Columns");
			string rows = uniformgridNode.AttributeValue ("Rows");
			string width = uniformgridNode.AttributeValue ("Width");
			string height = uniformgridNode.AttributeValue ("Height");
			string dataContext = uniformgridNode.AttributeValue ("DataContext");

			// Attributes source code
			attributesCode += "\t\t" + attributesCodeIndent + "public System.Windows.Controls.UniformGrid " + instanceName + ";\n";

			// Initialization source code
			initializationCode += "\n" + initializationCodeIndent + "// Initialize " + System.Windows.Controls.UniformGrid.CLASS_NAME + " '" + instanceName + "'.\n";
			initializationCode += initializationCodeIndent + "if (" + parentInstanceName + " != null)\n";
			initializationCode += initializationCodeIndent + "{\n";
			initializationCode += initializationCodeIndent + "\t" + instanceName + " = new System.Windows.Controls.UniformGrid (" + parentInstanceName + ");\n";
			initializationCode += initializationCodeIndent + "\tif (" + instanceName + " != null)\n";
			initializationCode += initializationCodeIndent + "\t{\n";

			// Columns
			if (!String.IsNullOrEmpty (columns)) {
				// The attribute text becomes a C# expression, not a string literal. Columns="3" on
				// "ug1" emits "ug1.Columns = 3;", and a non-numeric value only fails when the
				// generated code is compiled.
				initializationCode += initializationCodeIndent + "\t\t" + instanceName + ".Columns = " + columns + ";\n";
			}
			// Rows
			if (!String.IsNullOrEmpty (rows)) {
				initializationCode += initializationCodeIndent + "\t\t" + instanceName + ".Rows = " + rows + ";\n";
			}
			// Width
			if (!String.IsNullOrEmpty (width)) {
				// Width and Height are copied verbatim in the same way. They are set before
				// AddChild, unlike the parent constraints, which follow it.
				initializationCode += initializationCodeIndent + "\t\t" + instanceName + ".Width = " + width + ";\n";
			}
			// Height
			if (!String.IsNullOrEmpty (height)) {
				initializationCode += initializationCodeIndent + "\t\t" + instanceName + ".Height = " + height + ";\n";
			}
			// Add this uniform grid to its parent
			initializationCode += initializationCodeIndent + "\t\t" + parentInstanceName + ".AddChild (" + instanceName + ");\n";
			// The name is set after the grid has been added to its parent, matching the order used
			// by the other panels.
			initializationCode += initializationCodeIndent + "\t\t" + instanceName + ".Name = \"" + instanceName + "\";\n";
			
			// Set parent-constraints to this widget regarding the parent's type.
			string parentConstraints = null;
			// The parent XML node's name chooses the constraint kind. A parent named neither Grid
			// nor DockPanel gets no constraint code.
			if (uniformgridNode.ParentNode.Name == "Grid") {
				parentConstraints = Grid.PreprocessChildConstraints (initializationCodeIndent + "\t\t", parentInstanceName, instanceName, uniformgridNode);
				initializationCode += ((String.IsNullOrEmpty (parentConstraints)) ? "" : parentConstraints + "\n");
			}
			if (uniformgridNode.ParentNode.Name == XrwXAML.DockPanel.CLASS_NAME) {
				parentConstraints = XrwXAML.DockPanel.PreprocessChildConstraints (initializationCodeIndent + "\t\t", parentInstanceName, instanceName, uniformgridNode);
				initializationCode += ((String.IsNullOrEmpty (parentConstraints)) ? "" : parentConstraints + "\n");
			}
			// Background
			string background = uniformgridNode.AttributeValue ("Background");
			if (!String.IsNullOrEmpty (background)) {
				string backgroundHtmlColor;
				// A colour that can't be parsed is logged and skipped, and the rest of the node is
				// still processed.
				if (XamlPreprocessorHelper.TryParseHtmlColor (background, out backgroundHtmlColor)) {
					initializationCode += initializationCodeIndent + "\t\t" + instanceName + ".Background = X11.X11BrushInfo.SolidBrushFromColorName (\"" + backgroundHtmlColor + "\");\n";
				} else {
					Console.WriteLine ("ERROR: UniformGrid::PreprocessorParseControl (): Argument 'Background' with value '" + background + "' can't be parsed. Skip processing!");
				}


			}
			// Data context
			if (!String.IsNullOrEmpty (dataContext)) {
				// The data context code is indented one tab deeper than the other statements
				// inside the inner block.
				initializationCode+= XamlPreprocessorHelper.ParseDataContext (initializationCodeIndent + "\t\t\t", dataContext, instanceName, namespaceDictionary, resourceDictionary);
			}
			

			// These lines close the inner and outer null-check blocks before the children's code
			// is appended.
			initializationCode += initializationCodeIndent + "\t}\n";
			// The children's declarations are indented one tab deeper, and their initialization
			// follows at the same indent.
			initializationCode += initializationCodeIndent + "}\n";

			// Create child instances if necessary
			Application.PreprocessorParseChildClassInstances (instanceName, ref attributesCode, ref initializationCode, attributesCodeIndent + "\t", initializationCodeIndent, uniformgridNode, namespaceDictionary, resourceDictionary);
		}
		#endregion
		#region Protected Methods
		/// <summary>
		/// 
		/// </summary>
		protected override Size ArrangeOverride (Size arrangeSize)
		{
			// The whole size offered is accepted unchanged, so the grid always fills its arranged
			// slot.
			return new Size (arrangeSize.Width, arrangeSize.Height);
		}

		/// <summary>
		/// 
		/// </summary>
		protected override Size MeasureOverride (Size constraint)
		{
			// The constraint passed in is ignored. The measured size is the preferred size
			// reported by the Xrw constraint underneath, and UnderlayingConstraint is null when
			// the underlying object is not an XrwConstraint.
			return new Size (UnderlayingConstraint.PreferredSize ());
		}
		#endregion

	}


	/// <summary>
	/// 
	/// </summary>
	public abstract class Panel : FrameworkElement, IAddChild {
		#region Constructors and Destructors
		/// <summary>
		/// 
		/// </summary>
		protected Panel ()
		{
		}
		#endregion
		#region Private Fields
		/// <summary>
		/// 
		/// </summary>
		private static DependencyProperty _backgroundProperty = DependencyProperty.Register ("Background", typeof (X11BrushInfo), typeof (Panel));
		/// <summary>
		/// 
		/// </summary>
		private static DependencyProperty _isItemsHostProperty = DependencyProperty.Register ("IsItemsHost", typeof (bool), typeof (Panel));
		/// <summary>
		/// 
		/// </summary>
		private static DependencyProperty _zIndexProperty = DependencyProperty.Register ("ZIndex", typeof (int), typeof (Panel));
		/// <summary>
		/// The children of a panel that lays them out itself (without an Xrw constraint under it);
		/// null for a panel whose Xrw constraint holds the children.
		/// </summary>
		protected UIElementCollection _uiElementCollection = null;
		#endregion
		#region Private Properties
		/// <summary>
		/// 
		/// </summary>
		internal XrwConstraint UnderlayingConstraint {
			get {
				// This is the common cast used by Background, Children and AddChild. It gives null
				// when the underlying object is not an XrwConstraint.
				return (UnderlayingObject as XrwConstraint);
			}
		}
		#endregion
		#region Public Properties
		/// <summary>
		/// 
		/// </summary>
		public static DependencyProperty BackgroundProperty {
			get {
				// This is a static key shared by all panels. The Background property itself goes
				// to the Xrw constraint, not to this key.
				return _backgroundProperty;
			}
		}
		/// <summary>
		/// 
		/// </summary>
		public static DependencyProperty IsItemsHostProperty {
			get {
				return _isItemsHostProperty;
			}
		}
		/// <summary>
		/// 
		/// </summary>
		public static DependencyProperty ZIndexProperty {
			get {
				return _zIndexProperty;
			}
		}
		/// <summary>
		/// 
		/// </summary>
		public X11BrushInfo Background {
			get {
				// The colour is read back from the dark background shade and turned into an HTML
				// name, from which a new brush is made on every call.
				return X11BrushInfo.SolidBrushFromColorName (UnderlayingConstraint.HtmlNameForColor (UnderlayingConstraint.BackgroundColorDark));
			}
			set {
				// The brush's colour name is mapped to the closest colour the constraint can
				// allocate. The getter can therefore return the allocated colour's name rather
				// than the one assigned.
				TColor backgroundColor = UnderlayingConstraint.AllocateClosestColor (value.ColorName);
				// All three shades get the same colour, so the panel shows a flat background and
				// the getter's dark shade equals what was set.
				UnderlayingConstraint.BackgroundColorLight = backgroundColor;
				UnderlayingConstraint.BackgroundColorMedium = backgroundColor;
				UnderlayingConstraint.BackgroundColorDark = backgroundColor;
			}
		}


		/// <summary>
		/// The children: the panel's own collection, or a read-only collection of its Xrw constraint's children
		/// </summary>
		public UIElementCollection Children {
			get {
				// A panel that lays out its own children returns the same collection every time.
				if (_uiElementCollection != null) {
					return _uiElementCollection;
				}
				// Otherwise every call wraps the constraint's children in a new collection, so two
				// calls don't return the same instance.
				return new UIElementCollection (UnderlayingConstraint.ChildrenFullAccess);
			}
		}
		/// <summary>
		/// The children, for the layout of a derived panel.
		/// </summary>
		protected internal UIElementCollection InternalChildren {
			get {
				// This is identical to Children. It exists so that derived panels reach the
				// children through a protected member.
				return Children;
			}
		}
		/// <summary>
		/// 
		/// </summary>
		protected internal virtual bool HasLogicalOrientation {
			get {
				// The base panel has no orientation. StackPanel overrides both this and
				// LogicalOrientation.
				return false;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		protected internal virtual Orientation LogicalOrientation {
			get {
				return Orientation.Horizontal;
			}
		}
		/// <summary>
		/// 
		/// </summary>
		public bool IsItemsHost {
			get {
				// A panel never reports itself as an items host, and assignments are discarded.
				// IsItemsHostProperty is not used.
				return false;
			}
			set {
			}
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// 
		/// </summary>
		public static int GetZIndex (UIElement element)
		{
			// The z-order lives in the element's dynamic attribute table, not in ZIndexProperty.
			// An element never given a value reports 0.
			if (element == null)
				throw new ArgumentNullException ();

			if (element._dynamicAttributes.ContainsKey ("ZIndex"))
				return (int)element._dynamicAttributes ["ZIndex"];
			else
				return 0;
		}

		/// <summary>
		/// 
		/// </summary>
		public static void SetZIndex (UIElement element, int value)
		{
			if (element == null)
				throw new ArgumentNullException ();

			// The indexer adds or overwrites the entry, so repeated calls keep only the last
			// value. The boxed int is what GetZIndex unboxes.
			element._dynamicAttributes ["ZIndex"] = value;
		}
		#endregion
		#region IAddChild Members
		/// <summary>
		/// 
		/// </summary>
		public virtual void AddChild (FrameworkElement element)
		{
			// A panel with its own collection takes any element, with no Xrw checks. It returns
			// before the constraint path.
			if (_uiElementCollection != null) {
				_uiElementCollection.Add (element);
				return;
			}
			// Without its own collection, a panel must sit on an Xrw constraint, which then holds
			// the child's Xrw object.
			if (!(UnderlayingObject is XrwConstraint)) {
				throw new MemberAccessException ("The 'this._underlayingObject' must be a constraint!");
			}
			if (element.UnderlayingObject == null || element.UnderlayingObject == null) {
				throw new ArgumentException ("The 'element' must implement the 'Xrw.IXrwCompositeChild' interface!");
			}
			(UnderlayingObject as XrwConstraint).AddChild (element.UnderlayingObject);
		}

		/// <summary>
		/// An element was added to the children of a panel that lays them out itself: it becomes a
		/// visual child of the panel (measured, arranged and drawn with it) and moves with its Xrw
		/// object to the panel.
		/// </summary>
		protected void XrwHandleUiElementCollectionAddElement (UIElementCollection collection, UIElement element)
		{
			// A null element is ignored rather than rejected.
			if (element == null) {
				return;
			}
			// Becoming a visual child is what lets the element be measured, arranged and drawn
			// with this panel.
			AddVisualChild (element);
			FrameworkElement frameworkElement = element as FrameworkElement;
			if (frameworkElement != null) {
				// The logical parent is set before the Xrw reparenting, so the element's parent
				// link already points here when its Xrw object moves.
				frameworkElement.ParentBuffer = this;
				frameworkElement.XrwReparent (this);
				// The widget of a child of a panel without one is drawn by the widget of the nearest
				// ancestor that has one, at the place this panel arranges the child at.
				XrwComposite host = (UnderlayingObject == null ? this.ToReparentableXrwCore () as XrwComposite : null);
				// The HasChild test stops a second add when the same element is handled again.
				// Only elements backed by an XrwCore are added to the host.
				if (host != null && frameworkElement.UnderlayingObject is XrwCore && !host.HasChild (frameworkElement))
					host.AddChild (frameworkElement);
			}
		}

		/// <summary>
		/// A panel has no text content: white space (between the child elements of the XAML) is
		/// ignored, any other text is refused.
		/// </summary>
		public virtual void AddText (string text)
		{
			// For example, "\n\t  " passes silently, while "Hello" throws an ArgumentException.
			if (!string.IsNullOrWhiteSpace (text)) {
				throw new ArgumentException ("A 'Panel' takes no text content: '" + text + "'.");
			}
		}
		#endregion
	}

	/// <summary>
	/// 
	/// </summary>
	public class StackPanel : Panel {
		#region Public Fields
		/// <summary>
		/// 
		/// </summary>
		public const string CLASS_NAME = "StackPanel";
		#endregion
		#region Private Fields
		/// <summary>
		/// 
		/// </summary>
		private FrameworkElement _xamlParent;
		#endregion
		#region Constructors and Destructors
		/// <summary>
		/// 
		/// </summary>
		public StackPanel (FrameworkElement parent)
		{
			// Both checks guard the box creation below, which needs the parent's Xrw object.
			if (parent == null) {
				throw new ArgumentNullException ("parent", "The parent must be a 'FrameworkElement'!");
			}
			if (parent.UnderlayingObject == null) {
				throw new ArgumentNullException ("parent", "The parent must wrap a 'XrwCore'!");
			}
			_xamlParent = parent;
			// The box starts from the vertical box factory. Orientation can switch it later
			// through SetOrientation.
			XrwBoxForXaml box = XrwBoxForXaml.NewVBoxGadgetForXaml (parent, this);
			box.ExpandToAvailableWidth = true;
			box.ExpandToAvailableHeight = true;
			box.ExpandToMaxSiblingWidth = true;
			box.ExpandToMaxSiblingHeight = true;
			// The expansion flags are set before the box is stored. Nothing reads them in between,
			// so the order carries no meaning.
			_underlayingObject = box;
		}
		#endregion
		#region Private Fields
		/// <summary>
		/// 
		/// </summary>
		private static DependencyProperty _orientationProperty = DependencyProperty.Register ("Orientation", typeof (int), typeof (Panel));
		#endregion
		#region Public Properties
		/// <summary>
		/// 
		/// </summary>
		public static DependencyProperty OrientationProperty {
			get {
				// This key is registered with Panel as its owner. The Orientation property itself
				// goes to the box, not to this key.
				return _orientationProperty;
			}
		}
		#endregion
		#region Private Properties
		/// <summary>
		/// 
		/// </summary>
		internal XrwBoxForXaml UnderlayingBox {
			get {
				return (UnderlayingObject as XrwBoxForXaml);
			}
		}
		#endregion
		#region Protected Properties
		/// <summary>
		/// 
		/// </summary>
		protected internal override bool HasLogicalOrientation {
			get {
				return true;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		protected internal override Orientation LogicalOrientation {
			get {
				// The cast relies on Orientation.Horizontal being 0 and Orientation.Vertical being
				// 1. Any box orientation other than horizontal reports Vertical.
				int or = (UnderlayingBox.Orientation == TOrientation.Horizontal) ? 0 : 1;
				return (Orientation)or;
			}
		}
		#endregion
		#region Public Properties
		/// <summary>
		/// 
		/// </summary>
		public Orientation Orientation {
			get {
				int or = (UnderlayingBox.Orientation == TOrientation.Horizontal) ? 0 : 1;
				// This is the same mapping as LogicalOrientation, so both always agree.
				return (Orientation)or;
			}
			set {
				// Only Horizontal gives a horizontal box. Every other value, including an
				// out-of-range cast integer, gives Vertical.
				if (value == Orientation.Horizontal) {
					UnderlayingBox.SetOrientation (TOrientation.Horizontal);
				} else {
					UnderlayingBox.SetOrientation (TOrientation.Vertical);
				}
			}
		}
		/// <summary>
		/// 
		/// </summary>
		public override object Parent {
			get {
				// Returns the element given to the constructor.
				return _xamlParent;
			}
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// 
		/// </summary>
		public static void PreprocessorParseControl (string parentInstanceName, string instanceName, ref string attributesCode, ref string initializationCode, string attributesCodeIndent, string initializationCodeIndent, XmlNode stackpanelNode, Dictionary<string, string> namespaceList, Dictionary<string, string> resourceList)
		{
			// If any argument is missing, the method logs the problem and returns with both code
			// strings unchanged.
			if (String.IsNullOrEmpty (parentInstanceName)) {
				Console.WriteLine ("ERROR: StackPanel::PreprocessorParseControl (): Argument 'parentInstanceName' is null. Skip processing!");
				return;
			}
			if (String.IsNullOrEmpty (instanceName)) {
				Console.WriteLine ("ERROR: StackPanel::PreprocessorParseControl (): Argument 'instanceName' is null. Skip processing!");
				return;
			}
			if (stackpanelNode == null) {
				Console.WriteLine ("ERROR: StackPanel::PreprocessorParseControl (): Argument 'stackpanelNode' is null. Skip processing!");
				return;
			}
			// Attributes
			string dataContext = stackpanelNode.AttributeValue ("DataContext");
			// Orientation
			string orientation = stackpanelNode.AttributeValue ("Orientation");

			// Attributes source code
			attributesCode += "\t\t" + attributesCodeIndent + "public System.Windows.Controls.StackPanel " + instanceName + ";\n";

			// Initialization source code
			initializationCode += "\n" + initializationCodeIndent + "// Initialize " + System.Windows.Controls.StackPanel.CLASS_NAME + " '" + instanceName + "'.\n";
			// The generated code first checks the parent, then constructs the panel, then checks
			// that the instance exists before configuring it.
			initializationCode += initializationCodeIndent + "if (" + parentInstanceName + " != null)\n";
			initializationCode += initializationCodeIndent + "{\n";
			initializationCode += initializationCodeIndent + "\t" + instanceName + " = new System.Windows.Controls.StackPanel (" + parentInstanceName + ");\n";
			initializationCode += initializationCodeIndent + "\tif (" + instanceName + " != null)\n";
			initializationCode += initializationCodeIndent + "\t{\n";
			// Orientation
			if (!String.IsNullOrEmpty (orientation)) {
				// The orientation text is converted only at run time. Orientation="Horizontal"
				// emits a call to XamlRuntimeConverter.ToValueType with "Horizontal" and the
				// Orientation type, and the result is cast back.
				initializationCode += initializationCodeIndent + "\t\t" + instanceName + ".Orientation = (System.Windows.Controls.Orientation) XamlRuntimeConverter.ToValueType (\"" + orientation + "\", typeof(System.Windows.Controls.Orientation));\n";
			}
			// Add this widget to its parent
			initializationCode += initializationCodeIndent + "\t\t" + parentInstanceName + ".AddChild (" + instanceName + ");\n";
			// Orientation is set before AddChild, and the name after it, in the generated code.
			initializationCode += initializationCodeIndent + "\t\t" + instanceName + ".Name = \"" + instanceName + "\";\n";
			// Set parent-constraints to this widget regarding the parent's type.
			string parentConstraints = null;
			// For a Grid parent, Grid supplies the constraint text.
			if (stackpanelNode.ParentNode.Name == "Grid") {
				parentConstraints = Grid.PreprocessChildConstraints (initializationCodeIndent + "\t\t", parentInstanceName, instanceName, stackpanelNode);
				initializationCode += ((String.IsNullOrEmpty (parentConstraints)) ? "" : parentConstraints + "\n");
			}
			if (stackpanelNode.ParentNode.Name == XrwXAML.DockPanel.CLASS_NAME) {
				// For a DockPanel parent, the docking constraint is placed one tab deeper than the
				// other statements of the inner block.
				parentConstraints = XrwXAML.DockPanel.PreprocessChildConstraints (initializationCodeIndent + "\t\t\t", parentInstanceName, instanceName, stackpanelNode);
				initializationCode += ((String.IsNullOrEmpty (parentConstraints)) ? "" : parentConstraints + "\n");
			}
			// Background
			string background = stackpanelNode.AttributeValue ("Background");
			if (!String.IsNullOrEmpty (background)) {
				string backgroundHtmlColor;
				// A colour that can't be parsed is logged, and no Background line is emitted.
				if (XamlPreprocessorHelper.TryParseHtmlColor (background, out backgroundHtmlColor)) {
					initializationCode += initializationCodeIndent + "\t\t" + instanceName + ".Background = X11.X11BrushInfo.SolidBrushFromColorName (\"" + backgroundHtmlColor + "\");\n";
				} else {
					Console.WriteLine ("ERROR: StackPanel::PreprocessorParseControl (): Argument 'Background' with value '" + background + "' can't be parsed. Skip processing!");
				}


			}
			// Data context
			if (!String.IsNullOrEmpty (dataContext)) {
				// The data context code sits at the same depth as the other statements inside the
				// inner block.
				initializationCode += XamlPreprocessorHelper.ParseDataContext (initializationCodeIndent + "\t\t", dataContext, instanceName, namespaceList, resourceList);
			}

			// This closes the instance-null block. The next line closes the parent-null block.
			initializationCode += initializationCodeIndent + "\t}\n";

			// The children are parsed after this closing brace, so their code follows this panel's
			// code and never runs before it exists.
			initializationCode += initializationCodeIndent + "}\n";
			// Create child instances if necessary
			Application.PreprocessorParseChildClassInstances (instanceName, ref attributesCode, ref initializationCode, attributesCodeIndent + "\t", initializationCodeIndent, stackpanelNode, namespaceList, resourceList);
		}
		#endregion
	}
}
namespace System.Windows.Input {
		/// <summary>
		/// 
		/// </summary>
		public sealed class StylusDevice : InputDevice {

			#region Private Fields
			/// <summary>
			/// 
			/// </summary>
			private IInputElement _target;

			#endregion
			#region Constructors and Destructors
			/// <summary>
			/// 
			/// </summary>
			public StylusDevice ()
			{
			}
			#endregion
			#region Internal Methods
			/// <summary>
			/// 
			/// </summary>
			internal void SetTarget (IInputElement target)
			{
				// Only this internal method changes the target. Each call replaces the previous
				// one, and null is accepted.
				_target = target;
			}
			#endregion
			#region Protected Properties
			/// <summary>
			/// 
			/// </summary>
			public override IInputElement Target {
				get {
					// Returns the last target set, or null if SetTarget was never called.
					return _target;
				}
			}
			#endregion
	}
}

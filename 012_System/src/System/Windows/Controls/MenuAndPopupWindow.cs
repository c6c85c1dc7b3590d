/*
 * Menu and PopupWindow place WPF-style controls on Xrw X11 widgets. A Menu made while a window
 * exists wraps a horizontal Xrw box. Children added through InternalAddChild go into its item
 * collection, and menu items are also attached to the box. PreprocessorParseControl is a static
 * generator that appends C# source for a Menu found in XAML to three strings owned by the caller.
 * PopupWindow wraps an Xrw override shell and registers with the current application, when one
 * exists, at construction. It unregisters on Dispose, and its X11 event handlers forward to the
 * base handlers, repainting the shade after configure and expose events.
 */
namespace System.Windows.Controls {
	using System;
	using System.Windows;
	using System.Windows.Controls.Primitives;
	using System.Windows.Media;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.Diagnostics;

	using System.Xml;

	using XrwXAML;

	using Xrw;
	using X11;

	public class Menu : MenuBase {
		/// <summary>
		/// Theme style key for every Menu, set once in the static constructor and returned by
		/// ThemeStyleKey.
		/// </summary>
		private static DependencyObjectType _dType;

		/// <summary>
		/// A menu made while a window exists is a bar on an Xrw box of the most recently created
		/// window: its items are menu buttons in the box.
		/// </summary>
		public Menu()
		{
			(Items as INotifyCollectionChanged).CollectionChanged += new NotifyCollectionChangedEventHandler (HandleCollectionChanged);
			// Without a registered window no underlying bar is set, and Parent and MeasureOverride
			// fall back to their other branches.
			WindowBase window = RecentlyCreatedWindow;
			if (window != null) {
				XrwBoxForXaml bar = XrwBoxForXaml.NewHBoxGadgetForXaml (window, this);
				bar.ChildAlign = 0.0f;
				SetUnderlayingObject (bar);
			}
		}

		static Menu ()
		{
			_dType = DependencyObjectType.FromClrType(typeof(Menu));
			// Replaces the items panel default for Menu with one sealed WrapPanel template, which
			// all Menu instances then share.
			ItemsControl.ItemsPanelProperty.OverrideMetadata (typeof (Menu), new FrameworkPropertyMetadata (GetDefaultPanel ()));
		}

		private void HandleCollectionChanged (object sender, NotifyCollectionChangedEventArgs e)
		{
			// Added and replacing items get this menu as parent. Items that are not UIElements are skipped.
			if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add) {
				foreach (var addItem in e.NewItems) {
					UIElement element = addItem as UIElement;
					if (element != null)
						element._parent = this;
				}
			} else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace) {
				// For Replace, old items lose their parent link first and new items are linked
				// afterwards, so an item that is both old and new ends up parented to this menu.
				foreach (var removeItem in e.OldItems) {
					UIElement element = removeItem as UIElement;
					if (element != null)
						element._parent = null;
				}
				foreach (var addItem in e.NewItems) {
					UIElement element = addItem as UIElement;
					if (element != null)
						element._parent = this;
				}
			} else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Move) {
				foreach (var removeItem in e.NewItems) {
					UIElement element = removeItem as UIElement;
					if (element != null)
						element._parent = null;
				}
				foreach (var removeItem in e.OldItems) {
					UIElement element = removeItem as UIElement;
					if (element != null)
						element._parent = null;
				}
			}
		}

		internal override DependencyObjectType ThemeStyleKey {
			get {
				return _dType;
			}
		}

		/// <summary>
		/// Parent is looked up in order: the explicit buffer, then the XAML parent of the Xrw bar,
		/// then the most recently created window, which is null if none exists.
		/// </summary>
		public override object Parent {
			get {
				if (ParentBuffer != null) {
					return ParentBuffer;
				}

				if (UnderlayingObjectForXaml != null)
					return UnderlayingObjectForXaml.XamlParent;

				return FrameworkElement.RecentlyCreatedWindow;
			}
		}

		private static ItemsPanelTemplate GetDefaultPanel ()
		{
			// Sealing freezes the template so the single instance can serve as a shared metadata
			// default.
			ItemsPanelTemplate t = new ItemsPanelTemplate (new FrameworkElementFactory (typeof (WrapPanel), "ItemsPanel"));
			t.Seal ();
			return t;
		}

		/// <summary>
		/// Appends text to declarationCode, definitionCode and initializationCode by ref. For
		/// parent "grid" and instance "m1" it adds "public Menu m1;" and, inside "if (grid !=
		/// null)", creates m1, adds it to grid through IAddChild and sets its Name to "m1".
		/// </summary>
		public static void PreprocessorParseControl (string parentInstanceName, string instanceName, 
		                                             ref string declarationCode, ref string definitionCode, 
		                                             ref string initializationCode, 
		                                             string declarationCodeIndent, string definitionCodeIndent, 
		                                             XmlNode menuNode, 
		                                             Dictionary <string, string> namespaceDictionary,
		                                             Dictionary <string, string> resourceDictionary)
		{
			// Each missing argument is logged to the console and returns before any code string is
			// touched, so the caller keeps its strings unchanged.
			if (String.IsNullOrEmpty (parentInstanceName)) {
				Console.WriteLine ("ERROR: " + typeof (Menu).Name + 
				                   "::PreprocessorParseControl (): Argument 'parentInstanceName' is null. " +
				                   "Skip processing!");
				return;
			}

			if (String.IsNullOrEmpty (instanceName)) {
				Console.WriteLine ("ERROR: " + typeof (Menu).Name + 
				                   "::PreprocessorParseControl (): Argument 'instanceName' is null. " +
				                   "Skip processing!");
				return;
			}

			if (menuNode == null) {
				Console.WriteLine ("ERROR: " + typeof (Menu).Name + 
				                   "::PreprocessorParseControl (): Argument 'menuNode' is null. " +
				                   "Skip processing!");
				return;
			}

			declarationCode += "\t\t" + declarationCodeIndent + "public Menu " + instanceName + ";\n";

			definitionCode += "\n" + definitionCodeIndent + "// Initialize Menu '" + instanceName + "'.\n";
			definitionCode += definitionCodeIndent + "if (" + parentInstanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "{\n";
			definitionCode += definitionCodeIndent + "\t" + instanceName + " = new Menu ();\n";
			definitionCode += definitionCodeIndent + "\tif (" + instanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "\t{\n";

			definitionCode += definitionCodeIndent + "\t\t((System.Windows.Markup.IAddChild)" + 
							parentInstanceName + ").AddChild (" + instanceName + ");\n";
			definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".Name = \"" + instanceName + "\";\n";

			string preprocessorCode;
			// Grid.
			preprocessorCode = null;
			// Layout constraints for a Grid or DockPanel parent are emitted inside the inner
			// null-checked block; DockPanel output gets one extra tab of indent.
			if (menuNode.ParentNode.Name == "Grid") {
				preprocessorCode = Grid.PreprocessChildConstraints 
					(definitionCodeIndent + "\t\t", parentInstanceName, instanceName, menuNode);
				definitionCode += (!String.IsNullOrEmpty (preprocessorCode) ? preprocessorCode + "\n" : "");
			}

			if (menuNode.ParentNode.Name == "DockPanel") {
				preprocessorCode = XrwXAML.DockPanel.PreprocessChildConstraints 
					(definitionCodeIndent + "\t\t\t", parentInstanceName, instanceName, menuNode);
				definitionCode += (!String.IsNullOrEmpty (preprocessorCode) ? preprocessorCode + "\n" : "");
			}

			// The Click attribute is copied verbatim as a handler name into a "+=" statement; a
			// missing or empty attribute emits nothing.
			string clickEvent = menuNode.AttributeValue ("Click", "");
			if (!String.IsNullOrEmpty (clickEvent))
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".Click += " + clickEvent + ";\n";

			// Closes both opened braces before child processing, so code for child elements
			// follows the menu's own block.
			definitionCode += definitionCodeIndent + "\t}\n";
			definitionCode += definitionCodeIndent + "}\n";

			// Initial_Set() CODE FOR CHILD CLASSES.
			Application.PreprocessorParseChildClassInstances (instanceName, ref declarationCode, 
			                                                  ref definitionCode, ref initializationCode,
			                                                  declarationCodeIndent + "\t", 
			                                                  definitionCodeIndent, menuNode,
			                                                  namespaceDictionary, resourceDictionary);
		}

		protected override void InternalAddChild (FrameworkElement element)
		{
			// A null child is ignored; a child that is not an ItemsControl throws before the
			// collection is changed.
			if (element == null)
				return;

			ItemsControl item = element as ItemsControl;

			if (item == null) {
				throw new ArgumentException ("The child to add must be of type 'ItemsControl' or derived " + 
				                             "type.", "element");
			}

			ItemCollection itemCollection = InternalItems ();
			// After joining the item collection, MenuItems are also attached to the Xrw side
			// through XrwAddTo.
			itemCollection.Add (item);

			if (element != null) {
				element._parent = this;
			}
			if (element is MenuItem)
				(element as MenuItem).XrwAddTo (this);
		}

		/// <summary>A menu bar on an Xrw box is as large as its box wants to be (not its items panel).</summary>
		protected override Size MeasureOverride (Size availableSize)
		{
			// A menu without an Xrw bar falls back to the base measurement over its items panel.
			XrwCore bar = UnderlayingObjectForXaml as XrwCore;
			return (bar != null ? (Size)bar.PreferredSize (availableSize) : base.MeasureOverride (availableSize));
		}

		protected override int VisualChildrenCount {
			get {
				return base.VisualChildrenCount;
			}
		}

		protected override Visual GetVisualChild (int index)
		{
			return base.GetVisualChild (index);
		}
	}

}

namespace XrwXAML {
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;
	using System.Diagnostics;

	using Xrw;
	using X11;

	/// <summary>
	/// A popup built on an Xrw override shell; Parent is always null, so it acts as a top-level
	/// element.
	/// </summary>
	public class PopupWindow : WindowBase, IDisposable {
		private static DependencyObjectType _dType;

		protected bool _shadeDirty;
		/// <summary>
		/// Set by Dispose so that unregistering from the application happens only once.
		/// </summary>
		protected bool _disposed;

		/// <summary>
		/// Every other constructor chains into this one; the width and height overload places the
		/// popup at (10, 10). Position and size are passed by ref so the shell can write back the
		/// values it assigns.
		/// </summary>
		public PopupWindow (Window parent, ref Point assignedPosition, ref Size assignedSize) : 
			base ()
		{
			_shadeDirty = false;
			_disposed = false;

			// A null parent throws before a shell is created or anything is registered.
			if (parent == null) {
				throw new ArgumentNullException ("parent");
			}

			SetUnderlayingObject (new XrwOverrideShellForXaml (
				parent, (this as FrameworkElement), ref assignedPosition, ref assignedSize));

			// Without a current application the popup is neither registered here nor unregistered
			// in Dispose.
			if (Application.Current != null) {
				Application.Current.XrwRegisterRecentlyCreatedWindow (this);

				Application.Current.XrwRegisterPopup (this);
			}

			// Layout policies are bypassed before key events are registered.
			Initialize ();

			RegisterKeyEvents ();
		}

		public PopupWindow (Window parent, Point assignedPosition, Size assignedSize) : this(parent, ref assignedPosition, ref assignedSize)
		{
		}

		public PopupWindow (Window parent, double x, double y, double width, double height) : 
			this (parent, new Point (x, y), new Size (width, height))
		{
		}

		public PopupWindow (Window parent, double width, double height) : 
			this (parent, new Point (10, 10), new Size (width, height))
		{
		}

		static PopupWindow ()
		{
			_dType = DependencyObjectType.FromClrType(typeof(PopupWindow));
		}

		private void Initialize ()
		{
			BypassLayoutPolicies = true;
		}

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		/// <summary>
		/// The log line is written on every call, including repeated ones; with disposing false,
		/// only the flag is set.
		/// </summary>
		protected void Dispose (bool disposing)
		{
			SimpleLog.LogLine (TraceEventType.Verbose, this.GetType ().Name + "::Dispose ()");

			if (!_disposed) {
				if (disposing) {
					if (Application.Current != null) {
						Application.Current.XrwUnregisterRecentlyCreatedWindow (this);

						Application.Current.XrwUnregisterPopup (this);
					}
				}

				_disposed = true;
			}
		}

		internal override DependencyObjectType ThemeStyleKey {
			get {
				return _dType;
			}
		}

		/// <summary>
		/// Returns null when the underlying object is not an XrwIWindowForXaml; Title,
		/// InternalAddChild, Show, Close and Shade use the result without checking it.
		/// </summary>
		internal new XrwIWindowForXaml UnderlayingOverrideShell
		{
			get
			{
				if (UnderlayingObjectForXaml is XrwIWindowForXaml)
					return UnderlayingObjectForXaml as XrwIWindowForXaml;

				return null;
			}
		}

		public new string Title
		{
			get
			{
				return UnderlayingOverrideShell.Title;
			}
			set
			{
				UnderlayingOverrideShell.Title = value;
			}
		}

		public override object Parent {
			get {
				return null;
			}
		}

		[global::System.ComponentModel.BindableAttribute(true), global::System.ComponentModel.CategoryAttribute("Data")]
		public new object Content {
			get {
				return GetValue (ContentControl.ContentProperty);
			}
			set {
				object originalValue = GetValue (ContentControl.ContentProperty);

				// Compares by reference, so assigning the current object again changes nothing.
				if (originalValue == value) {
					return;
				}

				// A value that is not a FrameworkElement is only logged and is still stored.
				if ((value != null) && !(value is FrameworkElement)) {
					SimpleLog.LogLine (TraceEventType.Warning, this.GetType ().Name + "::Content_set: " +
					                   "Unexpected type of content '" + value.GetType () + "'. " +
					                   "Supported type is 'FrameworkElement'. " +
					                   "Unable to proceed.");
				}
				SetValue (ContentControl.ContentProperty, value);

				// The new content is linked to this popup before the old content is unlinked; the
				// equality check above keeps the same object from being unlinked right after
				// linking.
				if (value is Visual)
					(value as Visual)._parent = this;

				if (originalValue is Visual)
					(originalValue as Visual)._parent = null;
			}
		}

		protected override void InternalAddChild (FrameworkElement element)
		{
			// The element is added to the shell first and then reparented on the Xrw side to this
			// popup.
			UnderlayingOverrideShell.AddChild (element);
			element.XrwReparent (this);
		}

		public new void SetChild (FrameworkElement element)
		{
			Content = element;
		}

		public void Show ()
		{
			UnderlayingOverrideShell.Show ();
		}

		public void Close ()
		{
			UnderlayingOverrideShell.Close ();
		}

		public new void ProcessButtonEvent (ref XButtonEvent x11ButtonEvent)
		{
			ProcessButtonEventBase (ref x11ButtonEvent);
		}

		/// <summary>
		/// Configure and expose events repaint the shade after base handling, while the other
		/// events only forward.
		/// </summary>
		public new void ProcessConfigure (ref XConfigureEvent x11ConfigureEvent)
		{
			ProcessConfigureBase (ref x11ConfigureEvent);
			Shade ();
		}

		public new void ProcessCrossing (ref XCrossingEvent x11CrossingEvent)
		{
			ProcessCrossingBase (ref x11CrossingEvent);
		}

		public new void ProcessExpose (ref XExposeEvent x11ExposeEvent)
		{
			ProcessExposeBase (ref x11ExposeEvent);
			Shade ();
		}

		public new void ProcessFocusChange (ref XFocusChangeEvent x11FocusChangeEvent)
		{
			ProcessFocusChangeBase (ref x11FocusChangeEvent);
		}

		public new void ProcessMotionNotify (ref XMotionEvent x11MotionEvent)
		{
			ProcessMotionNotifyBase (ref x11MotionEvent);
		}

		/// <summary>
		/// Creates a Cairo graphics on the shell's X11 surface, sized by the integer render width
		/// and height. It draws through Shade(gfx) and cleans up, so each call builds a fresh
		/// graphics object.
		/// </summary>
		protected void Shade ()
		{
			XrwCore xrwCore = UnderlayingOverrideShell.AsRealizable;
			X11Surface x11Surface = xrwCore.Surface;
			IGraphics gfx = GraphicsHelper.CreateCairoGraphics (
				x11Surface.Display, x11Surface.Drawable, x11Surface.Visual, RenderSize.WidthAsInteger, RenderSize.HeightAsInteger);
			Shade (gfx);
			gfx.Cleanup ();
		}
	}
}

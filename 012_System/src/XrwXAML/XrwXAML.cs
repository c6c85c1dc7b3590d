using System;
using System.Collections.Generic;
using System.Runtime.Versioning;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using X11;
using Xrw;


namespace XrwXAML
{
	#region Implements 'Window' XAML
	/// <summary>XWR internal instance of type 'XrwApplicationShellForXaml' is on the required
	/// dependency level and used by 'Window' here so that you can manipulate all top
	/// level Xrw members. It is also needed internaly by xml application 'Application'</summary>
	internal partial class XrwApplicationShellForXaml: XrwApplicationShell, XrwIWindowForXaml
	{
		/// <summary>Initializes a new instance of the <see cref="XrwApplicationShellForXaml"/> class.</summary>
		/// <param name="wrapper">Specifies the 'FrameworkElement' object (the 'Window' XAML in this case) that embeds this instance</param>
		/// <param name="assignedPosition">Specify here the explicit relative position or the requested position in the next parent (do not use relative position to instance!).</param>
		/// <param name="assignedSize">Specify here the explicit size or the requested size or the minimum required size (do not use relative size to instance!)</param>
		public XrwApplicationShellForXaml(FrameworkElement wrapper, ref Point assignedPosition, ref Size assignedSize): base (ref assignedPosition, ref assignedSize)
		{
			// The wrapper is stored but never null-checked here. Every Process method tests its
			// type before dispatching, so a wrapper that is not a 'Window' simply receives no
			// events.
			_xamlWrapper	= wrapper;
		}

		/// <summary>Returns/Sets the type correct attribute store</summary>
		public AttributeStoreForCore UnderlayingAttributeStore { get { return this.__attributeStore as AttributeStoreForCore; } set { this.__attributeStore = value; } }
		/// <summary>Returns the 'FrameworkElement' object ('Window' XAML in this case) that contains this instance</summary>
		public System.Windows.FrameworkElement	XamlWrapper	{ get { return _xamlWrapper; } }
		/// <summary>Returns 'null', because 'Window' XAML does not have a parent and
		/// this instance is the internal entry point for 'Window' XAML</summary>
		public System.Windows.FrameworkElement	XamlParent	{ get { return null; } }

		/// <summary>Returns/Sets the path to the icon file that is used for this window (the name of the file without extension is also the icon resource name - so WinXP compatible)</summary>
		public string					IconFilePath {
			// The getter reads AppIconFilePath while the setter writes _appIconFileName. What is
			// read back is whatever the base class derives from that field.
			get {
				return this.AppIconFilePath; }
			set {
				// Store the name first, because SetWmShellIcon reads it back through
				// AppIconFilePath on the next line.
				this._appIconFileName	= value;

				this.SetWmShellIcon ( this.AppIconFilePath ); }	// This call creates automaticaly also the icon from resource
		}

		/// <summary>Call this method to explicit realize this application</summary>
		public void Show ()
		{
			// Do layouts if necessary (the main windows)
			this.CalculateChildLayout ( this.AssignedPosition, this.AssignedSize );

			// Realize the window
			this.Realize ();

			// Run in message loop
			this.RunMessageLoop ();
		}

		/// <summary>Invoke the closing of this window!</summary>
		public void Close()
		{
			// A new client message event
			XClientMessageEvent clientMessageEvent = new XClientMessageEvent ();

			// Invoke 'WM_DELETE_WINDOW' for this window
			this.OnClose( new XrwClientMessageEvent( ref clientMessageEvent ) );
		}


		/// <summary>Dispatch all configure (resize/move) events (only for internal usage)</summary>
		/// <param name="x11ConfigureEvent">Specifies the configure (resize/move) event</param>
		public	void	ProcessConfigure (ref XConfigureEvent x11ConfigureEvent)
		{
			// Dispatch the event to a possible 'Window'
			if (this.XamlWrapper is global::System.Windows.Window)
				(this.XamlWrapper as global::System.Windows.Window).ProcessConfigure( ref x11ConfigureEvent );
		}

		/// <summary>Dispatch all expose events (only for internal usage)</summary>
		/// <param name="x11ExposeEvent">>Specifies the expose event</param>
		public void ProcessExpose (ref XExposeEvent x11ExposeEvent)
		{
			// Dispatch the event to a possible 'Window'
			if (this.XamlWrapper is global::System.Windows.Window)
				(this.XamlWrapper as global::System.Windows.Window).ProcessExpose( ref x11ExposeEvent );
		}

		/// <summary>Dispatch all focus change events (only for internal usage)</summary>
		/// <param name="x11FocusChangeEvent">Specifies the focus change event</param>
		public void ProcessFocusChange (ref XFocusChangeEvent x11FocusChangeEvent)
		{
			// Dispatch the event to a possible 'Window'
			if (this.XamlWrapper is global::System.Windows.Window)
				(this.XamlWrapper as global::System.Windows.Window).ProcessFocusChange( ref x11FocusChangeEvent );
		}

		/// <summary>Dispatch all crossing (enter/leave window) events (only for internal usage)</summary>
		/// <param name="x11CrossingEvent">Specifies the crossing (enter/leave window) event</param>
		public void ProcessCrossing (ref XCrossingEvent x11CrossingEvent)
		{
			// Dispatch the event to a possible 'Window'
			if (this.XamlWrapper is global::System.Windows.Window)
				(this.XamlWrapper as global::System.Windows.Window).ProcessCrossing( ref x11CrossingEvent );
		}

		/// <summary>Dispatch all motion notify events (only for internal usage)</summary>
		/// <param name="x11MotionEvent">Specifies the motion notify event</param>
		public void ProcessMotionNotify (ref XMotionEvent x11MotionEvent)
		{
			// Dispatch the event to a possible 'Window'
			if (this.XamlWrapper is global::System.Windows.Window)
				(this.XamlWrapper as global::System.Windows.Window).ProcessMotionNotify( ref x11MotionEvent );
		}

		/// <summary>Dispatch all button (press/release) events (only for internal usage)</summary>
		/// <param name="x11ButtonEvent">Specifies the button (press/release) event</param>
		public void	ProcessButtonEvent (ref XButtonEvent x11ButtonEvent)
		{
			// Dispatch the event to a possible 'Window'
			if (this.XamlWrapper is global::System.Windows.Window)
				(this.XamlWrapper as global::System.Windows.Window).ProcessButtonEvent( ref x11ButtonEvent );
		}
	}
	#endregion /* 'Window' */


	#region Implements 'HBox' and 'VBox' XAML
	/// <summary>Represents a box instance to implement the WPF controls 'HBox' or 'VBox'!</summary>
	public partial class XrwBoxForXaml: XrwBox, XrwICoreForXaml
	{
		/// <summary>Initializes a new instance of the <see cref="XrwBoxForXaml"/> class.</summary>
		/// <param name="parent">Specifies the 'FrameworkElement' object (including Loaded methods!) that is the hierarchical parent of this object</param>
		/// <param name="wrapper">Specifies the 'FrameworkElement' object that embeds this instance</param>
		/// <param name="hasOwnWindow">True, to specifies that this element has its own Window, False for a gadget instance type</param>
		/// <param name="assignedPosition">Specify here the explicit relative position or the requested position in the next parent (do not use relative position to instance!).</param>
		/// <param name="assignedSize">Specify here the explicit size or the requested size or the minimum required size (do not use relative size to instance!)</param>
		protected XrwBoxForXaml(FrameworkElement parent, FrameworkElement wrapper, bool hasOwnWindow,
		                        Point assignedPosition, Size assignedSize) :
			base (parent.UnderlayingObjectForXaml as XrwCore, hasOwnWindow, ref assignedPosition, ref assignedSize)
		{
			// These checks run only after the base constructor has already read
			// parent.UnderlayingObjectForXaml. A null parent therefore fails inside the base call,
			// before it ever reaches this exception.
			if (parent == null) {
				throw new System.ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
			}
			if (wrapper == null) {
				throw new System.ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");
			}

			// Both links are kept so that a later Reparent can replace the markup parent without
			// touching the wrapper.
			this._xamlParent	= parent;
			this._xamlWrapper	= wrapper;

			// Register default events
			RegisterDefaultEvents ();
		}


		/// <summary>Register all default event handlers</summary>
		public void RegisterDefaultEvents ()
		{
			// Window widgets are not using these events
		}

		/// <summary>Create a horizontal box as a widget at specified position with specified size</summary>
		/// <param name="parent">Specifies the 'FrameworkElement' object (including Loaded methods!) that is the hierarchical parent of this object</param>
		/// <param name="wrapper">Specifies the 'FrameworkElement' object that embeds this instance</param>
		public static XrwBoxForXaml NewHBoxWidgetForXaml(FrameworkElement parent, FrameworkElement wrapper)
		{
			// Every factory starts at the origin with an open -1 by -1 size, so the final position
			// and size are left to the parent's layout.
			var assignedPosition	= new System.Windows.Point(0.0d, 0.0d);
			var assignedSize		= new System.Windows.Size(-1.0d, -1.0d);

			// Passing true gives the box its own X11 window. The gadget factories below pass false
			// so the box draws into its parent's window instead.
			var ret = new XrwBoxForXaml( parent, wrapper, true, assignedPosition, assignedSize );
			return ret;
		}

		/// <summary>Create a vertical box as a widget at specified position with specified size</summary>
		/// <param name="parent">Specifies the 'FrameworkElement' object (including Loaded methods!) that is the hierarchical parent of this object</param>
		/// <param name="wrapper">Specifies the 'FrameworkElement' object that embeds this instance</param>
		public static XrwBoxForXaml NewVBoxWidgetForXaml(FrameworkElement parent, FrameworkElement wrapper)
		{
			// The orientation is set on the fresh instance before it is returned, while it still
			// has no children; SetOrientation would refuse the change later.
			var assignedPosition	= new System.Windows.Point(0.0d, 0.0d);
			var assignedSize		= new System.Windows.Size(-1.0d, -1.0d);

			var ret = new XrwBoxForXaml( parent, wrapper, true, assignedPosition, assignedSize );

			// A vertical box differs from a horizontal one only by this field.
			ret._orientation = TOrientation.XrwLayoutVertical;

			return ret;
		}

		/// <summary>Create a horizontal box as a gadget at specified position with specified size</summary>
		/// <param name="parent">Specifies the 'FrameworkElement' object (including Loaded methods!) that is the hierarchical parent of this object</param>
		/// <param name="wrapper">Specifies the 'FrameworkElement' object that embeds this instance</param>
		public static XrwBoxForXaml NewHBoxGadgetForXaml(FrameworkElement parent, FrameworkElement wrapper)
		{
			var assignedPosition	= new System.Windows.Point(0.0d, 0.0d);
			var assignedSize		= new System.Windows.Size(-1.0d, -1.0d);

			var ret = new XrwBoxForXaml( parent, wrapper, false, assignedPosition, assignedSize );
			return ret;
		}

		/// <summary>Create a vertical box as a gadget at specified position with specified size</summary>
		/// <param name="parent">Specifies the 'FrameworkElement' object (including Loaded methods!) that is the hierarchical parent of this object</param>
		/// <param name="wrapper">Specifies the 'FrameworkElement' object that embeds this instance</param>
		public static XrwBoxForXaml NewVBoxGadgetForXaml(FrameworkElement parent, FrameworkElement wrapper)
		{
			var assignedPosition	= new System.Windows.Point(0.0d, 0.0d);
			var assignedSize		= new System.Windows.Size(-1.0d, -1.0d);

			var ret = new XrwBoxForXaml( parent, wrapper, false, assignedPosition, assignedSize );

			// Set before any child is added, matching the rule in SetOrientation.
			ret._orientation = TOrientation.XrwLayoutVertical;

			return ret;
		}


		/// <summary>Returns/Sets the type correct attribute store</summary>
		public AttributeStoreForCore UnderlayingAttributeStore {
			get { return this.__attributeStore as AttributeStoreForCore; }
			set { this.__attributeStore = value; }
		}

		/// <summary>Returns the 'FrameworkElement' object that contains this instance (includes interface 'ILogicalTreeDependable'
		/// and 'ILoadable' to provide informations about logical tree depending)</summary>
		public System.Windows.FrameworkElement	XamlParent	{ get { return this._xamlParent; } }
		
		/// <summary>Returns the 'FrameworkElement' object that is used to embed this instance</summary>
		public System.Windows.FrameworkElement	XamlWrapper	{ get { return this._xamlWrapper; } }


		/// <summary>This method renews the attribute store, if the object supports union of data</summary>
		/// <param name="templateAttributes">Specifies template attribute store, that can be used for union</param>
		public AttributeStoreForCore RenewAttributeStore(AttributeStoreForCore templateAttributes)
		{
			// Without a store of this type, the template itself becomes the store, so later
			// changes to the template show through here. An existing store is instead merged with
			// the template and keeps its own identity.
			if ((this.AttributeStore as AttributeStoreForCore) == null)
				this.AttributeStore = templateAttributes;
			else
				(this.AttributeStore as AttributeStoreForCore).UpdateWith( templateAttributes );

			// The store is returned after the merge, so callers get the live store rather than the
			// template they passed in.
			return this.AttributeStore as AttributeStoreForCore;
		}

		/// <summary>This method is using internaly for reparenting!</summary>
		public void Reparent(global::System.Windows.FrameworkElement parent)
		{
			if (parent == null) {
				throw new System.ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
			}

			// The markup parent is updated even when the native parent cannot be resolved yet. A
			// later call completes the native link.
			this._xamlParent	= parent;

			//
			// Exists a real parent?
			//
			if (parent.Parent == null) {
				// No, there is no parent in the visual tree of Xaml (currently during initialization of first widget way)
				return;
			}

			// Get our parent
			this.Parent			= XrwCoreForXamlExtension.ToReparentableXrwCore( parent );
		}


		/// <summary>Set the orientation of the box container</summary>
		/// <param name="orientation">Specifies the orientation</param>
		/// <returns>True on success, False on failture (if one or more child is managed already)</returns>
		internal bool SetOrientation (TOrientation orientation)
		{
			// The orientation is fixed once any child is managed, because the existing children
			// were laid out for the old direction.
			if (this._children.Count > 0)
				return false;

			this._orientation	= orientation;

			return true;
		}
	}
	#endregion /* 'HBox' and 'VBox' XAML */


	#region Implements 'Canvas' and 'Grid' XAML
	/// <summary>Represents a canvas instance to implement the WPF controls 'Canvas' or 'Grid'!</summary>
	public partial class XrwCanvasForXaml: XrwCanvas, XrwICoreForXaml
	{
		/// <summary>Initializes a new instance of the <see cref="XrwCanvasForXaml"/> class.</summary>
		/// <param name="parent">Specifies the 'FrameworkElement' object (including Loaded methods!) that is the hierarchical parent of this object</param>
		/// <param name="wrapper">Specifies the 'FrameworkElement' object that embeds this instance</param>
		/// <param name="hasOwnWindow">True, to specifies that this element has its own Window, False for a gadget instance type</param>
		/// <param name="assignedPosition">Specify here the explicit relative position or the requested position in the next parent (do not use relative position to instance!).</param>
		/// <param name="assignedSize">Specify here the explicit size or the requested size or the minimum required size (do not use relative size to instance!)</param>
		protected XrwCanvasForXaml(FrameworkElement parent, FrameworkElement wrapper, bool hasOwnWindow,
		                           Point assignedPosition, Size assignedSize) :
			base (parent.UnderlayingObjectForXaml as XrwCore, hasOwnWindow, ref assignedPosition, ref assignedSize)
		{
			// These checks follow the base constructor, which has already dereferenced the parent.
			// A null parent therefore fails before reaching this exception.
			if (parent == null) {
				throw new System.ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
			}
			if (wrapper == null) {
				throw new System.ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");
			}

			this._xamlParent = parent;
			this._xamlWrapper = wrapper;

			// Register default events
			RegisterDefaultEvents ();
		}


		/// <summary>Provide this method to simulate an expose event (to redraw appearance) for
		/// child wrappers (specified by 'wrapper') if this child is not otherwise exposed anyway.
		/// This method is published for 'InvokeRedraw ()' method calls</summary>
		/// <param name="wrapper">Specify the child wrapper to expose/update (must be managed by this instance, otherwise behaviour is undefined!)</param>
		public override void InvokeRedraw (XrwICompositeChildWrapper wrapper)
		{
			// Create need parameters for expose event by test region and by clip/paint area
			X11PaintEventArgs paintEventArgs = new X11PaintEventArgs (new X11Graphics ( this._surface, this._gc ), this.ClipArea ());

			// Dispatch this event
			base.Redraw ( paintEventArgs, wrapper );
		}


		/// <summary>Register all default event handlers</summary>
		public void RegisterDefaultEvents ()
		{
			// Window widgets are not using these events
		}

		/// <summary>Create a gadget 'Grid' at specified position with specified size</summary>
		/// <param name="parent">Specifies the 'FrameworkElement' object (including Loaded methods!) that is the hierarchical parent of this object</param>
		/// <param name="wrapper">Specifies the 'FrameworkElement' object that embeds this instance</param>
		public static XrwCanvasForXaml NewCanvasGadgetForXaml(FrameworkElement parent, FrameworkElement wrapper)
		{
			var assignedPosition	= new System.Windows.Point(0.0d, 0.0d);
			var assignedSize		= new System.Windows.Size(-1.0d, -1.0d);

			// The gadget variant passes false and draws into the parent's window.
			// NewCanvasWidgetForXaml passes true and gets a window of its own.
			var ret = new XrwCanvasForXaml( parent, wrapper, false, assignedPosition, assignedSize );
			return ret;
		}

		/// <summary>Create a widget 'Canvas' at specified position with specified size</summary>
		/// <param name="parent">Specifies the 'FrameworkElement' object (including Loaded methods!) that is the hierarchical parent of this object</param>
		/// <param name="wrapper">Specifies the 'FrameworkElement' object that embeds this instance</param>
		public static XrwCanvasForXaml NewCanvasWidgetForXaml(FrameworkElement parent, FrameworkElement wrapper)
		{
			var assignedPosition	= new System.Windows.Point(0.0d, 0.0d);
			var assignedSize		= new System.Windows.Size(-1.0d, -1.0d);

			var ret = new XrwCanvasForXaml( parent, wrapper, true, assignedPosition, assignedSize );
			return ret;
		}


		/// <summary>Returns/Sets the type correct attribute store</summary>
		public AttributeStoreForCore UnderlayingAttributeStore {
			get { return this.__attributeStore as AttributeStoreForCore; }
			set { this.__attributeStore = value; }
		}

		/// <summary>Returns the 'FrameworkElement' object that contains this instance (includes interface 'ILogicalTreeDependable'
		/// and 'ILoadable' to provide informations about logical tree depending)</summary>
		public System.Windows.FrameworkElement	XamlParent	{ get { return this._xamlParent; } }
		
		/// <summary>Returns the 'FrameworkElement' object that is used to embed this instance</summary>
		public System.Windows.FrameworkElement	XamlWrapper	{ get { return this._xamlWrapper; } }


		/// <summary>This method renews the attribute store, if the object supports union of data</summary>
		/// <param name="templateAttributes">Specifies template attribute store, that can be used for union</param>
		public AttributeStoreForCore RenewAttributeStore(AttributeStoreForCore templateAttributes)
		{
			if ((this.AttributeStore as AttributeStoreForCore) == null)
				this.AttributeStore = templateAttributes;
			else
				(this.AttributeStore as AttributeStoreForCore).UpdateWith( templateAttributes );

			return this.AttributeStore as AttributeStoreForCore;
		}

		/// <summary>This method is using internaly for reparenting!</summary>
		public void Reparent(global::System.Windows.FrameworkElement parent)
		{
			if (parent == null) {
				throw new System.ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
			}

			this._xamlParent	= parent;

			//
			// Exists a real parent?
			//
			if (parent.Parent == null) {
				// No, there is no parent in the visual tree of Xaml (currently during initialization of first widget way)
				return;
			}

			// Get our parent
			this.Parent = XrwCoreForXamlExtension.ToReparentableXrwCore( parent );
		}
	}
	#endregion /* 'Canvas' and 'Grid' XAML */


	#region Implements 'Button' XAML
	/// <summary>Represents a command instance to implement the WPF control 'Button'!</summary>
	internal partial class XrwCommandForXaml: XrwCommand, XrwICoreForXaml
	{
		/// <summary>Initializes a new instance of the <see cref="XrwCommandForXaml"/> class.</summary>
		/// <param name="parent">Specifies the 'FrameworkElement' object (including Loaded methods!) that is the hierarchical parent of this object</param>
		/// <param name="wrapper">Specifies the 'FrameworkElement' object ('Button' XAML instance) that embeds this instance</param>
		/// <param name="assignedPosition">Specify here the explicit relative position or the requested position in the next parent (do not use relative position to instance!).</param>
		/// <param name="assignedSize">Specify here the explicit size or the requested size or the minimum required size (do not use relative size to instance!)</param>
		/// <param name="label">Label of this command</param>
		protected XrwCommandForXaml(FrameworkElement parent, FrameworkElement wrapper,
		                            Point assignedPosition, Size assignedSize, string label)	:
			base (parent.UnderlayingObjectForXaml as XrwCore, true, ref assignedPosition, ref assignedSize, label, null, false, null, false)
		{
			// The base call has already dereferenced the parent, so a null parent fails there
			// before this exception is thrown.
			if (parent == null) {
				throw new System.ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
			}
			if (wrapper == null) {
				throw new System.ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");
			}

			this._xamlParent	= parent;
			this._xamlWrapper	= wrapper;
		}


		/// <summary>Create a command widget at specified position using specified size</summary>
		/// <param name="parent">Specifies the 'FrameworkElement' object (including Loaded methods!) that is the hierarchical parent of this object</param>
		/// <param name="wrapper">Specifies the 'FrameworkElement' object ('Button' XAML instance) that embeds this instance</param>
		/// <param name="label">Label of this command</param>
		public static XrwCommandForXaml NewCommandWidgetForXaml(FrameworkElement parent, FrameworkElement wrapper, string label)
		{
			var assignedPosition	= new System.Windows.Point(0.0d, 0.0d);
			var assignedSize		= new System.Windows.Size(-1.0d, -1.0d);

			// The command always gets its own window, because the base call receives true. Unlike
			// the boxes, its default handlers are registered by this factory rather than by the
			// constructor.
			var ret = new XrwCommandForXaml( parent, wrapper, assignedPosition, assignedSize, label );

			// Register default events
			ret.RegisterDefaultEvents ();

			return ret;
		}
		
		
		/// <summary>Register all default event handlers</summary>
		public void RegisterDefaultEvents ()
		{
			// The base class's static registration is applied to this instance, so the command
			// keeps its native button behavior.
			XrwCommand.RegisterDefaultEvents( this );
		}


		/// <summary>Returns/Sets the type correct attribute store</summary>
		public AttributeStoreForCore UnderlayingAttributeStore {
			get { return this.__attributeStore as AttributeStoreForCore; }
			set { this.__attributeStore = value; }
		}

		/// <summary>Returns the 'FrameworkElement' object that contains this instance (includes interface 'ILogicalTreeDependable'
		/// and 'ILoadable' to provide informations about logical tree depending)</summary>
		public System.Windows.FrameworkElement	XamlParent	{ get { return this._xamlParent; } }
		
		/// <summary>Returns the 'FrameworkElement' object that is used to embed this instance</summary>
		public System.Windows.FrameworkElement	XamlWrapper	{ get { return this._xamlWrapper; } }


		/// <summary>This method renews the attribute store, if the object supports union of data</summary>
		/// <param name="templateAttributes">Specifies template attribute store, that can be used for union</param>
		public AttributeStoreForCore RenewAttributeStore(AttributeStoreForCore templateAttributes)
		{
			if ((this.AttributeStore as AttributeStoreForCore) == null)
				this.AttributeStore = templateAttributes;
			else
				(this.AttributeStore as AttributeStoreForCore).UpdateWith( templateAttributes );

			return this.AttributeStore as AttributeStoreForCore;
		}

		/// <summary>This method is using internaly for reparenting!</summary>
		public void Reparent(global::System.Windows.FrameworkElement parent)
		{
			if (parent == null) {
				throw new System.ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
			}

			this._xamlParent	= parent;

			//
			// Exists a real parent?
			//
			if (parent.Parent == null) {
				// No, there is no parent in the visual tree of Xaml (currently during initialization of first widget way)
				return;
			}

			// Get our parent
			this.Parent			= XrwCoreForXamlExtension.ToReparentableXrwCore( parent );
		}
	}
	#endregion /* 'Button' XAML */




	#region Implements 'Border' and 'Slider Panning Thumb' XAML
	/// <summary>Represents a frame instance that implements the WPF controls 'Border' or 'Slider's 'Panning Thumb' (all both use in addition the custom 'Border' type)!</summary>
	internal partial class XrwFrameForXaml: XrwFrame, XrwIConstraintForXaml
	{
		/// <summary>Initializes a new instance of the <see cref="T:XrwFrameForXaml"/> class.</summary>
		/// <param name="parent">Specifies the 'FrameworkElement' object (including Loaded methods!) that is the hierarchical parent of this object</param>
		/// <param name="wrapper">Specifies the 'FrameworkElement' object that embeds this instance</param>
		/// <param name="hasOwnWindow">True, to specifies that this element has its own Window, False for a gadget instance type</param>
		/// <param name="assignedPosition">Specify here the explicit relative position or the requested position in the next parent (do not use relative position to instance!).</param>
		/// <param name="assignedSize">Specify here the explicit size or the requested size or the minimum required size (do not use relative size to instance!)</param>
		public XrwFrameForXaml(FrameworkElement parent, FrameworkElement wrapper, bool hasOwnWindow,
		                       Point assignedPosition, Size assignedSize) :
			base(parent.UnderlayingObjectForXaml as XrwCore, hasOwnWindow, ref assignedPosition, ref assignedSize)
		{
			// The base call has already dereferenced the parent, so a null parent fails there
			// before this exception is thrown.
			if (parent == null) {
				throw new System.ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
			}
			if (wrapper == null) {
				throw new System.ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");
			}

			this._xamlParent	= parent;
			this._xamlWrapper	= wrapper;

			// Set attributes as depends of WPF 'Border' and 'Thumb' (as used for 'Slider')
			this.BorderWidth	= 0.0d;
			this.FrameType		= TFrameType._1D;
			this.FrameWidth		= 1.0d;
		}


		/// <summary>Register all default event handlers</summary>
		public void RegisterDefaultEvents ()
		{
			// Register other signal handlers
			this.Enter		+= HandleEnterDefault;
			// The constructor does not call this method, so the enter and leave handlers are
			// attached only if a caller invokes it.
			this.Leave		+= HandleLeaveDefault;
		}


		/// <summary>Returns/Sets the type correct attribute store</summary>
		public AttributeStoreForCore UnderlayingAttributeStore {
			get { return this.__attributeStore as AttributeStoreForCore; }
			set { this.__attributeStore = value; }
		}

		/// <summary>Returns the 'FrameworkElement' object that contains this instance (includes interface 'ILogicalTreeDependable'
		/// and 'ILoadable' to provide informations about logical tree depending)</summary>
		public System.Windows.FrameworkElement	XamlParent	{ get { return this._xamlParent; } }
		
		/// <summary>Returns the 'FrameworkElement' object that is used to embed this instance</summary>
		public System.Windows.FrameworkElement	XamlWrapper	{ get { return this._xamlWrapper; } }


		/// <summary>Returns the child of this instance</summary>
		public XrwIObjectForXaml	Child
		{
			get {
				// The base class holds a composite wrapper around the child, so the wrapper is
				// unwrapped to reach the markup object. A child that is not a markup object yields
				// null.
				var compositeChild = base.Child;

				// Returns null if empty
				if (compositeChild == null)
					return null;

				return compositeChild.Unwrap() as XrwIObjectForXaml;
			}
		}


		/// <summary>Enables parser output what emulates that this type is a base Xrw type</summary>
		public XrwCore	Implementation {													// Enabled properties, so it emulates also another type
			// The frame returns itself, so callers that expect a base Xrw object can work with the
			// frame directly.
			get { return this; }
		}


		/// <summary>Gets or sets a bool value indicating whether the user can interact with the control</summary>
		public override bool Sensitive {
			get { return base.Sensitive; }
			set {
				// Test for trivial changes
				if (base.Sensitive == value)
					return;

				// Try to set for this instance
				base.Sensitive = value;

				// Try to change for all children
				foreach (XrwICompositeChildWrapper childwrapper in this.Children)
				{
					// Only children that are XrwCore objects are changed. Other wrapped children
					// keep their own state.
					var child = childwrapper.Unwrap();

					// When it content a base instance, change sensitive for them!
					if (child is XrwCore)
						(child as XrwCore).Sensitive = value;
				}

				// Free last shadow cached color and reallocate it
				if (base.Sensitive && this.XamlWrapper != null && this.XamlWrapper.UnderlayingObjectForXaml is XrwCore)
					(this.XamlWrapper.UnderlayingObjectForXaml as XrwCore).ShadowColorDark = (this.XamlWrapper.UnderlayingObjectForXaml as XrwCore).AllocateClosestColor( XrwTheme.ShadowFrameColorDark );
				else if (!base.Sensitive && this.XamlWrapper != null && this.XamlWrapper.UnderlayingObjectForXaml is XrwCore)
					(this.XamlWrapper.UnderlayingObjectForXaml as XrwCore).ShadowColorDark = (this.XamlWrapper.UnderlayingObjectForXaml as XrwCore).AllocateClosestColor( XrwTheme.ShadowFrameColorDarkInsensitive );
			}
		}


		/// <summary>This parameter must always be specified internaly for type 'Slider' for child control 'Thumb WPF' to enable changing width and height</summary>
		public StretchDirection StretchDirection {										// Not a real member of base type, so it is only part of emulation
			// The getter always reports Both and the setter drops the value, so a 'Thumb' may
			// stretch in width and height alike.
			get { return StretchDirection.Both; }
			set { /* Do nothing, simply part of emulation! */ }
		}

		/// <summary>This parameter must always be specified internaly for type 'Slider' for child control 'Thumb WPF' to enable changing width and height</summary>
		public Stretch Stretch {														// Inherited for enhancement type 'Slider''s 'Thumb' are using exact size in this case
			get { return base.Stretch; }
			set { base.Stretch = value; }
		}


		/// <summary>This method renews the attribute store, if the object supports union of data</summary>
		/// <param name="templateAttributes">Specifies template attribute store, that can be used for union</param>
		public AttributeStoreForCore RenewAttributeStore(AttributeStoreForCore templateAttributes)
		{
			if ((this.AttributeStore as AttributeStoreForCore) == null)
				this.AttributeStore = templateAttributes;
			else
				(this.AttributeStore as AttributeStoreForCore).UpdateWith( templateAttributes );

			return this.AttributeStore as AttributeStoreForCore;
		}

		/// <summary>This method is using internaly for reparenting!</summary>
		public void Reparent(global::System.Windows.FrameworkElement parent)
		{
			if (parent == null) {
				throw new System.ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
			}

			this._xamlParent	= parent;

			//
			// Exists a real parent?
			//
			if (parent.Parent == null) {
				// No, there is no parent in the visual tree of Xaml (currently during initialization of first widget way)
				return;
			}

			// Get our parent
			this.Parent			= XrwCoreForXamlExtension.ToReparentableXrwCore( parent );
		}
	}
	#endregion /* 'Border' and 'Slider Panning Thumb' XAML */




	#region Implements 'Label', 'RadioButton', 'CheckBox' and 'ToggleButton' XAML
	/// <summary>Represents a label instance to implement the WPF controls 'Label', 'RadioButton', 'CheckBox' and 'ToggleButton'!</summary>
	internal partial class XrwLabelForXaml: XrwLabel, XrwICoreForXaml
	{
		/// <summary>Initializes a new instance of the <see cref="XrwLabelForXaml"/> class.</summary>
		/// <param name="parent">Specifies the 'FrameworkElement' object (including Loaded methods!) that is the hierarchical parent of this object</param>
		/// <param name="wrapper">Specifies the 'FrameworkElement' object ('Label', 'CheckBox', 'RadioButton' or 'Toggle' as XAML instance) that embeds this instance</param>
		/// <param name="hasOwnWindow">True, to specifies that this element has its own Window, False for a gadget instance type</param>
		/// <param name="assignedPosition">Specify here the explicit relative position or the requested position in the next parent (do not use relative position to instance!).</param>
		/// <param name="assignedSize">Specify here the explicit size or the requested size or the minimum required size (do not use relative size to instance!)</param>
		/// <param name="label">Label text</param>
		protected XrwLabelForXaml(FrameworkElement parent, FrameworkElement wrapper, bool hasOwnWindow,
		                          Point assignedPosition, Size assignedSize, string label) :
			base(parent.UnderlayingObjectForXaml as XrwCore, hasOwnWindow, ref assignedPosition, ref assignedSize, label, null, false, null, false)
		{
			// The base call has already dereferenced the parent, so a null parent fails there
			// before this exception is thrown.
			if (parent == null) {
				throw new System.ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
			}
			if (wrapper == null) {
				throw new System.ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");
			}

			this._xamlParent = parent;
			this._xamlWrapper = wrapper;
		}


		/// <summary>Register all default event handlers</summary>
		public void RegisterDefaultEvents ()
		{
			// Both label factories call this method, so every label forwards enter, leave and
			// release to its markup wrapper.
			this.Enter			+= HandleEnterDefault;
			this.Leave			+= HandleLeaveDefault;
			this.ButtonRelease	+= HandleButtonRelease;
		}


		/// <summary>Create a widget 'Label' at specified position with specified size</summary>
		/// <param name="parent">Specifies the 'FrameworkElement' object (including Loaded methods!) that is the hierarchical parent of this object</param>
		/// <param name="wrapper">Specifies the 'FrameworkElement' object ('Label', 'CheckBox', 'RadioButton' or 'Toggle' as XAML instance) that embeds this instance</param>
		/// <param name="text">Name of the label</param>
		public static XrwLabelForXaml NewLabelWidgetForXaml(FrameworkElement parent, FrameworkElement wrapper, string text)
		{
			var assignedPosition	= new System.Windows.Point(0.0d, 0.0d);
			var assignedSize		= new System.Windows.Size(-1.0d, -1.0d);

			var ret = new XrwLabelForXaml( parent, wrapper, true, assignedPosition, assignedSize, text );

			// Set default alignment
			ret.HorzTextAlign = 0.5f;
			ret.VertTextAlign = 0.5f;

			// Set behaviour for parent non-Xrw container
			ret.SetBackgroundTransparent ();

			// Register default events
			ret.RegisterDefaultEvents ();

			return ret;
		}

		/// <summary>Create a 'Label' gadget at specified position with specified size</summary>
		/// <param name="parent">Specifies the 'FrameworkElement' object (including Loaded methods!) that is the hierarchical parent of this object</param>
		/// <param name="wrapper">Specifies the 'FrameworkElement' object ('Label', 'CheckBox', 'RadioButton' or 'Toggle' as XAML instance) that embeds this instance</param>
		/// <param name="text">Name of the label</param>
		public static XrwLabelForXaml NewLabelGadgetForXaml(FrameworkElement parent, FrameworkElement wrapper, string text)
		{
			var assignedPosition	= new System.Windows.Point(0.0d, 0.0d);
			var assignedSize		= new System.Windows.Size(-1.0d, -1.0d);

			var ret = new XrwLabelForXaml( parent, wrapper, false, assignedPosition, assignedSize, text );

			// Register default events
			ret.RegisterDefaultEvents ();

			return ret;
		}


		/// <summary>Returns/Sets the type correct attribute store</summary>
		public AttributeStoreForCore UnderlayingAttributeStore {
			get { return this.__attributeStore as AttributeStoreForCore; }
			set { this.__attributeStore = value; }
		}

		/// <summary>Returns the 'FrameworkElement' object that contains this instance (includes interface 'ILogicalTreeDependable'
		/// and 'ILoadable' to provide informations about logical tree depending)</summary>
		public System.Windows.FrameworkElement	XamlParent	{ get { return this._xamlParent; } }
		
		/// <summary>Returns the 'FrameworkElement' object that is used to embed this instance</summary>
		public System.Windows.FrameworkElement	XamlWrapper	{ get { return this._xamlWrapper; } }


		/// <summary>Returns the open space between label and logo (string) if any</summary>
		public int	Spacing {															// Enhanced functionality compared with WPF's CheckBox and RadioButton
			// The space is stored as given, without any range check.
			get { return this._space; }
			set { this._space = value; }
		}


		/// <summary>This method renews the attribute store, if the object supports union of data</summary>
		/// <param name="templateAttributes">Specifies template attribute store, that can be used for union</param>
		public AttributeStoreForCore RenewAttributeStore(AttributeStoreForCore templateAttributes)
		{
			if ((this.AttributeStore as AttributeStoreForCore) == null)
				this.AttributeStore = templateAttributes;
			else
				(this.AttributeStore as AttributeStoreForCore).UpdateWith( templateAttributes );

			return this.AttributeStore as AttributeStoreForCore;
		}

		/// <summary>This method is using internaly for reparenting!</summary>
		public void Reparent(global::System.Windows.FrameworkElement parent)
		{
			if (parent == null) {
				throw new System.ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
			}

			this._xamlParent	= parent;

			//
			// Exists a real parent?
			//
			if (parent.Parent == null) {
				// No, there is no parent in the visual tree of Xaml (currently during initialization of first widget way)
				return;
			}

			// Get our parent
			this.Parent = XrwCoreForXamlExtension.ToReparentableXrwCore( parent );
		}
		
		
		/// <summary>Provide this method to handle the event 'enter' by the widget.
		/// Wire this method to a user handler as necessary!</summary>
		/// <param name="source">Specifies the source (the sender) of this event</param>
		/// <param name="e">Additional event information</param>
		protected void HandleEnterDefault (XrwRectObj source, XrwCrossingEvent e)
		{
			this._xamlWrapper.RaiseMouseEnter( source, null, (int)e.Event.time );
		}
		
		/// <summary>Provide this method to handle the event 'leave' by the widget.
		/// Wire this method to a user handler as necessary!</summary>
		/// <param name="source">Specifies the source (the sender) of this event</param>
		/// <param name="e">Additional event information</param>
		protected void HandleLeaveDefault (XrwRectObj source, XrwCrossingEvent e)
		{
			this._xamlWrapper.RaiseMouseLeave( source, null, (int)e.Event.time );
		}

		/// <summary>Provide this method to handle the event 'button release' by the widget.
		/// Wire this method to a user handler as necessary!</summary>
		/// <param name="source">Specifies the source (the sender) of this event</param>
		/// <param name="e">Additional event information</param>
		protected void HandleButtonRelease (XrwRectObj source, XrwButtonEvent e)
		{
			// The button number is passed through as sent by X11.
			this._xamlWrapper.RaiseMouseUp( source, null, new Point(e.Event.x, e.Event.y), (int)e.Event.time, (int)e.Event.button );
		}
	}
	#endregion /* 'Label', 'RadioButton', 'CheckBox' and 'ToggleButton' XAML */


	#region Implements 'List' XAML
	/// <summary>Represents a list instance to implement the WPF controls 'List'!</summary>
	internal partial class XrwListForXaml: XrwList, XrwICoreForXaml
	{
		/// <summary>Initializes a new instance of the <see cref="XrwListForXaml"/> class.</summary>
		/// <param name="parent">Specifies the 'FrameworkElement' object (including Loaded methods!) that is the hierarchical parent of this object</param>
		/// <param name="wrapper">Specifies the 'FrameworkElement' object ('List' XAML instance) that embeds this instance</param>
		/// <param name="assignedPosition">Specify here the explicit relative position or the requested position in the next parent (do not use relative position to instance!).</param>
		/// <param name="assignedSize">Specify here the explicit size or the requested size or the minimum required size (do not use relative size to instance!)</param>
		protected XrwListForXaml(FrameworkElement parent, FrameworkElement wrapper,
		                         Point assignedPosition, Size assignedSize) :
			base(parent.UnderlayingObjectForXaml as XrwCore, true, ref assignedPosition, ref assignedSize)
		{
			// The base call has already dereferenced the parent, so a null parent fails there
			// before this exception is thrown.
			if (parent == null) {
				throw new System.ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
			}
			if (wrapper == null) {
				throw new System.ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");
			}

			this._xamlParent = parent;
			this._xamlWrapper = wrapper;
		}


		/// <summary>Register all default event handlers</summary>
		public void RegisterDefaultEvents ()
		{
			// Window widgets are not using these events
		}


		/// <summary>Create a widget 'List' at specified position with specified size</summary>
		/// <param name="parent">Specifies the 'FrameworkElement' object (including Loaded methods!) that is the hierarchical parent of this object</param>
		/// <param name="wrapper">Specifies the 'FrameworkElement' object ('List' XAML instance) that embeds this instance</param>
		public static XrwListForXaml NewListForXaml(FrameworkElement parent, FrameworkElement wrapper)
		{
			var assignedPosition	= new System.Windows.Point(0.0d, 0.0d);
			var assignedSize		= new System.Windows.Size(-1.0d, -1.0d);

			// A list always has its own window, because the base call receives true, and the
			// factory registers no event handlers.
			var ret = new XrwListForXaml( parent, wrapper, assignedPosition, assignedSize );
			return ret;
		}


		/// <summary>Returns/Sets the type correct attribute store</summary>
		public AttributeStoreForCore UnderlayingAttributeStore {
			get { return this.__attributeStore as AttributeStoreForCore; }
			set { this.__attributeStore = value; }
		}

		/// <summary>Returns the 'FrameworkElement' object that contains this instance (includes interface 'ILogicalTreeDependable'
		/// and 'ILoadable' to provide informations about logical tree depending)</summary>
		public System.Windows.FrameworkElement	XamlParent	{ get { return this._xamlParent; } }
		
		/// <summary>Returns the 'FrameworkElement' object that is used to embed this instance</summary>
		public System.Windows.FrameworkElement	XamlWrapper	{ get { return this._xamlWrapper; } }

	
		/// <summary>This method renews the attribute store, if the object supports union of data</summary>
		/// <param name="templateAttributes">Specifies template attribute store, that can be used for union</param>
		public AttributeStoreForCore RenewAttributeStore(AttributeStoreForCore templateAttributes)
		{
			if ((this.AttributeStore as AttributeStoreForCore) == null)
				this.AttributeStore = templateAttributes;
			else
				(this.AttributeStore as AttributeStoreForCore).UpdateWith( templateAttributes );

			return this.AttributeStore as AttributeStoreForCore;
		}

		/// <summary>This method is using internaly for reparenting!</summary>
		public void Reparent(global::System.Windows.FrameworkElement parent)
		{
			if (parent == null) {
				throw new System.ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
			}

			this._xamlParent	= parent;

			//
			// Exists a real parent?
			//
			if (parent.Parent == null) {
				// No, there is no parent in the visual tree of Xaml (currently during initialization of first widget way)
				return;
			}

			// Get our parent
			this.Parent = XrwCoreForXamlExtension.ToReparentableXrwCore( parent );
		}
	}
	#endregion /* 'List' XAML */
}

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
	#region Implements 'Image' XAML
	/// <summary>Represents a image instance to implement the WPF control 'Image'!</summary>
	internal partial class XrwImageForXaml: XrwImage, XrwICoreForXaml
	{
		/// <summary>Initializes a new instance of the <see cref="XrwImageForXaml"/> class.</summary>
		/// <param name="parent">Specifies the 'FrameworkElement' object (including Loaded methods!) that is the hierarchical parent of this object</param>
		/// <param name="wrapper">Specifies the 'FrameworkElement' object that embeds this instance</param>
		/// <param name="hasOwnWindow">True, to specifies that this element has its own Window, False for a gadget instance type</param>
		/// <param name="assignedPosition">Specify here the explicit relative position or the requested position in the next parent (do not use relative position to instance!).</param>
		/// <param name="assignedSize">Specify here the explicit size or the requested size or the minimum required size (do not use relative size to instance!)</param>
		protected XrwImageForXaml(FrameworkElement parent, FrameworkElement wrapper, bool hasOwnWindow,
		                          System.Drawing.Point assignedPosition, System.Drawing.Size assignedSize) :
			base(parent.UnderlayingObjectForXaml as XrwCore, hasOwnWindow, ref assignedPosition, ref assignedSize, null, false)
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
			// Only the gadget factory uses these markup-forwarding handlers. The widget factory
			// uses XrwImage's static registration instead.
			this.Enter			+= this.HandleEnterDefault;
			this.Leave			+= this.HandleLeaveDefault;
			this.ButtonRelease	+= this.HandleButtonRelease;
		}


		/// <summary>Create a widget 'Image' at specified position with specified size</summary>
		/// <param name="parent">Specifies the 'FrameworkElement' object (including Loaded methods!) that is the hierarchical parent of this object</param>
		/// <param name="wrapper">Specifies the 'FrameworkElement' object that embeds this instance</param>
		public static XrwImageForXaml NewImageWidgetForXaml(FrameworkElement parent, FrameworkElement wrapper)
		{
			var assignedPosition	= new System.Windows.Point(0.0d, 0.0d);
			var assignedSize		= new System.Windows.Size(-1.0d, -1.0d);

			// The widget gets its own window and the native default events of XrwImage, not the
			// markup-forwarding handlers of this class.
			var ret = new XrwImageForXaml( parent, wrapper, true, assignedPosition, assignedSize );

			// Register default events
			XrwImage.RegisterDefaultEvents( ret );

			return ret;
		}

		/// <summary>Create a gadget 'Image' at specified position with specified size</summary>
		/// <param name="parent">Specifies the 'FrameworkElement' object (including Loaded methods!) that is the hierarchical parent of this object</param>
		/// <param name="wrapper">Specifies the 'FrameworkElement' object that embeds this instance</param>
		public static XrwImageForXaml NewImageGadgetForXaml(FrameworkElement parent, FrameworkElement wrapper)
		{
			var assignedPosition	= new System.Windows.Point(0.0d, 0.0d);
			var assignedSize		= new System.Windows.Size(-1.0d, -1.0d);

			var ret = new XrwImageForXaml( parent, wrapper, false, assignedPosition, assignedSize );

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

		/// <summary>Draw the background, border and frame, then the picture; the drawing of a drawing
		/// image is scaled uniformly to fit the content area (the XAML image stretches it) and centred.</summary>
		/// <param name="paintEventArgs">The graphics and the area to draw.</param>
		/// <param name="wrapper">The wrapper the widget is drawn for.</param>
		protected override void Redraw (X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper)
		{
			DrawingImage drawingImage = (this._xamlWrapper as Image).Source as DrawingImage;
			Rect bounds = (drawingImage != null && drawingImage.Drawing != null ? drawingImage.Drawing.GeometryBounds : Rect.Empty);
			if (bounds.IsEmpty || bounds.Width <= 0 || bounds.Height <= 0) {
				base.Redraw (paintEventArgs, wrapper);
				return;
			}

			DefaultRedraw (paintEventArgs, wrapper);
			System.Drawing.Rectangle content = ContentArea ();
			double scale = Math.Min (content.Width / bounds.Width, content.Height / bounds.Height);
			System.Drawing.Rectangle area = new System.Drawing.Rectangle (content.X + (int)((content.Width - bounds.Width * scale) / 2),
				content.Y + (int)((content.Height - bounds.Height * scale) / 2), content.Width, content.Height);
			drawingImage.Drawing.XrwDrawToPixmap (new X11PaintEventArgs (new X11Graphics (_surface, _gc), area), new Point (-bounds.X, -bounds.Y), new Point (scale, scale));
		}

		/// <summary>This method is using internaly for reparenting!</summary>
		public void Reparent(global::System.Windows.FrameworkElement parent)
		{
			if (parent == null) {
				throw new System.ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
			}

			this._xamlParent = parent;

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
		
		
		/// <summary>Provide this method to handle the event 'enter' by the widget ('Image' so no button is available since high light sets the image!).
		/// Wire this method to a user handler as necessary!</summary>
		/// <param name="source">Specifies the source (the sender) of this event</param>
		/// <param name="e">Additional event information</param>
		protected void HandleEnterDefault (XrwRectObj source, XrwCrossingEvent e)
		{
			// The X11 event time is cast to int, so a server timestamp above int.MaxValue turns
			// negative. The same cast applies to the leave and release handlers below.
			this._xamlWrapper.RaiseMouseEnter( source, null, (int)e.Event.time );
		}
		
		/// <summary>Provide this method to handle the event 'leave' by the widget ('Image' so no button is available since high light sets the image!).
		/// Wire this method to a user handler as necessary!</summary>
		/// <param name="source">Specifies the source (the sender) of this event</param>
		/// <param name="e">Additional event information</param>
		protected void HandleLeaveDefault (XrwRectObj source, XrwCrossingEvent e)
		{
			this._xamlWrapper.RaiseMouseLeave( source, null, (int)e.Event.time );
		}

		/// <summary>Provide this method to handle the event 'button release' by the widget ('Image' so no button is available since high light sets the image!).
		/// Wire this method to a user handler as necessary!</summary>
		/// <param name="source">Specifies the source (the sender) of this event</param>
		/// <param name="e">Additional event information</param>
		protected void HandleButtonRelease (XrwRectObj source, XrwButtonEvent e)
		{
			// The event x and y are relative to the window that received the event, and they are
			// passed through unchanged as the point.
			this._xamlWrapper.RaiseMouseUp( source, null, new Point((double)e.Event.x, (double)e.Event.y), (int)e.Event.time, (int)e.Event.button );
		}
	}
	#endregion /* 'Image' XAML */
}

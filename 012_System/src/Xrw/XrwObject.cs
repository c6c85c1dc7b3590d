using System;
using System.Diagnostics;
using X11;

namespace Xrw
{
	/// <summary>
	/// The root of all Xrw objects (widgets and figures): it owns the attribute store, the name and
	/// the tag, and the dispose chain. Every derived class releases its own resources in an
	/// override of 'DisposeByParent' and then calls the base's.
	/// </summary>
	public abstract class XrwObject : IDisposable
	{
		/// <summary>Set once the object has released its resources; later disposal does nothing.</summary>
		protected bool _disposed = false;

		/// <summary>
		/// The attribute store, created lazily by 'AttributeStore' in the kind that fits the object.
		/// The XAML layer may replace it (by a style's store).
		/// </summary>
		protected InjectableAttributeStore __attributeStore = null;

		protected XrwObject ()
		{
		}

		/// <summary>
		/// The attribute store of the object. The derived classes create the store of their kind on
		/// first access.
		/// </summary>
		internal virtual InjectableAttributeStore AttributeStore
		{
			get { return __attributeStore; }
			set { __attributeStore = value; }
		}

		/// <summary>The name of the object.</summary>
		public string Name
		{
			get { return AttributeStore.Name; }
			set { AttributeStore.Name = value; }
		}

		/// <summary>Any object the application attaches to the object.</summary>
		public object Tag
		{
			get { return AttributeStore.Tag; }
			set { AttributeStore.Tag = value; }
		}

		#region Destruction

		/// <summary>Whether the object has released its resources.</summary>
		public bool IsDisposed
		{
			get { return _disposed; }
		}

		/// <summary>
		/// Release the resources of the object: every level of the class hierarchy releases its own
		/// in 'DisposeByParent'.
		/// </summary>
		public virtual void Dispose ()
		{
			SimpleLog.LogLine (TraceEventType.Verbose, GetType ().Name + "::Dispose ()");
			DisposeByParent (true);
			GC.SuppressFinalize (this);
		}

		/// <summary>
		/// Release the resources of the object (its parent disposes it this way, too). Every level of
		/// the class hierarchy releases its own resources and calls the base's.
		/// </summary>
		/// <param name="disposing">True to release the managed resources as well.</param>
		protected virtual void DisposeByParent (bool disposing)
		{
			_disposed = true;
		}

		#endregion

		/// <summary>The type and, if there is one, the name of the object.</summary>
		public override string ToString ()
		{
			string name = (__attributeStore != null ? __attributeStore.Name : null);
			return string.IsNullOrEmpty (name) ? GetType ().Name : GetType ().Name + " '" + name + "'";
		}

		/// <summary>
		/// Have a drawable redrawn through the event loop: an Expose event of the whole drawable is
		/// put into the event queue (sent to the shell's window, which every Xrw shell selects
		/// exposure events for, and carrying the drawable as its window, so it reaches the widget
		/// drawn there).
		/// </summary>
		/// <param name="display">The display.</param>
		/// <param name="drawable">The window to redraw.</param>
		/// <param name="shellDrawable">The window of the shell the drawable belongs to.</param>
		public static void SendExposeEvent (IntPtr display, IntPtr drawable, IntPtr shellDrawable)
		{
			if (display == IntPtr.Zero || drawable == IntPtr.Zero)
			{
				SimpleLog.LogLine (TraceEventType.Error, "XrwObject::SendExposeEvent () A display and a drawable are required.");
				return;
			}

			X11lib.XWindowAttributes attributes = new X11lib.XWindowAttributes ();
			X11lib.XGetWindowAttributes (display, drawable, ref attributes);

			XEvent xevent = new XEvent ();
			xevent.ExposeEvent.type = XEventName.Expose;
			xevent.ExposeEvent.send_event = TBoolean.True;
			xevent.ExposeEvent.display = display;
			xevent.ExposeEvent.window = drawable;
			xevent.ExposeEvent.x = 0;
			xevent.ExposeEvent.y = 0;
			xevent.ExposeEvent.width = attributes.width;
			xevent.ExposeEvent.height = attributes.height;
			xevent.ExposeEvent.count = 0;

			IntPtr destination = (shellDrawable != IntPtr.Zero ? shellDrawable : drawable);
			if (X11lib.XSendEvent (display, destination, TBoolean.False, (TLong)XEventMask.ExposureMask, ref xevent) == (TInt)0)
				SimpleLog.LogLine (TraceEventType.Error, "XrwObject::SendExposeEvent () The expose event could not be sent.");
			X11lib.XFlush (display);
		}
	}
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows;
using X11;

using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Xrw
{
	/// <summary>
	/// An Xrw object with a geometry: its parent, the position and size its parent's layout assigns
	/// (in the coordinates of the window it is drawn in), its size wishes (fixed size, expansion,
	/// margin), its visibility, and the input events. Every event handler gets the rect object
	/// that raised the event as source.
	/// </summary>
	public class XrwRectObj : XrwObject
	{
		#region Fields

		/// <summary>The parent widget, null for a top-level shell.</summary>
		protected XrwCore _parent = null;

		/// <summary>The position assigned by the parent's layout, in the coordinates of the window the object is drawn in.</summary>
		protected Point _assignedPosition = new Point (0, 0);

		/// <summary>The size assigned by the parent's layout; -1 while none is assigned.</summary>
		protected XrwMutableSize _assignedSize = new XrwMutableSize ();

		/// <summary>The fixed size; a width or height below 1 means "not fixed".</summary>
		protected Size _fixedSize = new Size (-1, -1);

		/// <summary>Whether the object wants all the width its parent can give.</summary>
		protected bool _expandToAvailableWidth = false;

		/// <summary>Whether the object wants all the height its parent can give.</summary>
		protected bool _expandToAvailableHeight = false;

		/// <summary>Whether the object wants the width of its widest sibling (that wants the same).</summary>
		protected bool _expandToMaxSiblingWidth = false;

		/// <summary>Whether the object wants the height of its highest sibling (that wants the same).</summary>
		protected bool _expandToMaxSiblingHeight = false;

		/// <summary>The visibility.</summary>
		protected Visibility _visibility = Visibility.Visible;

		#endregion

		#region Construction

		/// <summary>
		/// Create a rect object.
		/// </summary>
		/// <param name="parent">The parent widget, null for a top-level shell.</param>
		/// <param name="assignedPosition">The initial position (in the coordinates of the window it is drawn in).</param>
		/// <param name="assignedSize">The initial size, (-1, -1) if the parent's layout assigns it later.</param>
		public XrwRectObj (XrwCore parent, ref Point assignedPosition, ref Size assignedSize)
		{
			_parent = parent;
			_assignedPosition = assignedPosition;
			_assignedSize.Set (assignedSize);
		}

		#endregion

		#region Properties

		/// <summary>The attribute store; a rect object keeps its attributes in an 'AttributeStoreForRectObjAndFigure'.</summary>
		internal override InjectableAttributeStore AttributeStore
		{
			get
			{
				if (__attributeStore == null)
					__attributeStore = new AttributeStoreForRectObjAndFigure ();
				return __attributeStore;
			}
			set { __attributeStore = value; }
		}

		/// <summary>The parent widget, null for a top-level shell.</summary>
		public virtual XrwCore Parent
		{
			get { return _parent; }
			set { _parent = value; }
		}

		/// <summary>The position assigned by the parent's layout, in the coordinates of the window the object is drawn in.</summary>
		public Point AssignedPosition
		{
			get { return _assignedPosition; }
		}

		/// <summary>The size assigned by the parent's layout; (-1, -1) while none is assigned.</summary>
		public Size AssignedSize
		{
			get { return _assignedSize.ToSize (); }
		}

		/// <summary>The fixed size; a width or height below 1 is not fixed.</summary>
		public Size FixedSize
		{
			get { return _fixedSize; }
		}

		/// <summary>Whether the width is fixed.</summary>
		public bool IsFixedWidth
		{
			get { return _fixedSize.Width > 0; }
		}

		/// <summary>Whether the height is fixed.</summary>
		public bool IsFixedHeight
		{
			get { return _fixedSize.Height > 0; }
		}

		/// <summary>Fix the width: the layouts give the object this width (if its content fits).</summary>
		/// <param name="width">The width; below 1 the width is no longer fixed.</param>
		public void SetFixedWidth (int width)
		{
			_fixedSize.Width = (width > 0 ? width : -1);
		}

		/// <summary>Fix the height: the layouts give the object this height (if its content fits).</summary>
		/// <param name="height">The height; below 1 the height is no longer fixed.</param>
		public void SetFixedHeight (int height)
		{
			_fixedSize.Height = (height > 0 ? height : -1);
		}

		/// <summary>Whether the object wants all the width its parent can give.</summary>
		public bool ExpandToAvailableWidth
		{
			get { return _expandToAvailableWidth; }
			set { _expandToAvailableWidth = value; }
		}

		/// <summary>Whether the object wants all the height its parent can give.</summary>
		public bool ExpandToAvailableHeight
		{
			get { return _expandToAvailableHeight; }
			set { _expandToAvailableHeight = value; }
		}

		/// <summary>Whether the object wants the width of its widest sibling that wants the same.</summary>
		public bool ExpandToMaxSiblingWidth
		{
			get { return _expandToMaxSiblingWidth; }
			set { _expandToMaxSiblingWidth = value; }
		}

		/// <summary>Whether the object wants the height of its highest sibling that wants the same.</summary>
		public bool ExpandToMaxSiblingHeight
		{
			get { return _expandToMaxSiblingHeight; }
			set { _expandToMaxSiblingHeight = value; }
		}

		/// <summary>
		/// The visibility: a visible object is realized together with its parent; a hidden one
		/// keeps its place in the layout, a collapsed one gives it up.
		/// </summary>
		public virtual Visibility Visibility
		{
			get { return _visibility; }
			set { _visibility = value; }
		}

		/// <summary>The space the parent's layout keeps free around the object.</summary>
		public Thickness Margin
		{
			get { return AttributeStore.Margin; }
			set { AttributeStore.Margin = value; }
		}

		/// <summary>The margin (the name the layout code of the constraints reads it by).</summary>
		protected Thickness _margin
		{
			get { return AttributeStore.Margin; }
		}

		#endregion

		#region Events

		/// <summary>A mouse button has been pressed on the object.</summary>
		public event ButtonPressDelegate ButtonPress;

		/// <summary>A mouse button has been released on the object.</summary>
		public event ButtonReleaseDelegate ButtonRelease;

		/// <summary>The pointer has entered the object.</summary>
		public event EnterDelegate Enter;

		/// <summary>The pointer has left the object.</summary>
		public event LeaveDelegate Leave;

		/// <summary>The pointer has moved over the object.</summary>
		public event MotionDelegate Motion;

		/// <summary>A key has been pressed while the object takes the keyboard (the handler looks up the key with the input context).</summary>
		public event KeyPressDelegate KeyPress;

		/// <summary>A key has been released while the object takes the keyboard.</summary>
		public event KeyReleaseDelegate KeyRelease;

		/// <summary>A key has been pressed (looked up: key symbol, character and modifiers).</summary>
		public event KeyPressCharDelegate KeyPressChar;

		/// <summary>A key has been released (looked up: key symbol, character and modifiers).</summary>
		public event KeyPressCharDelegate KeyReleaseChar;

		/// <summary>A client message has arrived for the object's window.</summary>
		public event ClientMessageDelegate ClientMessage;

		/// <summary>The assigned size has changed.</summary>
		public event SizeChangedDelegate SizeChanged;

		/// <summary>Raise <see cref="ButtonPress"/>.</summary>
		internal virtual void OnButtonPress (XrwButtonEvent e)
		{
			ButtonPressDelegate handler = ButtonPress;
			if (handler != null)
				handler (this, e);
		}

		/// <summary>Raise <see cref="ButtonRelease"/>.</summary>
		internal virtual void OnButtonRelease (XrwButtonEvent e)
		{
			ButtonReleaseDelegate handler = ButtonRelease;
			if (handler != null)
				handler (this, e);
		}

		/// <summary>Raise <see cref="Enter"/>.</summary>
		internal virtual void OnEnter (XrwCrossingEvent e)
		{
			EnterDelegate handler = Enter;
			if (handler != null)
				handler (this, e);
		}

		/// <summary>Raise <see cref="Leave"/>.</summary>
		internal virtual void OnLeave (XrwCrossingEvent e)
		{
			LeaveDelegate handler = Leave;
			if (handler != null)
				handler (this, e);
		}

		/// <summary>Raise <see cref="Motion"/>.</summary>
		internal virtual void OnMotion (XrwMotionEvent e)
		{
			MotionDelegate handler = Motion;
			if (handler != null)
				handler (this, e);
		}

		/// <summary>Raise <see cref="KeyPress"/>.</summary>
		internal virtual void OnKeyPress (XrwKeyEvent e, IntPtr inputContext)
		{
			KeyPressDelegate handler = KeyPress;
			if (handler != null)
				handler (this, e, inputContext);
		}

		/// <summary>Raise <see cref="KeyRelease"/>.</summary>
		internal virtual void OnKeyRelease (XrwKeyEvent e, IntPtr inputContext)
		{
			KeyReleaseDelegate handler = KeyRelease;
			if (handler != null)
				handler (this, e, inputContext);
		}

		/// <summary>Raise <see cref="KeyPressChar"/>.</summary>
		internal virtual void OnKeyPressChar (XrwKeyCharEvent e)
		{
			KeyPressCharDelegate handler = KeyPressChar;
			if (handler != null)
				handler (this, e);
		}

		/// <summary>Raise <see cref="KeyReleaseChar"/>.</summary>
		internal virtual void OnKeyReleaseChar (XrwKeyCharEvent e)
		{
			KeyPressCharDelegate handler = KeyReleaseChar;
			if (handler != null)
				handler (this, e);
		}

		/// <summary>Raise <see cref="ClientMessage"/>.</summary>
		internal virtual void OnClientMessage (XrwClientMessageEvent e)
		{
			ClientMessageDelegate handler = ClientMessage;
			if (handler != null)
				handler (this, e);
		}

		/// <summary>Raise <see cref="SizeChanged"/>.</summary>
		protected virtual void OnSizeChanged (XrwSizeChangedEvent e)
		{
			SizeChangedDelegate handler = SizeChanged;
			if (handler != null)
				handler (this, e);
		}

		#endregion

		#region Layout

		/// <summary>
		/// Lay out the children within the indicated area. A rect object has no children; the
		/// composites override this.
		/// </summary>
		/// <param name="assignedPosition">The upper left corner of the area, in the coordinates of the window the children are drawn in.</param>
		/// <param name="availableSize">The size of the area.</param>
		public virtual void CalculateChildLayout (Point assignedPosition, Size availableSize)
		{
		}

		/// <summary>
		/// The smallest size the object can be drawn in: its margin, or its fixed size if that is
		/// larger.
		/// </summary>
		public virtual Size MinimumSize ()
		{
			Thickness margin = Margin;
			Size result = new Size (margin.WidthAsInt, margin.HeightAsInt);
			return ApplyFixedSize (result);
		}

		/// <summary>
		/// The size the object wants within the available size (both NaN: unlimited). A class that
		/// overrides the older parameterless <see cref="PreferredSize()"/> only is asked that one.
		/// </summary>
		/// <param name="availableSize">The available size; NaN dimensions are unlimited.</param>
		public virtual Size PreferredSize (System.Windows.Size availableSize)
		{
			if (IsOverridden ("PreferredSize", Type.EmptyTypes))
				return PreferredSize ();
			return DefaultPreferredSize (availableSize);
		}

		/// <summary>
		/// The size the object wants without any limit. A class that overrides the newer
		/// <see cref="PreferredSize(System.Windows.Size)"/> only is asked that one.
		/// </summary>
		public virtual Size PreferredSize ()
		{
			if (IsOverridden ("PreferredSize", typeof (System.Windows.Size)))
				return PreferredSize (SizeExtension.NanSize ());
			return DefaultPreferredSize (SizeExtension.NanSize ());
		}

		/// <summary>
		/// The preferred size of a class that overrides neither 'PreferredSize': its minimum size.
		/// </summary>
		/// <param name="availableSize">The available size; NaN dimensions are unlimited.</param>
		protected virtual Size DefaultPreferredSize (System.Windows.Size availableSize)
		{
			return MinimumSize ();
		}

		/// <summary>
		/// Replace the dimensions of a computed size by the fixed ones, where a fixed dimension is
		/// at least as large as the computed one.
		/// </summary>
		/// <param name="computed">The computed size.</param>
		protected Size ApplyFixedSize (Size computed)
		{
			if (_fixedSize.Width > 0 && _fixedSize.Width >= computed.Width)
				computed.Width = _fixedSize.Width;
			if (_fixedSize.Height > 0 && _fixedSize.Height >= computed.Height)
				computed.Height = _fixedSize.Height;
			return computed;
		}

		/// <summary>
		/// Take over the position and size the parent's layout assigns, lay out the children within
		/// it and report a size change.
		/// </summary>
		/// <param name="assignedPosition">The position, in the coordinates of the window the object is drawn in.</param>
		/// <param name="assignedSize">The size.</param>
		public virtual void SetAssignedGeometry (Point assignedPosition, Size assignedSize)
		{
			Size previousSize = _assignedSize.ToSize ();
			_assignedPosition = assignedPosition;
			_assignedSize.Set (assignedSize);

			CalculateChildLayout (ChildLayoutOrigin, assignedSize);

			if (previousSize != assignedSize)
				OnSizeChanged (new XrwSizeChangedEvent (previousSize, assignedSize));
		}

		/// <summary>
		/// The position the children are laid out from: the own position for an object drawn in its
		/// parent's window.
		/// </summary>
		protected virtual Point ChildLayoutOrigin
		{
			get { return _assignedPosition; }
		}

		#endregion

		#region Overload families

		/// <summary>The override check results per class, method name, parameter count and last parameter type.</summary>
		private static readonly Dictionary<(Type, string, int, Type), bool> _overriddenCache = new Dictionary<(Type, string, int, Type), bool> ();

		/// <summary>
		/// Whether the class of this object (or a class between it and the declaring base class)
		/// overrides an instance method. The overload families of the older widget generations
		/// (for example 'PreferredSize ()' beside 'PreferredSize (Size)') forward to whichever
		/// member a class overrides. (The overloads of one family differ in the number or in the
		/// last type of their parameters.)
		/// </summary>
		/// <param name="methodName">The name of the method.</param>
		/// <param name="parameterTypes">The parameter types of the overload.</param>
		protected bool IsOverridden (string methodName, params Type[] parameterTypes)
		{
			Type type = GetType ();
			var key = (type, methodName, parameterTypes.Length, parameterTypes.Length > 0 ? parameterTypes[parameterTypes.Length - 1] : null);

			bool overridden;
			lock (_overriddenCache)
			{
				if (_overriddenCache.TryGetValue (key, out overridden))
					return overridden;
			}

			MethodInfo method = type.GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
			                                    null, parameterTypes, null);
			overridden = (method != null && method.DeclaringType != method.GetBaseDefinition ().DeclaringType);

			lock (_overriddenCache)
			{
				_overriddenCache[key] = overridden;
			}
			return overridden;
		}

		#endregion
	}
}

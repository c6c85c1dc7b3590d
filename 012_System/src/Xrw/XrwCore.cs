using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows;
using X11;
using X11.Text;

using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Xrw
{
	/// <summary>
	/// The widget: a visible rect object that either has an X window of its own (a widget in the
	/// narrow sense) or is drawn in the window of its parent (a gadget). It creates its window and
	/// graphics context, is realized (shown) and unrealized (hidden), redraws itself on expose, and
	/// draws its look: background brush, border, frame (in every style of 'TFrameTypeExt') and the
	/// colours of the theme. It has the font of the text it draws (through X11FontService) and is the
	/// child every composite holds ('XrwICompositeChild', 'XrwICompositeChildWrapper').
	/// </summary>
	public class XrwCore : XrwVisibleRectObj, XrwICompositeChild, XrwICompositeChildWrapper
	{
		#region Constants

		/// <summary>The events the window of every widget reports.</summary>
		protected const XEventMask WIDGET_EVENT_MASK =
			XEventMask.ExposureMask | XEventMask.ButtonPressMask | XEventMask.ButtonReleaseMask |
			XEventMask.PointerMotionMask | XEventMask.EnterWindowMask | XEventMask.LeaveWindowMask |
			XEventMask.KeyPressMask | XEventMask.KeyReleaseMask;

		/// <summary>The font of widgets that have none set: the ISO 10646 "fixed" font of every X server.</summary>
		public const string FALLBACK_FONT_SPECIFICATION = "-misc-fixed-medium-r-semicondensed--13-*-*-*-*-*-iso10646-1";

		#endregion

		#region Fields

		/// <summary>The display.</summary>
		protected IntPtr _display = IntPtr.Zero;

		/// <summary>The screen number.</summary>
		protected TInt _screenNumber = (TInt)0;

		/// <summary>The window the widget draws in: its own, or (for a gadget) that of its parent.</summary>
		protected IntPtr _window = IntPtr.Zero;

		/// <summary>The border drawn outside the frame (width 0: none).</summary>
		protected XrwBorderStyle _borderStyle = new XrwBorderStyle ();

		/// <summary>The frame style.</summary>
		protected TFrameTypeExt _frameType = TFrameTypeExt.None;

		/// <summary>The corner radius of the rounded frame styles.</summary>
		protected int _frameCornerRadius = 0;

		/// <summary>The light, medium and dark colour of the background (gradient, top to bottom).</summary>
		protected TColor _backgroundColorLight;
		protected TColor _backgroundColorMedium;
		protected TColor _backgroundColorDark;

		/// <summary>The light, medium and dark colour of the background while the widget is focused.</summary>
		protected TColor _focusedBackgroundColorLight;
		protected TColor _focusedBackgroundColorMedium;
		protected TColor _focusedBackgroundColorDark;

		/// <summary>Whether the widget is focused (the pointer is on it, or it takes the keyboard).</summary>
		protected bool _focused = false;

		/// <summary>Whether the widget reacts to input; an insensitive widget is drawn greyed.</summary>
		protected bool _sensitive = true;

		/// <summary>Whether the pointer is on the widget.</summary>
		protected bool _mouseOver = false;

		/// <summary>The XAML element this widget is the child of (null outside the XAML layer).</summary>
		protected FrameworkElement _xamlParent = null;

		/// <summary>The XAML element that wraps this widget (null outside the XAML layer).</summary>
		protected FrameworkElement _xamlWrapper = null;

		/// <summary>The font the widget draws its text in, null for the fallback font.</summary>
		protected X11FontData _defaultFontData = null;

		/// <summary>The colour of the widget's text.</summary>
		protected TColor _fontColor;

		private string _fontFamily = "fixed";
		private float _fontSize = 13.0f;
		private FontStretch _fontStretch = FontStretch.Medium;
		private System.Windows.FontStyle _fontStyle = System.Windows.FontStyle.Normal;
		private FontWeight _fontWeight = FontWeight.Regular;

		/// <summary>The fallback font per display.</summary>
		private static readonly Dictionary<IntPtr, X11FontData> _fallbackFonts = new Dictionary<IntPtr, X11FontData> ();

		#endregion

		#region Construction

		/// <summary>
		/// Create a widget: connect to the display of the parent, create the own window (a child of
		/// the window the parent draws in) or take the parent's window, and the graphics context.
		/// The widget is not added to the parent: the caller adds it ('AddChild').
		/// </summary>
		/// <param name="parent">The parent widget; only an application shell has none.</param>
		/// <param name="hasOwnWindow">True for a widget with a window of its own, false for a gadget drawn in its parent's window.</param>
		/// <param name="assignedPosition">The initial position, in the coordinates of the window the widget is drawn in.</param>
		/// <param name="assignedSize">The initial size, (-1, -1) if the parent's layout assigns it later.</param>
		public XrwCore (XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Size assignedSize)
			: base (parent, hasOwnWindow, ref assignedPosition, ref assignedSize)
		{
			if (parent != null)
			{
				_display = parent._display;
				_screenNumber = parent._screenNumber;
			}
			else
			{
				ConnectDisplay ();
			}

			if (_hasOwnWindow)
			{
				_window = CreateWindow (parent);
				if (_window == IntPtr.Zero)
					throw new InvalidOperationException ("The window of '" + GetType ().Name + "' can not be created.");
				_surface = new X11Surface (_display, _screenNumber, _window);

				XrwApplicationShell applicationShell = ApplicationShell;
				if (applicationShell != null)
					applicationShell.RegisterWindow (_window, this);
			}
			else
			{
				if (parent == null)
					throw new ArgumentNullException ("parent", "A widget without own window needs a parent to draw in.");
				_window = parent._window;
				_surface = parent._surface;
			}

			_gc = X11lib.XCreateGC (_display, _window, (TUlong)0, IntPtr.Zero);
			if (_gc == IntPtr.Zero)
				throw new InvalidOperationException ("The graphics context of '" + GetType ().Name + "' can not be created.");

			InitializeCoreResources ();
		}

		/// <summary>
		/// Connect to the display of a widget without parent. Only the application shell has no
		/// parent; it overrides this to open the display.
		/// </summary>
		protected virtual void ConnectDisplay ()
		{
			throw new ArgumentNullException ("parent", "A widget needs a parent; only an application shell opens a display itself.");
		}

		/// <summary>
		/// Create the own window: an unmapped child of the window the parent draws in, at the
		/// assigned position, reporting the widget events. The shells override this to create
		/// top-level windows.
		/// </summary>
		/// <param name="parent">The parent widget.</param>
		/// <returns>The window.</returns>
		protected virtual IntPtr CreateWindow (XrwCore parent)
		{
			return CreateSimpleWindow (parent._window, WIDGET_EVENT_MASK);
		}

		/// <summary>
		/// Create an unmapped window within a parent window, at the assigned position and in the
		/// assigned size (at least 1 x 1), reporting the indicated events.
		/// </summary>
		/// <param name="parentWindow">The parent window.</param>
		/// <param name="eventMask">The events the window reports.</param>
		/// <returns>The window, IntPtr.Zero if it can not be created.</returns>
		protected IntPtr CreateSimpleWindow (IntPtr parentWindow, XEventMask eventMask)
		{
			Size size = _assignedSize.ToSize ();
			IntPtr window = X11lib.XCreateSimpleWindow (_display, parentWindow,
			                                            (TInt)_assignedPosition.X, (TInt)_assignedPosition.Y,
			                                            (TUint)Math.Max (1, size.Width), (TUint)Math.Max (1, size.Height),
			                                            (TUint)0, X11lib.XBlackPixel (_display, _screenNumber),
			                                            X11lib.XWhitePixel (_display, _screenNumber));
			if (window != IntPtr.Zero)
				X11lib.XSelectInput (_display, window, eventMask);
			return window;
		}

		/// <summary>The colours, border and font the widget starts with, from the theme.</summary>
		private void InitializeCoreResources ()
		{
			_backgroundColorLight = AllocateClosestColor (XrwTheme.StaticBackgroundColorLight);
			_backgroundColorMedium = AllocateClosestColor (XrwTheme.StaticBackgroundColorMedium);
			_backgroundColorDark = AllocateClosestColor (XrwTheme.StaticBackgroundColorDark);
			_focusedBackgroundColorLight = _backgroundColorLight;
			_focusedBackgroundColorMedium = _backgroundColorMedium;
			_focusedBackgroundColorDark = _backgroundColorDark;

			_borderStyle.Width = 0;
			_borderStyle.Color = AllocateClosestColor (XrwTheme.OuterBorderColor);
			_fontColor = AllocateClosestColor (XrwTheme.TextColor);

			TColor shadowDark = AllocateClosestColor (XrwTheme.ShadowFrameColorDark);
			TColor shadowLight = AllocateClosestColor (XrwTheme.ShadowFrameColorLight);
			AttributeStore.ShadowColorDark = shadowDark;
			AttributeStore.ShadowColorLight = shadowLight;
			AttributeStore.FocusedShadowColorDark = shadowDark;
			AttributeStore.FocusedShadowColorLight = shadowLight;

			if (_hasOwnWindow)
				X11lib.XSetWindowBackground (_display, _window, _backgroundColorDark.P);
		}

		#endregion

		#region Destruction

		/// <summary>
		/// Release the graphics context and, for a widget with own window, unregister and destroy
		/// the window.
		/// </summary>
		/// <param name="disposing">True to release the managed resources as well.</param>
		protected override void DisposeByParent (bool disposing)
		{
			if (!_disposed)
			{
				_realized = false;
				if (_display != IntPtr.Zero)
				{
					if (_gc != IntPtr.Zero)
					{
						X11lib.XFreeGC (_display, _gc);
						_gc = IntPtr.Zero;
					}
					if (_hasOwnWindow && _window != IntPtr.Zero)
					{
						XrwApplicationShell applicationShell = ApplicationShell;
						if (applicationShell != null)
							applicationShell.UnregisterWindow (_window);
						X11lib.XDestroyWindow (_display, _window);
						_window = IntPtr.Zero;
					}
				}
				base.DisposeByParent (true);
				_disposed = true;
			}
		}

		#endregion

		#region Attribute store aliases (the field names the widget code reads them by)

		/// <summary>The attribute store; every widget keeps its attributes in an 'AttributeStoreForCore'.</summary>
		internal override InjectableAttributeStore AttributeStore
		{
			get
			{
				if (__attributeStore == null)
					__attributeStore = new AttributeStoreForCore ();
				return __attributeStore;
			}
			set { __attributeStore = value; }
		}

		/// <summary>The frame width (kept in the attribute store).</summary>
		protected int _frameWidth
		{
			get { return AttributeStore.FrameWidth; }
			set { AttributeStore.FrameWidth = value; }
		}

		/// <summary>The background brush as set (kept in the attribute store; null: from the background colours).</summary>
		protected X11BrushInfo _backgroundBrush
		{
			get { return AttributeStore.BackgroundBrush; }
			set { AttributeStore.BackgroundBrush = value; }
		}

		/// <summary>The dark frame colour (kept in the attribute store).</summary>
		protected TColor _shadowColorDark
		{
			get { return AttributeStore.ShadowColorDark; }
			set { AttributeStore.ShadowColorDark = value; }
		}

		/// <summary>The light frame colour (kept in the attribute store).</summary>
		protected TColor _shadowColorLight
		{
			get { return AttributeStore.ShadowColorLight; }
			set { AttributeStore.ShadowColorLight = value; }
		}

		/// <summary>The border width (kept in the border style).</summary>
		protected int _borderWidth
		{
			get { return _borderStyle.Width; }
			set { _borderStyle.Width = value; }
		}

		/// <summary>The border colour (kept in the border style).</summary>
		protected TColor _borderColor
		{
			get { return _borderStyle.Color; }
			set { _borderStyle.Color = value; }
		}

		#endregion

		#region Window and display

		/// <summary>The window the widget draws in: its own, or (for a gadget) that of its parent.</summary>
		public IntPtr Window
		{
			get { return _window; }
		}

		/// <summary>The display.</summary>
		public IntPtr Display
		{
			get { return _display; }
		}

		/// <summary>The screen number.</summary>
		public TInt Screen
		{
			get { return _screenNumber; }
		}

		/// <summary>
		/// The parent. A widget with own window moves its window into the window the new parent
		/// draws in; a gadget (and its gadget children) draws in the new parent's window from now on.
		/// </summary>
		public override XrwCore Parent
		{
			get { return _parent; }
			set
			{
				if (value == _parent)
					return;

				_parent = value;
				if (value == null || _display == IntPtr.Zero)
					return;

				if (_hasOwnWindow)
				{
					if (_window != IntPtr.Zero && value._window != IntPtr.Zero)
						X11lib.XReparentWindow (_display, _window, value._window, (TInt)_assignedPosition.X, (TInt)_assignedPosition.Y);
				}
				else
				{
					RebindToParentWindow ();
				}
			}
		}

		/// <summary>
		/// Draw in the window of the parent from now on (a gadget whose parent, or whose parent's
		/// window, has changed). The composites pass this on to their gadget children.
		/// </summary>
		internal virtual void RebindToParentWindow ()
		{
			if (_hasOwnWindow || _parent == null)
				return;
			_window = _parent._window;
			_surface = _parent._surface;
		}

		/// <summary>The application shell the widget belongs to (itself for an application shell).</summary>
		public XrwApplicationShell ApplicationShell
		{
			get { return SelfOrAncestor<XrwApplicationShell> (); }
		}

		/// <summary>
		/// The window manager shell the widget is shown in (itself for such a shell): the dialog or
		/// application shell; the widgets of a popup report the shell the popup belongs to.
		/// </summary>
		public XrwWmShell WmShell
		{
			get { return SelfOrAncestor<XrwWmShell> (); }
		}

		/// <summary>The widget itself if it is of the indicated type, else its nearest parent of that type; null if there is none.</summary>
		private T SelfOrAncestor<T> () where T : XrwCore
		{
			XrwCore core = this;
			while (core != null && !(core is T))
				core = core._parent;
			return core as T;
		}

		/// <summary>
		/// The position on the screen a popup of the widget (a menu, a drop-down, a cell editor)
		/// starts from: the upper left corner of the widget.
		/// </summary>
		public Point PreferredPopupPosition ()
		{
			return GetWinwowPositionOnScreen ();
		}

		/// <summary>
		/// The position of the widget's upper left corner on the screen.
		/// </summary>
		public Point GetWinwowPositionOnScreen ()
		{
			if (_display == IntPtr.Zero || _window == IntPtr.Zero)
				return new Point (0, 0);

			Point origin = (_hasOwnWindow ? new Point (0, 0) : _assignedPosition);
			TInt x, y;
			IntPtr child;
			X11lib.XTranslateCoordinates (_display, _window, X11lib.XRootWindow (_display, _screenNumber),
			                              (TInt)origin.X, (TInt)origin.Y, out x, out y, out child);
			return new Point ((int)x, (int)y);
		}

		/// <summary>
		/// The rectangle of the widget within the window it is drawn in: for a widget with own
		/// window the geometry of the window within its parent window, else the assigned geometry.
		/// </summary>
		public Rectangle GetWinwowRectangle ()
		{
			if (_hasOwnWindow && _display != IntPtr.Zero && _window != IntPtr.Zero)
			{
				X11lib.XWindowAttributes attributes = new X11lib.XWindowAttributes ();
				if (X11lib.XGetWindowAttributes (_display, _window, ref attributes) != (TInt)0)
					return new Rectangle (attributes.x, attributes.y, attributes.width, attributes.height);
			}
			return new Rectangle (_assignedPosition, _assignedSize.ToSize ());
		}

		/// <summary>The rectangle of the widget on the screen.</summary>
		public Rectangle GetWinwowRectangleOnScreen ()
		{
			return new Rectangle (GetWinwowPositionOnScreen (), _assignedSize.ToSize ());
		}

		#endregion

		#region XrwICompositeChild, XrwICompositeChildWrapper

		/// <summary>A widget is realizable.</summary>
		public bool IsRealizable
		{
			get { return true; }
		}

		/// <summary>The widget itself.</summary>
		public XrwCore AsRealizable
		{
			get { return this; }
		}

		/// <summary>A widget is no figure.</summary>
		public bool IsFigure
		{
			get { return false; }
		}

		/// <summary>A widget is no figure: null.</summary>
		public XrwFigure AsFigure
		{
			get { return null; }
		}

		/// <summary>The constraints the parent's layout reads (kept in the attribute store).</summary>
		public object Constraints
		{
			get { return AttributeStore.Constraints; }
			set { AttributeStore.Constraints = value; }
		}

		/// <summary>A widget is its own wrapper: itself.</summary>
		public XrwICompositeChild Unwrap ()
		{
			return this;
		}

		/// <summary>The widget as the wrapper its redraw is asked for (itself).</summary>
		public XrwICompositeChildWrapper AsXrwICompositeChildWrapper
		{
			get { return this; }
		}

		/// <summary>The XAML element this widget is the child of (null outside the XAML layer).</summary>
		public FrameworkElement XamlParent
		{
			get { return _xamlParent; }
		}

		#endregion

		#region State

		/// <summary>Whether the widget reacts to input; an insensitive widget is drawn greyed.</summary>
		public virtual bool Sensitive
		{
			get { return _sensitive; }
			set
			{
				if (_sensitive == value)
					return;
				_sensitive = value;
				InvokeRedraw ();
			}
		}

		/// <summary>Whether the widget is focused.</summary>
		public bool Focused
		{
			get { return _focused; }
			set { _focused = value; }
		}

		/// <summary>Whether the pointer is on the widget (kept up to date by the event dispatch).</summary>
		public bool MouseOver
		{
			get { return _mouseOver; }
			set { _mouseOver = value; }
		}

		/// <summary>
		/// The visibility. A visible widget is realized as soon as its parent is; setting it hidden
		/// or collapsed unrealizes it, setting it visible again realizes it if the parent is realized.
		/// </summary>
		public override Visibility Visibility
		{
			get { return _visibility; }
			set
			{
				if (_visibility == value)
					return;
				_visibility = value;
				if (value != Visibility.Visible && _realized)
					Unrealize ();
				else if (value == Visibility.Visible && !_realized && _parent != null && _parent.IsRealized)
					Realize ();
			}
		}

		/// <summary>The pointer has entered the widget: it shows focused (a default handler of 'Enter').</summary>
		protected void HandleEnterDefault (XrwRectObj source, XrwCrossingEvent e)
		{
			_focused = true;
			InvokeRedraw ();
			e.Result = 1;
		}

		/// <summary>The pointer has left the widget: it shows unfocused (a default handler of 'Leave').</summary>
		protected void HandleLeaveDefault (XrwRectObj source, XrwCrossingEvent e)
		{
			_focused = false;
			InvokeRedraw ();
			e.Result = 1;
		}

		#endregion

		#region Look

		/// <summary>The frame style.</summary>
		public TFrameType FrameType
		{
			get { return (TFrameType)_frameType; }
			set { _frameType = (TFrameTypeExt)value; }
		}

		/// <summary>The frame style (of all the extended styles).</summary>
		public TFrameTypeExt FrameTypeExt
		{
			get { return _frameType; }
			set { _frameType = value; }
		}

		/// <summary>The frame width in pixels.</summary>
		public virtual int FrameWidth
		{
			get { return AttributeStore.FrameWidth; }
			set { AttributeStore.FrameWidth = value; }
		}

		/// <summary>The border width in pixels (the border is drawn outside the frame).</summary>
		public virtual int BorderWidth
		{
			get { return _borderStyle.Width; }
			set { _borderStyle.Width = value; }
		}

		/// <summary>The border colour.</summary>
		public TColor BorderColor
		{
			get { return _borderStyle.Color; }
			set { _borderStyle.Color = AllocateClosestColor (value); }
		}

		/// <summary>The light colour of the background gradient.</summary>
		public TColor BackgroundColorLight
		{
			get { return _backgroundColorLight; }
			set { _backgroundColorLight = AllocateClosestColor (value); }
		}

		/// <summary>The medium colour of the background gradient.</summary>
		public TColor BackgroundColorMedium
		{
			get { return _backgroundColorMedium; }
			set { _backgroundColorMedium = AllocateClosestColor (value); }
		}

		/// <summary>The dark colour of the background gradient (the plain background colour).</summary>
		public TColor BackgroundColorDark
		{
			get { return _backgroundColorDark; }
			set { _backgroundColorDark = AllocateClosestColor (value); }
		}

		/// <summary>
		/// The brush the background is filled with. Unless one is set, it is made from the
		/// background colours: plain if they are equal, a vertical gradient otherwise.
		/// </summary>
		public X11BrushInfo BackgroundBrush
		{
			get
			{
				X11BrushInfo brush = AttributeStore.BackgroundBrush;
				return brush ?? BrushFromColors (_backgroundColorLight, _backgroundColorMedium, _backgroundColorDark);
			}
			set { AttributeStore.BackgroundBrush = value; }
		}

		/// <summary>
		/// The brush the background is filled with while the widget is focused. Unless one is set,
		/// it is made from the focused background colours.
		/// </summary>
		public X11BrushInfo FocusedBackgroundBrush
		{
			get
			{
				X11BrushInfo brush = AttributeStore.FocusedBackgroundBrush;
				return brush ?? BrushFromColors (_focusedBackgroundColorLight, _focusedBackgroundColorMedium, _focusedBackgroundColorDark);
			}
			set { AttributeStore.FocusedBackgroundBrush = value; }
		}

		/// <summary>The dark colour of the frame.</summary>
		public TColor ShadowColorDark
		{
			get { return AttributeStore.ShadowColorDark; }
			set { AttributeStore.ShadowColorDark = AllocateClosestColor (value); }
		}

		/// <summary>The light colour of the frame.</summary>
		public TColor ShadowColorLight
		{
			get { return AttributeStore.ShadowColorLight; }
			set { AttributeStore.ShadowColorLight = AllocateClosestColor (value); }
		}

		/// <summary>A plain brush of a colour, or a vertical gradient of three colours.</summary>
		private static X11BrushInfo BrushFromColors (TColor light, TColor medium, TColor dark)
		{
			if (light == medium && medium == dark)
				return new X11SolidColorBrushInfo (dark);
			return X11LinearGradientBrushInfo.From3Colors (new System.Windows.Point (0.0, 0.0), new System.Windows.Point (0.0, 1.0), light, medium, dark);
		}

		/// <summary>The plain background brush of static widgets (containers, labels) of the theme.</summary>
		protected X11BrushInfo StaticBackgroundSolidBrush
		{
			get { return new X11SolidColorBrushInfo (AllocateClosestColor (XrwTheme.StaticBackgroundColorDark)); }
		}

		/// <summary>The background brush of editable widgets (text fields, lists) of the theme.</summary>
		protected X11BrushInfo EditableBackgroundBrush
		{
			get { return new X11SolidColorBrushInfo (AllocateClosestColor (XrwTheme.EditableBackgroundColor)); }
		}

		/// <summary>The background brush of focused editable widgets of the theme.</summary>
		protected X11BrushInfo EditableFocusedBackgroundBrush
		{
			get { return EditableBackgroundBrush; }
		}

		/// <summary>The background brush (gradient) of interactive widgets (buttons) of the theme.</summary>
		protected X11BrushInfo InteractiveBackgroundBrush
		{
			get
			{
				return BrushFromColors (AllocateClosestColor (XrwTheme.InteractiveBackgroundColorLight),
				                        AllocateClosestColor (XrwTheme.InteractiveBackgroundColorMedium),
				                        AllocateClosestColor (XrwTheme.InteractiveBackgroundColorDark));
			}
		}

		/// <summary>The background brush (gradient) of focused interactive widgets of the theme.</summary>
		protected X11BrushInfo InteractiveFocusedBackgroundBrush
		{
			get
			{
				return BrushFromColors (AllocateClosestColor (XrwTheme.InteractiveFocusedBackgroundColorLight),
				                        AllocateClosestColor (XrwTheme.InteractiveFocusedBackgroundColorMedium),
				                        AllocateClosestColor (XrwTheme.InteractiveFocusedBackgroundColorDark));
			}
		}

		/// <summary>The background brush of a selected item of a collection (list, tree) of the theme.</summary>
		protected X11BrushInfo InteractiveCollectionItemSelectedBackgroundBrush
		{
			get { return new X11SolidColorBrushInfo (AllocateClosestColor (XrwTheme.CollectionItemSelectedBackgroundColor)); }
		}

		/// <summary>The background brush of a selected item of a focused collection of the theme.</summary>
		protected X11BrushInfo InteractiveCollectionItemFocusedSelectedBackgroundBrush
		{
			get { return new X11SolidColorBrushInfo (AllocateClosestColor (XrwTheme.CollectionItemFocusedSelectedBackgroundColor)); }
		}

		/// <summary>Allocate the colour closest to a colour on the widget's colormap (the colour with its pixel).</summary>
		public TColor AllocateClosestColor (TColor color)
		{
			return _surface.AllocateClosestColor (color);
		}

		/// <summary>Allocate the colour closest to a colour name on the widget's colormap.</summary>
		public TColor AllocateClosestColor (string colorName)
		{
			return _surface.AllocateClosestColor (colorName);
		}

		/// <summary>The HTML name ("#RRGGBB") of a colour.</summary>
		public string HtmlNameForColor (TColor color)
		{
			return color.ColorHTMLNameRGB ();
		}

		#endregion

		#region Areas

		/// <summary>
		/// The area of the widget in the coordinates of the window it is drawn in: from (0, 0) for a
		/// widget with own window, at the assigned position for a gadget.
		/// </summary>
		public Rectangle ClipArea ()
		{
			Size size = _assignedSize.ToSize ();
			Point origin = (_hasOwnWindow ? new Point (0, 0) : _assignedPosition);
			return new Rectangle (origin.X, origin.Y, Math.Max (0, size.Width), Math.Max (0, size.Height));
		}

		/// <summary>The area within the margin and the border: the frame is drawn here.</summary>
		public Rectangle ClientArea ()
		{
			int border = _borderStyle.Width;
			return ClipArea ().Inflate (Margin).Inflate (new Thickness (border));
		}

		/// <summary>The area within the frame: the content is drawn here.</summary>
		public virtual Rectangle ContentArea ()
		{
			Rectangle client = ClientArea ();
			int frame = AttributeStore.FrameWidth;
			return new Rectangle (client.X + frame, client.Y + frame,
			                      Math.Max (0, client.Width - 2 * frame), Math.Max (0, client.Height - 2 * frame));
		}

		#endregion

		#region Layout

		/// <summary>
		/// The smallest size of the widget: margin, border and frame on both sides, or the fixed
		/// size if that is larger.
		/// </summary>
		public override Size MinimumSize ()
		{
			return ApplyFixedSize (DecorationSize (new Size (0, 0)));
		}

		/// <summary>A content size enlarged by margin, border and frame on both sides.</summary>
		/// <param name="contentSize">The size of the content.</param>
		protected Size DecorationSize (Size contentSize)
		{
			Thickness margin = Margin;
			int decoration = 2 * (_borderStyle.Width + AttributeStore.FrameWidth);
			return new Size (contentSize.Width + margin.WidthAsInt + decoration,
			                 contentSize.Height + margin.HeightAsInt + decoration);
		}

		/// <summary>A preferred size, at least the minimum size, or the fixed size if that is larger.</summary>
		/// <param name="preferred">The preferred size.</param>
		protected Size NotBelowMinimumSize (Size preferred)
		{
			Size minimum = MinimumSize ();
			return ApplyFixedSize (new Size (Math.Max (preferred.Width, minimum.Width), Math.Max (preferred.Height, minimum.Height)));
		}

		/// <summary>
		/// The area within margin, border and frame of an area the widget is given: the area its
		/// layout places the children in (its size never negative).
		/// </summary>
		/// <param name="position">The upper left corner of the area given.</param>
		/// <param name="size">The size of the area given.</param>
		protected Rectangle InnerArea (Point position, Size size)
		{
			return new Rectangle (position, size).Inflate (Margin).Inflate (new Thickness (_borderStyle.Width + AttributeStore.FrameWidth));
		}

		/// <summary>
		/// Take over the position and size the parent's layout assigns: a widget with own window
		/// moves and resizes the window, and lays out its children from (0, 0) of it.
		/// </summary>
		/// <param name="assignedPosition">The position, in the coordinates of the window the widget is drawn in.</param>
		/// <param name="assignedSize">The size.</param>
		public override void SetAssignedGeometry (Point assignedPosition, Size assignedSize)
		{
			if (_hasOwnWindow && _window != IntPtr.Zero && assignedSize.Width > 0 && assignedSize.Height > 0)
				MoveResizeWindow (assignedPosition, assignedSize);
			base.SetAssignedGeometry (assignedPosition, assignedSize);
		}

		/// <summary>
		/// Move and resize the own window to an assigned geometry. The shells override this: the
		/// window manager places top-level windows.
		/// </summary>
		protected virtual void MoveResizeWindow (Point assignedPosition, Size assignedSize)
		{
			X11lib.XMoveResizeWindow (_display, _window, (TInt)assignedPosition.X, (TInt)assignedPosition.Y,
			                          (TUint)assignedSize.Width, (TUint)assignedSize.Height);
		}

		/// <summary>The children of a widget with own window are laid out from (0, 0) of that window.</summary>
		protected override Point ChildLayoutOrigin
		{
			get { return (_hasOwnWindow ? new Point (0, 0) : _assignedPosition); }
		}

		#endregion

		#region Realization

		/// <summary>
		/// Show the widget: map the own window (its expose draws it), or draw a gadget right away
		/// if its parent is shown.
		/// </summary>
		public override void Realize ()
		{
			if (_realized)
				return;

			_realized = true;
			if (_hasOwnWindow)
				X11lib.XMapWindow (_display, _window);
			else if (_parent != null && _parent.IsRealized)
				InvokeRedraw ();
		}

		/// <summary>
		/// Hide the widget: unmap the own window, or have the parent redraw the area of a gadget.
		/// </summary>
		public override void Unrealize ()
		{
			if (!_realized)
				return;

			_realized = false;
			if (_hasOwnWindow)
			{
				X11lib.XUnmapWindow (_display, _window);
			}
			else if (_window != IntPtr.Zero)
			{
				Rectangle clip = ClipArea ();
				if (clip.Width > 0 && clip.Height > 0)
					X11lib.XClearArea (_display, _window, (TInt)clip.X, (TInt)clip.Y, (TUint)clip.Width, (TUint)clip.Height, TBoolean.True);
			}
			X11lib.XFlush (_display);
		}

		#endregion

		#region Redraw

		/// <summary>Redraw the widget now (if it is realized).</summary>
		public virtual void InvokeRedraw ()
		{
			InvokeRedraw (AsXrwICompositeChildWrapper);
		}

		/// <summary>Redraw the widget now (if it is realized), for the indicated wrapper (whose XAML triggers apply).</summary>
		/// <param name="wrapper">The wrapper the widget is drawn for (the widget itself outside the XAML layer).</param>
		public virtual void InvokeRedraw (XrwICompositeChildWrapper wrapper)
		{
			if (!_realized || _surface == null || _disposed)
				return;

			X11PaintEventArgs paintEventArgs = new X11PaintEventArgs (new X11Graphics (_surface, _gc), ClipArea ());
			DrawBlended (() => Redraw (paintEventArgs, wrapper ?? AsXrwICompositeChildWrapper));
			X11lib.XFlush (_display);
		}

		/// <summary>
		/// Redraw on an expose of the window the widget is drawn in.
		/// </summary>
		/// <param name="e">The expose event.</param>
		internal virtual void OnExpose (XrwExposeEvent e)
		{
			if (!_realized)
				return;

			X11PaintEventArgs paintEventArgs = new X11PaintEventArgs (new X11Graphics (_surface, _gc), ClipArea ());
			DrawBlended (() => Redraw (paintEventArgs, AsXrwICompositeChildWrapper));
			e.Result = 1;
		}

		/// <summary>Whether a translucent widget is being drawn (what its children draw meanwhile is blended with it).</summary>
		private static bool _drawingBlended = false;

		/// <summary>
		/// Draw the widget; if it or a parent is translucent (an opacity below 1), blend its area
		/// over the background of the window the translucent widgets lie on: each pixel keeps the
		/// share of its colour that the opacities give. What children draw while a translucent widget
		/// is drawn is blended with it, once. The part of the area that is off the screen stays as drawn.
		/// </summary>
		/// <param name="draw">Draws the widget.</param>
		protected internal void DrawBlended (Action draw)
		{
			double opacity = 1.0;
			XrwCore top = null;
			for (XrwCore widget = this; widget != null; widget = widget.Parent)
			{
				if (widget.AttributeStore.Opacity < 1.0)
				{
					opacity *= Math.Max (0.0, widget.AttributeStore.Opacity);
					top = widget;
				}
			}
			if (top == null || _drawingBlended)
			{
				draw ();
				return;
			}

			_drawingBlended = true;
			try
			{
				draw ();
			}
			finally
			{
				_drawingBlended = false;
			}

			XrwCore window = top.Parent;
			while (window != null && !window.HasOwnWindow)
				window = window.Parent;
			X11lib.XWindowAttributes attributes = new X11lib.XWindowAttributes ();
			if (window == null || window.BackgroundBrush == null ||
			    X11lib.XGetWindowAttributes (_display, _window, ref attributes) == (TInt)0 || attributes.map_state != 2 /* IsViewable */)
				return;

			// XGetImage reads a window only where it lies on the screen.
			Rectangle clip = ClipArea (), area = clip;
			Point onScreen = GetWinwowPositionOnScreen ();
			area.Intersect (new Rectangle (0, 0, attributes.width, attributes.height));
			area.Intersect (new Rectangle (clip.X - onScreen.X, clip.Y - onScreen.Y,
			                               (int)X11lib.XDisplayWidth (_display, _screenNumber), (int)X11lib.XDisplayHeight (_display, _screenNumber)));
			_surface.BlendRectangle (_gc, area, window.BackgroundBrush.MedianColor, opacity);
		}

		/// <summary>
		/// Draw the widget. A class that overrides one of the older forms
		/// (<see cref="Redraw(X11PaintEventArgs)"/>, <see cref="Redraw()"/>) only is drawn by that one.
		/// </summary>
		/// <param name="paintEventArgs">The graphics and the area (the clip area) to draw.</param>
		/// <param name="wrapper">The wrapper the widget is drawn for (its XAML triggers apply).</param>
		protected virtual void Redraw (X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper)
		{
			if (IsOverridden ("Redraw", typeof (X11PaintEventArgs)))
				Redraw (paintEventArgs);
			else if (IsOverridden ("Redraw", Type.EmptyTypes))
				Redraw ();
			else
				DefaultRedraw (paintEventArgs, wrapper);
		}

		/// <summary>
		/// Draw the widget (the older form without wrapper): forwards to the form a class overrides.
		/// </summary>
		/// <param name="paintEventArgs">The graphics and the area (the clip area) to draw.</param>
		protected virtual void Redraw (X11PaintEventArgs paintEventArgs)
		{
			if (IsOverridden ("Redraw", typeof (X11PaintEventArgs), typeof (XrwICompositeChildWrapper)))
				Redraw (paintEventArgs, AsXrwICompositeChildWrapper);
			else if (IsOverridden ("Redraw", Type.EmptyTypes))
				Redraw ();
			else
				DefaultRedraw (paintEventArgs, AsXrwICompositeChildWrapper);
		}

		/// <summary>
		/// Draw the widget (the oldest form, on its own graphics): forwards to the form a class overrides.
		/// </summary>
		protected virtual void Redraw ()
		{
			X11PaintEventArgs paintEventArgs = new X11PaintEventArgs (new X11Graphics (_surface, _gc), ClipArea ());
			if (IsOverridden ("Redraw", typeof (X11PaintEventArgs), typeof (XrwICompositeChildWrapper)))
				Redraw (paintEventArgs, AsXrwICompositeChildWrapper);
			else if (IsOverridden ("Redraw", typeof (X11PaintEventArgs)))
				Redraw (paintEventArgs);
			else
				DefaultRedraw (paintEventArgs, AsXrwICompositeChildWrapper);
		}

		/// <summary>
		/// The look of a widget that does not draw itself: the background brush (the focused one
		/// while focused), the border and the frame, with the XAML triggers of the wrapper applied.
		/// The composites draw their gadget children after it.
		/// </summary>
		/// <param name="paintEventArgs">The graphics and the area to draw.</param>
		/// <param name="wrapper">The wrapper the widget is drawn for.</param>
		protected virtual void DefaultRedraw (X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper)
		{
			if (_assignedSize.Width < 1 || _assignedSize.Height < 1)
				return;

			DrawLook (paintEventArgs, wrapper, (_focused ? FocusedBackgroundBrush : BackgroundBrush), true, _frameType, false);
		}

		/// <summary>
		/// Draw the look of the widget: the background brush, the border and the frame of the
		/// indicated style, in the frame colours of the focus state (the dark one greyed while the
		/// widget is insensitive), with the XAML triggers of the wrapper applied.
		/// </summary>
		/// <param name="paintEventArgs">The graphics and the area to draw.</param>
		/// <param name="wrapper">The wrapper the widget is drawn for.</param>
		/// <param name="brush">The background brush.</param>
		/// <param name="fillBackground">False to leave the background as the parent has drawn it.</param>
		/// <param name="frameType">The frame style.</param>
		/// <param name="pressed">Whether the widget is pressed (see <see cref="ApplyTriggers"/>).</param>
		protected void DrawLook (X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper, X11BrushInfo brush, bool fillBackground,
		                         TFrameTypeExt frameType, bool pressed)
		{
			TColor shadowDark = (_focused ? AttributeStore.FocusedShadowColorDark : AttributeStore.ShadowColorDark);
			TColor shadowLight = (_focused ? AttributeStore.FocusedShadowColorLight : AttributeStore.ShadowColorLight);
			if (!_sensitive)
				shadowDark = AllocateClosestColor (XrwTheme.ShadowFrameColorDarkInsensitive);
			ApplyTriggers (XamlWrapperOf (wrapper), _sensitive, _focused, _mouseOver, pressed, ref brush, ref shadowDark, ref shadowLight);

			Rectangle clip = paintEventArgs.ClipRectangle;
			if (fillBackground)
				DrawBackground (paintEventArgs.Graphics, clip, frameType, AttributeStore.FrameWidth, _frameCornerRadius, brush);
			if (_borderStyle.Width > 0)
				DrawBorder (paintEventArgs.Graphics, clip.Inflate (Margin), _borderStyle.Width, _borderStyle.Color);
			if (frameType != TFrameTypeExt.None)
				DrawFrame (paintEventArgs.Graphics, ClientArea (), frameType, AttributeStore.FrameWidth, _frameCornerRadius, shadowDark, shadowLight);
		}

		/// <summary>The XAML wrapper of a redraw's wrapper: the wrapper itself, or the element an XAML adapter widget belongs to.</summary>
		private XrwICompositeChildXamlWrapper XamlWrapperOf (XrwICompositeChildWrapper wrapper)
		{
			XrwICompositeChildXamlWrapper xamlWrapper = wrapper as XrwICompositeChildXamlWrapper;
			if (xamlWrapper == null)
				xamlWrapper = _xamlWrapper as XrwICompositeChildXamlWrapper;
			return xamlWrapper;
		}

		/// <summary>
		/// Apply the style trigger of an XAML wrapper whose condition is met now to the look a widget
		/// is about to be drawn with. Insensitive widgets keep their look. The trigger's "BorderBrush"
		/// setter gives the frame colours (its darkest and its brightest colour); its "Background"
		/// setter gives the background brush, unless the widget is focused, under the pointer or
		/// pressed (that feedback keeps the widget's own brush).
		/// </summary>
		/// <param name="wrapper">The XAML wrapper of the widget.</param>
		/// <param name="sensitive">Whether the widget is sensitive.</param>
		/// <param name="focused">Whether the widget is focused.</param>
		/// <param name="mouseOver">Whether the pointer is on the widget.</param>
		/// <param name="pressed">Whether the widget is pressed.</param>
		/// <param name="backgroundBrush">The background brush to draw with; replaced by a trigger.</param>
		/// <param name="shadowColorDark">The dark frame colour to draw with; replaced by a trigger.</param>
		/// <param name="shadowColorLight">The light frame colour to draw with; replaced by a trigger.</param>
		public static void ApplyTriggers (XrwICompositeChildXamlWrapper wrapper, bool sensitive, bool focused, bool mouseOver, bool pressed,
		                                  ref X11BrushInfo backgroundBrush, ref TColor shadowColorDark, ref TColor shadowColorLight)
		{
			if (wrapper == null || !sensitive)
				return;

			TriggerBase trigger = wrapper.FindTriggerOnCondition ();
			if (trigger == null)
				return;

			Setter borderSetter = wrapper.FindSetter (trigger, "BorderBrush");
			if (borderSetter != null)
			{
				System.Windows.Media.Brush border = borderSetter.ResolveDeferredValue (wrapper as FrameworkElement) as System.Windows.Media.Brush;
				if (border != null && border.X11BrushInfo != null)
				{
					shadowColorDark = border.X11BrushInfo.LowestColor;
					shadowColorLight = border.X11BrushInfo.HighestColor;
				}
			}

			if (focused || mouseOver || pressed)
				return;

			Setter backgroundSetter = wrapper.FindSetter (trigger, "Background");
			if (backgroundSetter != null)
			{
				System.Windows.Media.Brush background = backgroundSetter.ResolveDeferredValue (wrapper as FrameworkElement) as System.Windows.Media.Brush;
				if (background != null && background.X11BrushInfo != null)
					backgroundBrush = background.X11BrushInfo;
			}
		}

		#endregion

		#region Drawing helpers

		/// <summary>
		/// Fill an area with a brush. The fill is rectangular and reaches under the frame, which is
		/// drawn over it afterwards (frame style, width and corner radius are those of that frame).
		/// </summary>
		/// <param name="graphics">The graphics to draw with.</param>
		/// <param name="area">The area.</param>
		/// <param name="frameType">The frame style the background lies within.</param>
		/// <param name="frameWidth">The frame width.</param>
		/// <param name="cornerRadius">The corner radius of the rounded frame styles.</param>
		/// <param name="brush">The brush; null fills nothing.</param>
		protected void DrawBackground (X11Graphics graphics, Rectangle area, TFrameTypeExt frameType, int frameWidth, int cornerRadius,
		                               X11BrushInfo brush)
		{
			if (brush == null || area.Width < 1 || area.Height < 1)
				return;

			graphics.Surface.FillRectangle (graphics.GC, area, brush);
		}

		/// <summary>
		/// Fill an area with a vertical gradient from light (top) over medium to dark (bottom).
		/// </summary>
		/// <param name="graphics">The graphics to draw with.</param>
		/// <param name="area">The area.</param>
		/// <param name="light">The colour at the top.</param>
		/// <param name="medium">The colour in the middle.</param>
		/// <param name="dark">The colour at the bottom.</param>
		protected void DrawRectangleVGradient (X11Graphics graphics, Rectangle area, TColor light, TColor medium, TColor dark)
		{
			X11Surface surface = graphics.Surface;
			for (int line = 0; line < area.Height; line++)
			{
				TColor color = surface.AllocateClosestColor (GradientColor (light, medium, dark, line, area.Height));
				surface.DrawLine (graphics.GC, area.X, area.Y + line, area.X + area.Width - 1, area.Y + line, color);
			}
		}

		/// <summary>
		/// Fill an area with a horizontal gradient from light (left) over medium to dark (right).
		/// </summary>
		/// <param name="graphics">The graphics to draw with.</param>
		/// <param name="area">The area.</param>
		/// <param name="light">The colour at the left.</param>
		/// <param name="medium">The colour in the middle.</param>
		/// <param name="dark">The colour at the right.</param>
		protected void DrawRectangleHGradient (X11Graphics graphics, Rectangle area, TColor light, TColor medium, TColor dark)
		{
			X11Surface surface = graphics.Surface;
			for (int column = 0; column < area.Width; column++)
			{
				TColor color = surface.AllocateClosestColor (GradientColor (light, medium, dark, column, area.Width));
				surface.DrawLine (graphics.GC, area.X + column, area.Y, area.X + column, area.Y + area.Height - 1, color);
			}
		}

		/// <summary>Fill an area with a colour.</summary>
		protected void DrawRectangleFlat (X11Graphics graphics, Rectangle area, TColor color)
		{
			if (area.Width < 1 || area.Height < 1)
				return;
			graphics.Surface.FillRectangle (graphics.GC, area, graphics.Surface.AllocateClosestColor (color));
		}

		/// <summary>The colour of a gradient from light over medium to dark at a position of a length.</summary>
		private static TColor GradientColor (TColor light, TColor medium, TColor dark, int position, int length)
		{
			if (length < 2)
				return medium;

			double t = (double)position / (length - 1);
			if (t <= 0.5)
				return Mix (light, medium, t * 2.0);
			return Mix (medium, dark, (t - 0.5) * 2.0);
		}

		/// <summary>The mix of two colours: 0.0 gives the first, 1.0 the second.</summary>
		private static TColor Mix (TColor from, TColor to, double t)
		{
			return TColor.FromARGB (255,
			                        (int)Math.Round (from.R + (to.R - from.R) * t),
			                        (int)Math.Round (from.G + (to.G - from.G) * t),
			                        (int)Math.Round (from.B + (to.B - from.B) * t));
		}

		/// <summary>Draw a border: lines of a colour along the inside of an area.</summary>
		/// <param name="graphics">The graphics to draw with.</param>
		/// <param name="area">The area the border lies within.</param>
		/// <param name="width">The width of the border.</param>
		/// <param name="color">The colour of the border.</param>
		protected void DrawBorder (X11Graphics graphics, Rectangle area, int width, TColor color)
		{
			if (width < 1 || area.Width < 1 || area.Height < 1)
				return;

			X11Surface surface = graphics.Surface;
			TColor allocated = surface.AllocateClosestColor (color);
			int w = Math.Min (width, Math.Min (area.Width, area.Height) / 2 + 1);
			surface.FillRectangle (graphics.GC, area.X, area.Y, area.Width, w, allocated);
			surface.FillRectangle (graphics.GC, area.X, area.Bottom - w, area.Width, w, allocated);
			surface.FillRectangle (graphics.GC, area.X, area.Y, w, area.Height, allocated);
			surface.FillRectangle (graphics.GC, area.Right - w, area.Y, w, area.Height, allocated);
		}

		/// <summary>
		/// Draw a frame of the indicated style along the inside of an area.
		/// Raised: light top and left, dark bottom and right; Sunken the other way round. Chiseled:
		/// a sunken outer and a raised inner half; Ledged the other way round. Flat: a plain frame in
		/// the dark colour. The "...Only" styles draw the named side only, the "...Open" styles all
		/// sides but the named one (whose neighbours reach the edge). The "FlatRounded..." styles
		/// draw a flat frame with rounded corners, straight at the named side.
		/// </summary>
		/// <param name="graphics">The graphics to draw with.</param>
		/// <param name="area">The area the frame lies within.</param>
		/// <param name="frameType">The frame style.</param>
		/// <param name="frameWidth">The frame width.</param>
		/// <param name="cornerRadius">The corner radius of the rounded styles.</param>
		/// <param name="colorDark">The dark frame colour.</param>
		/// <param name="colorLight">The light frame colour.</param>
		protected void DrawFrame (X11Graphics graphics, Rectangle area, TFrameTypeExt frameType, int frameWidth, int cornerRadius,
		                          TColor colorDark, TColor colorLight)
		{
			if (frameType == TFrameTypeExt.None || frameWidth < 1 || area.Width < 1 || area.Height < 1)
				return;

			X11Surface surface = graphics.Surface;
			IntPtr gc = graphics.GC;
			TColor dark = surface.AllocateClosestColor (colorDark);
			TColor light = surface.AllocateClosestColor (colorLight);
			int width = Math.Min (frameWidth, Math.Max (1, Math.Min (area.Width, area.Height) / 2));

			switch (frameType)
			{
			case TFrameTypeExt.Raised:
				DrawShadowRing (surface, gc, area, width, light, dark, FrameSides.All);
				break;
			case TFrameTypeExt.Sunken:
				DrawShadowRing (surface, gc, area, width, dark, light, FrameSides.All);
				break;
			case TFrameTypeExt.Chiseled:
			case TFrameTypeExt.Ledged:
				{
					int outer = Math.Max (1, width / 2);
					int inner = Math.Max (1, width - outer);
					bool chiseled = (frameType == TFrameTypeExt.Chiseled);
					DrawShadowRing (surface, gc, area, outer, chiseled ? dark : light, chiseled ? light : dark, FrameSides.All);
					Rectangle innerArea = new Rectangle (area.X + outer, area.Y + outer, area.Width - 2 * outer, area.Height - 2 * outer);
					DrawShadowRing (surface, gc, innerArea, inner, chiseled ? light : dark, chiseled ? dark : light, FrameSides.All);
				}
				break;
			case TFrameTypeExt.Flat:
				DrawShadowRing (surface, gc, area, width, dark, dark, FrameSides.All);
				break;

			case TFrameTypeExt.RaisedTopOnly:
				DrawShadowRing (surface, gc, area, width, light, dark, FrameSides.Top);
				break;
			case TFrameTypeExt.RaisedBottomOnly:
				DrawShadowRing (surface, gc, area, width, light, dark, FrameSides.Bottom);
				break;
			case TFrameTypeExt.RaisedLeftOnly:
				DrawShadowRing (surface, gc, area, width, light, dark, FrameSides.Left);
				break;
			case TFrameTypeExt.RaisedRightOnly:
				DrawShadowRing (surface, gc, area, width, light, dark, FrameSides.Right);
				break;
			case TFrameTypeExt.RaisedTopOpen:
				DrawShadowRing (surface, gc, area, width, light, dark, FrameSides.All & ~FrameSides.Top);
				break;
			case TFrameTypeExt.RaisedBottomOpen:
				DrawShadowRing (surface, gc, area, width, light, dark, FrameSides.All & ~FrameSides.Bottom);
				break;
			case TFrameTypeExt.RaisedLeftOpen:
				DrawShadowRing (surface, gc, area, width, light, dark, FrameSides.All & ~FrameSides.Left);
				break;
			case TFrameTypeExt.RaisedRightOpen:
				DrawShadowRing (surface, gc, area, width, light, dark, FrameSides.All & ~FrameSides.Right);
				break;

			case TFrameTypeExt.SunkenTopOnly:
				DrawShadowRing (surface, gc, area, width, dark, light, FrameSides.Top);
				break;
			case TFrameTypeExt.SunkenBottomOnly:
				DrawShadowRing (surface, gc, area, width, dark, light, FrameSides.Bottom);
				break;
			case TFrameTypeExt.SunkenLeftOnly:
				DrawShadowRing (surface, gc, area, width, dark, light, FrameSides.Left);
				break;
			case TFrameTypeExt.SunkenRightOnly:
				DrawShadowRing (surface, gc, area, width, dark, light, FrameSides.Right);
				break;
			case TFrameTypeExt.SunkenTopOpen:
				DrawShadowRing (surface, gc, area, width, dark, light, FrameSides.All & ~FrameSides.Top);
				break;
			case TFrameTypeExt.SunkenBottomOpen:
				DrawShadowRing (surface, gc, area, width, dark, light, FrameSides.All & ~FrameSides.Bottom);
				break;
			case TFrameTypeExt.SunkenLeftOpen:
				DrawShadowRing (surface, gc, area, width, dark, light, FrameSides.All & ~FrameSides.Left);
				break;
			case TFrameTypeExt.SunkenRightOpen:
				DrawShadowRing (surface, gc, area, width, dark, light, FrameSides.All & ~FrameSides.Right);
				break;

			case TFrameTypeExt.FlatRounded:
			case TFrameTypeExt.FlatRoundedTopStraight:
			case TFrameTypeExt.FlatRoundedBottomStraight:
			case TFrameTypeExt.FlatRoundedLeftStraight:
			case TFrameTypeExt.FlatRoundedRightStraight:
				DrawRoundedFrame (surface, gc, area, width, Math.Max (cornerRadius, width + 2), frameType, dark);
				break;
			}
		}

		/// <summary>
		/// Draw a frame in the older frame styles (the values of 'TFrameType' are those of the
		/// extended styles that draw them).
		/// </summary>
		protected void DrawFrame (X11Graphics graphics, Rectangle area, TFrameType frameType, int frameWidth, int cornerRadius,
		                          TColor colorDark, TColor colorLight)
		{
			DrawFrame (graphics, area, (TFrameTypeExt)frameType, frameWidth, cornerRadius, colorDark, colorLight);
		}

		/// <summary>
		/// Draw an arrow (a filled triangle) in the middle of an area, pointing in the indicated
		/// direction, in the foreground of the graphics context.
		/// </summary>
		/// <param name="surface">The surface to draw on.</param>
		/// <param name="gc">The graphics context; its foreground is the arrow's colour.</param>
		/// <param name="area">The area.</param>
		/// <param name="orientation">The direction the arrow points to.</param>
		protected void DrawArrow (X11Surface surface, IntPtr gc, Rectangle area, TArrowOrientation orientation)
		{
			int size = Math.Min (area.Width, area.Height) / 2;
			if (size < 2)
				return;

			int half = size / 2;
			int cx = area.X + area.Width / 2;
			int cy = area.Y + area.Height / 2;
			X11lib.XPoint[] points;
			switch (orientation)
			{
			case TArrowOrientation.Up:
				points = new X11lib.XPoint[] { Pt (cx - size, cy + half), Pt (cx + size, cy + half), Pt (cx, cy - half) };
				break;
			case TArrowOrientation.Down:
				points = new X11lib.XPoint[] { Pt (cx - size, cy - half), Pt (cx + size, cy - half), Pt (cx, cy + half) };
				break;
			case TArrowOrientation.Left:
				points = new X11lib.XPoint[] { Pt (cx + half, cy - size), Pt (cx + half, cy + size), Pt (cx - half, cy) };
				break;
			default:
				points = new X11lib.XPoint[] { Pt (cx - half, cy - size), Pt (cx - half, cy + size), Pt (cx + half, cy) };
				break;
			}
			X11lib.XFillPolygon (surface.Display, surface.Drawable, gc, points, (TInt)points.Length,
			                     X11lib.XPolygonShape.Convex, X11lib.XCoordinateMode.CoordModeOrigin);
		}

		/// <summary>An X point.</summary>
		private static X11lib.XPoint Pt (int x, int y)
		{
			X11lib.XPoint point = new X11lib.XPoint ();
			point.x = (short)x;
			point.y = (short)y;
			return point;
		}

		/// <summary>The sides of a frame.</summary>
		[Flags]
		private enum FrameSides
		{
			None = 0,
			Top = 1,
			Bottom = 2,
			Left = 4,
			Right = 8,
			All = Top | Bottom | Left | Right
		}

		/// <summary>
		/// Draw a three-dimensional frame ring of the indicated width: the top and left sides in the
		/// first colour, the bottom and right sides in the second; only the indicated sides.
		/// </summary>
		private static void DrawShadowRing (X11Surface surface, IntPtr gc, Rectangle area, int width, TColor topLeft, TColor bottomRight,
		                                    FrameSides sides)
		{
			for (int i = 0; i < width; i++)
			{
				// Sides that end at an open side reach the edge of the area there.
				int left = area.X + ((sides & FrameSides.Left) != 0 ? i : 0);
				int right = area.Right - 1 - ((sides & FrameSides.Right) != 0 ? i : 0);
				int top = area.Y + ((sides & FrameSides.Top) != 0 ? i : 0);
				int bottom = area.Bottom - 1 - ((sides & FrameSides.Bottom) != 0 ? i : 0);

				if ((sides & FrameSides.Top) != 0)
					surface.DrawLine (gc, left, area.Y + i, right, area.Y + i, topLeft);
				if ((sides & FrameSides.Left) != 0)
					surface.DrawLine (gc, area.X + i, top, area.X + i, bottom, topLeft);
				if ((sides & FrameSides.Bottom) != 0)
					surface.DrawLine (gc, left, area.Bottom - 1 - i, right, area.Bottom - 1 - i, bottomRight);
				if ((sides & FrameSides.Right) != 0)
					surface.DrawLine (gc, area.Right - 1 - i, top, area.Right - 1 - i, bottom, bottomRight);
			}
		}

		/// <summary>Which corners of a rounded frame style are rounded: top left, top right, bottom left, bottom right.</summary>
		private static bool[] RoundedCorners (TFrameTypeExt frameType)
		{
			switch (frameType)
			{
			case TFrameTypeExt.FlatRoundedTopStraight:
				return new bool[] { false, false, true, true };
			case TFrameTypeExt.FlatRoundedBottomStraight:
				return new bool[] { true, true, false, false };
			case TFrameTypeExt.FlatRoundedLeftStraight:
				return new bool[] { false, true, false, true };
			case TFrameTypeExt.FlatRoundedRightStraight:
				return new bool[] { true, false, true, false };
			default:
				return new bool[] { true, true, true, true };
			}
		}

		/// <summary>Draw a flat frame with (some) rounded corners.</summary>
		private static void DrawRoundedFrame (X11Surface surface, IntPtr gc, Rectangle area, int width, int radius, TFrameTypeExt frameType,
		                                      TColor color)
		{
			radius = Math.Min (radius, Math.Min (area.Width, area.Height) / 2);
			bool[] rounded = RoundedCorners (frameType);
			int d = 2 * radius;
			surface.SetForeground (gc, color);
			surface.SetLineAttributes (gc, 1, X11lib.XGCLineStyle.LineSolid, X11lib.XGCCapStyle.CapButt, X11lib.XGCJoinStyle.JoinMiter);
			for (int i = 0; i < width; i++)
			{
				Rectangle r = new Rectangle (area.X + i, area.Y + i, area.Width - 2 * i, area.Height - 2 * i);
				int rd = Math.Max (0, d - 2 * i);
				int rr = rd / 2;
				int l = r.X, t = r.Y, rt = r.Right - 1, b = r.Bottom - 1;

				surface.DrawLine (gc, l + (rounded[0] ? rr : 0), t, rt - (rounded[1] ? rr : 0), t);
				surface.DrawLine (gc, l + (rounded[2] ? rr : 0), b, rt - (rounded[3] ? rr : 0), b);
				surface.DrawLine (gc, l, t + (rounded[0] ? rr : 0), l, b - (rounded[2] ? rr : 0));
				surface.DrawLine (gc, rt, t + (rounded[1] ? rr : 0), rt, b - (rounded[3] ? rr : 0));
				if (rd > 0)
				{
					if (rounded[0])
						X11lib.XDrawArc (surface.Display, surface.Drawable, gc, (TInt)l, (TInt)t, (TUint)rd, (TUint)rd, (TInt)(90 * 64), (TInt)(90 * 64));
					if (rounded[1])
						X11lib.XDrawArc (surface.Display, surface.Drawable, gc, (TInt)(rt - rd), (TInt)t, (TUint)rd, (TUint)rd, (TInt)0, (TInt)(90 * 64));
					if (rounded[2])
						X11lib.XDrawArc (surface.Display, surface.Drawable, gc, (TInt)l, (TInt)(b - rd), (TUint)rd, (TUint)rd, (TInt)(180 * 64), (TInt)(90 * 64));
					if (rounded[3])
						X11lib.XDrawArc (surface.Display, surface.Drawable, gc, (TInt)(rt - rd), (TInt)(b - rd), (TUint)rd, (TUint)rd, (TInt)(270 * 64), (TInt)(90 * 64));
				}
			}
		}

		#endregion

		#region Fonts

		/// <summary>
		/// The font of widgets that have none set, per display: the ISO 10646 "fixed" font.
		/// </summary>
		public virtual X11FontData FallbackFontData
		{
			get
			{
				X11FontData font;
				lock (_fallbackFonts)
				{
					if (_fallbackFonts.TryGetValue (_display, out font))
						return font;
				}
				font = null;
				if (!X11FontService.PrepareFont (FALLBACK_FONT_SPECIFICATION, X11FontService.FuzzyficationPreference.Fuzzyfy, _display, false, ref font))
					SimpleLog.LogLine (TraceEventType.Error, GetType ().Name + "::FallbackFontData No fallback font available.");
				lock (_fallbackFonts)
				{
					_fallbackFonts[_display] = font;
				}
				return font;
			}
		}

		/// <summary>Forget the fallback font of a display that is being closed (a later connection may get the same Display*).</summary>
		/// <param name="display">The display.</param>
		internal static void ReleaseFallbackFont (IntPtr display)
		{
			lock (_fallbackFonts)
			{
				_fallbackFonts.Remove (display);
			}
		}

		/// <summary>The font the widget draws its text in.</summary>
		public virtual X11FontData DefaultFontData
		{
			get { return _defaultFontData ?? FallbackFontData; }
		}

		/// <summary>The style the widget draws its text in: the font colour on a transparent background, in the default font.</summary>
		public virtual ITextStyle DefaultFontStyle
		{
			get { return new X11.Text.Style (_fontColor, TColor.FallbackTransparentWhite, false, false, DefaultFontData); }
		}

		/// <summary>The colour of the widget's text.</summary>
		public virtual TColor GetFontColor ()
		{
			return _fontColor;
		}

		/// <summary>Set the colour of the widget's text.</summary>
		/// <returns>True (the colour is taken).</returns>
		public virtual bool SetFontColor (TColor fontColor)
		{
			_fontColor = AllocateClosestColor (fontColor);
			InvokeRedraw ();
			return true;
		}

		/// <summary>
		/// Find and load a font for a specification.
		/// </summary>
		/// <param name="fontSpecification">An XLFD pattern or a font alias.</param>
		/// <param name="maxFuzzification">How far the font may differ from the specification.</param>
		/// <param name="fontData">Receives the font; unchanged if none is found.</param>
		/// <returns>True if a font was found.</returns>
		public bool PrepareFont (string fontSpecification, X11FontService.FuzzyficationPreference maxFuzzification, ref X11FontData fontData)
		{
			return X11FontService.PrepareFont (fontSpecification, maxFuzzification, _display, false, ref fontData);
		}

		/// <summary>
		/// Set the font the widget draws its text in. The widgets that draw styled text override
		/// this to put the font into their styles.
		/// </summary>
		/// <param name="fontSpecification">An XLFD pattern or a font alias.</param>
		/// <param name="maxFuzzification">How far the font may differ from the specification.</param>
		/// <returns>True if a font was found.</returns>
		public virtual bool SetDefaultFont (string fontSpecification, X11FontService.FuzzyficationPreference maxFuzzification)
		{
			X11FontData fontData = null;
			if (!PrepareFont (fontSpecification, maxFuzzification, ref fontData))
				return false;
			_defaultFontData = fontData;
			InvokeRedraw ();
			return true;
		}

		/// <summary>Set the font the widget draws its text in, the nearest match if there is no exact one.</summary>
		/// <param name="fontSpecification">An XLFD pattern or a font alias.</param>
		/// <returns>True if a font was found.</returns>
		public virtual bool SetFont (string fontSpecification)
		{
			return SetDefaultFont (fontSpecification, X11FontService.FuzzyficationPreference.Fuzzyfy);
		}

		/// <summary>The font family.</summary>
		public string GetFontFamily ()
		{
			return _fontFamily;
		}

		/// <summary>The font size in pixels.</summary>
		public float GetFontSize ()
		{
			return _fontSize;
		}

		/// <summary>The font stretch.</summary>
		public FontStretch GetFontStretch ()
		{
			return _fontStretch;
		}

		/// <summary>The font style.</summary>
		public System.Windows.FontStyle GetFontStyle ()
		{
			return _fontStyle;
		}

		/// <summary>The font weight.</summary>
		public FontWeight GetFontWeight ()
		{
			return _fontWeight;
		}

		/// <summary>Set the font family (e.g. "Arial", "Courier New", "fixed") and take the nearest font.</summary>
		/// <returns>True if a font was found.</returns>
		public bool SetFontFamily (string fontFamily)
		{
			if (string.IsNullOrEmpty (fontFamily))
				return false;
			_fontFamily = fontFamily;
			return ApplyFontDescription ();
		}

		/// <summary>Set the font size in pixels and take the nearest font.</summary>
		/// <returns>True if a font was found.</returns>
		public bool SetFontSize (float fontSize)
		{
			if (fontSize <= 0.0f)
				return false;
			_fontSize = fontSize;
			return ApplyFontDescription ();
		}

		/// <summary>Set the font stretch and take the nearest font.</summary>
		/// <returns>True if a font was found.</returns>
		public bool SetFontStretch (FontStretch fontStretch)
		{
			_fontStretch = fontStretch;
			return ApplyFontDescription ();
		}

		/// <summary>Set the font style and take the nearest font.</summary>
		/// <returns>True if a font was found.</returns>
		public bool SetFontStyle (System.Windows.FontStyle fontStyle)
		{
			_fontStyle = fontStyle;
			return ApplyFontDescription ();
		}

		/// <summary>Set the font weight and take the nearest font.</summary>
		/// <returns>True if a font was found.</returns>
		public bool SetFontWeight (FontWeight fontWeight)
		{
			_fontWeight = fontWeight;
			return ApplyFontDescription ();
		}

		/// <summary>
		/// Take the font nearest to the font description (family, size, stretch, style, weight):
		/// the description becomes an XLFD pattern.
		/// </summary>
		private bool ApplyFontDescription ()
		{
			return SetDefaultFont (XlfdPattern (_fontFamily, _fontSize, _fontStretch, _fontStyle, _fontWeight),
			                       X11FontService.FuzzyficationPreference.Fuzzyfy);
		}

		/// <summary>
		/// The XLFD pattern of a font description. The common family names of other systems are
		/// mapped to the core font families of the X server (sans serif fonts to helvetica, serif
		/// fonts to times, monospaced fonts to courier).
		/// </summary>
		internal static string XlfdPattern (string family, float size, FontStretch stretch, System.Windows.FontStyle style, FontWeight weight)
		{
			string f = (family ?? "fixed").Trim ().ToLowerInvariant ();
			if (f == "arial" || f == "sans" || f == "sans-serif" || f == "segoe ui" || f == "verdana" || f == "tahoma" || f == "microsoft sans serif")
				f = "helvetica";
			else if (f == "times new roman" || f == "serif" || f == "georgia" || f == "cambria")
				f = "times";
			else if (f == "courier new" || f == "monospace" || f == "consolas" || f == "lucida console")
				f = "courier";

			string weightName = (weight == FontWeight.Bold ? "bold" : (weight == FontWeight.Light ? "light" : "medium"));
			string slant = (style == System.Windows.FontStyle.Italic ? "i" : (style == System.Windows.FontStyle.Oblique ? "o" : "r"));
			string setWidth;
			switch (stretch)
			{
			case FontStretch.UltraCondensed:
			case FontStretch.ExtraCondensed:
			case FontStretch.Condensed:
				setWidth = "condensed";
				break;
			case FontStretch.SemiCondensed:
				setWidth = "semicondensed";
				break;
			case FontStretch.Medium:
				setWidth = "normal";
				break;
			default:
				setWidth = "expanded";
				break;
			}
			int pixelSize = Math.Max (1, (int)Math.Round (size));
			// A family "foundry-family" (the source of a system font family, e.g. "misc-fixed") names the foundry too.
			return "-" + (f.Contains ("-") ? "" : "*-") + f + "-" + weightName + "-" + slant + "-" + setWidth + "--" + pixelSize + "-*-*-*-*-*-iso10646-1";
		}

		#endregion
	}
}

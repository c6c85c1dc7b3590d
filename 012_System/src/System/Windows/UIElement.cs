using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Media;

using MS.Internal.KnownBoxes;

namespace System.Windows
{
	/// <summary>
	/// Base of the elements: layout (measure and arrange), rendering, routed events, mouse over and
	/// enabled state.
	/// Layout runs from the top level element down and skips elements that are clean, so an element
	/// that becomes dirty (measure, arrange or rendering) makes every element above it dirty too.
	/// Routed events run from the element that raises them up the visual (else logical) parent chain
	/// (bubbling), or reach that element only (direct).
	/// </summary>
	public partial class UIElement : Visual, IInputElement
	{
		[Flags]
		internal enum CoreFlags : uint
		{
			None = 0,
			NeverMeasured = (1u << 0),
			NeverArranged = (1u << 1),
			MeasureDirty = (1u << 2),
			ArrangeDirty = (1u << 3),
			ArrangeInProgress = (1u << 4),
			RenderingDirty = (1u << 5),
			RenderingInProgress = (1u << 6),
			IsMouseOver = (1u << 7)
		}

		public static readonly DependencyProperty FocusableProperty;
		public static readonly DependencyProperty IsEnabledProperty;

		public static readonly RoutedEvent MouseDownEvent;
		public static readonly RoutedEvent MouseUpEvent;
		public static readonly RoutedEvent MouseEnterEvent;
		public static readonly RoutedEvent MouseLeaveEvent;
		public static readonly RoutedEvent MouseMoveEvent;
		public static readonly RoutedEvent MouseWheelEvent;
		public static readonly RoutedEvent MouseLeftButtonDownEvent;
		public static readonly RoutedEvent MouseLeftButtonUpEvent;
		public static readonly RoutedEvent MouseRightButtonDownEvent;
		public static readonly RoutedEvent MouseRightButtonUpEvent;
		public static readonly RoutedEvent GotFocusEvent;
		public static readonly RoutedEvent LostFocusEvent;

		internal Size _desiredSize = new Size (0, 0);
		internal Size _previousAvailableSize = new Size (0, 0);
		internal Dictionary<string, object> _dynamicAttributes = new Dictionary<string, object> ();
		internal InputBindingCollection _inputBindings = new InputBindingCollection ();

		private CoreFlags _coreFlags = CoreFlags.NeverMeasured | CoreFlags.NeverArranged | CoreFlags.MeasureDirty |
			CoreFlags.ArrangeDirty | CoreFlags.RenderingDirty;
		private Size _renderSize = new Size (0, 0);
		private Vector _visualOffset = new Vector (0, 0);
		private EventHandlersStore _eventHandlersStore = null;

		static UIElement ()
		{
			Type ownerType = typeof (UIElement);

			FocusableProperty = DependencyProperty.Register ("Focusable", typeof (bool), ownerType,
				new UIPropertyMetadata (BooleanBoxes.FalseBox));
			IsEnabledProperty = DependencyProperty.Register ("IsEnabled", typeof (bool), ownerType,
				new UIPropertyMetadata (BooleanBoxes.TrueBox, new PropertyChangedCallback (OnIsEnabledChanged)));

			// The mouse events are the ones of the Mouse class, so an element handles the events
			// the mouse raises on it.
			MouseDownEvent = Mouse.MouseDownEvent;
			MouseUpEvent = Mouse.MouseUpEvent;
			MouseEnterEvent = Mouse.MouseEnterEvent;
			MouseLeaveEvent = Mouse.MouseLeaveEvent;
			MouseMoveEvent = Mouse.MouseMoveEvent;
			MouseWheelEvent = Mouse.MouseWheelEvent;
			// The button specific events follow MouseDown and MouseUp up the tree.
			MouseLeftButtonDownEvent = EventManager.RegisterRoutedEvent ("MouseLeftButtonDown", RoutingStrategy.Bubble, typeof (MouseButtonEventHandler), ownerType);
			MouseLeftButtonUpEvent = EventManager.RegisterRoutedEvent ("MouseLeftButtonUp", RoutingStrategy.Bubble, typeof (MouseButtonEventHandler), ownerType);
			MouseRightButtonDownEvent = EventManager.RegisterRoutedEvent ("MouseRightButtonDown", RoutingStrategy.Bubble, typeof (MouseButtonEventHandler), ownerType);
			MouseRightButtonUpEvent = EventManager.RegisterRoutedEvent ("MouseRightButtonUp", RoutingStrategy.Bubble, typeof (MouseButtonEventHandler), ownerType);
			GotFocusEvent = EventManager.RegisterRoutedEvent ("GotFocus", RoutingStrategy.Bubble, typeof (RoutedEventHandler), ownerType);
			LostFocusEvent = EventManager.RegisterRoutedEvent ("LostFocus", RoutingStrategy.Bubble, typeof (RoutedEventHandler), ownerType);
		}

		private static void OnIsEnabledChanged (DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			// The element's widget draws the state (insensitive text and frame), and styles and
			// templates show it too, so the element is drawn anew.
			FrameworkElement element = d as FrameworkElement;
			Xrw.XrwCore widget = (element != null ? element.UnderlayingObjectForXaml as Xrw.XrwCore : null);
			if (widget != null)
				widget.Sensitive = (bool) e.NewValue;
			((UIElement) d).InvalidateVisual ();
		}

		#region Events

		/// <summary>
		/// Occurs when the mouse enters the element.
		/// </summary>
		public event MouseEventHandler MouseEnter {
			add { AddHandler (MouseEnterEvent, value, false); }
			remove { RemoveHandler (MouseEnterEvent, value); }
		}

		/// <summary>
		/// Occurs when the mouse leaves the element.
		/// </summary>
		public event MouseEventHandler MouseLeave {
			add { AddHandler (MouseLeaveEvent, value, false); }
			remove { RemoveHandler (MouseLeaveEvent, value); }
		}

		/// <summary>
		/// Occurs when a mouse button is released over the element.
		/// </summary>
		public event MouseButtonEventHandler MouseUp {
			add { AddHandler (MouseUpEvent, value, false); }
			remove { RemoveHandler (MouseUpEvent, value); }
		}

		/// <summary>
		/// Occurs when the element loses the focus.
		/// </summary>
		public event RoutedEventHandler LostFocus {
			add { AddHandler (LostFocusEvent, value, false); }
			remove { RemoveHandler (LostFocusEvent, value); }
		}

		/// <summary>
		/// Occurs when a key is pressed while the element (its Xrw widget) has the keyboard.
		/// </summary>
		public event KeyEventHandler KeyDown;

		/// <summary>
		/// Occurs when a key is released while the element (its Xrw widget) has the keyboard.
		/// </summary>
		public event KeyEventHandler KeyUp;

		/// <summary>
		/// Gets the handlers of KeyDown, or null.
		/// </summary>
		internal KeyEventHandler GetKeyDown {
			get { return KeyDown; }
		}

		/// <summary>
		/// Gets the handlers of KeyUp, or null.
		/// </summary>
		internal KeyEventHandler GetKeyUp {
			get { return KeyUp; }
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the size the element asked for in the last measure pass (margin included).
		/// </summary>
		public Size DesiredSize {
			get { return _desiredSize; }
		}

		/// <summary>
		/// Gets or sets the size the element was given in the last arrange pass.
		/// </summary>
		public Size RenderSize {
			get { return _renderSize; }
			set { _renderSize = value; }
		}

		/// <summary>
		/// Gets or sets the position of the element relative to its visual parent.
		/// </summary>
		protected internal Vector VisualOffset {
			get { return _visualOffset; }
			set { _visualOffset = value; }
		}

		/// <summary>
		/// Gets the position of the element in the window: the visual offsets of the element and
		/// of all elements it is laid out in.
		/// </summary>
		internal Vector AggregatedVisualOffset {
			get {
				Vector offset = new Vector (0, 0);

				for (UIElement element = this; element != null; element = element.LayoutParent)
					offset = offset + element.VisualOffset;
				return offset;
			}
		}

		/// <summary>
		/// Gets or sets whether the element takes input. A disabled element is not hit by
		/// <see cref="InputHitTest"/> and gets no mouse button events.
		/// </summary>
		public bool IsEnabled {
			get { return (bool) GetValue (IsEnabledProperty); }
			set { SetValue (IsEnabledProperty, value); }
		}

		/// <summary>
		/// Gets whether the mouse is over the element.
		/// </summary>
		public bool IsMouseOver {
			get { return ReadFlag (CoreFlags.IsMouseOver); }
		}

		/// <summary>
		/// Gets the input bindings of the element.
		/// </summary>
		public InputBindingCollection InputBindings {
			get { return _inputBindings; }
		}

		/// <summary>
		/// Gets the handlers of the element's events, or null if no handler was ever added.
		/// </summary>
		internal EventHandlersStore EventHandlersStore {
			get { return _eventHandlersStore; }
		}

		/// <summary>
		/// Gets the template that builds the element's visual tree, or null.
		/// </summary>
		internal virtual FrameworkTemplate TemplateInternal {
			get { return null; }
		}

		internal bool NeverMeasured {
			get { return ReadFlag (CoreFlags.NeverMeasured); }
			set { WriteFlag (CoreFlags.NeverMeasured, value); }
		}

		internal bool NeverArranged {
			get { return ReadFlag (CoreFlags.NeverArranged); }
			set { WriteFlag (CoreFlags.NeverArranged, value); }
		}

		internal bool MeasureDirty {
			get { return ReadFlag (CoreFlags.MeasureDirty); }
			set { WriteFlag (CoreFlags.MeasureDirty, value); }
		}

		internal bool ArrangeDirty {
			get { return ReadFlag (CoreFlags.ArrangeDirty); }
			set { WriteFlag (CoreFlags.ArrangeDirty, value); }
		}

		internal bool ArrangeInProgress {
			get { return ReadFlag (CoreFlags.ArrangeInProgress); }
			set { WriteFlag (CoreFlags.ArrangeInProgress, value); }
		}

		internal bool RenderingDirty {
			get { return ReadFlag (CoreFlags.RenderingDirty); }
			set { WriteFlag (CoreFlags.RenderingDirty, value); }
		}

		internal bool RenderingInProgress {
			get { return ReadFlag (CoreFlags.RenderingInProgress); }
			set { WriteFlag (CoreFlags.RenderingInProgress, value); }
		}

		/// <summary>
		/// Gets the element that lays this element out: the visual parent, or for template content
		/// without one, the templated parent.
		/// </summary>
		private UIElement LayoutParent {
			get {
				if (InternalVisualParent != null)
					return InternalVisualParent as UIElement;

				FrameworkElement fe = this as FrameworkElement;
				return (fe != null) ? fe.TemplatedParent as UIElement : null;
			}
		}

		#endregion

		#region Layout and rendering

		/// <summary>
		/// Measures the element: sets <see cref="DesiredSize"/>. An element that was measured
		/// before, is not dirty and gets the same available size keeps its desired size.
		/// </summary>
		/// <param name="availableSize">The space the parent can give the element.</param>
		public void Measure (Size availableSize)
		{
			if (!NeverMeasured && !MeasureDirty && DoubleUtil.AreClose (availableSize, _previousAvailableSize))
				return;

			Size previousDesiredSize = _desiredSize;

			_desiredSize = MeasureCore (availableSize);
			_previousAvailableSize = availableSize;
			MeasureDirty = false;
			NeverMeasured = false;

			// Another desired size means another arrangement.
			if (!DoubleUtil.AreClose (_desiredSize, previousDesiredSize))
				InvalidateArrange ();
		}

		/// <summary>
		/// Computes the desired size; derived elements measure their content here.
		/// </summary>
		internal virtual Size MeasureCore (Size availableSize)
		{
			return new Size (0, 0);
		}

		/// <summary>
		/// Arranges the element in finalRect: sets <see cref="RenderSize"/> and
		/// <see cref="VisualOffset"/>. An element that was never measured, or is to be measured
		/// again, is measured first.
		/// </summary>
		/// <param name="finalRect">The place the parent gives the element, in the parent's coordinates.</param>
		public void Arrange (Rect finalRect)
		{
			if (NeverMeasured)
				Measure (finalRect.Size);
			else if (MeasureDirty)
				Measure (_previousAvailableSize);

			ArrangeCore (finalRect);
			ArrangeDirty = false;
			NeverArranged = false;
		}

		/// <summary>
		/// Places the element; derived elements arrange their content here.
		/// </summary>
		internal virtual void ArrangeCore (Rect finalRect)
		{
			Size previousRenderSize = RenderSize;

			RenderSize = finalRect.Size;
			VisualOffset = new Vector (finalRect.X, finalRect.Y);

			if (RenderSize != previousRenderSize) {
				InvalidateRender ();
				OnRenderSizeChanged (new SizeChangedInfo (this, previousRenderSize,
					RenderSize.Width != previousRenderSize.Width, RenderSize.Height != previousRenderSize.Height));
			}
		}

		/// <summary>
		/// Called when the render size changed during arrange.
		/// </summary>
		protected internal virtual void OnRenderSizeChanged (SizeChangedInfo sizeInfo)
		{
		}

		/// <summary>
		/// Renders the element and its visual children, as far as they are dirty.
		/// </summary>
		public void Render ()
		{
			RenderCore ();
		}

		/// <summary>
		/// Renders the element if it is dirty; derived elements draw themselves here. The base
		/// element draws nothing of its own and renders its visual children.
		/// </summary>
		internal virtual void RenderCore ()
		{
			if (!RenderingDirty)
				return;

			RenderingDirty = false;
			for (int i = 0; i < VisualChildrenCount; i++) {
				UIElement child = GetVisualChild (i) as UIElement;

				if (child != null)
					child.Render ();
			}
		}

		/// <summary>
		/// Makes the element and all elements above it measure again.
		/// </summary>
		public override void InvalidateMeasure ()
		{
			for (UIElement element = this; element != null; element = element.LayoutParent)
				element.MeasureDirty = true;
		}

		/// <summary>
		/// Makes the element and all elements above it arrange again.
		/// </summary>
		public void InvalidateArrange ()
		{
			for (UIElement element = this; element != null; element = element.LayoutParent)
				element.ArrangeDirty = true;
		}

		/// <summary>
		/// Makes the element and all elements above it render again.
		/// </summary>
		internal void InvalidateRender ()
		{
			for (UIElement element = this; element != null; element = element.LayoutParent)
				element.RenderingDirty = true;
		}

		/// <summary>
		/// Makes the element arrange and render again.
		/// </summary>
		public virtual void InvalidateVisual ()
		{
			InvalidateArrange ();
			InvalidateRender ();
		}

		/// <summary>
		/// Draws the element's own content into the drawing context; the base element has none.
		/// </summary>
		/// <param name="drawingContext">The context that records the drawing into the element's shader pipe.</param>
		protected virtual void OnRender (DrawingContext drawingContext)
		{
		}

		/// <summary>
		/// Opens a drawing context that records into the element's pipe of the current shader tree.
		/// </summary>
		internal virtual DrawingContext RenderOpen ()
		{
			return new DrawingContext (this, X11.ShaderTree.CurrentTree);
		}

		/// <summary>
		/// Gets the Xrw widget or figure the element stands for; an element that wraps none gives null.
		/// </summary>
		public virtual Xrw.XrwICompositeChild Unwrap ()
		{
			return null;
		}

		#endregion

		#region Hit testing

		/// <summary>
		/// The area of the element, in window coordinates.
		/// </summary>
		protected override Rect GetContentBounds ()
		{
			Vector offset = AggregatedVisualOffset;

			return new Rect (offset.X, offset.Y, RenderSize.Width, RenderSize.Height);
		}

		/// <summary>
		/// Returns the enabled element under a point: the innermost one, and of overlapping
		/// children the one added last. Disabled elements and their content are not hit.
		/// </summary>
		/// <param name="point">The point, relative to this element.</param>
		/// <returns>The element hit, or null.</returns>
		public IInputElement InputHitTest (Point point)
		{
			UIElement hit = null;

			VisualTreeHelper.HitTest (this,
				(DependencyObject potentialHitTestTarget) => {
					UIElement element = potentialHitTestTarget as UIElement;

					return (element != null && !element.IsEnabled) ? HitTestFilterBehavior.ContinueSkipSelfAndChildren : HitTestFilterBehavior.Continue;
				},
				(HitTestResult result) => {
					// The visual hit stands for the element it belongs to.
					for (Visual visual = result.VisualHit as Visual; visual != null && hit == null; visual = visual.InternalVisualParent as Visual)
						hit = visual as UIElement;
					return HitTestResultBehavior.Stop;
				},
				new PointHitTestParameters (point + AggregatedVisualOffset));

			return hit;
		}

		#endregion

		#region Routed events

		/// <summary>
		/// Adds a handler of a routed event.
		/// </summary>
		public void AddHandler (RoutedEvent routedEvent, Delegate handler)
		{
			AddHandler (routedEvent, handler, false);
		}

		/// <summary>
		/// Adds a handler of a routed event.
		/// </summary>
		/// <param name="routedEvent">The event.</param>
		/// <param name="handler">The handler, of the event's handler type.</param>
		/// <param name="handledEventsToo">True if the handler also runs for events already marked as handled.</param>
		public void AddHandler (RoutedEvent routedEvent, Delegate handler, bool handledEventsToo)
		{
			if (_eventHandlersStore == null)
				_eventHandlersStore = new EventHandlersStore ();

			_eventHandlersStore.AddRoutedEventHandler (routedEvent, handler, handledEventsToo);
			OnAddHandler (routedEvent, handler);
		}

		/// <summary>
		/// Removes a handler of a routed event; an unknown handler is ignored.
		/// </summary>
		public void RemoveHandler (RoutedEvent routedEvent, Delegate handler)
		{
			if (_eventHandlersStore == null)
				return;

			_eventHandlersStore.RemoveRoutedEventHandler (routedEvent, handler);
			OnRemoveHandler (routedEvent, handler);
		}

		/// <summary>
		/// Called after a handler of a routed event was added.
		/// </summary>
		internal virtual void OnAddHandler (RoutedEvent routedEvent, Delegate handler)
		{
		}

		/// <summary>
		/// Called after a handler of a routed event was removed.
		/// </summary>
		internal virtual void OnRemoveHandler (RoutedEvent routedEvent, Delegate handler)
		{
		}

		/// <summary>
		/// Adds a handler of a plain CLR event of the element.
		/// </summary>
		internal void EventHandlersStoreAdd (EventPrivateKey key, Delegate handler)
		{
			if (_eventHandlersStore == null)
				_eventHandlersStore = new EventHandlersStore ();

			_eventHandlersStore.Add (key, handler);
		}

		/// <summary>
		/// Removes a handler of a plain CLR event of the element.
		/// </summary>
		internal void EventHandlersStoreRemove (EventPrivateKey key, Delegate handler)
		{
			if (_eventHandlersStore != null)
				_eventHandlersStore.Remove (key, handler);
		}

		/// <summary>
		/// Raises a routed event on this element. A bubbling event reaches this element and then
		/// every element up the parent chain; a direct event reaches this element only. Each
		/// element runs its handlers in the order they were added, with the element as sender;
		/// once a handler sets Handled, only the handlers added with handledEventsToo run.
		/// </summary>
		/// <param name="e">The event data; its RoutedEvent names the event. The source is this
		/// element unless the data already has one.</param>
		public void RaiseEvent (RoutedEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException ("e");
			if (e.RoutedEvent == null)
				throw new InvalidOperationException ("The event data of RaiseEvent must name a routed event.");

			if (e.Source == null)
				e.Source = this;

			InvokeHandlers (e);
			if (e.RoutedEvent.RoutingStrategy != RoutingStrategy.Bubble)
				return;

			// The parent chain is the one of VisualTreeHelper: the visual parent, else the
			// templated parent, else the logical parent.
			DependencyObject current = VisualTreeHelper.GetParent (this);
			while (current != null) {
				UIElement element = current as UIElement;

				if (element != null)
					element.InvokeHandlers (e);
				current = (current is Visual) ? VisualTreeHelper.GetParent (current) : null;
			}
		}

		private void InvokeHandlers (RoutedEventArgs e)
		{
			if (_eventHandlersStore == null)
				return;

			foreach (RoutedEventHandlerInfo info in _eventHandlersStore.GetRoutedEventHandlers (e.RoutedEvent)) {
				if (!e.Handled || info.InvokeHandledEventsToo)
					e.InvokeHandler (info.Handler, this);
			}
		}

		#endregion

		#region Input

		/// <summary>
		/// Sets whether the mouse is over the element; a change draws the element anew, as
		/// styles and templates show it.
		/// </summary>
		internal void UpdateIsMouseOver (bool isMouseOver)
		{
			if (isMouseOver == IsMouseOver)
				return;

			WriteFlag (CoreFlags.IsMouseOver, isMouseOver);
			InvalidateRender ();
		}

		/// <summary>
		/// Raises MouseEnter on this element (for its Xrw widget).
		/// </summary>
		internal void RaiseMouseEnter ()
		{
			RaiseMouseEnter (this, null, Environment.TickCount);
		}

		/// <summary>
		/// Raises MouseEnter.
		/// </summary>
		/// <param name="source">The element the mouse entered; if it is no element (but the Xrw
		/// widget that reported the X event, or null), this element.</param>
		/// <param name="mouseDevice">The mouse device, or null for the primary one.</param>
		/// <param name="timestamp">The time of the X event.</param>
		internal void RaiseMouseEnter (object source, MouseDevice mouseDevice, int timestamp)
		{
			RaiseMouseEvent (MouseEnterEvent, source, mouseDevice, timestamp);
		}

		/// <summary>
		/// Raises MouseLeave on this element (for its Xrw widget).
		/// </summary>
		internal void RaiseMouseLeave ()
		{
			RaiseMouseLeave (this, null, Environment.TickCount);
		}

		/// <summary>
		/// Raises MouseLeave; the parameters are those of <see cref="RaiseMouseEnter(object, MouseDevice, int)"/>.
		/// </summary>
		internal void RaiseMouseLeave (object source, MouseDevice mouseDevice, int timestamp)
		{
			RaiseMouseEvent (MouseLeaveEvent, source, mouseDevice, timestamp);
		}

		/// <summary>
		/// Raises MouseMove.
		/// </summary>
		/// <param name="source">The element under the mouse; if it is no element, this element.</param>
		/// <param name="mouseDevice">The mouse device, or null for the primary one.</param>
		/// <param name="position">The position of the mouse: in window coordinates if source is an
		/// element, else relative to this element's widget.</param>
		/// <param name="timestamp">The time of the X event.</param>
		internal void RaiseMouseMove (object source, MouseDevice mouseDevice, Point position, int timestamp)
		{
			UIElement target = (source as UIElement) ?? this;
			MouseEventArgs args = new MouseEventArgs (mouseDevice ?? InputManager.Current.PrimaryMouseDevice, timestamp);

			args.RoutedEvent = MouseMoveEvent;
			args.SetPosition (position, (source is UIElement) ? null : target);
			target.RaiseEvent (args);
		}

		/// <summary>
		/// Raises MouseDown and then MouseLeftButtonDown or MouseRightButtonDown for a press of the
		/// X button 1 (left), 2 (middle) or 3 (right); the button is pressed on the mouse device
		/// from now on. A disabled element gets no event.
		/// </summary>
		/// <param name="source">The element under the mouse; if it is no element, this element.</param>
		/// <param name="mouseDevice">The mouse device, or null for the primary one.</param>
		/// <param name="position">The position of the mouse: in window coordinates if source is an
		/// element, else relative to this element's widget.</param>
		/// <param name="timestamp">The time of the X event.</param>
		/// <param name="button">The number of the X button.</param>
		internal void RaiseMouseDown (object source, MouseDevice mouseDevice, Point position, int timestamp, int button)
		{
			RaiseMouseButtonEvent (true, source, mouseDevice, position, timestamp, button);
		}

		/// <summary>
		/// Raises the events of a button release on this element (for its Xrw widget), at the
		/// last known position of the mouse.
		/// </summary>
		/// <param name="button">The number of the X button.</param>
		internal void RaiseMouseUp (int button)
		{
			MouseDevice device = InputManager.Current.PrimaryMouseDevice;

			RaiseMouseUp (this, device, device.GetPosition (null), Environment.TickCount, button);
		}

		/// <summary>
		/// Raises MouseUp and then MouseLeftButtonUp or MouseRightButtonUp for a release of the X
		/// button 1 (left), 2 (middle) or 3 (right); the button is released on the mouse device
		/// from now on. The X buttons 4 and 5 (the wheel) raise MouseWheel with a delta of -10 and
		/// 10. A disabled element gets no event. The parameters are those of
		/// <see cref="RaiseMouseDown"/>.
		/// </summary>
		internal void RaiseMouseUp (object source, MouseDevice mouseDevice, Point position, int timestamp, int button)
		{
			RaiseMouseButtonEvent (false, source, mouseDevice, position, timestamp, button);
		}

		/// <summary>
		/// Raises GotFocus on this element.
		/// </summary>
		internal void RaiseGotFocus ()
		{
			RaiseEvent (new RoutedEventArgs (GotFocusEvent, this));
		}

		/// <summary>
		/// Raises LostFocus on this element.
		/// </summary>
		internal void RaiseLostFocus ()
		{
			RaiseEvent (new RoutedEventArgs (LostFocusEvent, this));
		}

		private void RaiseMouseEvent (RoutedEvent routedEvent, object source, MouseDevice mouseDevice, int timestamp)
		{
			UIElement target = (source as UIElement) ?? this;
			MouseEventArgs args = new MouseEventArgs (mouseDevice ?? InputManager.Current.PrimaryMouseDevice, timestamp);

			args.RoutedEvent = routedEvent;
			target.RaiseEvent (args);
		}

		private void RaiseMouseButtonEvent (bool pressed, object source, MouseDevice mouseDevice, Point position, int timestamp, int button)
		{
			UIElement target = (source as UIElement) ?? this;
			MouseDevice device = mouseDevice ?? InputManager.Current.PrimaryMouseDevice;
			IInputElement relativeTo = (source is UIElement) ? null : target;

			if (!target.IsEnabled)
				return;

			if (button == 4 || button == 5) {
				// The wheel turns by a press and a release; the release raises the event.
				if (pressed)
					return;

				MouseWheelEventArgs wheelArgs = new MouseWheelEventArgs (device, timestamp, (button == 4) ? -10 : 10);
				wheelArgs.RoutedEvent = MouseWheelEvent;
				wheelArgs.SetPosition (position, relativeTo);
				target.RaiseEvent (wheelArgs);
				return;
			}

			MouseButton mouseButton;
			RoutedEvent buttonEvent;
			if (button == 1) {
				mouseButton = MouseButton.Left;
				buttonEvent = pressed ? MouseLeftButtonDownEvent : MouseLeftButtonUpEvent;
			}
			else if (button == 2) {
				mouseButton = MouseButton.Middle;
				buttonEvent = null;
			}
			else if (button == 3) {
				mouseButton = MouseButton.Right;
				buttonEvent = pressed ? MouseRightButtonDownEvent : MouseRightButtonUpEvent;
			}
			else
				return;

			device.UpdateButtonState (mouseButton, pressed ? MouseButtonState.Pressed : MouseButtonState.Released);

			MouseButtonEventArgs args = new MouseButtonEventArgs (device, timestamp, mouseButton);
			args.RoutedEvent = pressed ? MouseDownEvent : MouseUpEvent;
			args.SetPosition (position, relativeTo);
			target.RaiseEvent (args);

			// The same event data goes on, so a handler that handled MouseDown (MouseUp) also
			// handled the button specific event.
			if (buttonEvent != null) {
				args.RoutedEvent = buttonEvent;
				target.RaiseEvent (args);
			}
		}

		#endregion

		private bool ReadFlag (CoreFlags flags)
		{
			return (_coreFlags & flags) != 0;
		}

		private void WriteFlag (CoreFlags flags, bool value)
		{
			if (value)
				_coreFlags |= flags;
			else
				_coreFlags &= ~flags;
		}
	}
}

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Data;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Diagnostics;
using X11;
using Xrw;
using Xrw.Utils;
using MS.Internal.KnownBoxes;
using XrwXAML;

namespace System.Windows
{
	// Summary:
	//  This element serve as a base class for derived widgets.  
	public class FrameworkElement : UIElement, XrwICompositeChildWrapper, XrwICompositeChildXamlWrapper, XrwXAML.XrwICompositeChildForXaml
	{
		[Flags]
		public enum InternalFlags : UInt32
		{
			None = 0,
			IsThemeStyleUpdateInProgress = (1u << 7),
			IsInitialized = (1u << 15),
			HasStyleEverBeenFetched = (1u << 21),
			HasThemeStyleEverBeenFetched = (1u << 22),
			HasTemplateGeneratedSubTree = (1u << 24),
			HasStyleInvalidated = (1u << 27),
			BypassLayoutPolicies = (1u << 31)
		}

		public static readonly DependencyProperty ActualHeightProperty;
		public static readonly DependencyProperty ActualWidthProperty;
		public static readonly DependencyProperty DataContextProperty;
		protected internal static readonly DependencyProperty DefaultStyleKeyProperty;
		public static readonly DependencyProperty FlowDirectionProperty;
		public static readonly DependencyProperty HeightProperty;
		public static readonly DependencyProperty MarginProperty;
		public static readonly DependencyProperty MaxHeightProperty;
		public static readonly DependencyProperty MaxWidthProperty;
		public static readonly DependencyProperty MinHeightProperty;
		public static readonly DependencyProperty MinWidthProperty;
		public static readonly DependencyProperty NameProperty;
		public static readonly DependencyProperty OverridesDefaultStyleProperty;
		public static readonly DependencyProperty StyleProperty;
		public static readonly DependencyProperty OpacityProperty;
		public static readonly DependencyProperty TagProperty;
		public static readonly DependencyProperty ToolTipProperty;
		public static readonly DependencyProperty UseLayoutRoundingProperty;
		public static readonly DependencyProperty HorizontalAlignmentProperty;
		public static readonly DependencyProperty VerticalAlignmentProperty;
		public static readonly DependencyProperty WidthProperty;
		internal static readonly EventPrivateKey InitializedKey;
		public static readonly RoutedEvent LoadedEvent;

		protected FrameworkElement ()
		{
			// Key bindings added to InputBindings are sent on to the WM shell's input receiver.
			// Anything that is not a KeyBinding is ignored.
			_inputBindings.CollectionChanged += new NotifyCollectionChangedEventHandler ((object sender, NotifyCollectionChangedEventArgs e) => {
				if (e.Action == NotifyCollectionChangedAction.Add) {
					foreach (object item in e.NewItems) {
						if (item is System.Windows.Input.KeyBinding)
							AddKeyBinding (item as System.Windows.Input.KeyBinding);
						}
					}

				// Replace and Reset also pass through here to remove OldItems. Reset usually gives
				// no OldItems, so the null check skips it.
				if ((e.Action == NotifyCollectionChangedAction.Remove || e.Action == NotifyCollectionChangedAction.Replace || e.Action == NotifyCollectionChangedAction.Reset) && e.OldItems != null) {
					foreach (object item in e.OldItems) {
						if (item is System.Windows.Input.KeyBinding)
							RemoveKeyBinding (item as System.Windows.Input.KeyBinding);
						}
					}

				// A Move action always throws, even though the message mentions Replace.
				if (e.Action == NotifyCollectionChangedAction.Move)
					throw new NotImplementedException (this.GetType ().Name + ".ctr() Doesn't define an InputBindings.CollectionChanged procedure to handle Replace!");
				});
			}

		static FrameworkElement ()
		{
			InitializedKey = new EventPrivateKey ();

			Type ownerType = typeof (FrameworkElement);

			ActualHeightProperty = DependencyProperty.Register ("ActualHeight", typeof (double), ownerType,
				new ReadOnlyFrameworkPropertyMetadata (0.0, new GetReadOnlyValueCallback (GetActualHeight)));
			ActualWidthProperty = DependencyProperty.Register ("ActualWidth", typeof (double), ownerType,
				new ReadOnlyFrameworkPropertyMetadata (0.0, new GetReadOnlyValueCallback (GetActualWidth)));
			DataContextProperty = DependencyProperty.Register ("DataContext", typeof (object), ownerType);
			DefaultStyleKeyProperty = DependencyProperty.Register ("DefaultStyleKey", typeof (object), ownerType,
				new FrameworkPropertyMetadata (null, FrameworkPropertyMetadataOptions.AffectsMeasure, (PropertyChangedCallback) null, (CoerceValueCallback) null, (ValidateValueCallback) null, false));
			FlowDirectionProperty = DependencyProperty.Register ("FlowDirection", typeof (FlowDirection), ownerType,
				new XrwObjectPropertyMetadata (new Thickness (0.0), FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
					new XrwObjectGetValueCallback (GetFlowDirection), new XrwObjectSetValueCallback (SetFlowDirection)));
			HeightProperty = DependencyProperty.Register ("Height", typeof (double), ownerType, new FrameworkPropertyMetadata (Double.NaN));
			MarginProperty = DependencyProperty.Register ("Margin", typeof (Thickness), ownerType,
				new XrwObjectPropertyMetadata (new Thickness (0.0), FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
					new XrwObjectGetValueCallback (GetMargin), new XrwObjectSetValueCallback (SetMargin)));
			MaxHeightProperty = DependencyProperty.Register ("MaxHeight", typeof (double), ownerType, new FrameworkPropertyMetadata (Double.PositiveInfinity));
			MaxWidthProperty = DependencyProperty.Register ("MaxWidth", typeof (double), ownerType, new FrameworkPropertyMetadata (Double.PositiveInfinity));
			MinHeightProperty = DependencyProperty.Register ("MinHeight", typeof (double), ownerType, new FrameworkPropertyMetadata (0.0));
			MinWidthProperty = DependencyProperty.Register ("MinWidth", typeof (double), ownerType, new FrameworkPropertyMetadata (0.0));
			NameProperty = DependencyProperty.Register ("Name", typeof (string), ownerType,
				new XrwObjectPropertyMetadata ("", FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
					new XrwObjectGetValueCallback (GetName), new XrwObjectSetValueCallback (SetName)));
			OpacityProperty = DependencyProperty.Register ("Opacity", typeof (double), ownerType,
				new XrwObjectPropertyMetadata (1.0, FrameworkPropertyMetadataOptions.None, (PropertyChangedCallback) null, (CoerceValueCallback) null, (ValidateValueCallback) null,
					new XrwObjectGetValueCallback (GetOpacity), new XrwObjectSetValueCallback (SetOpacity)));
			OverridesDefaultStyleProperty = DependencyProperty.Register ("OverridesDefaultStyle", typeof (bool), ownerType,
				new FrameworkPropertyMetadata (BooleanBoxes.FalseBox, FrameworkPropertyMetadataOptions.AffectsMeasure, (PropertyChangedCallback) null, (CoerceValueCallback) null, (ValidateValueCallback) null, false));
			StyleProperty = DependencyProperty.Register ("Style", typeof (Style), ownerType,
				new FrameworkPropertyMetadata (null, FrameworkPropertyMetadataOptions.None, new PropertyChangedCallback (OnStyleChanged), (CoerceValueCallback) null));
			TagProperty = DependencyProperty.Register ("Tag", typeof (object), ownerType,
				new XrwObjectPropertyMetadata (null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
					new XrwObjectGetValueCallback (GetTag), new XrwObjectSetValueCallback (SetTag)));
			ToolTipProperty = DependencyProperty.Register ("ToolTip", typeof (object), ownerType,
				new XrwObjectPropertyMetadata (null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
					new XrwObjectGetValueCallback (GetToolTip), new XrwObjectSetValueCallback (SetToolTip)));
			UseLayoutRoundingProperty = DependencyProperty.Register ("UseLayoutRounding", typeof (bool), ownerType);
			HorizontalAlignmentProperty = DependencyProperty.Register ("HorizontalAlignment", typeof (HorizontalAlignment), ownerType,
				new FrameworkPropertyMetadata (HorizontalAlignment.Stretch, FrameworkPropertyMetadataOptions.AffectsArrange, (PropertyChangedCallback) null, (CoerceValueCallback) null,
					new ValidateValueCallback (ValidateHorizontalAlignmentValue), false));
			VerticalAlignmentProperty = DependencyProperty.Register ("VerticalAlignment", typeof (VerticalAlignment), ownerType,
				new FrameworkPropertyMetadata (VerticalAlignment.Stretch, FrameworkPropertyMetadataOptions.AffectsArrange, (PropertyChangedCallback) null, (CoerceValueCallback) null,
					new ValidateValueCallback (ValidateVerticalAlignmentValue), false));
			WidthProperty = DependencyProperty.Register ("Width", typeof (double), ownerType, new FrameworkPropertyMetadata (Double.NaN));
			LoadedEvent = EventManager.RegisterRoutedEvent ("Loaded", RoutingStrategy.Direct, typeof (RoutedEventHandler), ownerType);
			}

		private static object GetActualHeight (DependencyObject d)
		{
			FrameworkElement item = d as FrameworkElement;

			if (item == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'FrameworkElement'.");

			// For painters do we need to convert the actual size in points
			if (item.UnderlayingObjectForXaml is XrwCore)
				return (item.UnderlayingObjectForXaml as XrwCore).AssignedSize.Height * 72.0 / 96.0;

			return item.RenderSize.Height;
			}

		private static object GetActualWidth (DependencyObject d)
		{
			FrameworkElement item = d as FrameworkElement;

			if (item == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'FrameworkElement'.");

			// For painters do we need to convert the actual width in points
			if (item.UnderlayingObjectForXaml is XrwCore)
				return (item.UnderlayingObjectForXaml as XrwCore).AssignedSize.Width * 72.0 / 96.0;

			return item.RenderSize.Width;
			}

		private static object GetFlowDirection (DependencyObject d)
		{
			FrameworkElement item = d as FrameworkElement;

			if (item == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'FrameworkElement'.");

			return item.AttributeStore.FlowDirection;
		}

		private static void SetFlowDirection (DependencyObject d, Object value)
		{
			FrameworkElement item = d as FrameworkElement;

			if (item == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'FrameworkElement'.");
			else if (value.GetType () != typeof (FlowDirection))
				throw new ArgumentException ("The value to set must be of type 'System.Windows.FlowDirection'.");

			item.AttributeStore.FlowDirection = (FlowDirection) value;
		}

		private static object GetMargin (DependencyObject d)
		{
			FrameworkElement item = d as FrameworkElement;

			if (item == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'FrameworkElement'.");

			return item.AttributeStore.Margin;
		}

		private static void SetMargin (DependencyObject d, Object value)
		{
			FrameworkElement item = d as FrameworkElement;

			if (item == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'FrameworkElement'.");
			else if (value.GetType () != typeof (Thickness))
				throw new ArgumentException ("The value to set must be of type 'System.Windows.Thickness'.");

			item.AttributeStore.Margin = (Thickness) value;
		}

		private static object GetName (DependencyObject d)
		{
			FrameworkElement item = d as FrameworkElement;

			if (item == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'FrameworkElement'.");

			return item.AttributeStore.Name;
		}

		private static void SetName (DependencyObject d, Object value)
		{
			FrameworkElement item = d as FrameworkElement;

			if (item == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'FrameworkElement'.");
			else if (value.GetType () != typeof (string))
				throw new ArgumentException ("The value to set must be of type 'System.String'.");

			item.AttributeStore.Name = value.ToString ();
		}

		private static object GetOpacity (DependencyObject d)
		{
			FrameworkElement item = d as FrameworkElement;

			if (item == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'FrameworkElement'.");

			return item.AttributeStore.Opacity;
		}

		private static void SetOpacity (DependencyObject d, Object value)
		{
			FrameworkElement item = d as FrameworkElement;

			if (item == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'FrameworkElement'.");
			else if (value.GetType () != typeof (double))
				throw new ArgumentException ("The value to set must be of type 'System.Double'.");

			item.AttributeStore.Opacity = (double) value;
		}

		private static void OnStyleChanged (DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			FrameworkElement fe = d as FrameworkElement;

			if (fe != null) {
				fe.UpdateStyle ((Style) e.OldValue, (Style) e.NewValue);
				}
			}

		private static object GetTag (DependencyObject d)
		{
			FrameworkElement item = d as FrameworkElement;

			if (item == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'FrameworkElement'.");

			return item.AttributeStore.Tag;
		}

		private static void SetTag (DependencyObject d, Object value)
		{
			FrameworkElement item = d as FrameworkElement;

			if (item == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'FrameworkElement'.");

			item.AttributeStore.Tag = value;
		}

		private static object GetToolTip (DependencyObject d)
		{
			FrameworkElement item = d as FrameworkElement;

			if (item == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'FrameworkElement'.");

			if (typeof (System.Windows.Shapes.Shape).IsAssignableFrom (item.GetType ()))
				return null;

			return item.AttributeStore.ToolTip;
		}

		private static void SetToolTip (DependencyObject d, Object value)
		{
			FrameworkElement item = d as FrameworkElement;

			if (item == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'FrameworkElement'.");

			if (typeof (System.Windows.Shapes.Shape).IsAssignableFrom (item.GetType ()))
				return;

			item.AttributeStore.ToolTip = (value != null) ? value.ToString () : null;
		}

		internal static bool ValidateHorizontalAlignmentValue (object value)
		{
			HorizontalAlignment h = (HorizontalAlignment) value;

			return (h == HorizontalAlignment.Left ||
					h == HorizontalAlignment.Center ||
					h == HorizontalAlignment.Right ||
					h == HorizontalAlignment.Stretch);
			}

		internal static bool ValidateVerticalAlignmentValue (object value)
		{
			VerticalAlignment v = (VerticalAlignment) value;

			return (v == VerticalAlignment.Top ||
					v == VerticalAlignment.Center ||
					v == VerticalAlignment.Bottom ||
					v == VerticalAlignment.Stretch);
			}

		// Summary:
		//  Occurs when this object is initialized and all properties you set in xaml are registered.  
		public event EventHandler Initialized {
			add { EventHandlersStoreAdd (InitializedKey, value); }
			remove { EventHandlersStoreRemove (InitializedKey, value); }
			}

		// Summary:
		//  Occurs when the ActualHeight or ActualWidth properties changed. This event is synchronious.  
		public event SizeChangedEventHandler SizeChanged;

		// Summary:
		//  Occurs when this object is loaded. This event is asynchronious. 
		public event RoutedEventHandler Loaded {
			add { AddHandler (LoadedEvent, value, false); }
			remove { RemoveHandler (LoadedEvent, value); }
			}

        public virtual void RegisterUnderlayingObjectMouseEvents ()
        {
            XrwCore core = UnderlayingObjectForXaml as XrwCore;

            if (core == null)
                return;
        
            core.ButtonPress += this.HandleUnderlayingObjectMouseButtonPressDefault;
            core.ButtonRelease += this.HandleUnderlayingObjectMouseButtonReleaseDefault;
            core.Enter += this.HandleUnderlayingObjectMouseEnterDefault;
            core.Leave += this.HandleUnderlayingObjectMouseLeaveDefault;
            core.Motion += this.HandleUnderlayingObjectMouseMoveDefault;
            }

        public virtual void UnregisterUnderlayingObjectMouseEvents ()
        {
            XrwCore core = UnderlayingObjectForXaml as XrwCore;

            if (core == null)
                return;

            core.ButtonPress -= this.HandleUnderlayingObjectMouseButtonPressDefault;
            core.ButtonRelease -= this.HandleUnderlayingObjectMouseButtonReleaseDefault;
            core.Enter -= this.HandleUnderlayingObjectMouseEnterDefault;
            core.Leave -= this.HandleUnderlayingObjectMouseLeaveDefault;
            core.Motion -= this.HandleUnderlayingObjectMouseMoveDefault;
            }

        /// <summary>
        /// X buttons 1 to 3 map to Left, Middle and Right. Each event is raised only if a handler
        /// for it is registered in this element's store.
        /// </summary>
        private void HandleUnderlayingObjectMouseButtonPressDefault (XrwRectObj source, XrwButtonEvent e)
        {
            if (!IsEnabled)
                return;

            // left, middle, right button
            if (e.Event.button >= 1 && e.Event.button <= 3) {

                EventHandlersStore store = this.EventHandlersStore;

                if (store == null)
                    return;

                System.Windows.Input.MouseButton button = System.Windows.Input.MouseButton.Left;

                if (e.Event.button == 1)
                    button = System.Windows.Input.MouseButton.Left;
                else if (e.Event.button == 2)
                    button = System.Windows.Input.MouseButton.Middle;
                else if (e.Event.button == 3)
                    button = System.Windows.Input.MouseButton.Right;

                // When the mouse button is pressed and the UIElement does not have mouse capture, 
                // the MouseDown event is raised first and is followed by MouseLeftButtonDown or 
                // MouseRightButtonDown. This is a routed event that enters the UIElement from the 
                // root and routes to the element that was the source of the original event (bubbling phase). 

                if (store.Contains (UIElement.MouseDownEvent)) {
                    // Pushing the mouse device to the device stack and fire the event
                    System.Windows.Input.MouseDevice device = System.Windows.Input.InputManager.Current.XrwXamlAttachPrimaryMouseDevice (this);
                    System.Windows.Input.MouseButtonEventArgs args = new System.Windows.Input.MouseButtonEventArgs (device, (int) e.Event.time, button);
                    args.RoutedEvent = UIElement.MouseDownEvent;
                    args.SetPosition (new Point (e.Event.x, e.Event.y), this);

                    // Events are raised on the XAML wrapper of the X source, which may be a child
                    // rather than this element.
                    UIElement ui = (source is XrwICoreForXaml) ? (source as XrwICoreForXaml).XamlWrapper : null;

                    // This should never happen
                    if (ui != null)
                        ui.RaiseEvent (args);

                    // Popping  the primary mouse device from the device stack
                    System.Windows.Input.InputManager.Current.XrwXamlDetachPrimaryMouseDevice ();
                    }

                if (button == System.Windows.Input.MouseButton.Left && store.Contains (UIElement.MouseLeftButtonDownEvent)) {
                    // Pushing the mouse device to the device stack and fire the event
                    System.Windows.Input.MouseDevice device = System.Windows.Input.InputManager.Current.XrwXamlAttachPrimaryMouseDevice (this);
                    System.Windows.Input.MouseButtonEventArgs args = new System.Windows.Input.MouseButtonEventArgs (device, (int) e.Event.time, button);
                    args.RoutedEvent = UIElement.MouseLeftButtonDownEvent;
                    args.SetPosition (new Point (e.Event.x, e.Event.y), this);

                    UIElement ui = (source is XrwICoreForXaml) ? (source as XrwICoreForXaml).XamlWrapper : null;

                    // This should never happen
                    if (ui != null)
                        ui.RaiseEvent (args);

                    // Popping the primary mouse device from the device stack
                    System.Windows.Input.InputManager.Current.XrwXamlDetachPrimaryMouseDevice ();
                    }

                if (button == System.Windows.Input.MouseButton.Right && store.Contains (UIElement.MouseRightButtonDownEvent)) {
                    // Pushing the mouse device to the device stack and fire the event
                    System.Windows.Input.MouseDevice device = System.Windows.Input.InputManager.Current.XrwXamlAttachPrimaryMouseDevice (this);
                    System.Windows.Input.MouseButtonEventArgs args = new System.Windows.Input.MouseButtonEventArgs (device, (int) e.Event.time, button);
                    args.RoutedEvent = UIElement.MouseRightButtonDownEvent;
                    args.SetPosition (new Point (e.Event.x, e.Event.y), this);

                    UIElement ui = (source is XrwICoreForXaml) ? (source as XrwICoreForXaml).XamlWrapper : null;

                    // This should never happen
                    if (ui != null)
                        ui.RaiseEvent (args);

                    // Popping the primary mouse device from the device stack
                    System.Windows.Input.InputManager.Current.XrwXamlDetachPrimaryMouseDevice ();
                    }

                // For some classes (for example Scripting_Libre.Button) we need to fire some extra events

                if (typeof (System.Windows.Controls.Primitives.ButtonBase).IsAssignableFrom (base.GetType ()) && (this as System.Windows.Controls.Primitives.ButtonBase).ClickMode == ClickMode.Press && store.Contains (System.Windows.Controls.Primitives.ButtonBase.ClickEvent)) {
                    RoutedEventArgs args = new RoutedEventArgs (System.Windows.Controls.Primitives.ButtonBase.ClickEvent, source);

                    UIElement ui = (source is XrwICoreForXaml) ? (source as XrwICoreForXaml).XamlWrapper : null;

                    // This should never happen
                    if (ui != null)
                        ui.RaiseEvent (args);
                    }
				}
			}

        /// <summary>
        /// On release only one of MouseUp, MouseLeftButtonUp or MouseRightButtonUp is raised,
        /// because these are an else-if chain. Click and double-click events are checked separately
        /// after it.
        /// </summary>
        private void HandleUnderlayingObjectMouseButtonReleaseDefault (XrwRectObj source, XrwButtonEvent e)
        {
            if (!IsEnabled)
                return;

            // left, middle, right button
            if (e.Event.button >= 1 && e.Event.button <= 3) {

                System.Windows.Input.MouseButton button = System.Windows.Input.MouseButton.Left;

                if (e.Event.button == 1)
                    button = System.Windows.Input.MouseButton.Left;
                else if (e.Event.button == 2)
                    button = System.Windows.Input.MouseButton.Middle;
                else if (e.Event.button == 3)
                    button = System.Windows.Input.MouseButton.Right;
                else
                    return;

                EventHandlersStore store = this.EventHandlersStore;

                if (store != null) {
                    // When you release the mouse button and the mouse button was not captured before the 
                    // press, the MouseUp event is raised first and is followed by 
                    // MouseLeftButtonUp or MouseRightButtonUp. This is a routed event that enters the 
                    // UIElement from the root and re-routes to the element that was the original source 
                    // of the event (bubbling phase).

                    if (store.Contains (UIElement.MouseUpEvent)) {
                        // Pushing the mouse device to the device stack and fire the event
                        System.Windows.Input.MouseDevice device = System.Windows.Input.InputManager.Current.XrwXamlAttachPrimaryMouseDevice (this);
                        System.Windows.Input.MouseButtonEventArgs args = new System.Windows.Input.MouseButtonEventArgs (device, (int) e.Event.time, button);
                        args.RoutedEvent = UIElement.MouseUpEvent;
                        args.SetPosition (new Point (e.Event.x, e.Event.y), this);

                        UIElement ui = (source is XrwICoreForXaml) ? (source as XrwICoreForXaml).XamlWrapper : null;

                        // This should never happen
                        if (ui != null)
                            ui.RaiseEvent (args);

                        // Popping  the primary mouse device from the device stack
                        System.Windows.Input.InputManager.Current.XrwXamlDetachPrimaryMouseDevice ();
                        }
                    else if (button == System.Windows.Input.MouseButton.Left && store.Contains (UIElement.MouseLeftButtonUpEvent)) {
                        // Pushing the mouse device to the device stack and fire the event
                        System.Windows.Input.MouseDevice device = System.Windows.Input.InputManager.Current.XrwXamlAttachPrimaryMouseDevice (this);
                        System.Windows.Input.MouseButtonEventArgs args = new System.Windows.Input.MouseButtonEventArgs (device, (int) e.Event.time, button);
                        args.RoutedEvent = UIElement.MouseLeftButtonUpEvent;
                        args.SetPosition (new Point (e.Event.x, e.Event.y), this);

                        UIElement ui = (source is XrwICoreForXaml) ? (source as XrwICoreForXaml).XamlWrapper : null;

                        // This should never happen
                        if (ui != null)
                            ui.RaiseEvent (args);

                        // Popping  the primary mouse device from the device stack
                        System.Windows.Input.InputManager.Current.XrwXamlDetachPrimaryMouseDevice ();
                        }
                    else if (button == System.Windows.Input.MouseButton.Right && store.Contains (UIElement.MouseRightButtonUpEvent)) {
                        // Pushing the mouse device to the device stack and fire the event
                        System.Windows.Input.MouseDevice device = System.Windows.Input.InputManager.Current.XrwXamlAttachPrimaryMouseDevice (this);
                        System.Windows.Input.MouseButtonEventArgs args = new System.Windows.Input.MouseButtonEventArgs (device, (int) e.Event.time, button);
                        args.RoutedEvent = UIElement.MouseRightButtonUpEvent;
                        args.SetPosition (new Point (e.Event.x, e.Event.y), this);

                        UIElement ui = (source is XrwICoreForXaml) ? (source as XrwICoreForXaml).XamlWrapper : null;

                        // This should never happen
                        if (ui != null)
                            ui.RaiseEvent (args);

                        // Popping  the primary mouse device from the device stack
                        System.Windows.Input.InputManager.Current.XrwXamlDetachPrimaryMouseDevice ();
                        }

				    if (typeof (System.Windows.Controls.Primitives.ButtonBase).IsAssignableFrom (base.GetType ()) && (this as System.Windows.Controls.Primitives.ButtonBase).ClickMode == ClickMode.Release && store.Contains (System.Windows.Controls.Primitives.ButtonBase.ClickEvent)) {
                        RoutedEventArgs args = new RoutedEventArgs (System.Windows.Controls.Primitives.ButtonBase.ClickEvent, source);

                        UIElement ui = (source is XrwICoreForXaml) ? (source as XrwICoreForXaml).XamlWrapper : null;

                        // This should never happen
                        if (ui != null)
                            ui.RaiseEvent (args);
                        }

				    if (typeof (System.Windows.Controls.MenuItem).IsAssignableFrom (base.GetType ()) && store.Contains (System.Windows.Controls.MenuItem.ClickEvent)) {
					    RoutedEventArgs args = new RoutedEventArgs (System.Windows.Controls.MenuItem.ClickEvent, source);

                        UIElement ui = (source is XrwICoreForXaml) ? (source as XrwICoreForXaml).XamlWrapper : null;

                        // This should never happen
                        if (ui != null)
                            ui.RaiseEvent (args);
					    }

				    // For some classes (for example Scripting_Libre.Button) we need to fire some extra events

				    // A release within the double-click time of the release before is a double click.
				    if (typeof (System.Windows.Controls.Control).IsAssignableFrom (base.GetType ()) && (e.Event.time - _lastButtonReleaseTime) < XrwTheme.DoubleClickTime) {
					    if (store.Contains (System.Windows.Controls.Control.MouseDoubleClickEvent)) {
	                        // Pushing the mouse device to the device stack and fire the event
	                        System.Windows.Input.MouseDevice device = System.Windows.Input.InputManager.Current.XrwXamlAttachPrimaryMouseDevice (this);
	                        System.Windows.Input.MouseButtonEventArgs args = new System.Windows.Input.MouseButtonEventArgs (device, (int) e.Event.time, button);
	                        args.RoutedEvent = System.Windows.Controls.Control.MouseDoubleClickEvent;

	                        UIElement ui = (source is XrwICoreForXaml) ? (source as XrwICoreForXaml).XamlWrapper : null;

	                        // This should never happen
	                        if (ui != null)
	                            ui.RaiseEvent (args);

	                        // Popping  the primary mouse device from the device stack
	                        System.Windows.Input.InputManager.Current.XrwXamlDetachPrimaryMouseDevice ();
						    }

					    if (store.Contains (System.Windows.Controls.Control.PreviewMouseDoubleClickEvent)) {
	                        // Pushing the mouse device to the device stack and fire the event
	                        System.Windows.Input.MouseDevice device = System.Windows.Input.InputManager.Current.XrwXamlAttachPrimaryMouseDevice (this);
	                        System.Windows.Input.MouseButtonEventArgs args = new System.Windows.Input.MouseButtonEventArgs (device, (int) e.Event.time, button);
	                        args.RoutedEvent = System.Windows.Controls.Control.PreviewMouseDoubleClickEvent;
	                        args.SetPosition (new Point (e.Event.x, e.Event.y), this);

	                        UIElement ui = (source is XrwICoreForXaml) ? (source as XrwICoreForXaml).XamlWrapper : null;

	                        // This should never happen
	                        if (ui != null)
	                            ui.RaiseEvent (args);

	                        // Popping  the primary mouse device from the device stack
	                        System.Windows.Input.InputManager.Current.XrwXamlDetachPrimaryMouseDevice ();
						    }
					    }
					}
                _lastButtonReleaseTime = e.Event.time;

                // The command runs on every release of buttons 1 to 3 while enabled, whether or
                // not any event handlers exist.
                System.Windows.Input.ICommandSource commandSource = this as System.Windows.Input.ICommandSource;
                
                if (commandSource != null) {
                    System.Windows.Input.ICommand command = commandSource.Command;

                    object parameter = commandSource.CommandParameter;
                    
                    if (command != null)
                        command.Execute (parameter);
                    }
                }
            // scrolling up/down 
            else if (e.Event.button >= 4 && e.Event.button <= 5) {

                EventHandlersStore store = this.EventHandlersStore;

                if (store != null && store.Contains (UIElement.MouseWheelEvent)) {
                    // Pushing the mouse device to the device stack and fire the event
                    System.Windows.Input.MouseDevice device = System.Windows.Input.InputManager.Current.XrwXamlAttachPrimaryMouseDevice(this);
                    System.Windows.Input.MouseWheelEventArgs args = new System.Windows.Input.MouseWheelEventArgs (device, (int) e.Event.time, (e.Event.button == 4) ? -10 : 10);
                    args.RoutedEvent = UIElement.MouseWheelEvent;
                    args.SetPosition (new Point (e.Event.x, e.Event.y), this);

                    UIElement ui = (source is XrwICoreForXaml) ? (source as XrwICoreForXaml).XamlWrapper : null;

                    // This should never happen
                    if (ui != null)
                        ui.RaiseEvent (args);

                    // Popping  the primary mouse device from the device stack
                    System.Windows.Input.InputManager.Current.XrwXamlDetachPrimaryMouseDevice ();
                    }
				}			
			}

        private void HandleUnderlayingObjectMouseEnterDefault (XrwRectObj source, XrwCrossingEvent e)
        {
            EventHandlersStore store = this.EventHandlersStore;

            if (store != null) {
                if (store.Contains (UIElement.MouseEnterEvent)) {
                    // Pushing the mouse device to the device stack and fire the event
                    System.Windows.Input.MouseDevice device = System.Windows.Input.InputManager.Current.XrwXamlAttachPrimaryMouseDevice(this);
                    System.Windows.Input.MouseEventArgs args = new System.Windows.Input.MouseEventArgs (device, (int) e.Event.time);
                    args.RoutedEvent = UIElement.MouseEnterEvent;
                    args.SetPosition (new Point (e.Event.x, e.Event.y), this);

                    UIElement ui = (source is XrwICoreForXaml) ? (source as XrwICoreForXaml).XamlWrapper : null;

                    // This should never happen
                    if (ui != null)
                        ui.RaiseEvent (args);

                    // Popping  the primary mouse device from the device stack
                    System.Windows.Input.InputManager.Current.XrwXamlDetachPrimaryMouseDevice ();
                    }

                // For some classes (for example Scripting_Libre.Button) we need to fire some extra events

                if (typeof (System.Windows.Controls.Primitives.ButtonBase).IsAssignableFrom (base.GetType ()) && (this as System.Windows.Controls.Primitives.ButtonBase).ClickMode == ClickMode.Hover && store.Contains (System.Windows.Controls.Primitives.ButtonBase.ClickEvent)) {
                    RoutedEventArgs args = new RoutedEventArgs (System.Windows.Controls.Primitives.ButtonBase.ClickEvent, source);

                    UIElement ui = (source is XrwICoreForXaml) ? (source as XrwICoreForXaml).XamlWrapper : null;

                    // This should never happen
                    if (ui != null)
                        ui.RaiseEvent (args);
                    }
				}
			}

        private void HandleUnderlayingObjectMouseLeaveDefault (XrwRectObj source, XrwCrossingEvent e)
        {
            EventHandlersStore store = this.EventHandlersStore;

            if (store != null && store.Contains (UIElement.MouseLeaveEvent)) {
                // Pushing the mouse device to the device stack and fire the event
                System.Windows.Input.MouseDevice device = System.Windows.Input.InputManager.Current.XrwXamlAttachPrimaryMouseDevice(this);
                System.Windows.Input.MouseEventArgs args = new System.Windows.Input.MouseEventArgs (device, (int) e.Event.time);
                args.RoutedEvent = UIElement.MouseLeaveEvent;
                args.SetPosition (new Point (e.Event.x, e.Event.y), this);

                UIElement ui = (source is XrwICoreForXaml) ? (source as XrwICoreForXaml).XamlWrapper : null;

                // This should never happen
                if (ui != null)
                    ui.RaiseEvent (args);

                // Popping  the primary mouse device from the device stack
                System.Windows.Input.InputManager.Current.XrwXamlDetachPrimaryMouseDevice ();
                }
			}

        private void HandleUnderlayingObjectMouseMoveDefault (XrwRectObj source, XrwMotionEvent e)
        {
            EventHandlersStore store = this.EventHandlersStore;

            if (store != null && store.Contains (UIElement.MouseMoveEvent)) {
                // Pushing the mouse device to the device stack and fire the event
                System.Windows.Input.MouseDevice device = System.Windows.Input.InputManager.Current.XrwXamlAttachPrimaryMouseDevice(this);
                System.Windows.Input.MouseEventArgs args = new System.Windows.Input.MouseEventArgs (device, (int) e.Event.time);
                args.RoutedEvent = UIElement.MouseMoveEvent;
                args.SetPosition (new Point (e.Event.x, e.Event.y), this);

                UIElement ui = (source is XrwICoreForXaml) ? (source as XrwICoreForXaml).XamlWrapper : null;

                // This should never happen
                if (ui != null)
                    ui.RaiseEvent (args);

                // Popping  the primary mouse device from the device stack
                System.Windows.Input.InputManager.Current.XrwXamlDetachPrimaryMouseDevice ();
                }
			}

        public void RegisterKeyEvents ()
        {
            XrwCore core = UnderlayingObjectForXaml as XrwCore;

            if (core == null)
                return;

            core.KeyPressChar += this.HandleUnderlayingObjectKeyPressCharDefault;
            core.KeyReleaseChar += this.HandleUnderlayingObjectKeyReleaseCharDefault;
            }

        private void HandleUnderlayingObjectKeyPressCharDefault (XrwRectObj source, XrwKeyCharEvent e)
        {
            System.Windows.Input.KeyEventHandler handler = GetKeyDown;

            if (handler != null) {
				// Pushing the keyboard device to the device stack and fire the event
				System.Windows.Input.KeyboardDevice device = System.Windows.Input.InputManager.Current.XrwXamlAttachPrimaryKeyboardDevice (this);
				// The X keysym, character and modifiers are converted to a WPF Key. The sender is
				// the XAML wrapper when there is one, otherwise the raw X source.
				System.Windows.Input.Key key = System.Windows.Input.KeyCvt.ToKey (e.KeySym, e.Character, e.Modifiers);
				System.Windows.Input.KeyEventArgs args = new System.Windows.Input.KeyEventArgs (device, null, (int) e.Time, key);
				object sender = (source is XrwIObjectForXaml) ? (object) (source as XrwIObjectForXaml).XamlWrapper : source;
				handler (sender, args);
				// Popping the primary keyboard device from the device stack
				System.Windows.Input.InputManager.Current.XrwXamlDetachPrimaryKeyboardDevice ();
				}
			}

        private void HandleUnderlayingObjectKeyReleaseCharDefault (XrwRectObj source, XrwKeyCharEvent e)
        {
            System.Windows.Input.KeyEventHandler handler = GetKeyUp;

            if (handler != null) {
				// Pushing the keyboard device to the device stack and fire the event
				System.Windows.Input.KeyboardDevice device = System.Windows.Input.InputManager.Current.XrwXamlAttachPrimaryKeyboardDevice (this);
				System.Windows.Input.Key key = System.Windows.Input.KeyCvt.ToKey (e.KeySym, e.Character, e.Modifiers);
				System.Windows.Input.KeyEventArgs args = new System.Windows.Input.KeyEventArgs (device, null, (int) e.Time, key);
				object sender = (source is XrwIObjectForXaml) ? (object) (source as XrwIObjectForXaml).XamlWrapper : source;
				handler (sender, args);
				// Popping the primary keyboard device from the device stack
				System.Windows.Input.InputManager.Current.XrwXamlDetachPrimaryKeyboardDevice ();
				}
			}

		/// <summary>
		/// ReadFlag is true if any bit of the given mask is set. CheckFlagsAnd needs all of them.
		/// </summary>
		internal bool ReadFlag (InternalFlags field)
		{
			return (_internalFlags & field) != 0;
			}

		internal void WriteFlag (InternalFlags field, bool value)
		{
			if (value)
	        	_internalFlags |= field;
	    	else
	        	_internalFlags &= ~field;
			}

	    internal bool CheckFlagsAnd (InternalFlags field)
	    {
			return (_internalFlags & field) == field;
			}

	    internal InternalFlags _internalFlags = InternalFlags.None;

		internal bool IsThemeStyleUpdateInProgress  {
			get { return ReadFlag (InternalFlags.IsThemeStyleUpdateInProgress); }
			set { WriteFlag (InternalFlags.IsThemeStyleUpdateInProgress, value);  }
			}
	
		internal bool IsInitialized {
			get { return ReadFlag (InternalFlags.IsInitialized); }
			set { WriteFlag (InternalFlags.IsInitialized, value);  }
		    }

	    // Accessor for specific flags.
		// Set to true once we have tried to fetch the Style-s DependencyProperty
		// (even if the value came back null)
		internal bool HasStyleEverBeenFetched  {
			get { return ReadFlag (InternalFlags.HasStyleEverBeenFetched); }
			set { WriteFlag (InternalFlags.HasStyleEverBeenFetched, value);  }
			}

		// Set to true once we have tried to fetch the ThemeStyle-s DependencyProperty
		// (even if the value came back null)
		internal bool HasThemeStyleEverBeenFetched  {
			get { return ReadFlag (InternalFlags.HasThemeStyleEverBeenFetched); }
			set { WriteFlag (InternalFlags.HasThemeStyleEverBeenFetched, value);  }
			}

		internal bool HasTemplateGeneratedSubTree  {
			get { return ReadFlag (InternalFlags.HasTemplateGeneratedSubTree); }
			set { WriteFlag (InternalFlags.HasTemplateGeneratedSubTree, value);  }
			}

		internal bool HasStyleInvalidated  {
			get { return ReadFlag (InternalFlags.HasStyleInvalidated); }
			set { WriteFlag (InternalFlags.HasStyleInvalidated, value);  }
			}

		internal bool BypassLayoutPolicies  {
			get { return ReadFlag (InternalFlags.BypassLayoutPolicies); }
			set { WriteFlag (InternalFlags.BypassLayoutPolicies, value);  }
			}

		/// <summary>
		/// The walk moves up the parent chain. It uses the visual parent when there is one,
		/// otherwise the templated parent. It stops at the first element that already has all the
		/// flags set, or when there is no parent left.
		/// </summary>
		internal static void PropagateFlags (FrameworkElement element, InternalFlags field)
		{
			FrameworkElement fe = element;

		    // Propagate down visual tree as far as necessary.  We stop at any node
		    // that already has the given flags set, because this means that the flags
		    // must already have been propagated down this part of the subtree.
		    while (fe != null && (!fe.CheckFlagsAnd (field))) {
	        	fe.WriteFlag (field, true);

	        	if (fe.VisualParent != null)
	            	fe = fe.VisualParent as FrameworkElement;
				else if (fe != null)
					fe = fe.TemplatedParent as FrameworkElement;
				else
	            	fe = null;
				}
		    }

		private ResourceDictionary _resources = new ResourceDictionary ();
		private Object _localRegisteredDataContext = null;
	    protected Rect _previousFinalRect;
        protected XrwIObjectForXaml _underlayingObject = null;
		private Style _themeStyleCache = null;
		/// <summary>The time of the last release of mouse buttons 1 to 3, to recognize a double click.</summary>
		private TUlong _lastButtonReleaseTime = (TUlong)0;

        internal virtual DependencyObjectType ThemeStyleKey {
            get { return null; }
            }

        public static WindowBase ApplicationMainWindow {
            get {
                if (Application.Current != null && Application.Current.MainWindow != null)
                    return Application.Current.MainWindow;

                return null;
                }
            }

        public static WindowBase RecentlyCreatedWindow {
            get {
                if (Application.Current != null && Application.Current.XrwRecentlyCreatedWindow != null)
                    return Application.Current.XrwRecentlyCreatedWindow;

                return null;
                }
             }

        public XrwIObjectForXaml UnderlayingObjectForXaml {
            get { return _underlayingObject; }
            }

        /// <summary>
        /// The Xrw widget or figure under this element (the same as UnderlayingObjectForXaml).
        /// </summary>
        public XrwIObjectForXaml UnderlayingObject {
            get { return _underlayingObject; }
            }

        public FrameworkElement ParentBuffer {
            get { return _parentBuffer; }
            set { _parentBuffer = value; }
            }

        public Object ConstraintsBuffer {
            get { return this.AttributeStore.Constraints; }
            set { this.AttributeStore.Constraints = value; }
            }

        protected Dictionary<DependencyProperty, BindingExpression> _bindings = new Dictionary<DependencyProperty, BindingExpression> ();

        /// <summary>
        /// The dependency properties the element's value is handed on to when it changes.
        /// </summary>
        public List<ValueChangedTargetForBinding> ValueChangedTargetsForBinding {
            get { return _valueChangedTargetsForBinding; }
            }

        private List<ValueChangedTargetForBinding> _valueChangedTargetsForBinding = new List<ValueChangedTargetForBinding> ();
        private FrameworkElement _parentBuffer = null;

		// Summary:
		//  Everything inherited from FrameworkElement is able to use the AttributeStore.
        protected InjectableAttributeStore _attributeStore = null;

        /// <summary>
        /// A locally set store comes first. Otherwise the store of the underlying figure or core is
        /// used. Failing both, an AttributeStoreForCore is created lazily and kept.
        /// </summary>
        public virtual AttributeStoreForRectObjAndFigure AttributeStore
        {
            get {
                if (_attributeStore != null)
                    return _attributeStore as AttributeStoreForCore;

                // We always try to use the underlaying objects attribute store.
                if (this.UnderlayingObjectForXaml != null) {

                    // For figures
                    if (this.UnderlayingObjectForXaml.AsFigure != null)
                        return this.UnderlayingObjectForXaml.AsFigure.AttributeStore as AttributeStoreForRectObjAndFigure;

                    // For core objects
                    if (this.UnderlayingObjectForXaml.AsRealizable != null)
                        return this.UnderlayingObjectForXaml.AsRealizable.AttributeStore as AttributeStoreForCore;
                    }

                if (_attributeStore == null)
                    _attributeStore = new AttributeStoreForCore ();

                return _attributeStore as AttributeStoreForCore;
                }

            set { _attributeStore = value; }
            }

        internal object [] LoadedPending {
            get { return null; }
            }

        internal object [] UnloadedPending {
            get { return null; }
            }

        /// <summary>
        /// The logical parent: the buffered parent, else the XAML parent of the underlaying
        /// object, else the element this one was added to (its visual parent), or null.
        /// </summary>
        public virtual object Parent {
            get {
                if (ParentBuffer != null)
                    return ParentBuffer;

                if (_underlayingObject != null && _underlayingObject.XamlParent != null)
                    return _underlayingObject.XamlParent;

                return InternalVisualParent;
                }
            }

		[System.ComponentModel.Bindable (true), System.ComponentModel.Category ("Appearance")]
		public new double ActualHeight {
			get { return (double) GetValue (ActualHeightProperty); }
			}

		[System.ComponentModel.Bindable (true), System.ComponentModel.Category ("Appearance")]
		public new double ActualWidth {
			get { return (double) GetValue (ActualWidthProperty); }
			}

		public ResourceDictionary Resources
		{
			get { return _resources; }
		}

		// Summary:
		//  Gets or sets the data context. If no data context is set locally, the data context
		//  of the nearest parent is used.
		[System.ComponentModel.Bindable (true), System.ComponentModel.Category ("Data")]
		public Object DataContext
		{
			get { return FindDataContext (this); }

			set { _localRegisteredDataContext = value; }
		}

		/// <summary>
		/// Helper for Getting the DataContext Value
		/// studied in instance.
		/// </summary>
		private static Object FindDataContext (FrameworkElement requestor)
		{
			if (requestor._localRegisteredDataContext != null)
				return requestor._localRegisteredDataContext;

			Object parent = requestor.Parent;

			while (parent != null) {
				if (parent is FrameworkElement) {
					Object dataContextValue = (parent as FrameworkElement)._localRegisteredDataContext;

					if (dataContextValue != null)
						return dataContextValue;
					}

				if (parent is Window && ((parent as Window).Parent != null))
					parent = (parent as Window).Parent;
				else if (parent is FrameworkElement)
					parent = (parent as FrameworkElement).Parent;
				else
					parent = null;
				}

			return null;
			}

		// Summary:
		//  Represents storage for DependencyProperty. 
		protected internal Style DefaultStyle {
			get { return (Style) GetValue (DefaultStyleKeyProperty); }
			set { SetValue (DefaultStyleKeyProperty, value); }
			}

		[System.ComponentModel.Bindable (true), System.ComponentModel.Category ("Appearance")]
		public virtual FlowDirection FlowDirection {
			get { return (FlowDirection) GetValue (FlowDirectionProperty); }
			set { SetValue (FlowDirectionProperty, value); }
			}

		public bool IsLoaded {
			get {
				Object [] loadedPending = this.LoadedPending;
				Object [] unloadedPending = this.UnloadedPending;
				
				// LoadedPending and UnloadedPending are always null here. So an element counts as
				// loaded once it has a visual parent and has been both measured and arranged.
				if (loadedPending == null && unloadedPending == null && this.VisualParent != null && !NeverMeasured && !NeverArranged)
					return true;
				
				return false;
				}
			}

		// Summary:
		//  Gets, sets, and retrieves the desired height for all classes of elements that derived from
		//  FrameworkElement.
		[System.ComponentModel.Bindable (true), System.ComponentModel.Category ("Appearance"), System.ComponentModel.TypeConverter(typeof(LengthConverter))]
		public double Height
		{
			get {
				// Figures return their own height. A core returns its fixed height if it has one,
				// otherwise its assigned height, or NaN when the assigned height is negative. Any
				// other element returns 0.0.
				if (_underlayingObject is XrwFigure)
					return (_underlayingObject as XrwFigure).Height;
				else if (_underlayingObject is XrwCore)
					return (_underlayingObject as XrwCore).IsFixedHeight ? (_underlayingObject as XrwCore).FixedSize.Height : ((_underlayingObject as XrwCore).AssignedSize.Height >= 0 ? (_underlayingObject as XrwCore).AssignedSize.Height : Double.NaN);
				else
					return 0.0;
		}

			set {
				// Values of 0 or less are ignored, so setting NaN or 0 never clears a fixed size.
				// For a core the value is truncated to int, so 10.7 becomes 10.
				if (_underlayingObject is XrwFigure) {
					if (value > 0)
						(_underlayingObject as XrwFigure).Height = value;
					}
				else if (_underlayingObject is XrwCore) {
					if (value > 0)
					    (_underlayingObject as XrwCore).SetFixedHeight ((int) value);
					}
			}
		}

		[System.ComponentModel.TypeConverter (typeof (ThicknessConverter))]
		public Thickness Margin
		{
			get { return (Thickness) GetValue (MarginProperty); }
			set { SetValue (MarginProperty, value); }
		}

		[System.ComponentModel.TypeConverter(typeof(LengthConverter))]
		[System.ComponentModel.Bindable (true), System.ComponentModel.Category ("Appearance")]
		public double MaxHeight
		{
			get { return (double) GetValue (MaxHeightProperty); }
			set {
				SetValue (MaxHeightProperty, value);
				}
		}

		[System.ComponentModel.TypeConverter(typeof(LengthConverter))]
		[System.ComponentModel.Bindable (true), System.ComponentModel.Category ("Appearance")]
		public double MaxWidth
		{
			get { return (double) GetValue (MaxWidthProperty); }
			set {
				SetValue (MaxWidthProperty, value);
				}
		}

		[System.ComponentModel.TypeConverter(typeof(LengthConverter))]
		[System.ComponentModel.Bindable (true), System.ComponentModel.Category ("Appearance")]
		public double MinHeight
		{
			get { return (double) GetValue (MinHeightProperty); }
			set {
				SetValue (MinHeightProperty, value);
				}
		}

		[System.ComponentModel.TypeConverter(typeof(LengthConverter))]
		[System.ComponentModel.Bindable (true), System.ComponentModel.Category ("Appearance")]
		public double MinWidth
		{
			get { return (double) GetValue (MinWidthProperty); }
			set {
				SetValue (MinWidthProperty, value);
				}
		}

		[System.ComponentModel.Bindable (true), System.ComponentModel.Category ("Data")]
		public virtual string Name
		{
			get { return (string) GetValue (NameProperty); }
			set { SetValue (NameProperty, value); }
		}

		// Summary:
		//  Represents storage for DependencyProperty. 
		[System.ComponentModel.Bindable (true), System.ComponentModel.Category ("Appearance")]
		public virtual Style Style {
			get { return (Style) GetValue (StyleProperty); }
			set { SetValue (StyleProperty, value); }
			}

		// Summary:
		//  Gets or sets the opacity of class derived from FrameworkElement.
		[System.ComponentModel.Bindable (true), System.ComponentModel.Category ("Data")]
		public virtual double Opacity
		{
			get { return (double) GetValue (OpacityProperty); }
			set { SetValue (OpacityProperty, value); }
		}

		public bool OverridesDefaultStyle
		{
			get { return (bool) GetValue (OverridesDefaultStyleProperty); }
			set { SetValue (OverridesDefaultStyleProperty, BooleanBoxes.Box (value)); }
		}

		[System.ComponentModel.Bindable (true), System.ComponentModel.Category ("Data")]
		public virtual object Tag
		{
			get { return GetValue (TagProperty); }
			set { SetValue (TagProperty, value); }
		}

		// self-style or type-style from ThemeDictionary (in that order), or null
		internal Style ThemeStyle
		{
			get { return _themeStyleCache; }
		}

		[System.ComponentModel.Bindable (true), System.ComponentModel.Category ("Appearance")]
		public object ToolTip
		{
			get { return GetValue (ToolTipProperty); }
			set { SetValue (ToolTipProperty, value); }
		}

		[System.ComponentModel.Bindable (true), System.ComponentModel.Category ("Appearance")]
		public virtual bool UseLayoutRounding
		{
			get { return (bool) GetValue (UseLayoutRoundingProperty); }
			set { SetValue (UseLayoutRoundingProperty, value); }
		}

		// Summary:
		//  Gets, sets and retrieves the desired width for all classes of elements that derived from
		//  FrameworkElement.
		[System.ComponentModel.Bindable (true), System.ComponentModel.Category ("Appearance"), System.ComponentModel.TypeConverter(typeof(LengthConverter))]
		public double Width
		{
			get {
				// Width follows the same rules as Height: fixed, then assigned, then NaN for a
				// negative assigned width, and 0.0 without an underlying object.
				if (_underlayingObject is XrwFigure)
					return (_underlayingObject as XrwFigure).Width;
				else if (_underlayingObject is XrwCore)
					return (_underlayingObject as XrwCore).IsFixedWidth ? (_underlayingObject as XrwCore).FixedSize.Width : ((_underlayingObject as XrwCore).AssignedSize.Width >= 0 ? (_underlayingObject as XrwCore).AssignedSize.Width : Double.NaN);
				else
					return 0.0;
			}

			set {
				// Values of 0 or less are ignored. Core widths are truncated to int.
				if (_underlayingObject is XrwFigure) {
					if (value > 0)
						(_underlayingObject as XrwFigure).Width = value;
					}
				else if (_underlayingObject is XrwCore) {
					if (value > 0)
					    (_underlayingObject as XrwCore).SetFixedWidth ((int) value);
					}
			}
		}

		// Summary:
		//  Every element that inherits FrameworkElement has the possibility to be aligned horzontal, see inherit classes
		//  for details.
		public HorizontalAlignment HorizontalAlignment
		{
			get { return (HorizontalAlignment) GetValue (HorizontalAlignmentProperty); }
			set { SetValue (HorizontalAlignmentProperty, value); }
		}

		// Summary:
		//  Every element that inherits FrameworkElement has the possibility to be aligned vertical, see inherit classes
		//  for details.
		public VerticalAlignment VerticalAlignment
		{
			get { return (VerticalAlignment) GetValue (VerticalAlignmentProperty); }
			set { SetValue (VerticalAlignmentProperty, value); }
		}

        protected static void InvalidateVisualAfterPropertyChanged (DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FrameworkElement fdm = d as FrameworkElement;

            if (fdm == null)
                throw new ArgumentException ("The DependencyObject 'd' must be of type 'FrameworkElement' or any derived class.");
                
		    fdm.InvalidateVisual ();
            }

		// Summary:
		//  Searches the style and the default style for the first MultiDataTrigger whose
		//  binding conditions match the current data context.
		public TriggerBase FindTriggerOnCondition ()
		{
			// The explicit Style is searched first. DefaultStyle is searched only when
			// OverridesDefaultStyle is false.
			Object dataContext = DataContext;

			MultiDataTrigger styleTrigger = FindMatchingMultiDataTrigger (this.Style, dataContext);

			if (OverridesDefaultStyle)
				return styleTrigger;

			MultiDataTrigger defaultStyleTrigger = FindMatchingMultiDataTrigger (DefaultStyle, dataContext);

			return (styleTrigger != null) ? styleTrigger : defaultStyleTrigger;
			}

		private static MultiDataTrigger FindMatchingMultiDataTrigger (Style style, Object dataContext)
		{
			if (style == null)
				return null;

			foreach (TriggerBase trigger in style.Triggers) {
				MultiDataTrigger multiTrigger = trigger as MultiDataTrigger;

				if (multiTrigger == null)
					continue;

				if (ConditionsMatch (multiTrigger, dataContext))
					return multiTrigger;
				}

			return null;
			}

		private static bool ConditionsMatch (MultiDataTrigger multiTrigger, Object dataContext)
		{
			bool matches = true;

			foreach (Condition condition in multiTrigger.Conditions) {
				Binding binding = condition.Binding as Binding;

				// Only binding conditions are evaluated against the data context
				if (condition.Property == null && binding != null) {
					// A binding condition fails when there is no data context, no path, or no
					// public property of that name. A property value of null counts as a match.
					if (dataContext == null || String.IsNullOrEmpty (binding.SourcePropertyName)) {
						matches = false;
						}
					else {
						PropertyInfo property = dataContext.GetType ().GetProperty (binding.SourcePropertyName);

						if (property == null) {
							matches = false;
							}
						else {
							Object value = property.GetValue (dataContext, null);

							// The property value is compared as a string with the condition's
							// value, so the condition value must be a string to match.
							if (value != null && !value.ToString ().Equals (condition.Value))
								matches = false;
							}
						}
					}

				if (!matches)
					break;
				}

			return matches;
			}

		public TriggerBase FindTrigger (string propertyName)
		{
			// Trigger search order is template triggers, then Style, then DefaultStyle.
			// DefaultStyle is skipped when OverridesDefaultStyle is set.
			TriggerSearch search = new TriggerSearch (propertyName);

			System.Windows.Controls.ControlTemplate template = TemplateInternal as System.Windows.Controls.ControlTemplate;
			TriggerBase templateTrigger = (template != null) ? template.Triggers.Find (search.FindFirstByName) : null;

			if (templateTrigger != null)
				return templateTrigger;

			Style style = this.Style;
			Style defaultStyle = DefaultStyle;
			TriggerBase styleTrigger = (style != null) ? style.Triggers.Find (search.FindFirstByName) : null;

			if (OverridesDefaultStyle)
				return styleTrigger;

			TriggerBase defaultStyleTrigger = (defaultStyle != null) ? defaultStyle.Triggers.Find (search.FindFirstByName) : null;

			return (styleTrigger != null) ? styleTrigger : defaultStyleTrigger;
			}

		public TriggerBase FindTrigger (string propertyName, object propertyValue)
		{
			TriggerSearch search = new TriggerSearch (propertyName, propertyValue);

			System.Windows.Controls.ControlTemplate template = TemplateInternal as System.Windows.Controls.ControlTemplate;
			TriggerBase templateTrigger = (template != null) ? template.Triggers.Find (search.FindFirstByNameAndValue) : null;

			if (templateTrigger != null)
				return templateTrigger;

			Style style = this.Style;
			Style defaultStyle = DefaultStyle;
			TriggerBase styleTrigger = (style != null) ? style.Triggers.Find (search.FindFirstByNameAndValue) : null;

			if (OverridesDefaultStyle)
				return styleTrigger;

			TriggerBase defaultStyleTrigger = (defaultStyle != null) ? defaultStyle.Triggers.Find (search.FindFirstByNameAndValue) : null;

			return (styleTrigger != null) ? styleTrigger : defaultStyleTrigger;
			}

		public Setter FindSetter (string triggerPropertyName, object triggerPropertyValue, string setterPropertyName)
		{
			return FindSetter (FindTrigger (triggerPropertyName, triggerPropertyValue), setterPropertyName);
			}

		public Setter FindSetter (TriggerBase trigger, string propertyName)
		{
			if (trigger == null)
				return null;

			if (trigger is Trigger)
				return (trigger as Trigger).Setters.Find ((Setter se) => se.Property.Name == propertyName);

			if (trigger is MultiDataTrigger)
				return (trigger as MultiDataTrigger).Setters.Find ((Setter se) => se.Property.Name == propertyName);

			// Only Trigger and MultiDataTrigger setters are supported. Any other trigger type
			// throws.
			throw new ArgumentException ("Unsupported type '" + trigger.GetType ().Name + "' of trigger.");
			}

		public override XrwICompositeChild Unwrap ()
		{
			return UnderlayingObjectForXaml;
			}

		/// <summary>
		/// Causes invalidation of the visual and
		/// schedules a re-render pass.
		/// </summary>
		public override void InvalidateVisual ()
		{
            // A core with no X window of its own is drawn by its XAML parent, so the parent must
            // be invalidated too.
            if (_underlayingObject is XrwICoreForXaml && _underlayingObject is XrwVisibleRectObj && !(_underlayingObject as XrwVisibleRectObj).HasOwnWindow)
				(_underlayingObject as XrwICoreForXaml).XamlParent.InvalidateVisual ();
			// A core with a window of its own is drawn again when its window is exposed, and so are
			// the widgets with a window of their own within it.
			else if (_underlayingObject is XrwCore && (_underlayingObject as XrwCore).IsRealized) {
				XrwCore core = _underlayingObject as XrwCore;
				XrwObject.SendExposeEvent (core.Surface.Display, core.Surface.Drawable, core.WmShell.Surface.Drawable);
				ExposeWindowsWithin (core);
				}

			InvalidateMeasure ();
			InvalidateArrange ();
		    InvalidateRender ();
			}

		/// <summary>
		/// Sends an expose to the window of each realized widget with a window of its own within a
		/// core (the widgets without one are drawn with the window they are in).
		/// </summary>
		private static void ExposeWindowsWithin (XrwCore core)
		{
			if (!(core is XrwComposite))
				return;

			foreach (XrwICompositeChildWrapper childWrapper in (core as XrwComposite).ChildrenFullAccess) {
				XrwCore child = childWrapper.Unwrap () as XrwCore;
				if (child == null || !child.IsRealized)
					continue;
				if (child.HasOwnWindow)
					XrwObject.SendExposeEvent (child.Surface.Display, child.Surface.Drawable, child.WmShell.Surface.Drawable);
				ExposeWindowsWithin (child);
				}
			}

		/// <summary>
		/// Measure runs in a fixed order: pending style, then template, then the cache check, then
		/// sizing. Applying the template resets NeverMeasured, so the early return below is skipped
		/// on any pass where ApplyTemplate ran.
		/// </summary>
		internal sealed override Size MeasureCore (Size availableSize) 
		{
			if (HasStyleInvalidated) {
				HasStyleInvalidated = false;
				Style self = Style;
				Style typeStyle = DefaultStyle;
				Style implicitStyle = OverridesDefaultStyle ? self : (self != null) ? self : typeStyle;
                
				if (implicitStyle != null)
					UpdateStyle (null, implicitStyle);
				}

			// Apply the template. Do this before the setting of
			// NeverMeasured below, because some templates attach handlers
			// to events like, say, Loaded, that expect the offset to be
			// calculated as though the template has been applied.
		    ApplyTemplate ();

		    // A cached desired size is returned only when the element has been measured before, is
		    // not dirty, and gets about the same available size as last time. AreClose allows for
		    // floating point noise in that comparison.
		    if (!NeverMeasured) {
				// No measure only in case when measure is not dirty (fresh) and
				// available size equals the previous one.
				if (!MeasureDirty && DoubleUtil.AreClose (availableSize, _previousAvailableSize))
			    	return _desiredSize;
			    }

			_previousAvailableSize = availableSize;

			Size desiredSize;

			// Skip all the potentially expensive sizing work
			if (this.BypassLayoutPolicies) {
				// With BypassLayoutPolicies set, margin and min/max are ignored and _desiredSize
				// is not updated here. Only the return value carries the result.
				desiredSize = MeasureOverride (availableSize);
			    }
			else
			{
				// Margin is taken off the available size and the rest is clamped into min/max.
				// Example: available 200x100, margin 10 on every side, MaxWidth 150: the space
				// becomes 180x80 and is then clamped to 150x80.
				Thickness margin = Margin;

				// LayoutSize is what's left from finalSize
				// after applying Margin.
				Size frameworkAvailableSize = new Size (
					Math.Max (0.0, availableSize.Width - margin.Width), 
					Math.Max (0.0, availableSize.Height - margin.Height));

				// Get Max/Min
				Size minSize = new Size (MinWidth, MinHeight);
				Size maxSize = new Size (MaxWidth, MaxHeight);

				// Clamp final size into allowed min/max constraints
				frameworkAvailableSize.Width = Math.Min (Math.Max (frameworkAvailableSize.Width, minSize.Width), maxSize.Width);
				frameworkAvailableSize.Height = Math.Min (Math.Max (frameworkAvailableSize.Height, minSize.Height), maxSize.Height);

				// Get the size from the derived class
				desiredSize = MeasureOverride (frameworkAvailableSize);

				// Min constraints raise the child's desired size, and max constraints below cap
				// it. Margin is added afterwards so it is never eaten by a Max limit.
				desiredSize = new Size (Math.Max(desiredSize.Width, minSize.Width), Math.Max(desiredSize.Height, minSize.Height));

				// Margin is still to be rendered on for thinner Max constraint,
				// so be sure to account for it
				bool clippedDesired = false;

				if (desiredSize.Width > maxSize.Width) {
					desiredSize.Width = maxSize.Width;
					clippedDesired = true;
					}

				if (desiredSize.Height > maxSize.Height) {
					desiredSize.Height = maxSize.Height;
					clippedDesired = true;
					}

				// Margin is added back on. The result is then capped at the outer available size.
				// Example: desired 150x60, margin 20x20, available 160x100: this gives 170x80,
				// capped to 160x80.
				desiredSize.Width += margin.Width;
				desiredSize.Height += margin.Height;

				if (desiredSize.Width > availableSize.Width) {
					desiredSize.Width = availableSize.Width;
					clippedDesired = true;
					}

				if (desiredSize.Height > availableSize.Height) {
					desiredSize.Height = availableSize.Height;
					clippedDesired = true;
					}

				// Set _desiredSize
				_desiredSize = desiredSize;
				}

		    // Both flags are cleared on every path, including the bypass path, so the next call
		    // can use the cache.
		    MeasureDirty = false;
		    NeverMeasured = false;
			return desiredSize;
			}

		protected virtual Size MeasureOverride (Size availableSize)
		{
			Size desiredSize = new Size (0.0, 0.0);

			if (VisualChildrenCount > 0)
				{
		        UIElement child = GetVisualChild (0) as UIElement;

				if (child != null) {
			    	child.Measure (availableSize);
					desiredSize = child.DesiredSize;
			        }
				}
			else {
				XrwCore underlayingObject = UnderlayingObjectForXaml as XrwCore;

				if (underlayingObject != null)
					desiredSize = underlayingObject.PreferredSize (availableSize);
				}

			return desiredSize;
			}

		internal sealed override void ArrangeCore (Rect finalRect)
		{
			// Arrange is skipped only when the element was arranged before, is not dirty, and gets
			// about the same final rect.
			if (!NeverArranged && !ArrangeDirty && DoubleUtil.AreClose (finalRect, _previousFinalRect))
				return;

			_previousFinalRect = finalRect;

			Size previousRenderSize = RenderSize;
			Vector previousOffset = VisualOffset;

			try {
				// ArrangeInProgress is reset in the finally block, so an exception thrown by
				// ArrangeOverride cannot leave it set.
				ArrangeInProgress = true;

				if (BypassLayoutPolicies) {
					RenderSize = ArrangeOverride (finalRect.Size);
					VisualOffset = new Vector (finalRect.X, finalRect.Y);
					}
				else {
					Thickness margin = Margin;
					Size maxSize = new Size (MaxWidth, MaxHeight);

					// The space left after applying the margin, limited by the max constraints
					Size arrangeSize = new Size (Math.Max (0.0, finalRect.Width - margin.Width), Math.Max (0.0, finalRect.Height - margin.Height));
					// Arrange space is the final rect minus margin, capped by MaxWidth and
					// MaxHeight. It is never smaller than the desired size without its margin.
					arrangeSize = new Size (Math.Min (arrangeSize.Width, maxSize.Width), Math.Min (arrangeSize.Height, maxSize.Height));

					Size unclippedDesiredSize = new Size (Math.Max (0.0, DesiredSize.Width - margin.Width), Math.Max (0.0, DesiredSize.Height - margin.Height));

					if (arrangeSize.Width < unclippedDesiredSize.Width)
						arrangeSize.Width = unclippedDesiredSize.Width;

					if (arrangeSize.Height < unclippedDesiredSize.Height)
						arrangeSize.Height = unclippedDesiredSize.Height;

					// Only stretched elements take the whole space
					if (HorizontalAlignment != HorizontalAlignment.Stretch)
						arrangeSize.Width = unclippedDesiredSize.Width;

					if (VerticalAlignment != VerticalAlignment.Stretch)
						arrangeSize.Height = unclippedDesiredSize.Height;

					Size renderSize = ArrangeOverride (arrangeSize);
					RenderSize = renderSize;

					double offsetX = 0.0;
					double offsetY = 0.0;

					// Center splits the leftover space in half, and Right or Bottom uses all of
					// it. Example: final width 300, margin width 20, render width 100: Center
					// gives an offset of 90 and Right gives 180. A negative leftover becomes 0.
					if (HorizontalAlignment == HorizontalAlignment.Center)
						offsetX = Math.Max (0.0, finalRect.Width - margin.Width - renderSize.Width) / 2.0;
					else if (HorizontalAlignment == HorizontalAlignment.Right)
						offsetX = Math.Max (0.0, finalRect.Width - margin.Width - renderSize.Width);

					if (VerticalAlignment == VerticalAlignment.Center)
						offsetY = Math.Max (0.0, finalRect.Height - margin.Height - renderSize.Height) / 2.0;
					else if (VerticalAlignment == VerticalAlignment.Bottom)
						offsetY = Math.Max (0.0, finalRect.Height - margin.Height - renderSize.Height);

					// The visual offset is measured from the final rect's origin, shifted by the
					// left and top margin plus the alignment offset.
					VisualOffset = new Vector (finalRect.X + margin.Left + offsetX, finalRect.Y + margin.Top + offsetY);
					}

				NeverArranged = false;
				ArrangeDirty = false;
				}
			finally {
				ArrangeInProgress = false;
				}

			// A panel without underlaying object places the widgets of its children where it
			// arranged them.
			if (this is Panel && _underlayingObject == null)
				XrwPlaceArrangedWidgets ();

			// The size and offset are compared exactly, not with AreClose, so even a tiny change
			// triggers a re-render.
			bool sizeChanged = RenderSize.Width != previousRenderSize.Width || RenderSize.Height != previousRenderSize.Height;

			if (sizeChanged || VisualOffset.X != previousOffset.X || VisualOffset.Y != previousOffset.Y || RenderingDirty)
				InvalidateRender ();

			// SizeChanged is raised only after the flags are reset and the render is invalidated,
			// so handlers see a finished arrange.
			if (sizeChanged) {
				SizeChangedInfo sizeInfo = new SizeChangedInfo (this, previousRenderSize, RenderSize.Width != previousRenderSize.Width, RenderSize.Height != previousRenderSize.Height);
				OnRenderSizeChanged (sizeInfo);
				}
			}

		protected virtual Size ArrangeOverride (Size arrangeSize)
		{
			if (VisualChildrenCount > 0) {
				// The child rect starts at this element's origin, as the visual offset already
				// holds the margin. It uses the whole arrange size, which already has the margin
				// taken off.
				Rect childRect = new Rect (0.0, 0.0, arrangeSize.Width, arrangeSize.Height);

				UIElement child = GetVisualChild (0) as UIElement;

				if (child != null)
					child.Arrange (childRect);
				}

			return arrangeSize;
			}

		internal sealed override void RenderCore ()
		{
			if (!RenderingDirty)
				return;

			// RenderingInProgress is set by hand with no try/finally. If RenderOverride throws, it
			// stays true.
			RenderingInProgress = true;
			RenderOverride ();

			// The main window's shade is invalidated after each element render so the new drawing
			// reaches the screen.
			if (Application.Current != null && Application.Current.MainWindow != null)
				Application.Current.MainWindow.InvalidateShade ();

			RenderingInProgress = false;
			}

		protected virtual void RenderOverride ()
		{
			System.Windows.Media.DrawingContext drawingContext = RenderOpen ();

			// The pipe's parent offset adds up the visual offsets of the ancestors. Bounds are in
			// the parent's space, so the pipe can be placed in absolute terms.
			drawingContext.ShaderPipe.AggregatedParentOffset = UIElementExtension.AggregateVisualOffsets (System.Windows.Media.VisualTreeHelper.GetParent (this) as UIElement);
			drawingContext.ShaderPipe.Bounds = new Rect (VisualOffset.X, VisualOffset.Y, RenderSize.Width, RenderSize.Height);

			try {
				OnRender (drawingContext);
				}
			finally {
				// The pipe is closed and the dirty flag is cleared even if OnRender throws, so a
				// failed draw is not retried forever.
				drawingContext.ShaderPipe.Close ();
				RenderingDirty = false;
				}

			// Only the first visual child is rendered. The base class has at most one child, the
			// template child.
			if (VisualChildrenCount > 0) {
				UIElement child = GetVisualChild (0) as UIElement;

				if (child != null)
					child.Render ();
				}
			}

		// Summary:
		//  Allows direct drawing of an element.
		protected override void OnRender (System.Windows.Media.DrawingContext drawingContext) 
		{
			}

		protected internal override void OnRenderSizeChanged (SizeChangedInfo sizeInfo)
		{
			SizeChangedEventHandler handler = SizeChanged;

		    if (handler != null) {
				SizeChangedEventArgs args = new SizeChangedEventArgs (sizeInfo.PreviousSize, sizeInfo.NewSize, sizeInfo.WidthChanged, sizeInfo.HeightChanged);
		        handler (this, args);
				}
			}

		public BindingExpression GetBindingExpression (DependencyProperty dp)
		{
			if (_bindings.ContainsKey (dp))
				return _bindings [dp];

			return null;
			}

		private void HandleUnderlayingObjectSizeChangedDefault (XrwRectObj source, XrwSizeChangedEvent e)
		{
			SizeChangedInfo sizeInfo = new SizeChangedInfo (this, e.PreviousSize, e.WidthChanged, e.HeightChanged);
			OnRenderSizeChanged (sizeInfo);
			}

        private Boolean AddKeyBinding (System.Windows.Input.KeyBinding keyBinding)
        {
			if (keyBinding == null)
                return false;

            // we allow keyboard input bindings only for core objects
            //
            if (!(_underlayingObject is XrwCore))
                return false;

			// First, we need to link the command to the shell
			//
			XrwWmShell realizable = (_underlayingObject as XrwCore).WmShell;

			if (realizable == null)
				return false;

            // Next, we have to get the modifiers field
            //
            System.Windows.Input.ModifierKeys mods = keyBinding.Modifiers;
            
            // Finally, we need the key field
            //
            X11lib.XKeySym key = System.Windows.Input.KeyConverter.KeyToKeySym (keyBinding.Key, ref mods);
            
            // Create the corresponding KeyGestureBinding instance and add
			// it to the inputReceiver
			//
			KeyGestureBinding keyGestureBinding = new KeyGestureBinding (keyBinding.Command, null, null, key, mods);
            realizable.InputReceiver.Add (keyGestureBinding);

			return true;
			}

        protected internal void AddLogicalChild (object child)
		{
			Visual v = child as Visual;

			if (v != null)
				AddVisualChild (v);
			}

		// Summary:
		//  Builds the core visual tree.  
		public bool ApplyTemplate ()
		{
			OnPreApplyTemplate ();

			bool hasAppliedNewTemplate = false;

			FrameworkTemplate template = TemplateInternal;

		    // The template is applied only once, because the flag blocks reentry. Seal is called
		    // first so the template can no longer change while its content is built.
		    if (template != null && (!HasTemplateGeneratedSubTree)) {
				template.Seal ();

				// Note: TemplateInternal is accessed from within ApplyTemplateContent.
				// It should NOT be passed as a method parameter.
				hasAppliedNewTemplate = template.ApplyTemplateContent (this);

				if (hasAppliedNewTemplate) {
					// Set the HasTemplateGeneratedSubTree flag, so it won't be reentered once more.
					HasTemplateGeneratedSubTree = true;

					OnApplyTemplate ();
					}
				}
			
			OnPostApplyTemplate ();

			// force a re-measure and re-arrange, so that now that we have a template,
			// we can incorporate it into our measure and layout logic.
			NeverMeasured = true;

			return hasAppliedNewTemplate;
			}

		internal virtual void OnPostApplyTemplate ()
		{
			}

		public virtual void OnApplyTemplate ()
		{
			}

		internal virtual void OnPreApplyTemplate ()
		{
			}

        /// <summary>
        /// Depth-first search by Name, starting from the template child. The first match is
        /// returned, so duplicate names resolve to the one found first.
        /// </summary>
        protected internal DependencyObject GetTemplateChild (string childName)
		{
			if (_templateChild is FrameworkElement && (_templateChild as FrameworkElement).Name == childName) {
				return _templateChild;
				}

			for (int i = 0; _templateChild != null && i < _templateChild.InternalVisualChildrenCount; i++) {
				DependencyObject child = FrameworkElement.GetTemplateChildHelper (_templateChild.InternalGetVisualChild (i), childName);

				if (child != null)
					return child;
				}

			return null;
			}

        private static DependencyObject GetTemplateChildHelper (DependencyObject parent, String childName)
		{
			if (parent is FrameworkElement && (parent as FrameworkElement).Name == childName) {
				return parent;
				}

			for (int i = 0; parent is Visual && i < (parent as Visual).InternalVisualChildrenCount; i++) {
				DependencyObject child = FrameworkElement.GetTemplateChildHelper ((parent as Visual).InternalGetVisualChild (i), childName);

				if (child != null)
					return child;
                }

			return null;
			}

        protected internal void RemoveLogicalChild (object child)
		{
			Visual v = child as Visual;

			if (v != null)
				RemoveVisualChild (v);
			}

		// Summary:
		//  Returns count of children of visual element. Derived classes must overwrite this method if
		//  they have one or more visual children, see Derivedclasses for an example.  
		protected override int VisualChildrenCount {
			get {
				if (_templateChild != null)
					return 1;
				else
					return 0;
				}
			}

		// Summary:
		//  Returns children of visual element. Derived classes must overwrite this method if
		//  they have one or more visual children, see Derivedclasses for an example.  
		protected override Visual GetVisualChild (int index)
		{
			// Only index 0 is valid, and only when a template child exists. Anything else throws.
			if (index == 0 && _templateChild != null)
				return _templateChild;

			throw new ArgumentOutOfRangeException ("index", "The " + index + ". child of " + VisualChildrenCount + " can't be provided.");
			}

		// Add / Remove visual children

		protected internal override void OnVisualParentChanged (DependencyObject oldParent)
		{
			TryFireInitialized ();

			base.OnVisualParentChanged (oldParent);
			}

		// Summary:
		//  Do not use it in your derived classes!
		internal override void OnAddHandler (RoutedEvent routedEvent, Delegate handler)
		{
			base.OnAddHandler (routedEvent, handler);
			}

		// Summary:
		//  Do not use it in your derived classes!
		internal override void OnRemoveHandler (RoutedEvent routedEvent, Delegate handler)
		{
			base.OnRemoveHandler (routedEvent, handler);
			}

        protected UIElement _templateChild = null;

		internal UIElement TemplateChild {
			get { return _templateChild; }
			set {
				if (value == _templateChild)
					return;

				// The old child is removed before the new one is attached. A value equal to the
				// current child is ignored.
				RemoveVisualChild (_templateChild);
				_templateChild = value;
				AddVisualChild (_templateChild);
				}
			}

		protected DependencyObject _templatedParent;
		internal DependencyObject TemplatedParent {
			get { return _templatedParent; }
			set {
				if (value == _templatedParent)
					return;

				_templatedParent = value;
				}
			}

		// Summary:
		//  Attaches the underlaying object and registers for its size and mouse events.  
		internal void SetUnderlayingObject (XrwIObjectForXaml underlayingObject)
		{
			// Handlers on the old underlying object are removed before the switch, so events are
			// never delivered twice or to a stale object.
			if (_underlayingObject != null && _underlayingObject.IsRealizable) {
				_underlayingObject.AsRealizable.SizeChanged -= new SizeChangedDelegate (this.HandleUnderlayingObjectSizeChangedDefault);
                this.UnregisterUnderlayingObjectMouseEvents ();
                }

			_underlayingObject = underlayingObject;

			if (_underlayingObject != null && _underlayingObject.IsRealizable) {
				_underlayingObject.AsRealizable.SizeChanged += new SizeChangedDelegate (this.HandleUnderlayingObjectSizeChangedDefault);
                this.RegisterUnderlayingObjectMouseEvents ();
                }
			}

        private Boolean RemoveKeyBinding (System.Windows.Input.KeyBinding keyBinding)
        {
			if (keyBinding == null)
                return false;

            // we allow keyboard input bindings only for core objects
            if (!(_underlayingObject is XrwCore))
                return false;

			// First, we need to link the command to the shell
			XrwWmShell realizable = (_underlayingObject as XrwCore).WmShell;

			if (realizable == null)
				return false;

            // Next, we have to get the modifiers field
            System.Windows.Input.ModifierKeys mods = keyBinding.Modifiers;
            
            X11lib.XKeySym key = System.Windows.Input.KeyConverter.KeyToKeySym (keyBinding.Key, ref mods);
            
			foreach (KeyGestureBinding k in realizable.InputReceiver) {
				// The match compares against the original keyBinding.Modifiers, not the mods
				// changed by KeyToKeySym. The loop returns right after Remove, so the collection
				// is never changed while it is still being enumerated.
				if (k.Key == key && k.Modifiers == keyBinding.Modifiers) {
					realizable.InputReceiver.Remove (k);
					return true;
					}
				}

			return false;
            }

        public BindingExpression SetBinding (DependencyProperty targetDependencyProperty, String path)
        {
            return this.SetBinding (targetDependencyProperty, path, null, null);
            }

        public BindingExpression SetBinding (DependencyProperty targetDependencyProperty, String path, Object bindingSource, DependencyProperty sourceDependencyProperty)
        {
            if (targetDependencyProperty == null) {
                Console.WriteLine ("ERROR: " + this.GetType ().Name + "::SetBinding () The 'targetDependencyProperty' for control '" + this.GetType ().FullName + "', is null. Binding failed!");
                return null;
             	}

            if (String.IsNullOrEmpty (path)) {
                Console.WriteLine ("ERROR: " + this.GetType ().Name + "::SetBinding () The 'path' for control '" + this.GetType ().FullName + "', is null or empty. Binding failed!");
                return null;
             	}

            // Check whether the data context contains a data source and the control where we perform the binding
            // supports a data binding context.
            bindingSource = (bindingSource != null) ? bindingSource : this.DataContext;

            if (bindingSource == null) {
                Console.WriteLine ("ERROR: " + this.GetType ().Name + "::SetBinding () No explicit binding source and no DataContext found for control '" + this.GetType ().FullName + "', that can be used as a binding data source. Binding failed!");
                return null;
             	}

            Binding binding = new Binding (path);
            BindingExpression expression = new BindingExpression (this, targetDependencyProperty, bindingSource, binding);

            // A Default UpdateSourceTrigger is replaced by the default declared on the CLR
            // property that matches the dependency property.
            if (binding.UpdateSourceTrigger == UpdateSourceTrigger.Default) {
				// Get the update source trigger from the control property reflecting the DepensdencyProperty
				PropertyInfo p = targetDependencyProperty.OwnerType.GetProperty (targetDependencyProperty.Name);
				UpdateSourceTrigger trigger = Application.GetControlPropertyDefaultUpdateSourceTriggerAttribute (p);
				binding.UpdateSourceTrigger = trigger;
				}

            // Process the binding source data. We will handle INotifyPropertyChanged and DependencyProperty.
            PropertyChangedEventHandler propChangeHandler = null;

            if (binding.Mode == BindingMode.Default || binding.Mode == BindingMode.OneWay) {
                // Add a data source context binding source data that the binding source supports.
                if (bindingSource != null && bindingSource is INotifyPropertyChanged) {
                    // Register the binding source for incoming events for changed properties. Register this context once.
                    propChangeHandler = new PropertyChangedEventHandler ((object sender, PropertyChangedEventArgs e) => {
                        // Each source change updates every binding whose source property name
                        // matches. Errors switch the style to the error border, and success clears
                        // the style.
                        foreach (KeyValuePair<DependencyProperty, BindingExpression> keyExpressPair in _bindings) {
                            if (keyExpressPair.Value.ResolvedSourcePropertyName == e.PropertyName) {
                                DependencyProperty dependencyProperty = keyExpressPair.Key;
                                BindingExpression bindingExpression = keyExpressPair.Value;

                                // Update the control property with the value from the binding source
                                if (dependencyProperty != null && bindingExpression != null) {
                                    bindingExpression.UpdateTarget ();

                                    if (bindingExpression.HasError)
                                        this.Style = Style.ErrorBorderStyle;
                                    else
                                        this.Style = null;
                                    }
                                }
                            }
                        });

                    (bindingSource as INotifyPropertyChanged).PropertyChanged += propChangeHandler;
                    }
                else if (bindingSource == null) {
                    Console.WriteLine ("ERROR: " + this.GetType ().Name + "::SetBinding () No DataContext found for control '" + this.GetType ().FullName + "', that implements INotifyPropertyChanged. Binding failed!");
                    return null;
                    }
                }

            if (binding.Mode == BindingMode.Default || binding.Mode == BindingMode.TwoWay) {
                if (binding.UpdateSourceTrigger == UpdateSourceTrigger.Default || binding.UpdateSourceTrigger == UpdateSourceTrigger.LostFocus) {
                    if (this != null) {
                        RoutedEventHandler lostFocusHandler = null;

		                lostFocusHandler = new RoutedEventHandler ((object sender, RoutedEventArgs e) => {
	                        // On lost focus every binding on this element writes back to its
	                        // source, not only this one.
	                        foreach (KeyValuePair<DependencyProperty, BindingExpression> keyExpressPair in _bindings) {
                                DependencyProperty dependencyProperty = keyExpressPair.Key;
                                BindingExpression bindingExpression = keyExpressPair.Value;

                                if (dependencyProperty != null && bindingExpression != null) {
                                    bindingExpression.UpdateSource ();

                                    if (bindingExpression.HasError)
                                        this.Style = Style.ErrorBorderStyle;
                                    else
                                        this.Style = null;
                                    }
		                        }
		                    });
		                    
                        ((INotifyFocusChanged) this).LostFocus += lostFocusHandler;
                     	}
                    else {
                        Console.WriteLine ("ERROR: " + this.GetType ().Name + "::SetBinding () Control '" + this.GetType ().FullName + "' doesn't implement INotifyPropertyChanged. Binding failed!");
                        return null;
                    	}
               		}

				if (binding.UpdateSourceTrigger == UpdateSourceTrigger.PropertyChanged) {
    		        NotifyDependencyPropertyValueChanged lostFocusHandler = null;

		            lostFocusHandler = new NotifyDependencyPropertyValueChanged ((DependencyObject source, DependencyPropertyChangedEventArgs e) => {
	                    BindingExpression bindingExpression = _bindings.ContainsKey (e.Property) ? _bindings [e.Property] : null;

                        if (bindingExpression != null) {
                            bindingExpression.UpdateSource ();

                            if (bindingExpression.HasError)
                                this.Style = Style.ErrorBorderStyle;
                            else
                                this.Style = null;
                            }
	                    });

			        // With PropertyChanged, each change of the target property writes back to the
			        // source straight away.
			        AddListener (lostFocusHandler, targetDependencyProperty);
					}
                }

            // Add the binding expression to the cache
            if (expression != null)
                _bindings [targetDependencyProperty] = expression;

            // Try to initialize the binding source with the current value.
            if (propChangeHandler != null) {
                // Calling the handler once pulls the current source value into the target right
                // after binding.
                PropertyChangedEventArgs args = new PropertyChangedEventArgs (binding.SourcePropertyName);

                propChangeHandler (bindingSource, args);
            	}

            return expression;
            }

        public object FindResource (Object resourceKey)
        {
            if (resourceKey == null)
                throw new ArgumentNullException ("resourceKey");

            object resource = this.TryFindResource (resourceKey);

            if (resource != null)
                return resource;

            // A missing resource throws here, while TryFindResource returns null. A resource whose
            // value is null also counts as missing.
            throw new InvalidOperationException ("The requested resource key '" + resourceKey.ToString () + "' was not found.");
            }

        internal override System.Windows.Media.DrawingContext RenderOpen ()
        {
			return new System.Windows.Media.DrawingContext (this, ShaderTree.CurrentTree);
            }

        public object TryFindResource (Object resourceKey)
        {
			if (resourceKey == null)
                return null;

			// Lookup order is own resources, then the Parent chain, then application resources,
			// then application default resources. The first key that Equals the given key wins.
			if (_resources.Count > 0) {
                foreach (KeyValuePair <Object, Object> p in _resources) {
					if (p.Key.Equals (resourceKey))
						return p.Value;
					}
				}
	
            // Traverse through the tree to find our resource.
            //
            Object currentParent = this.Parent;

            while (currentParent != null) {
                if (currentParent is FrameworkElement && (currentParent as FrameworkElement)._resources.Count > 0) {
                    foreach (KeyValuePair <Object, Object> p in (currentParent as FrameworkElement)._resources) {
                        if (p.Key.Equals (resourceKey))
                            return p.Value;
                        }
                    }

                if (currentParent is Window) {
                    if ((currentParent as Window).Parent != null)
                        currentParent = (currentParent as Window).Parent;
                    else
                        currentParent = null;
                    }
                else if (currentParent is FrameworkElement)
                    currentParent = (currentParent as FrameworkElement).Parent;
                else
                    currentParent = null;
                }

            if (Application.Current != null) {
				if (Application.Current.Resources.Count > 0) {
	                foreach (KeyValuePair <Object, Object> p in Application.Current.Resources) {
                        if (p.Key.Equals (resourceKey))
                            return p.Value;
                        }
                    }

				if (Application.Current.DefaultResources.Count > 0) {
	                foreach (KeyValuePair <Object, Object> p in Application.Current.DefaultResources) {
                        if (p.Key.Equals (resourceKey))
                            return p.Value;
                        }
                    }
                }

            return null;
            }

		private void TryFireInitialized ()
		{
			// Initialized fires at most once. The flag is set before OnInitialized, so reentry
			// during the event cannot fire it again.
			if (ReadFlag (InternalFlags.IsInitialized))
				return;

			WriteFlag (InternalFlags.IsInitialized, true);
			OnInitialized (EventArgs.Empty);
			}

		#region IXrwCompositeChildXamlWrapper Members

        // Summary:
        //  If this wrapper can be reparentd from one widget to another, this method attach or reattches a the underlaying object
        //  to another underlaying object. It also keeps the connection of the xaml wrapper.
        public void XrwReparent (FrameworkElement parent)
        {
            if (parent == null)
                throw new ArgumentNullException ("parent", "The parent must be a 'FrameworkElement'!");

            // A parent without underlaying object (a panel that arranges its children itself)
            // hands the widget on to the nearest ancestor that has one.
            if (parent.ToReparentableXrwCore () == null)
                return; // Can't reparent to an instance without underlaying object!

            if (this.UnderlayingObjectForXaml is XrwICoreForXaml && (this.UnderlayingObjectForXaml as XrwICoreForXaml).XamlParent != parent)
                (this.UnderlayingObjectForXaml as XrwICoreForXaml).Reparent (parent);
            else if (this.UnderlayingObjectForXaml is XrwIFigureForXaml && (this.UnderlayingObjectForXaml as XrwIFigureForXaml).XamlParent != parent)
                (this.UnderlayingObjectForXaml as XrwIFigureForXaml).Reparent (parent);
            }

		/// <summary>
		/// The widgets of the children of the panels without underlaying object within this element
		/// take the place their panel arranged them at, in the coordinates of the window.
		/// </summary>
		internal void XrwPlaceArrangedWidgets ()
		{
			Panel panel = this as Panel;
			List<object> children = new List<object> ();
			if (panel != null)
				children.AddRange (panel.Children);
			else if (this is ContentControl)
				children.Add ((this as ContentControl).Content);
			if (VisualChildrenCount > 0)
				children.Add (GetVisualChild (0));
			foreach (object item in children) {
				FrameworkElement child = item as FrameworkElement;
				if (child == null)
					continue;
				if (child._underlayingObject == null)
					child.XrwPlaceArrangedWidgets ();
				else if (panel != null && _underlayingObject == null && child._underlayingObject is XrwCore) {
					Vector offset = UIElementExtension.AggregateVisualOffsets (child);
					(child._underlayingObject as XrwCore).SetAssignedGeometry (new System.Drawing.Point ((int)offset.X, (int)offset.Y), child.RenderSize);
					}
				}
			}

		void XrwICompositeChildXamlWrapper.Arrange (Rect finalRect)
		{
			Arrange (finalRect);
			}

		#endregion

		public virtual Boolean Shade (IGraphics g)
		{
			// This element's recorded pipe is played first, then the first child is shaded on top
			// of it. The result is false if any child fails.
			ShaderPipe currentPipe = ShaderTree.CurrentTree.FindPipe (this);

			if (currentPipe != null)
				currentPipe.Play (g);

            Boolean renderedSuccessfully = true;
            Int32 count = this.VisualChildrenCount;

            if (count > 0) {
				FrameworkElement child = this.GetVisualChild (0) as FrameworkElement;

				if (child != null)
    				renderedSuccessfully &= child.Shade (g);
				}
            
            return renderedSuccessfully;
			}

		#region Protected internal methods

		internal void OnLoaded (RoutedEventArgs args)
		{
			// From the MSDN:
			// "Occurs when an element has been constructed and added to the object tree." 
			this.RaiseEvent (args);
			}

		protected virtual void OnInitialized (EventArgs args)
		{
			if (this.InternalVisualParent == null)
				SimpleLog.LogLine (TraceEventType.Warning, this.GetType ().Name + "::OnInitialized () can't determine visual parent.");

			// Initialization only marks the style as invalidated. The style itself is applied on
			// the next measure.
			if (!this.HasStyleEverBeenFetched)
				UpdateStyleProperty ();

			if (!this.HasThemeStyleEverBeenFetched)
				UpdateThemeStyleProperty ();

			RaiseInitialized (InitializedKey, args);
			}

		private void RaiseInitialized (EventPrivateKey key, EventArgs e)
		{
			EventHandlersStore store = this.EventHandlersStore;

			if (store != null) {
				Delegate handler = store.Get (key);

				if (handler != null)
					(handler as EventHandler).Invoke (this, e);
				}
			}

		// Summary:
		//  Applies the new style including all styles it is based on (parent first),
		//  its setters and the setters of all triggers whose condition is met.
        protected virtual void UpdateStyle (Style oldValue, Style newValue)
        {
			// Create a collection of Style-s up the chain (BasedOn)
			// so we can apply the layers in the right order (parent first)
		    // Apply each layer of Style
			List<Style> styleStack = new List<Style> ();
			Style style = newValue;
	 			
			// BasedOn parents are inserted at the front, so base styles are applied first and
			// derived setters override them.
			while (style != null) {
				styleStack.Insert (0, style);
				style = style.BasedOn;   
				}

			foreach (Style s in styleStack) {
				// Apply all non-trigger properties in a loop
				foreach (Setter st in s.Setters) {
                        SetValue (st.Property, st.Value);
							}


				// Apply all trigger properties in a loop
				foreach (TriggerBase t in s.Triggers) {
					Trigger trigger = t as Trigger;

					if (trigger == null) {
						SimpleLog.LogLine (TraceEventType.Warning, this.GetType ().Name + "::UpdateStyle() To invoke style setter's trigger  the trigger must be of type '" + typeof (Trigger).Name + "' or derived type!");
						continue;
						}

					// Only Trigger instances whose property currently equals the trigger value
					// have their setters applied. The value read here may be null.
					if (trigger.Property != null) {
						Object val = this.GetValue (trigger.Property);

						if (Object.Equals (val, trigger.Value)) {
							t.ProcessSettersCollection (this, trigger.Setters);
							}
						}
					}
				}
			
			InvalidateVisual ();
			}

		internal void UpdateStyleProperty ()
		{
			if (!this.HasStyleInvalidated)
				this.HasStyleInvalidated = true;
			}

		internal void UpdateThemeStyleProperty ()
		{ 
			// The flag guards against reentry.
			if (!this.IsThemeStyleUpdateInProgress) {
				this.IsThemeStyleUpdateInProgress = true;

				// Get the style from default style
	            Style newStyle = ThemeStyle;
				// Update Style for this element
				if (newStyle != null)
					UpdateStyle (null, newStyle);

				this.IsThemeStyleUpdateInProgress = false;
				}
			}

		#endregion
		}
	}

using XrwXAML;

namespace System.Windows.Input
{
    /// <summary>
    /// Provides a class that has the static properties required for the Mouse functionality in Windows Presentation Foundation (WPF) applications.
    /// </summary>
    public static class Mouse
    {
        #region Routed events

        /// <summary>
        /// Identifies the MouseEnter routed event.
        /// </summary>
        public static readonly RoutedEvent MouseEnterEvent;
        /// <summary>
        /// Identifies the MouseLeave routed event.
        /// </summary>
        public static readonly RoutedEvent MouseLeaveEvent;
        /// <summary>
        /// Identifies the PreviewMouseMove routed event.
        /// </summary>
        public static readonly RoutedEvent PreviewMouseMoveEvent;
        /// <summary>
        /// Identifies the MouseMove routed event.
        /// </summary>
        public static readonly RoutedEvent MouseMoveEvent;
        /// <summary>
        /// Identifies the PreviewMouseDown routed event.
        /// </summary>
        public static readonly RoutedEvent PreviewMouseDownEvent;
        /// <summary>
        /// Identifies the MouseDown routed event.
        /// </summary>
        public static readonly RoutedEvent MouseDownEvent;
        /// <summary>
        /// Identifies the PreviewMouseUp routed event.
        /// </summary>
        public static readonly RoutedEvent PreviewMouseUpEvent;
        /// <summary>
        /// Identifies the MouseUp routed event.
        /// </summary>
        public static readonly RoutedEvent MouseUpEvent;
        /// <summary>
        /// Identifies the MouseWheel routed event.
        /// </summary>
        public static readonly RoutedEvent MouseWheelEvent;
        /// <summary>
        /// Identifies the GotMouseCapture routed event.
        /// </summary>
        public static readonly RoutedEvent GotMouseCaptureEvent;
        /// <summary>
        /// Identifies the LostMouseCapture routed event.
        /// </summary>
        public static readonly RoutedEvent LostMouseCaptureEvent;

        /// <summary>
        /// Initializes the static members of the Mouse class that have to be initalized before it is accessed.
        /// </summary>
        static Mouse()
        {
            var typeofThis = typeof(Mouse);
            // Enter and leave are Direct, so only the element itself gets them. All other mouse
            // events bubble to the ancestors.
            MouseEnterEvent = EventManager.RegisterRoutedEvent("MouseEnter", RoutingStrategy.Direct, typeof(MouseEventHandler), typeofThis);
            MouseLeaveEvent = EventManager.RegisterRoutedEvent("MouseLeave", RoutingStrategy.Direct, typeof(MouseEventHandler), typeofThis);
            PreviewMouseMoveEvent = EventManager.RegisterRoutedEvent("PreviewMouseMove", RoutingStrategy.Bubble, typeof(MouseEventHandler), typeofThis);
            MouseMoveEvent = EventManager.RegisterRoutedEvent("MouseMove", RoutingStrategy.Bubble, typeof(MouseEventHandler), typeofThis);
            PreviewMouseDownEvent = EventManager.RegisterRoutedEvent("PreviewMouseDown", RoutingStrategy.Bubble, typeof(MouseButtonEventHandler), typeofThis);
            MouseDownEvent = EventManager.RegisterRoutedEvent("MouseDown", RoutingStrategy.Bubble, typeof(MouseButtonEventHandler), typeofThis);
            PreviewMouseUpEvent = EventManager.RegisterRoutedEvent("PreviewMouseUp", RoutingStrategy.Bubble, typeof(MouseButtonEventHandler), typeofThis);
            MouseUpEvent = EventManager.RegisterRoutedEvent("MouseUp", RoutingStrategy.Bubble, typeof(MouseButtonEventHandler), typeofThis);
            MouseWheelEvent = EventManager.RegisterRoutedEvent("MouseWheel", RoutingStrategy.Bubble, typeof(MouseWheelEventHandler), typeofThis);
            GotMouseCaptureEvent = EventManager.RegisterRoutedEvent("GotMouseCapture", RoutingStrategy.Bubble, typeof(MouseEventHandler), typeofThis);
            LostMouseCaptureEvent = EventManager.RegisterRoutedEvent("LostMouseCapture", RoutingStrategy.Bubble, typeof(MouseEventHandler), typeofThis);
        }

        #endregion Routed events
        #region Properties

        /// <summary>
        /// Gets the mouse device for the primary mouse of the system.
        /// </summary>
        public static MouseDevice PrimaryDevice
        {
            get
            {
                var im = InputManager.Current;
                return im != null ? im.PrimaryMouseDevice : null;
            }
        }

        /// <summary>
        /// Gets the IInputElement that has mouse capture. If no element currently has capture, null is returned.
        /// </summary>
        public static IInputElement Captured
        {
            get
            {
                var mouse = PrimaryDevice;
                if (mouse != null)
                    return mouse.Captured;

                return null;
            }
        }

        /// <summary>
        /// Gets the state of the left mouse button.
        /// </summary>
        public static MouseButtonState LeftButton
        {
            // These button getters throw when no InputManager or primary device exists, while
            // Captured and GetPosition fall back instead.
            get { return PrimaryDevice.LeftButton; }
        }

        /// <summary>
        /// Gets the state of the right mouse button.
        /// </summary>
        public static MouseButtonState RightButton
        {
            get { return PrimaryDevice.RightButton; }
        }

        /// <summary>
        /// Gets the state of the middle mouse button.
        /// </summary>
        public static MouseButtonState MiddleButton
        {
            get { return PrimaryDevice.MiddleButton; }
        }

        /// <summary>
        /// Gets the state of the XButton1.
        /// </summary>
        public static MouseButtonState XButton1
        {
            get { return PrimaryDevice.XButton1; }
        }

        /// <summary>
        /// Gets the state of the XButton2.
        /// </summary>
        public static MouseButtonState XButton2
        {
            get { return PrimaryDevice.XButton2; }
        }

        #endregion Properties
        #region Methods

        /// <summary>
        /// Retrieves the coordinates of the mouse cursor relative to the upper-left corner of the specified IInputElement.
        /// </summary>
        /// <param name="relativeTo">The IInputElement that the position of the mouse cursor is relative to.</param>
        /// <returns>A Point that represents the coordinates of the mouse cursor relative to the upper-left corner of the supplied IInputElement. Returns (0, 0) if there is no primary mouse device.</returns>
        public static Point GetPosition(IInputElement relativeTo)
        {
            MouseDevice mouse = PrimaryDevice;

            if (mouse != null)
            {
                return mouse.GetPosition(relativeTo);
            }
            else
            {
                return new Point(0, 0);
            }
        }

        /// <summary>
        /// Captures mouse input to a specific element, regardless of whether the pointer is within the element's bounds.
        /// </summary>
        /// <param name="element">The element to capture the mouse to.</param>
        /// <returns>true if the capture is successful; otherwise, false.</returns>
        public static bool Capture(IInputElement element)
        {
            IInputElement oldCapture = null;

            MouseDevice mouse = PrimaryDevice;
            // Without a primary device nothing is captured and no events are raised.
            if (mouse == null) { return false; }

            oldCapture = mouse.Captured;

            // call the MouseDevice.Capture method,
            // regardless of the Mouse.Capture method call result
            if (!mouse.Capture(element, element == null ? CaptureMode.None : CaptureMode.Element))
            {
                // When the device refuses, the old capture owner gets no LostMouseCapture event.
                return false;
            }

            int timestamp = Environment.TickCount;

            // Lost is raised before Got, so the old owner is notified before the new one. Both are
            // raised only on UIElements.
            if (oldCapture is UIElement)
            {
                MouseDevice outerMouse = InputManager.Current != null ? InputManager.Current.PrimaryMouseDevice : null;
                if (outerMouse != null)
                {
                    // The target is pointed at the old owner before raising, so handlers that read
                    // the device target see that element.
                    outerMouse.SetTarget(oldCapture, timestamp);
                }

                // Raise event with outer mouse args...
                var robber = new MouseEventArgs(outerMouse, timestamp);
                robber.RoutedEvent = Mouse.LostMouseCaptureEvent;
                robber.Source = oldCapture;

                (oldCapture as UIElement).RaiseEvent(robber);
            }

            if (element is UIElement)
            {
                MouseDevice outerMouse = InputManager.Current != null ? InputManager.Current.PrimaryMouseDevice : null;
                if (outerMouse != null)
                {
                    outerMouse.SetTarget(element, mouse.CapturedTimeStamp);
                }

                var receiver = new MouseEventArgs(outerMouse, mouse.CapturedTimeStamp);
                receiver.RoutedEvent = Mouse.GotMouseCaptureEvent;
                // Source is the element that receives capture.
                receiver.Source = element;

                (element as UIElement).RaiseEvent(receiver);
            }


            // Focus request is only for keyboard devices

            return true;
        }

        #endregion Methods
    }
}

using System;
namespace System.Windows
{
	// An event that supports routing semantics. The creation and supply of the
	// instance of this class inturn requires a RoutedEvent instance which stores additional
	// static state related to the event.
	public class RoutedEventArgs : EventArgs
	{
		public const string CLASS_NAME = "RoutedEventArgs";
        private RoutedEvent _routedEvent;

        private Object _source;

        private Object _originalSource;

        private Boolean _handled;

        /// <summary>
        /// Set only while InvokeEventHandler runs a handler; it blocks changes to RoutedEvent and
        /// Source for that time.
        /// </summary>
        private Boolean _invokingHandler = false;
		//
		// Summary:
		//     Initializes a new instance of the System.Windows.RoutedEventArgs class.
		protected RoutedEventArgs()
		{
		}
		
		//
		// Summary:
		//     Initializes a new instance of the System.Windows.RoutedEventArgs class, using
		//     the supplied routed event identifier as the event that this instance of System.EventArgs
		//     will report.
		//
		// Parameters:
		//   routedEvent:
		//     The routed event identifier for this instance of the System.Windows.RoutedEventArgs
		//     class.
		protected RoutedEventArgs(RoutedEvent routedEvent) : this(routedEvent, null)
		{
		}
		
		//
		// Summary:
		//     Initializes a new instance of the System.Windows.RoutedEventArgs class, using
		//     the supplied routed event identifier and event data.
		//
		// Parameters:
		//   routedEvent:
		//     The routed event identifier for this instance of the System.Windows.RoutedEventArgs
		//     class.
		//
		//   source:
		//     The alternate source that will be reported when the event is handled. This
		//     pre-populates System.Windows.RoutedEventArgs.Source.
		public RoutedEventArgs(RoutedEvent routedEvent, Object source)
		{
            _routedEvent = routedEvent;
            _source = source;
            // Source and OriginalSource start equal; only Source changes later as the event is
            // routed.
            _originalSource = source;
		}
		
		//
		// Summary:
		//     Gets or sets a value that marks the routed event as handled. A true value for
		//     System.Windows.RoutedEventArgs.Handled will prevent most handlers along the
		//     event route from handling the same event again.
		//
		// Returns:
		//     A Boolean value of true indicates that the routed event has been handled by
		//     some object along the route. The default is false.
		public Boolean Handled {
            get { return _handled; }
            set { _handled = value; }
		}
		
		//
		// Summary:
		//     Gets the original reporting source as it was initially set in the routed event
		//     data. This property is read-only.
		//
		// Returns:
		//     An object that represents the original source that raised the routed event.
		public Object OriginalSource {
            get { return _originalSource; }
		}
		
		//
		// Summary:
		//     Gets or sets the routed event identifier for this instance of the System.Windows.RoutedEventArgs
		//     class.
		//
		// Returns:
		//     An identifier for a routed event instance.
		//
		// Exceptions:
		//   System.InvalidOperationException:
		//     An attempt was made to set System.Windows.RoutedEventArgs.RoutedEvent during
		//     a handling step for this event instance.
		public RoutedEvent RoutedEvent {
            get { return _routedEvent; }
			set
			{
				// Changing the event identity inside a handler would confuse the route now
				// running, so it is refused.
				if (_invokingHandler)
					throw new InvalidOperationException("RoutedEvent cannot change while routing.");

                _routedEvent = value;
			}
		}
		
		//
		// Summary:
		//     Gets or sets a reference to the object that raised the event. The reference
		//     can be adjusted as routing occurs. This property is read/write.
		//
		// Returns:
		//     An object that represents the object that is raising the routed event.
		//
		// Exceptions:
		//   System.InvalidOperationException:
		//     An attempt was made to set System.Windows.RoutedEventArgs.Source during a handling
		//     step for this event instance, or the System.Windows.RoutedEventArgs.RoutedEvent
		//     that is referenced does not have an owner type defined. This can occur when
		//     using the parameterless constructor for derived event argument classes.
		public Object Source {
            get { return _source; }
			set
			{
				if (_invokingHandler)
					throw new InvalidOperationException("Source cannot change while routing.");

				if (_routedEvent == null)
					throw new InvalidOperationException("RoutedEventArgs must have routed event.");

                // The first non-null assignment sets OriginalSource too, so an args object built
                // without a source still records one original source.
                if (_source == null && _originalSource == null) {
                    _source = _originalSource = value;
                    OnSetSource(_source);
                }
                else if (_source != value) {
                    _source = value;
                    OnSetSource(_source);
                }
			}
		}
		
		//
		// Summary:
		//     When implemented in a derived class, provides a way to invoke handlers in a
		//     type-specific way, which can increase efficiency.
		//
		// Parameters:
		//   genericHandler:
		//     The System.Delegate to specifically invoke. The handler is invoked using this
		//     implementation and the appropriate target as parameters. The target is then
		//     set to handled if the System.Windows.RoutedEventArgs.Handled property is true;
		//     otherwise, the event route continues.
		//
		//   genericTarget:
		//     A System.Object reference to be supplied when invoking the handler.
		protected virtual void InvokeEventHandler(Delegate genericHandler, Object genericTarget)
		{
			if (genericHandler == null)
				throw new ArgumentNullException("genericHandler");

			if (genericTarget == null)
				throw new ArgumentNullException("genericTarget");

			if (_routedEvent == null)
				throw new InvalidOperationException("RoutedEventArgs must have routed event.");

			// The flag is cleared in finally so an exception thrown by a handler cannot leave
			// Source and RoutedEvent locked.
			_invokingHandler = true;
			try
			{
				// A RoutedEventHandler is called directly; any other delegate type goes through
				// DynamicInvoke with (target, this), which is slower and wraps handler exceptions
				// in TargetInvocationException.
				if (genericHandler is RoutedEventHandler)
				{
                    ((RoutedEventHandler)genericHandler)(genericTarget, this);
				}
				else
				{
					Object[] args = new Object[] { genericTarget, this };
					genericHandler.DynamicInvoke(args);
				}
			}
			finally
			{
				_invokingHandler = false;
			}
		}
		
		/// <summary>
		/// Calls a handler through InvokeEventHandler; the element that routes the event uses it.
		/// </summary>
		internal void InvokeHandler(Delegate handler, Object target)
		{
			InvokeEventHandler(handler, target);
		}

		//
		// Summary:
		//     Called when the System.Windows.RoutedEventArgs.Source property value is set
		//     after construction of the instance.
		//
		// Parameters:
		//   source:
		//     The new Source value.
		protected virtual void OnSetSource(Object source)
		{
		    // do nothing
		}
	}
}

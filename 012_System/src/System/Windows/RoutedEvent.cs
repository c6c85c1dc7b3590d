using System;

namespace System.Windows
{
	// // Summary:
	// //     System.Windows.RoutedEvent is
	// //     the public access to the registered routed events information, provided by
	// //     the Windows Presentation Foundation (WPF) event system. A RoutedEvent instance
	// //     provides access to, and description of, routed event data for the class handling
	// //     APIs of WPF routed events. In addition, you can add owners for routed events
	// //     in another class.
	public sealed class RoutedEvent
	{
		private Type _handlerType;

        private string _name;

        private Type _ownerType;

        /// <summary>
        /// Bubble is only the field default; the constructor always overwrites it.
        /// </summary>
        private RoutingStrategy _routingStrategy = RoutingStrategy.Bubble;

        /// <summary>
        /// Internal, so instances come only from registration code within this assembly.
        /// </summary>
        internal RoutedEvent(Type handlerType, string name, Type ownerType, RoutingStrategy routingStrategy) {
            _handlerType = handlerType;
            _name = name;
            _ownerType = ownerType;
            _routingStrategy = routingStrategy;
        }

        //
        // Summary:
        //     Gets the System.Type of the handler that this routed event supports.
        //
        // Returns:
        //     The System.Type of the handler that this routed event supports.
        public Type HandlerType {
            get { return _handlerType; }
		}
		
        //
        // Summary:
        //     Gets the registered name of the routed event.
        //
        // Returns:
        //     The string name of the event, as was registered.
        public String Name {
            get { return _name; }
		}

		//
		// Summary:
		//     Gets the owner type that is specified for registration of this routed event.
		//
		// Returns:
		//     The owner type that is specified for registration of this routed event.
		public Type OwnerType {
            get { return _ownerType; }
		}
		
		//
		// Summary:
		//     Gets the routing strategy of this RoutedEvent.
		//
		// Returns:
		//     The routing strategy of this RoutedEvent.
		public RoutingStrategy RoutingStrategy {
            get { return _routingStrategy; }
		}

		//
		// Summary:
		//     Provides a string that represents this object.
		//
		// Returns:
		//     The string that represents this object.
		public override String ToString() {
            // Throws if the owner type is null, because its Name is read without a check.
            return _ownerType.Name + "." + this.Name;
		}
	}
}

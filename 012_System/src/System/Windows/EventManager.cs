using System;
using System.Collections.Generic;

namespace System.Windows
{
	/// <summary>
	/// The registry of the routed events: every routed event is created here, once per name and
	/// owner type.
	/// </summary>
	public static class EventManager
	{
		private static readonly Dictionary<Type, Dictionary<string, RoutedEvent>> _routedEvents =
			new Dictionary<Type, Dictionary<string, RoutedEvent>> ();

		/// <summary>
		/// Registers a new routed event.
		/// </summary>
		/// <param name="name">The name of the event, unique for the owner type.</param>
		/// <param name="routingStrategy">How the event travels through the element tree.</param>
		/// <param name="handlerType">The delegate type of the handlers.</param>
		/// <param name="ownerType">The class that declares the event.</param>
		/// <returns>The identifier of the new event.</returns>
		/// <exception cref="ArgumentNullException">name, handlerType or ownerType is null or name is empty.</exception>
		/// <exception cref="ArgumentException">The owner type already has an event of that name.</exception>
		public static RoutedEvent RegisterRoutedEvent (string name, RoutingStrategy routingStrategy, Type handlerType, Type ownerType)
		{
			if (string.IsNullOrEmpty (name))
				throw new ArgumentNullException ("name");
			if (handlerType == null)
				throw new ArgumentNullException ("handlerType");
			if (ownerType == null)
				throw new ArgumentNullException ("ownerType");

			lock (_routedEvents)
			{
				Dictionary<string, RoutedEvent> ownerEvents;
				if (!_routedEvents.TryGetValue (ownerType, out ownerEvents))
				{
					ownerEvents = new Dictionary<string, RoutedEvent> ();
					_routedEvents.Add (ownerType, ownerEvents);
				}
				if (ownerEvents.ContainsKey (name))
					throw new ArgumentException ("The routed event '" + name + "' is already registered for the owner type '" + ownerType.Name + "'.");

				RoutedEvent routedEvent = new RoutedEvent (handlerType, name, ownerType, routingStrategy);
				ownerEvents.Add (name, routedEvent);
				return routedEvent;
			}
		}
	}
}

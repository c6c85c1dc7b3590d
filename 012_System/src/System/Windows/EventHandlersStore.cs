using System;
using System.Collections.Generic;

namespace System.Windows
{
	/// <summary>
	/// A handler of a routed event together with whether it also runs for events that are already
	/// handled.
	/// </summary>
	public struct RoutedEventHandlerInfo
	{
		private readonly Delegate _handler;
		private readonly bool _handledEventsToo;

		internal RoutedEventHandlerInfo (Delegate handler, bool handledEventsToo)
		{
			_handler = handler;
			_handledEventsToo = handledEventsToo;
		}

		/// <summary>
		/// Gets the handler.
		/// </summary>
		public Delegate Handler
		{
			get { return _handler; }
		}

		/// <summary>
		/// Gets whether the handler also runs for events already marked as handled.
		/// </summary>
		public bool InvokeHandledEventsToo
		{
			get { return _handledEventsToo; }
		}
	}

	/// <summary>
	/// The event handlers of one element: the handlers of its routed events, in the order they were
	/// added, and the handlers of its plain CLR events, keyed by an <see cref="EventPrivateKey"/>.
	/// </summary>
	public class EventHandlersStore
	{
		private readonly Dictionary<EventPrivateKey, Delegate> _clrHandlers = new Dictionary<EventPrivateKey, Delegate> ();
		private readonly Dictionary<RoutedEvent, List<RoutedEventHandlerInfo>> _routedHandlers =
			new Dictionary<RoutedEvent, List<RoutedEventHandlerInfo>> ();

		/// <summary>
		/// Adds a handler of the CLR event identified by key.
		/// </summary>
		public void Add (EventPrivateKey key, Delegate handler)
		{
			if (key == null)
				throw new ArgumentNullException ("key");
			if (handler == null)
				throw new ArgumentNullException ("handler");

			Delegate existing;
			_clrHandlers.TryGetValue (key, out existing);
			_clrHandlers[key] = Delegate.Combine (existing, handler);
		}

		/// <summary>
		/// Removes a handler of the CLR event identified by key; an unknown handler is ignored.
		/// </summary>
		public void Remove (EventPrivateKey key, Delegate handler)
		{
			if (key == null)
				throw new ArgumentNullException ("key");

			Delegate existing;
			if (handler == null || !_clrHandlers.TryGetValue (key, out existing))
				return;

			Delegate remaining = Delegate.Remove (existing, handler);
			if (remaining == null)
				_clrHandlers.Remove (key);
			else
				_clrHandlers[key] = remaining;
		}

		/// <summary>
		/// Returns the combined handlers of the CLR event identified by key, or null.
		/// </summary>
		public Delegate Get (EventPrivateKey key)
		{
			if (key == null)
				throw new ArgumentNullException ("key");

			Delegate handler;
			return _clrHandlers.TryGetValue (key, out handler) ? handler : null;
		}

		/// <summary>
		/// Adds a handler of a routed event.
		/// </summary>
		/// <exception cref="ArgumentException">The handler is not of the event's handler type.</exception>
		public void AddRoutedEventHandler (RoutedEvent routedEvent, Delegate handler, bool handledEventsToo)
		{
			if (routedEvent == null)
				throw new ArgumentNullException ("routedEvent");
			if (handler == null)
				throw new ArgumentNullException ("handler");
			if (!routedEvent.HandlerType.IsInstanceOfType (handler))
				throw new ArgumentException ("The handler of the routed event '" + routedEvent.Name + "' must be a '" + routedEvent.HandlerType.Name + "'.");

			List<RoutedEventHandlerInfo> handlers;
			if (!_routedHandlers.TryGetValue (routedEvent, out handlers))
			{
				handlers = new List<RoutedEventHandlerInfo> ();
				_routedHandlers.Add (routedEvent, handlers);
			}
			handlers.Add (new RoutedEventHandlerInfo (handler, handledEventsToo));
		}

		/// <summary>
		/// Removes the last added registration of a handler of a routed event; an unknown handler
		/// is ignored.
		/// </summary>
		public void RemoveRoutedEventHandler (RoutedEvent routedEvent, Delegate handler)
		{
			if (routedEvent == null)
				throw new ArgumentNullException ("routedEvent");

			List<RoutedEventHandlerInfo> handlers;
			if (handler == null || !_routedHandlers.TryGetValue (routedEvent, out handlers))
				return;

			for (int i = handlers.Count - 1; i >= 0; i--)
			{
				if (handlers[i].Handler == handler)
				{
					handlers.RemoveAt (i);
					break;
				}
			}
			if (handlers.Count == 0)
				_routedHandlers.Remove (routedEvent);
		}

		/// <summary>
		/// Returns whether at least one handler of the routed event is registered.
		/// </summary>
		public bool Contains (RoutedEvent routedEvent)
		{
			if (routedEvent == null)
				throw new ArgumentNullException ("routedEvent");

			return _routedHandlers.ContainsKey (routedEvent);
		}

		/// <summary>
		/// Returns a copy of the handlers of the routed event in the order they were added (an
		/// empty array if there are none), so handlers may add or remove handlers while the event
		/// is raised.
		/// </summary>
		public RoutedEventHandlerInfo[] GetRoutedEventHandlers (RoutedEvent routedEvent)
		{
			if (routedEvent == null)
				throw new ArgumentNullException ("routedEvent");

			List<RoutedEventHandlerInfo> handlers;
			return _routedHandlers.TryGetValue (routedEvent, out handlers) ? handlers.ToArray () : new RoutedEventHandlerInfo[0];
		}
	}
}

using System;

namespace System.Windows
{
	/// <summary>
	/// Handles a routed event that reports the change of a value of type T.
	/// </summary>
	public delegate void RoutedPropertyChangedEventHandler<T> (object sender, RoutedPropertyChangedEventArgs<T> e);

	/// <summary>
	/// The data of a routed event that reports the change of a value of type T.
	/// </summary>
	public class RoutedPropertyChangedEventArgs<T> : RoutedEventArgs
	{
		private readonly T _oldValue;
		private readonly T _newValue;

		/// <summary>
		/// Initializes the data with the old and the new value and the routed event it belongs to.
		/// </summary>
		public RoutedPropertyChangedEventArgs (T oldValue, T newValue, RoutedEvent routedEvent)
			: base (routedEvent, null)
		{
			_oldValue = oldValue;
			_newValue = newValue;
		}

		/// <summary>
		/// Gets the value before the change.
		/// </summary>
		public T OldValue
		{
			get { return _oldValue; }
		}

		/// <summary>
		/// Gets the value after the change.
		/// </summary>
		public T NewValue
		{
			get { return _newValue; }
		}

		/// <summary>
		/// Calls a <see cref="RoutedPropertyChangedEventHandler{T}"/> directly.
		/// </summary>
		protected override void InvokeEventHandler (Delegate genericHandler, object genericTarget)
		{
			RoutedPropertyChangedEventHandler<T> handler = genericHandler as RoutedPropertyChangedEventHandler<T>;
			if (handler != null)
				handler (genericTarget, this);
			else
				base.InvokeEventHandler (genericHandler, genericTarget);
		}
	}
}

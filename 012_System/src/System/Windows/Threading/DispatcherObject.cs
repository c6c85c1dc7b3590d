using System;
using System.Threading;

namespace System.Windows.Threading
{
	/// <summary>
	/// An object that belongs to the thread that created it (the thread that runs the X11 event
	/// loop); only that thread may change it.
	/// </summary>
	public abstract class DispatcherObject
	{
		private readonly Thread _ownerThread;

		/// <summary>
		/// Initializes the object as owned by the calling thread.
		/// </summary>
		protected DispatcherObject ()
		{
			_ownerThread = Thread.CurrentThread;
		}

		/// <summary>
		/// Returns whether the calling thread is the owner thread.
		/// </summary>
		public bool CheckAccess ()
		{
			return _ownerThread == Thread.CurrentThread;
		}

		/// <summary>
		/// Throws if the calling thread is not the owner thread.
		/// </summary>
		/// <exception cref="InvalidOperationException">Called from another thread.</exception>
		public void VerifyAccess ()
		{
			if (!CheckAccess ())
				throw new InvalidOperationException ("The calling thread cannot access this object because a different thread owns it.");
		}
	}
}

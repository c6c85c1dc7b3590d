using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using X11;

namespace Xrw
{
	/// <summary>
	/// Runs the timers ('System.Windows.Forms.Timer') of an Xrw application on the message loop of
	/// its application shell. A watch thread looks for due timers; when one is due it sends a client
	/// message to the application shell's window (over a display connection of its own), which wakes
	/// the message loop; the loop then ticks every due timer (<see cref="TriggerDueTimers"/>), so the
	/// 'Tick' handlers run on the thread of the widgets. There is one manager per application shell;
	/// timers register with the current one (<see cref="Instance"/>) when they are created.
	/// </summary>
	public class XrwClientMessageBasedTimerManager : IDisposable
	{
		/// <summary>The name of the atom of the timer client messages.</summary>
		public const string TIMER_ATOM_NAME = "XRW_TIMER";

		/// <summary>The longest time in milliseconds the watch thread sleeps between two looks.</summary>
		private const int MAX_SLEEP_MILLISECONDS = 20;

		/// <summary>
		/// The registered timers. Every access locks the collection: the watch thread reads it while
		/// the widgets' thread adds and removes timers.
		/// </summary>
		public class TimerCollection
		{
			private readonly List<System.Windows.Forms.Timer> _timers = new List<System.Windows.Forms.Timer> ();

			/// <summary>Register a timer.</summary>
			public void Add (System.Windows.Forms.Timer timer)
			{
				lock (_timers)
				{
					if (timer != null && !_timers.Contains (timer))
						_timers.Add (timer);
				}
			}

			/// <summary>Unregister a timer.</summary>
			public bool Remove (System.Windows.Forms.Timer timer)
			{
				lock (_timers)
				{
					return _timers.Remove (timer);
				}
			}

			/// <summary>The number of registered timers.</summary>
			public int Count
			{
				get
				{
					lock (_timers)
					{
						return _timers.Count;
					}
				}
			}

			/// <summary>A copy of the registered timers.</summary>
			public System.Windows.Forms.Timer[] ToArray ()
			{
				lock (_timers)
				{
					return _timers.ToArray ();
				}
			}
		}

		private static XrwClientMessageBasedTimerManager _instance = null;

		private readonly TimerCollection _registeredTimer = new TimerCollection ();
		private readonly IntPtr _shellWindow;
		private readonly IntPtr _watchDisplay;
		private readonly IntPtr _timerAtom;
		private readonly Thread _watchThread;

		/// <summary>Set by the watch thread when it has sent a message, cleared when the loop has handled it.</summary>
		private volatile bool _messagePending = false;
		private volatile bool _stopping = false;
		private bool _disposed = false;

		/// <summary>
		/// Create the timer manager of an application shell and start its watch thread; it becomes
		/// the current manager (<see cref="Instance"/>).
		/// </summary>
		/// <param name="applicationShell">The application shell whose message loop runs the timers.</param>
		public XrwClientMessageBasedTimerManager (XrwApplicationShell applicationShell)
		{
			if (applicationShell == null)
				throw new ArgumentNullException ("applicationShell");

			_shellWindow = applicationShell.Window;
			_timerAtom = applicationShell.TimerMessageAtom;
			_watchDisplay = X11lib.XOpenDisplay (null);
			if (_watchDisplay == IntPtr.Zero)
				SimpleLog.LogLine (TraceEventType.Error, "XrwClientMessageBasedTimerManager::ctor () The display can not be opened; the timers do not tick.");

			_instance = this;
			if (_watchDisplay != IntPtr.Zero)
			{
				_watchThread = new Thread (Watch);
				_watchThread.IsBackground = true;
				_watchThread.Name = "XrwTimerWatch";
				_watchThread.Start ();
			}
		}

		/// <summary>The manager of the current application shell, null if there is none.</summary>
		public static XrwClientMessageBasedTimerManager Instance
		{
			get { return _instance; }
		}

		/// <summary>The registered timers.</summary>
		public TimerCollection RegisteredTimer
		{
			get { return _registeredTimer; }
		}

		/// <summary>
		/// The time stamp the timers count in: milliseconds since 1 January 0001 (UTC).
		/// </summary>
		internal static ulong Now ()
		{
			DateTime dt = DateTime.UtcNow;
			return (ulong)(dt.Ticks / TimeSpan.TicksPerMillisecond);
		}

		/// <summary>
		/// Tick every running timer that is due (called by the message loop when the timer
		/// notification arrives).
		/// </summary>
		public void TriggerDueTimers ()
		{
			_messagePending = false;
			ulong now = Now ();
			foreach (System.Windows.Forms.Timer timer in _registeredTimer.ToArray ())
			{
				if (timer.Enabled && timer.NextTimeStamp <= now)
					timer.Trigger ();
			}
		}

		/// <summary>
		/// The watch thread: sleep until the next timer is due (at most a short while, so timers
		/// started in the meantime are seen), then notify the message loop.
		/// </summary>
		private void Watch ()
		{
			while (!_stopping)
			{
				ulong now = Now ();
				ulong next = ulong.MaxValue;
				foreach (System.Windows.Forms.Timer timer in _registeredTimer.ToArray ())
				{
					if (timer.Enabled && timer.NextTimeStamp < next)
						next = timer.NextTimeStamp;
				}

				if (next <= now && !_messagePending)
				{
					_messagePending = true;
					Notify ();
				}

				int sleep = MAX_SLEEP_MILLISECONDS;
				if (next > now && next - now < MAX_SLEEP_MILLISECONDS)
					sleep = (int)(next - now);
				Thread.Sleep (Math.Max (1, sleep));
			}
		}

		/// <summary>Send the timer notification to the application shell's window.</summary>
		private void Notify ()
		{
			XEvent xevent = new XEvent ();
			xevent.ClientMessageEvent.type = XEventName.ClientMessage;
			xevent.ClientMessageEvent.send_event = TBoolean.True;
			xevent.ClientMessageEvent.display = _watchDisplay;
			xevent.ClientMessageEvent.window = _shellWindow;
			xevent.ClientMessageEvent.message_type = _timerAtom;
			xevent.ClientMessageEvent.format = 32;
			X11lib.XSendEvent (_watchDisplay, _shellWindow, TBoolean.False, (TLong)XEventMask.NoEventMask, ref xevent);
			X11lib.XFlush (_watchDisplay);
		}

		/// <summary>Stop the watch thread and close its display connection.</summary>
		public void Dispose ()
		{
			if (_disposed)
				return;

			_disposed = true;
			_stopping = true;
			if (_watchThread != null)
				_watchThread.Join ();
			if (_watchDisplay != IntPtr.Zero)
				X11lib.XCloseDisplay (_watchDisplay);
			if (_instance == this)
				_instance = null;
		}
	}
}

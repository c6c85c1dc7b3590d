using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows;
using X11;
using XrwXAML;


namespace System.Windows.Forms
{
	/// <summary />
	public class Timer : IDisposable
	{
		// fields
		private bool _disposed = false;
		// Is timer running
		private bool _running = false;
		// Interval between timer ticks
		private int _interval = 100;
		/// <summary />
		private ulong _nextTimeStamp = ulong.MaxValue;
		// Object to store data in
		private object _tag = "";

		/// <summary />
		public Timer ()
		{
			// The timer only ticks if a timer manager exists when it is created; timers built
			// earlier are never registered.
			if (Xrw.XrwClientMessageBasedTimerManager.Instance != null) {
				Xrw.XrwClientMessageBasedTimerManager.Instance.RegisteredTimer.Add (this);
			}
		}


		// events
		public event EventHandler Tick;


		// Dispose implementation
		public void Dispose ()
		{
			SimpleLog.LogLine (TraceEventType.Verbose, GetType ().Name + "::Dispose ()");
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing)
		{
			if (!_disposed) {
				if (disposing) {
					// The timer is unregistered only on an explicit Dispose, because the finalizer
					// path passes false.
					if (Xrw.XrwClientMessageBasedTimerManager.Instance != null) {
						Xrw.XrwClientMessageBasedTimerManager.Instance.RegisteredTimer.Remove (this);
					}
				}
				_disposed = true;
			}
		}

		// Enabled property impl.
		[DefaultValue (false)]
		public virtual bool Enabled
		{
			get
			{
				return _running;
			}
			set
			{
				if (value) {
					Start ();
				}
				else {
					Stop ();
				}
			}
		}

		// Interval property.
		[DefaultValue (100)]
		public int Interval
		{
			get
			{
				return _interval;
			}
			set
			{
				// Values below 1 are clamped to 1 ms, so zero or negative intervals never stall
				// the schedule.
				_interval = Math.Max (1, value);
			}
		}

		/// <summary />
		internal ulong NextTimeStamp
		{
			get
			{
				return _nextTimeStamp;
			}
		}

		//Tag Property impl.
		/// <summary />
		[Bindable (true)]
		[DefaultValue ("")]
		[Localizable (false)]
		[TypeConverter (typeof (StringConverter))]
		public object Tag
		{
			get
			{
				return _tag;
			}
			set
			{
				_tag = value;
			}
		}

		// Occurs on a timer tick.
		protected virtual void OnTick (EventArgs e)
		{
			// The next tick is one interval after now, on the time scale of the timer manager,
			// which keeps growing over the end of a month.
			_nextTimeStamp = Xrw.XrwClientMessageBasedTimerManager.Now () + (ulong)_interval;
			EventHandler handler = Tick;
			if (handler != null) {
				// Subscribers receive a null sender, not this timer.
				handler (null, e);
			}
		}

		/// <summary>
		/// Sets the _running flag to true.
		/// </summary>
		public void Start ()
		{
			_running = true;
			// Start schedules the first tick one interval from now; calling it again while running
			// pushes that tick further out.
			_nextTimeStamp = Xrw.XrwClientMessageBasedTimerManager.Now () + (ulong)_interval;
		}

		/// <summary>
		/// Sets the timer to stop.
		/// </summary>
		public void Stop ()
		{
			_running = false;
		}

		/// <summary />
		internal void Trigger ()
		{
			OnTick (EventArgs.Empty);
		}


		// Debug stuff.
		public override string ToString ()
		{
			return "{Timer, Enabled: " + _running.ToString () + ", Interval: " + _interval.ToString () + "ms}";
		}

	}
}

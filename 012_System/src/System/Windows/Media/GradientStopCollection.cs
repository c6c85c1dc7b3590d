using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace System.Windows.Media
{
	/// <summary>
	/// The stops of a gradient brush. The brush listens to <see cref="Changed"/> and rebuilds its
	/// X11 brush info from the stops.
	/// </summary>
	[TypeConverter (typeof (GradientStopCollectionConverter))]
	public sealed class GradientStopCollection : IList<GradientStop>, IFormattable
	{
		/// <summary>
		/// The stops, in the order they were added.
		/// </summary>
		private readonly List<GradientStop> _stops = new List<GradientStop> ();

		/// <summary>
		/// Initializes a new empty instance of the <see cref="GradientStopCollection"/> class.
		/// </summary>
		public GradientStopCollection ()
		{
		}

		/// <summary>
		/// Raised after stops were added, removed or replaced.
		/// </summary>
		public event EventHandler Changed;

		/// <summary>
		/// Raise <see cref="Changed"/>.
		/// </summary>
		private void OnChanged ()
		{
			EventHandler changed = Changed;
			if (changed != null)
				changed (this, EventArgs.Empty);
		}

		public GradientStop this[int index]
		{
			get { return _stops[index]; }
			set
			{
				_stops[index] = value;
				OnChanged ();
			}
		}

		public int Count
		{
			get { return _stops.Count; }
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public void Add (GradientStop item)
		{
			if (item == null)
				throw new ArgumentNullException ("item");
			_stops.Add (item);
			OnChanged ();
		}

		public void Insert (int index, GradientStop item)
		{
			if (item == null)
				throw new ArgumentNullException ("item");
			_stops.Insert (index, item);
			OnChanged ();
		}

		public bool Remove (GradientStop item)
		{
			bool removed = _stops.Remove (item);
			if (removed)
				OnChanged ();
			return removed;
		}

		public void RemoveAt (int index)
		{
			_stops.RemoveAt (index);
			OnChanged ();
		}

		public void Clear ()
		{
			_stops.Clear ();
			OnChanged ();
		}

		public bool Contains (GradientStop item)
		{
			return _stops.Contains (item);
		}

		public int IndexOf (GradientStop item)
		{
			return _stops.IndexOf (item);
		}

		public void CopyTo (GradientStop[] array, int arrayIndex)
		{
			_stops.CopyTo (array, arrayIndex);
		}

		public IEnumerator<GradientStop> GetEnumerator ()
		{
			return _stops.GetEnumerator ();
		}

		IEnumerator IEnumerable.GetEnumerator ()
		{
			return _stops.GetEnumerator ();
		}

		public override string ToString ()
		{
			return ToString (null, null);
		}

		public string ToString (IFormatProvider provider)
		{
			return ToString (null, provider);
		}

		/// <summary>
		/// Returns the stops as text: "System.Windows.Media.GradientStopCollection:{Count:n stop1
		/// stop2 ...}", or "...:{Empty}"; <see cref="GradientStopCollectionConverter"/> reads it.
		/// </summary>
		public string ToString (string format, IFormatProvider provider)
		{
			if (string.IsNullOrEmpty (format))
				format = "{0}:{{{1}}}";
			if (_stops.Count == 0)
				return string.Format (provider, format, GetType ().FullName, "Empty");

			string value = "Count:" + _stops.Count.ToString (CultureInfo.InvariantCulture);
			foreach (GradientStop stop in _stops)
				value += " " + stop.ToString (null, provider);
			return string.Format (provider, format, GetType ().FullName, value);
		}
	}
}

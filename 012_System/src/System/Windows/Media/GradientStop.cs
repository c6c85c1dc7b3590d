using System;
using System.Globalization;
using System.Windows.Media.Animation;
using X11;

namespace System.Windows.Media
{
	/// <summary>
	/// A colour and where it lies on the ramp of a gradient brush (0 at the start, 1 at the end).
	/// </summary>
	public sealed class GradientStop : Animatable, X11IGradientStop, IFormattable
	{
		/// <summary>
		/// The colour of the stop.
		/// </summary>
		private readonly Color _color;

		/// <summary>
		/// The position of the stop on the ramp.
		/// </summary>
		private readonly double _offset;

		/// <summary>
		/// Initializes a new instance of the <see cref="GradientStop"/> class.
		/// </summary>
		/// <param name="color">The colour of the stop.</param>
		/// <param name="offset">The position of the stop on the ramp (0 to 1).</param>
		public GradientStop (Color color, double offset)
		{
			_color = color;
			_offset = offset;
		}

		/// <summary>
		/// Gets the colour of the stop.
		/// </summary>
		public Color Color
		{
			get { return _color; }
		}

		/// <summary>
		/// Gets the position of the stop on the ramp.
		/// </summary>
		public double Offset
		{
			get { return _offset; }
		}

		/// <summary>
		/// The colour of the stop for the X11 gradient brush infos.
		/// </summary>
		TColor X11IGradientStop.Color
		{
			get { return _color.TColor; }
		}

		public override string ToString ()
		{
			return ToString (null, null);
		}

		/// <summary>
		/// Returns the stop as text, "System.Windows.Media.GradientStop:{Color:#AARRGGBB Offset:o}",
		/// the form <see cref="TryParse"/> reads.
		/// </summary>
		public string ToString (string format, IFormatProvider provider)
		{
			if (string.IsNullOrEmpty (format))
				format = "{0}:{{Color:{1} Offset:{2}}}";
			return string.Format (provider, format, GetType ().FullName, _color.ToString (CultureInfo.InvariantCulture),
			                      _offset.ToString (CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Reads a stop from the text <see cref="ToString(string, IFormatProvider)"/> writes; the
		/// type name prefix may be missing.
		/// </summary>
		/// <param name="text">The text.</param>
		/// <param name="stop">The stop read, or null.</param>
		/// <returns>True if the text holds a colour and an offset.</returns>
		public static bool TryParse (string text, out GradientStop stop)
		{
			stop = null;
			if (string.IsNullOrEmpty (text))
				return false;

			text = text.Trim ();
			string prefix = typeof (GradientStop).FullName + ":";
			if (text.StartsWith (prefix))
				text = text.Substring (prefix.Length).Trim ();
			text = text.Trim ('{', '}', ' ');

			string colorText = null, offsetText = null;
			foreach (string part in text.Split (new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
			{
				if (part.StartsWith ("Color:"))
					colorText = part.Substring ("Color:".Length);
				else if (part.StartsWith ("Offset:"))
					offsetText = part.Substring ("Offset:".Length);
			}

			TColor color;
			double offset;
			if (colorText == null || !TColor.TryParse (colorText, out color) ||
			    !double.TryParse (offsetText, NumberStyles.Float, CultureInfo.InvariantCulture, out offset))
				return false;

			stop = new GradientStop (Color.FromTColor (color), offset);
			return true;
		}
	}
}

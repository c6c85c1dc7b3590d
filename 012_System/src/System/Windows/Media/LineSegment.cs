using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows;
using X11;

namespace System.Windows.Media {
	//-----------------------------------------------------------------------
	/// <summary>
	/// The <see cref="LineSegment"/> class represents a line segment. It is an
	/// element of a <see cref="System.Windows.Media.PathFigure.Segments"/>
	/// collection.
	/// </summary>
	/// <remarks>
	/// For more information look at the documentation of
	/// <see cref="System.Windows.Media.PathFigure"/> class.
	/// </remarks>
	public sealed class LineSegment
		: PathSegment,
		  X11.IPathSegment,
		  X11.ILineToPathSegment,
		  IFormattable {
		//-------------------------------------------------------------------
		#region .  Construction  .

		/// <summary>
		/// Initializes a new instance of the <see cref="LineSegment"/> class.
		/// </summary>
		public LineSegment() {
			// Initialize underlaying segment
			_underlayingSegment = new X11.X11LineToPathSegment(0, 0);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LineSegment"/> class from
		/// <paramref name="segment"/>.
		/// </summary>
		public LineSegment(X11.X11PathSegment segment) {
			// Check if the object is valid
			if (!(segment is X11.X11LineToPathSegment))
				throw new ArgumentException("The 'segment' must be of type " +
				                            typeof(X11.X11LineToPathSegment).Name + ".");

			// Initialize underlaying segment
			_underlayingSegment = segment;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LineSegment"/> class with the 
		/// specified parameters.
		/// </summary>
		public LineSegment(Point point, bool isStroked) {
			// Initialize underlaying segment
			_underlayingSegment = new X11.X11LineToPathSegment(point);

			// Set stroking
			SetValue(IsStrokedProperty, isStroked);
		}

		#endregion

		//-------------------------------------------------------------------
		#region .  Properties  .

		/// <summary>
		/// Gets or sets the end point of the line.
		/// </summary>
		public Point End {
			// End and Point are two names for the same stored end point, so setting either one
			// changes both.
			get { return UnderlayingLinePathSegment.End; }
			set { UnderlayingLinePathSegment.End = value; }
		}

		/// <summary>
		/// Every constructor stores an X11LineToPathSegment here, so this cast never yields null
		/// for instances built through them.
		/// </summary>
		private X11.X11LineToPathSegment UnderlayingLinePathSegment {
			get { return _underlayingSegment as X11.X11LineToPathSegment; }
		}

		/// <summary>
		/// Gets or sets The <see cref="System.Windows.Point"/> that specifies 
		/// the destination location.
		/// </summary>
		public Point Point {
			get { return UnderlayingLinePathSegment.End; }
			set { UnderlayingLinePathSegment.End = value; }
		}

		#endregion

		//-------------------------------------------------------------------
		#region .  Methods  .

		/// <summary>
		/// Try to parse the given 'strSegment'.
		/// </summary>
		/// <param name="strSegment">The stringified LineSegment; see
		/// <see cref="ToString()"/>.</param>
		/// <param name="segment">The <see cref="LineSegment"/> object which
		/// shuold be filled with the information from 'strSegment'.</param>
		/// <returns>True if 'strSegment' was successfully parsed, otherwise
		/// false.</returns>
		public static bool TryParse(string strSegment, out LineSegment segment) {
			// The out value stays null whenever false is returned early, and also for the "Empty"
			// form, so callers must check it even when the result is true.
			segment = null;
			if (String.IsNullOrEmpty(strSegment))
				return false;

			// Is this a stringified version of the class?
			if (strSegment.StartsWith(typeof(LineSegment).FullName + ":")) {
				// Strip the header
				strSegment = strSegment.Replace(typeof(LineSegment).FullName +
				                                ":{", "").Trim();

				// Strip the footer
				int idx = strSegment.LastIndexOf("}");
				// The footer is stripped only when a closing brace follows the first character, so
				// a bare "}" is left in place.
				if (idx > 0 && idx <= strSegment.Length - 1)
					strSegment = strSegment.Substring(0, idx).Trim();
			}

			// Check if this is an empty LineSegment
			if (!String.IsNullOrEmpty(strSegment) &&
			    strSegment.Equals("Empty"))
				return true;

			// Parse
			bool wasValid = true;
			// A fresh segment starts at (0, 0), and that end point is kept when the text carries
			// no End tag.
			segment = new LineSegment();
			// A '°' marker is put in front of the first "End:" so the split below isolates that
			// tag from any text before it; only the first occurrence is marked.
			strSegment = strSegment.ReplaceFirst("End:", "°End:").Trim();
			string[] args = strSegment.Split('°');
			for (int i = 0; i < args.Length; i++) {
				// End
				if (args[i].StartsWith("End:")) {
					// For "End:{3,4}" this leaves "3,4}", and the brace is then cut at the last
					// '}'.
					args[i] = args[i].Replace("End:{", "").Trim();
					int idx = args[i].LastIndexOf("}");
					if (idx > 0 && idx <= args[i].Length - 1)
						args[i] = args[i].Substring(0, idx).Trim();

					// Malformed coordinates make TryParse return false.
					PointConverter converter = new PointConverter();
					try {
						segment.End = (Point) converter.ConvertFrom(args[i]);
					} catch (Exception) {
						wasValid = false;
					}
				} else if (!String.IsNullOrEmpty(args[i])) {
					// Log unknown tag information
					SimpleLog.LogLine(TraceEventType.Warning,
					                  typeof(LineSegment).Name +
					                  "::TryParse () Unable to parse tag '" +
					                  args[i].ReplaceCurlyBrackets() + "'.");
					// An unknown tag does not stop the loop, so the segment still gets any End
					// value parsed before or after it.
					wasValid = false;
				}
			}
			// A true result means every non-empty piece was a recognised tag.
			return wasValid;
		}

		/// <summary>
		/// This member overrides <see cref="PathSegment.MarkupToken"/>.
		/// </summary>
		public override string MarkupToken() {
			// See http://www.w3.org/TR/SVG/paths.html for canonical syntax.
			return "L " + UnderlayingLinePathSegment.End.ToString(CultureInfo
			                                                          .InvariantCulture
			                                                          );
		}

		/// <summary>
		/// This member overrides <see cref="System.Object.ToString"/>.
		/// </summary>
		public override string ToString() {
			// With a null format and provider, the default pattern is used together with the
			// current culture.
			return ToString(null, null);
		}

		/// <summary>
		/// This member overrides <see cref="System.Object.ToString"/>.
		/// </summary>
		public override string ToString(IFormatProvider provider) {
			return ToString(null, provider);
		}

		/// <summary>
		/// This member implements <see cref="IFormattable.ToString(string, IFormatProvider)"/>;
		/// it is the actual work horse.
		/// </summary>
		/// <seealso cref="System.IFormattable"/>
		public override string ToString(string format,
		                                IFormatProvider provider) {
			// The default pattern gives "System.Windows.Media.LineSegment:{End:{x,y}}"; doubled
			// braces are literal, and this is the header and footer that TryParse strips.
			if (String.IsNullOrEmpty(format))
				format = "{0}:{{End:{{{1}}}}}";

			// A custom format receives the type name as {0} and the formatted end point as {1}.
			return String.Format(provider,
			                     format,
			                     GetType().FullName,
			                     UnderlayingLinePathSegment.End.ToString(provider)
			                     );
		}

		#endregion
	}
}

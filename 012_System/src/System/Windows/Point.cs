using System;
using System.ComponentModel;
using System.Globalization;

namespace System.Windows
{
	/// <summary>
	/// An x- and y-coordinate pair in two-dimensional space, in double precision.
	/// Converts implicitly to and from <see cref="System.Drawing.Point"/>, so the WPF layer meets
	/// the Xrw widgets, which take System.Drawing geometry.
	/// </summary>
	[TypeConverter (typeof (PointConverter))]
	public struct Point : IFormattable
	{
		#region Fields

		internal double _x;
		internal double _y;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new point with the coordinates x and y.
		/// </summary>
		public Point (double x, double y)
		{
			_x = x;
			_y = y;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the x-coordinate.
		/// </summary>
		public double X
		{
			get { return _x; }
			set { _x = value; }
		}

		/// <summary>
		/// Gets or sets the y-coordinate.
		/// </summary>
		public double Y
		{
			get { return _y; }
			set { _y = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Moves the point by offsetX and offsetY.
		/// </summary>
		public void Offset (double offsetX, double offsetY)
		{
			_x += offsetX;
			_y += offsetY;
		}

		/// <summary>
		/// Returns true if one of the coordinates is not a number; such a point stands for "not set".
		/// </summary>
		public bool IsNaN ()
		{
			return double.IsNaN (_x) || double.IsNaN (_y);
		}

		/// <summary>
		/// Parses a point as XAML writes it: two numbers separated by a comma and/or white space,
		/// for example "10,20", "10, 20" or "10 20" (invariant culture).
		/// </summary>
		/// <returns>True if the text holds exactly two numbers; otherwise false and (0,0).</returns>
		public static bool TryParse (string source, out Point result)
		{
			result = new Point ();
			if (string.IsNullOrEmpty (source))
				return false;

			string[] parts = XamlNumbers.Split (source);
			double x, y;
			if (parts.Length != 2 ||
			    !double.TryParse (parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) ||
			    !double.TryParse (parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
				return false;

			result = new Point (x, y);
			return true;
		}

		/// <summary>
		/// Parses a point as XAML writes it, see <see cref="TryParse"/>.
		/// </summary>
		/// <exception cref="FormatException">The text does not hold exactly two numbers.</exception>
		public static Point Parse (string source)
		{
			Point result;
			if (!TryParse (source, out result))
				throw new FormatException ("'" + source + "' is not a valid point, expected 'x,y'.");
			return result;
		}

		public override bool Equals (object o)
		{
			return (o is Point) && this == (Point)o;
		}

		public override int GetHashCode ()
		{
			return _x.GetHashCode () ^ _y.GetHashCode ();
		}

		public override string ToString ()
		{
			return ToString (null, CultureInfo.InvariantCulture);
		}

		public string ToString (IFormatProvider provider)
		{
			return ToString (null, provider);
		}

		/// <summary>
		/// Writes "x,y", the form <see cref="Parse"/> reads.
		/// </summary>
		public string ToString (string format, IFormatProvider provider)
		{
			return _x.ToString (format, provider) + "," + _y.ToString (format, provider);
		}

		#endregion

		#region Operators

		public static bool operator == (Point point1, Point point2)
		{
			return point1._x == point2._x && point1._y == point2._y;
		}

		public static bool operator != (Point point1, Point point2)
		{
			return !(point1 == point2);
		}

		/// <summary>
		/// Moves point by the coordinates of offset (the figures add their parent's position this
		/// way).
		/// </summary>
		public static Point operator + (Point point, Point offset)
		{
			return new Point (point._x + offset._x, point._y + offset._y);
		}

		public static Point operator + (Point point, Vector vector)
		{
			return new Point (point._x + vector._x, point._y + vector._y);
		}

		public static Point operator - (Point point, Vector vector)
		{
			return new Point (point._x - vector._x, point._y - vector._y);
		}

		public static Vector operator - (Point point1, Point point2)
		{
			return new Vector (point1._x - point2._x, point1._y - point2._y);
		}

		/// <summary>
		/// The coordinates are rounded to whole pixels; a coordinate that is not a number becomes 0.
		/// </summary>
		public static implicit operator System.Drawing.Point (Point point)
		{
			return new System.Drawing.Point (DoubleUtil.ToPixel (point._x, 0), DoubleUtil.ToPixel (point._y, 0));
		}

		public static implicit operator Point (System.Drawing.Point point)
		{
			return new Point (point.X, point.Y);
		}

		#endregion
	}
}

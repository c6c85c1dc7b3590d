using System;
using System.Globalization;

namespace System.Windows
{
	/// <summary>
	/// A displacement in two-dimensional space, in double precision.
	/// </summary>
	public struct Vector : IFormattable
	{
		#region Fields

		internal double _x;
		internal double _y;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new vector with the components x and y.
		/// </summary>
		public Vector (double x, double y)
		{
			_x = x;
			_y = y;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the x-component.
		/// </summary>
		public double X
		{
			get { return _x; }
			set { _x = value; }
		}

		/// <summary>
		/// Gets or sets the y-component.
		/// </summary>
		public double Y
		{
			get { return _y; }
			set { _y = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns the signed angle in radians by which vector1 must be turned to point in the
		/// direction of vector2, in the range -PI to PI (positive from the x- towards the y-axis).
		/// </summary>
		public static double AngleBetweenRad (Vector vector1, Vector vector2)
		{
			double cross = vector1._x * vector2._y - vector1._y * vector2._x;
			double dot = vector1._x * vector2._x + vector1._y * vector2._y;
			return Math.Atan2 (cross, dot);
		}

		public override bool Equals (object o)
		{
			return (o is Vector) && this == (Vector)o;
		}

		public override int GetHashCode ()
		{
			return _x.GetHashCode () ^ _y.GetHashCode ();
		}

		public override string ToString ()
		{
			return ToString (null, CultureInfo.InvariantCulture);
		}

		public string ToString (string format, IFormatProvider provider)
		{
			return _x.ToString (format, provider) + "," + _y.ToString (format, provider);
		}

		#endregion

		#region Operators

		public static bool operator == (Vector vector1, Vector vector2)
		{
			return vector1._x == vector2._x && vector1._y == vector2._y;
		}

		public static bool operator != (Vector vector1, Vector vector2)
		{
			return !(vector1 == vector2);
		}

		public static Vector operator + (Vector vector1, Vector vector2)
		{
			return new Vector (vector1._x + vector2._x, vector1._y + vector2._y);
		}

		public static Vector operator - (Vector vector1, Vector vector2)
		{
			return new Vector (vector1._x - vector2._x, vector1._y - vector2._y);
		}

		public static Vector operator - (Vector vector)
		{
			return new Vector (-vector._x, -vector._y);
		}

		#endregion
	}
}

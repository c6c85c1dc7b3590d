using System;
using System.ComponentModel;
using System.Globalization;

namespace System.Windows
{
	/// <summary>
	/// The thickness of a frame around a rectangle (margin, padding, border): four doubles for the
	/// left, top, right and bottom side. The Xrw widgets read it in whole pixels through the
	/// <c>...AsInt</c> properties.
	/// </summary>
	[TypeConverter (typeof (ThicknessConverter))]
	public struct Thickness : IEquatable<Thickness>
	{
		#region Fields

		private double _left;
		private double _top;
		private double _right;
		private double _bottom;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a thickness with the same value on all four sides.
		/// </summary>
		public Thickness (double uniformLength)
		{
			_left = _top = _right = _bottom = uniformLength;
		}

		/// <summary>
		/// Initializes a thickness with a value for each side.
		/// </summary>
		public Thickness (double left, double top, double right, double bottom)
		{
			_left = left;
			_top = top;
			_right = right;
			_bottom = bottom;
		}

		#endregion

		#region Properties

		public double Left
		{
			get { return _left; }
			set { _left = value; }
		}

		public double Top
		{
			get { return _top; }
			set { _top = value; }
		}

		public double Right
		{
			get { return _right; }
			set { _right = value; }
		}

		public double Bottom
		{
			get { return _bottom; }
			set { _bottom = value; }
		}

		/// <summary>
		/// Gets the horizontal sum, Left + Right.
		/// </summary>
		public double Width
		{
			get { return _left + _right; }
		}

		/// <summary>
		/// Gets the vertical sum, Top + Bottom.
		/// </summary>
		public double Height
		{
			get { return _top + _bottom; }
		}

		/// <summary>
		/// Gets Left rounded to whole pixels.
		/// </summary>
		public int LeftAsInt
		{
			get { return DoubleUtil.ToPixel (_left, 0); }
		}

		/// <summary>
		/// Gets Top rounded to whole pixels.
		/// </summary>
		public int TopAsInt
		{
			get { return DoubleUtil.ToPixel (_top, 0); }
		}

		/// <summary>
		/// Gets Right rounded to whole pixels.
		/// </summary>
		public int RightAsInt
		{
			get { return DoubleUtil.ToPixel (_right, 0); }
		}

		/// <summary>
		/// Gets Bottom rounded to whole pixels.
		/// </summary>
		public int BottomAsInt
		{
			get { return DoubleUtil.ToPixel (_bottom, 0); }
		}

		/// <summary>
		/// Gets the horizontal sum in whole pixels, LeftAsInt + RightAsInt, so that it always
		/// matches the two sides a widget draws.
		/// </summary>
		public int WidthAsInt
		{
			get { return LeftAsInt + RightAsInt; }
		}

		/// <summary>
		/// Gets the vertical sum in whole pixels, TopAsInt + BottomAsInt.
		/// </summary>
		public int HeightAsInt
		{
			get { return TopAsInt + BottomAsInt; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns whether all four sides are allowed values: finite and not negative, unless the
		/// flags allow negative, NaN or infinite values.
		/// </summary>
		public bool IsValid (bool allowNegative, bool allowNaN, bool allowPositiveInfinity, bool allowNegativeInfinity)
		{
			return DoubleUtil.IsValid (_left, allowNegative, allowNaN, allowPositiveInfinity, allowNegativeInfinity) &&
			       DoubleUtil.IsValid (_top, allowNegative, allowNaN, allowPositiveInfinity, allowNegativeInfinity) &&
			       DoubleUtil.IsValid (_right, allowNegative, allowNaN, allowPositiveInfinity, allowNegativeInfinity) &&
			       DoubleUtil.IsValid (_bottom, allowNegative, allowNaN, allowPositiveInfinity, allowNegativeInfinity);
		}

		/// <summary>
		/// Returns the mean of the four sides rounded to whole pixels (an Xrw widget has one frame
		/// width for all sides).
		/// </summary>
		public int ToAverageInt ()
		{
			return DoubleUtil.ToPixel ((_left + _top + _right + _bottom) / 4.0, 0);
		}

		public bool Equals (Thickness thickness)
		{
			return this == thickness;
		}

		public override bool Equals (object o)
		{
			return (o is Thickness) && this == (Thickness)o;
		}

		public override int GetHashCode ()
		{
			return _left.GetHashCode () ^ _top.GetHashCode () ^ _right.GetHashCode () ^ _bottom.GetHashCode ();
		}

		/// <summary>
		/// Writes "left,top,right,bottom", the form <see cref="ThicknessConverter"/> reads.
		/// </summary>
		public override string ToString ()
		{
			CultureInfo c = CultureInfo.InvariantCulture;
			return _left.ToString (c) + "," + _top.ToString (c) + "," + _right.ToString (c) + "," + _bottom.ToString (c);
		}

		#endregion

		#region Operators

		public static bool operator == (Thickness t1, Thickness t2)
		{
			return t1._left == t2._left && t1._top == t2._top && t1._right == t2._right && t1._bottom == t2._bottom;
		}

		public static bool operator != (Thickness t1, Thickness t2)
		{
			return !(t1 == t2);
		}

		#endregion
	}
}

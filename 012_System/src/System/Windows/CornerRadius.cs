using System;

namespace System.Windows
{
	/// <summary>
	/// The radii of the four corners of a rectangle (top left, top right, bottom right, bottom left).
	/// </summary>
	public struct CornerRadius : IEquatable<CornerRadius>
	{
		#region Fields

		private double _topLeft;
		private double _topRight;
		private double _bottomRight;
		private double _bottomLeft;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a corner radius with the same value for all four corners.
		/// </summary>
		public CornerRadius (double uniformRadius)
		{
			_topLeft = _topRight = _bottomRight = _bottomLeft = uniformRadius;
		}

		#endregion

		#region Properties

		public double TopLeft
		{
			get { return _topLeft; }
			set { _topLeft = value; }
		}

		public double TopRight
		{
			get { return _topRight; }
			set { _topRight = value; }
		}

		public double BottomRight
		{
			get { return _bottomRight; }
			set { _bottomRight = value; }
		}

		public double BottomLeft
		{
			get { return _bottomLeft; }
			set { _bottomLeft = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns whether all four radii are allowed values: finite and not negative, unless the
		/// flags allow negative, NaN or infinite values.
		/// </summary>
		public bool IsValid (bool allowNegative, bool allowNaN, bool allowPositiveInfinity, bool allowNegativeInfinity)
		{
			return DoubleUtil.IsValid (_topLeft, allowNegative, allowNaN, allowPositiveInfinity, allowNegativeInfinity) &&
			       DoubleUtil.IsValid (_topRight, allowNegative, allowNaN, allowPositiveInfinity, allowNegativeInfinity) &&
			       DoubleUtil.IsValid (_bottomRight, allowNegative, allowNaN, allowPositiveInfinity, allowNegativeInfinity) &&
			       DoubleUtil.IsValid (_bottomLeft, allowNegative, allowNaN, allowPositiveInfinity, allowNegativeInfinity);
		}

		public bool Equals (CornerRadius cornerRadius)
		{
			return _topLeft == cornerRadius._topLeft && _topRight == cornerRadius._topRight &&
			       _bottomRight == cornerRadius._bottomRight && _bottomLeft == cornerRadius._bottomLeft;
		}

		public override bool Equals (object o)
		{
			return (o is CornerRadius) && Equals ((CornerRadius)o);
		}

		public override int GetHashCode ()
		{
			return _topLeft.GetHashCode () ^ _topRight.GetHashCode () ^ _bottomRight.GetHashCode () ^ _bottomLeft.GetHashCode ();
		}

		#endregion
	}
}

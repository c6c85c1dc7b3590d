using System;
using System.Globalization;

namespace System.Windows.Media
{
	/// <summary>
	/// A 3x3 affine transformation matrix for two-dimensional space; points are row vectors:
	/// x' = x * M11 + y * M21 + OffsetX, y' = x * M12 + y * M22 + OffsetY.
	/// <c>new Matrix ()</c> is the identity.
	/// </summary>
	public struct Matrix : IFormattable
	{
		#region Fields

		private double _m11;
		private double _m12;
		private double _m21;
		private double _m22;
		private double _offsetX;
		private double _offsetY;
		/// <summary>
		/// False while the matrix still is the parameterless (identity) default, whose diagonal
		/// fields hold 0.
		/// </summary>
		private bool _defined;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new matrix with all six coefficients.
		/// </summary>
		public Matrix (double m11, double m12, double m21, double m22, double offsetX, double offsetY)
		{
			_m11 = m11;
			_m12 = m12;
			_m21 = m21;
			_m22 = m22;
			_offsetX = offsetX;
			_offsetY = offsetY;
			_defined = true;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the identity matrix.
		/// </summary>
		public static Matrix Identity
		{
			get { return new Matrix (1.0, 0.0, 0.0, 1.0, 0.0, 0.0); }
		}

		/// <summary>
		/// Gets whether this is the identity matrix.
		/// </summary>
		public bool IsIdentity
		{
			get { return M11 == 1.0 && _m12 == 0.0 && _m21 == 0.0 && M22 == 1.0 && _offsetX == 0.0 && _offsetY == 0.0; }
		}

		public double M11
		{
			get { return _defined ? _m11 : 1.0; }
			set { Define (); _m11 = value; }
		}

		public double M12
		{
			get { return _m12; }
			set { Define (); _m12 = value; }
		}

		public double M21
		{
			get { return _m21; }
			set { Define (); _m21 = value; }
		}

		public double M22
		{
			get { return _defined ? _m22 : 1.0; }
			set { Define (); _m22 = value; }
		}

		public double OffsetX
		{
			get { return _offsetX; }
			set { Define (); _offsetX = value; }
		}

		public double OffsetY
		{
			get { return _offsetY; }
			set { Define (); _offsetY = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Appends a rotation by angle degrees about the origin to this matrix.
		/// </summary>
		public void Rotate (double angle)
		{
			double radians = (angle % 360.0) * Math.PI / 180.0;
			double cos = Math.Cos (radians);
			double sin = Math.Sin (radians);
			this = Multiply (this, new Matrix (cos, sin, -sin, cos, 0.0, 0.0));
		}

		/// <summary>
		/// Appends a translation by offsetX and offsetY to this matrix.
		/// </summary>
		public void Translate (double offsetX, double offsetY)
		{
			Define ();
			_offsetX += offsetX;
			_offsetY += offsetY;
		}

		/// <summary>
		/// Returns the product matrix1 * matrix2: first matrix1 is applied, then matrix2.
		/// </summary>
		public static Matrix Multiply (Matrix matrix1, Matrix matrix2)
		{
			return new Matrix (
				matrix1.M11 * matrix2.M11 + matrix1._m12 * matrix2._m21,
				matrix1.M11 * matrix2._m12 + matrix1._m12 * matrix2.M22,
				matrix1._m21 * matrix2.M11 + matrix1.M22 * matrix2._m21,
				matrix1._m21 * matrix2._m12 + matrix1.M22 * matrix2.M22,
				matrix1._offsetX * matrix2.M11 + matrix1._offsetY * matrix2._m21 + matrix2._offsetX,
				matrix1._offsetX * matrix2._m12 + matrix1._offsetY * matrix2.M22 + matrix2._offsetY);
		}

		private void Define ()
		{
			if (!_defined)
			{
				_m11 = 1.0;
				_m22 = 1.0;
				_defined = true;
			}
		}

		public override bool Equals (object o)
		{
			if (!(o is Matrix))
				return false;
			Matrix m = (Matrix)o;
			return M11 == m.M11 && _m12 == m._m12 && _m21 == m._m21 && M22 == m.M22 &&
			       _offsetX == m._offsetX && _offsetY == m._offsetY;
		}

		public override int GetHashCode ()
		{
			return M11.GetHashCode () ^ _m12.GetHashCode () ^ _m21.GetHashCode () ^ M22.GetHashCode () ^
			       _offsetX.GetHashCode () ^ _offsetY.GetHashCode ();
		}

		public override string ToString ()
		{
			return ToString (null, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Writes "M11,M12,M21,M22,OffsetX,OffsetY".
		/// </summary>
		public string ToString (string format, IFormatProvider provider)
		{
			return M11.ToString (format, provider) + "," + _m12.ToString (format, provider) + "," +
			       _m21.ToString (format, provider) + "," + M22.ToString (format, provider) + "," +
			       _offsetX.ToString (format, provider) + "," + _offsetY.ToString (format, provider);
		}

		#endregion
	}
}

using System;

namespace System.Windows.Media
{
	/// <summary>
	/// The base of the two-dimensional transforms. A transform maps a point (x, y) by its matrix
	/// <see cref="Value"/> to (x * M11 + y * M21 + OffsetX, x * M12 + y * M22 + OffsetY).
	/// The operations <see cref="Translate"/>, <see cref="Scale"/> and <see cref="Rotate"/> come
	/// after the transform so far, their "Prepend" forms before it.
	/// </summary>
	public abstract class Transform : GeneralTransform
	{
		/// <summary>
		/// Initializes a new identity instance of the <see cref="Transform"/> class.
		/// </summary>
		protected Transform ()
		{
			_matrix = Matrix.Identity;
		}

		/// <summary>
		/// Gets the matrix of the transform.
		/// </summary>
		public virtual Matrix Value
		{
			get { return _matrix; }
		}

		/// <summary>
		/// Gets whether the transform changes nothing.
		/// </summary>
		public virtual bool IsIdentity
		{
			get { return Value.IsIdentity; }
		}

		/// <summary>
		/// Gets the inverse transform, or null if the transform cannot be inverted.
		/// </summary>
		public override GeneralTransform Inverse
		{
			get
			{
				Matrix m = Value;
				double determinant = m.M11 * m.M22 - m.M12 * m.M21;
				if (determinant == 0)
					return null;

				return new MatrixTransform (m.M22 / determinant, -m.M12 / determinant, -m.M21 / determinant, m.M11 / determinant,
				                            (m.M21 * m.OffsetY - m.M22 * m.OffsetX) / determinant,
				                            (m.M12 * m.OffsetX - m.M11 * m.OffsetY) / determinant);
			}
		}

		#region Changing the transform

		/// <summary>
		/// Apply a matrix after the transform so far.
		/// </summary>
		protected virtual void Append (Matrix matrix)
		{
			_matrix = Matrix.Multiply (_matrix, matrix);
		}

		/// <summary>
		/// Apply a matrix before the transform so far.
		/// </summary>
		protected virtual void Prepend (Matrix matrix)
		{
			_matrix = Matrix.Multiply (matrix, _matrix);
		}

		/// <summary>
		/// Apply another transform after this one: rotations and moves accumulate.
		/// </summary>
		/// <param name="transform">The transform to apply afterwards; null changes nothing.</param>
		public void MultWith (Transform transform)
		{
			if (transform != null)
				Append (transform.Value);
		}

		/// <summary>
		/// The matrix of a rotation about the origin by an angle in radians.
		/// </summary>
		private static Matrix RotationMatrix (double angle)
		{
			double cos = Math.Cos (angle), sin = Math.Sin (angle);
			return new Matrix (cos, sin, -sin, cos, 0.0, 0.0);
		}

		public override void RotateRadiants (double angle)
		{
			Append (RotationMatrix (angle));
		}

		public override void Rotate (double angle)
		{
			RotateRadiants (angle * Math.PI / 180.0);
		}

		public override void RotateRadiantsPrepend (double angle)
		{
			Prepend (RotationMatrix (angle));
		}

		public override void RotatePrepend (double angle)
		{
			RotateRadiantsPrepend (angle * Math.PI / 180.0);
		}

		public override void Scale (double scaleX, double scaleY)
		{
			Append (new Matrix (scaleX, 0.0, 0.0, scaleY, 0.0, 0.0));
		}

		public override void ScalePrepend (double scaleX, double scaleY)
		{
			Prepend (new Matrix (scaleX, 0.0, 0.0, scaleY, 0.0, 0.0));
		}

		public override void Translate (double offsetX, double offsetY)
		{
			Append (new Matrix (1.0, 0.0, 0.0, 1.0, offsetX, offsetY));
		}

		public override void TranslatePrepend (double offsetX, double offsetY)
		{
			Prepend (new Matrix (1.0, 0.0, 0.0, 1.0, offsetX, offsetY));
		}

		#endregion

		#region Applying the transform

		public override Point TransformPoint (Point point)
		{
			Matrix m = Value;
			return new Point (point.X * m.M11 + point.Y * m.M21 + m.OffsetX, point.X * m.M12 + point.Y * m.M22 + m.OffsetY);
		}

		public override void TransformPoints (Point[] points)
		{
			if (points == null)
				return;
			for (int i = 0; i < points.Length; i++)
				points[i] = TransformPoint (points[i]);
		}

		/// <summary>
		/// Transform a vector: like a point, but without the offset.
		/// </summary>
		public override Vector TransformVector (Vector vector)
		{
			Matrix m = Value;
			return new Vector (vector.X * m.M11 + vector.Y * m.M21, vector.X * m.M12 + vector.Y * m.M22);
		}

		/// <summary>
		/// Transform a size like a vector; the result has the absolute width and height.
		/// </summary>
		public override Size TransformSize (Size size)
		{
			Vector v = TransformVector (new Vector (size.Width, size.Height));
			return new Size (Math.Abs (v.X), Math.Abs (v.Y));
		}

		/// <summary>
		/// The bounds of the transformed corners of a rectangle.
		/// </summary>
		public override Rect TransformBounds (Rect rect)
		{
			if (rect.IsEmpty)
				return rect;
			return Rect.FromBounds (new Point[] { TransformPoint (rect.TopLeft), TransformPoint (rect.TopRight),
			                                      TransformPoint (rect.BottomLeft), TransformPoint (rect.BottomRight) });
		}

		public override Rect TransformRectangle (Rect rectangle)
		{
			return TransformBounds (rectangle);
		}

		public override bool TryTransform (Point inPoint, out Point result)
		{
			result = TransformPoint (inPoint);
			return !result.IsNaN ();
		}

		/// <summary>
		/// The angle (radians) the transform turns the x axis by.
		/// </summary>
		public override double RotationAngleRadiants ()
		{
			Matrix m = Value;
			return Math.Atan2 (m.M12, m.M11);
		}

		/// <summary>
		/// The angle (degrees) the transform turns the x axis by.
		/// </summary>
		public override double RotationAngle ()
		{
			return RotationAngleRadiants () * 180.0 / Math.PI;
		}

		/// <summary>
		/// A transform with a copy of the matrix.
		/// </summary>
		public override GeneralTransform Clone ()
		{
			return new MatrixTransform (Value);
		}

		#endregion
	}
}

/*
 * Represents a scale about a center point as a matrix whose diagonal holds the scale factors and
 * whose offsets are derived from them. The scale factors live only in _matrix.M11 and M22. The
 * centers are kept in _centerX and _centerY so that each offset can be recomputed as (1 - scale) *
 * center whenever either side changes. The public CenterX, CenterY, ScaleX and ScaleY properties
 * go through the property system, and the metadata registered in the static constructor names the
 * static accessors that read and write these fields; Value returns the field matrix directly.
 */
using System;
using System.Windows;


namespace System.Windows.Media {
	public class ScaleTransform : Transform {

		#region Private Fields

		/// <summary>
		/// Registered once in the static constructor; the centers default to 0.0 and the scales to
		/// 1.0, the values of an identity scale.
		/// </summary>
		private static readonly DependencyProperty CenterXProperty;
		private static readonly DependencyProperty CenterYProperty;
		private static readonly DependencyProperty ScaleXProperty;
		private static readonly DependencyProperty ScaleYProperty;

		/// <summary>
		/// Kept so that offsets can be rebuilt after a scale change, since the matrix stores only
		/// the offset; the two shorter constructors leave both at 0.
		/// </summary>
		private double _centerX;
		private double _centerY;

		#endregion Private Fields


		#region Constructors

		public ScaleTransform ()
		{
			// Identity with the centers left at 0, so a later scale gives offset (1 - s) * 0 = 0,
			// a scale about the origin.
			_matrix = new Matrix (1.0, 0.0, 0.0, 1.0, 0.0, 0.0);
		}

		/// <summary>
		/// Scales about the origin: the offsets are zero and the centers stay 0, so setting ScaleX
		/// to 2 later still leaves OffsetX at 0.
		/// </summary>
		public ScaleTransform (double scaleX, double scaleY)
		{
			_matrix.M11 = scaleX;
			_matrix.M12 = 0.0f;
			_matrix.M21 = 0.0f;
			_matrix.M22 = scaleY;
			_matrix.OffsetX = 0.0f;
			_matrix.OffsetY = 0.0f;
		}

		public ScaleTransform (double scaleX, double scaleY, double centerX, double centerY)
		{
			_matrix.M11 = scaleX;
			_matrix.M12 = 0.0f;
			_matrix.M21 = 0.0f;
			_matrix.M22 = scaleY;
			// The offset makes the center a fixed point: for x' = M11 * x + OffsetX with scaleX 2
			// and centerX 10, OffsetX = (1 - 2) * 10 = -10, and x = 10 maps to 2 * 10 - 10 = 10.
			_matrix.OffsetX = ((1.0f - scaleX) * centerX);
			_matrix.OffsetY = ((1.0f - scaleY) * centerY);
			_centerX = centerX;
			_centerY = centerY;
		}

		#endregion Constructors


		#region Static Initialization

		static ScaleTransform ()
		{
			XrwObjectPropertyMetadata centerXMetadata = new XrwObjectPropertyMetadata (
				0.0,
				FrameworkPropertyMetadataOptions.AffectsRender,
				null, null, null,
				GetCenterX, SetCenterX);

			CenterXProperty = DependencyProperty.Register ("CenterX", typeof (double), typeof (ScaleTransform), centerXMetadata);

			XrwObjectPropertyMetadata centerYMetadata = new XrwObjectPropertyMetadata (
				0.0,
				FrameworkPropertyMetadataOptions.AffectsRender,
				null, null, null,
				GetCenterY, SetCenterY);

			CenterYProperty = DependencyProperty.Register ("CenterY", typeof (double), typeof (ScaleTransform), centerYMetadata);

			XrwObjectPropertyMetadata scaleXMetadata = new XrwObjectPropertyMetadata (
				1.0,
				FrameworkPropertyMetadataOptions.AffectsRender,
				null, null, null,
				GetScaleX, SetScaleX);

			ScaleXProperty = DependencyProperty.Register ("ScaleX", typeof (double), typeof (ScaleTransform), scaleXMetadata);

			XrwObjectPropertyMetadata scaleYMetadata = new XrwObjectPropertyMetadata (
				1.0,
				FrameworkPropertyMetadataOptions.AffectsRender,
				null, null, null,
				GetScaleY, SetScaleY);

			ScaleYProperty = DependencyProperty.Register ("ScaleY", typeof (double), typeof (ScaleTransform), scaleYMetadata);
		}

		#endregion Static Initialization


		#region Public Properties

		public override Matrix Value
		{
			get { return _matrix; }
		}

		public override bool IsIdentity
		{
			get { return _matrix.IsIdentity; }
		}

		public double CenterX
		{
			get { return (double) GetValue (CenterXProperty); }
			set { SetValue (CenterXProperty, value); }
		}

		public double CenterY
		{
			get { return (double) GetValue (CenterYProperty); }
			set { SetValue (CenterYProperty, value); }
		}

		public double ScaleX
		{
			get { return (double) GetValue (ScaleXProperty); }
			set { SetValue (ScaleXProperty, value); }
		}

		public double ScaleY
		{
			get { return (double) GetValue (ScaleYProperty); }
			set { SetValue (ScaleYProperty, value); }
		}

		#endregion Public Properties


		#region Property Accessors

		/// <summary>
		/// Returns the kept center.
		/// </summary>
		private static object GetCenterX (DependencyObject d)
		{
			ScaleTransform scaleTransform = d as ScaleTransform;
			if (scaleTransform == null)
			{
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'ScaleTransform'.");
			}

			return scaleTransform._centerX;
		}

		/// <summary>
		/// The offset is computed from the current M11. The center is kept, so a later ScaleX
		/// recomputes OffsetX about the same center.
		/// </summary>
		private static void SetCenterX (DependencyObject d, object value)
		{
			ScaleTransform scaleTransform = d as ScaleTransform;
			if (scaleTransform == null)
			{
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'ScaleTransform'.");
			}
			// Only a boxed double passes this exact-type check; a boxed int such as 2 is rejected,
			// so callers must pass 2.0.
			if (typeof (double) != value.GetType ())
			{
	    		throw new ArgumentException ("The value to set must be of type 'System.Double'.");
			}

			scaleTransform._centerX = (double) value;
			// Center then scale gives the same offset as scale then center: CenterX 10 then ScaleX
			// 2, or ScaleX 2 then CenterX 10, both end with OffsetX = -10.
			scaleTransform._matrix.OffsetX = (1.0 - scaleTransform._matrix.M11) * (double) value;
		}

		/// <summary>
		/// Returns the kept center.
		/// </summary>
		private static object GetCenterY (DependencyObject d)
		{
			ScaleTransform scaleTransform = d as ScaleTransform;
			if (scaleTransform == null)
			{
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'ScaleTransform'.");
			}

			return scaleTransform._centerY;
		}

		/// <summary>
		/// The offset uses the current M22. The center is kept for a later ScaleY.
		/// </summary>
		private static void SetCenterY (DependencyObject d, object value)
		{
			ScaleTransform scaleTransform = d as ScaleTransform;
			if (scaleTransform == null)
			{
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'ScaleTransform'.");
			}
			if (typeof (double) != value.GetType ())
			{
	    		throw new ArgumentException ("The value to set must be of type 'System.Double'.");
			}

			scaleTransform._centerY = (double) value;
			// A scale of 1 yields offset 0 for any center, since an unscaled axis moves nothing.
			scaleTransform._matrix.OffsetY = (1.0 - scaleTransform._matrix.M22) * (double) value;
		}

		private static object GetScaleX (DependencyObject d)
		{
			ScaleTransform scaleTransform = d as ScaleTransform;
			if (scaleTransform == null)
			{
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'ScaleTransform'.");
			}

			// The scale is read straight from the matrix diagonal; there is no separate scale
			// field.
			return scaleTransform._matrix.M11;
		}

		/// <summary>
		/// Changes M11 and recomputes OffsetX about the kept center.
		/// </summary>
		private static void SetScaleX (DependencyObject d, object value)
		{
			ScaleTransform scaleTransform = d as ScaleTransform;
			if (scaleTransform == null)
			{
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'ScaleTransform'.");
			}
			if (typeof (double) != value.GetType ())
			{
	    		throw new ArgumentException ("The value to set must be of type 'System.Double'.");
			}

			scaleTransform._matrix.M11 = (double) value;
			// Uses the kept center, not the old offset, so repeated changes do not add up: ScaleX
			// 2 then 3 with center 10 ends at OffsetX -20.
			scaleTransform._matrix.OffsetX = (1.0 - scaleTransform._matrix.M11) * scaleTransform._centerX;
		}

		private static object GetScaleY (DependencyObject d)
		{
			ScaleTransform scaleTransform = d as ScaleTransform;
			if (scaleTransform == null)
			{
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'ScaleTransform'.");
			}

			return scaleTransform._matrix.M22;
		}

		/// <summary>
		/// Changes M22 and recomputes OffsetY about the kept center.
		/// </summary>
		private static void SetScaleY (DependencyObject d, object value)
		{
			ScaleTransform scaleTransform = d as ScaleTransform;
			if (scaleTransform == null)
			{
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'ScaleTransform'.");
			}
			if (typeof (double) != value.GetType ())
			{
	    		throw new ArgumentException ("The value to set must be of type 'System.Double'.");
			}

			scaleTransform._matrix.M22 = (double) value;
			// The same rule holds for Y: ScaleY 0.5 with centerY 4 gives OffsetY (1 - 0.5) * 4 =
			// 2.
			scaleTransform._matrix.OffsetY = (1.0 - scaleTransform._matrix.M22) * scaleTransform._centerY;
		}

		#endregion Property Accessors
	}
}

using System;
using System.Windows;
using System.Xml.Serialization;
using System.Globalization;
using X11;


namespace System.Windows.Media
	{
	/// <summary>Represents a curved segment.</summary>
	public sealed class ArcSegment : PathSegment, IPathSegment, IArcPathSegment, IFormattable
		{
		#region -  Public Members  -

		/// <summary>Identifies the 'IsLargeArc' dependency property.</summary>
		public static readonly DependencyProperty IsLargeArcProperty;

		/// <summary>Identifies the 'Point' dependency property.</summary>
		public static readonly DependencyProperty PointProperty;

		/// <summary>Identifies the 'RotationAngle' dependency property.</summary>
		public static readonly DependencyProperty RotationAngleProperty;

		/// <summary>Identifies the 'Size' dependency property.</summary>
		public static readonly DependencyProperty SizeProperty;

		/// <summary>Identifies the 'SweepDirection' dependency property.</summary>
		public static readonly DependencyProperty SweepDirectionProperty;

		#endregion


		#region -  Construction  -

		/// <summary>Creates a new instance of the <see cref="ArcSegment">ArcSegment</see> class.</summary>
		public ArcSegment()
			{
			// The default arc has zero position, size and angles until properties are set.
			_underlayingSegment = new X11.X11ArcPathSegment(0, 0, 0, 0,  0, 0);
			}

		#endregion


		#region -  Construction (private)  -

		/// <summary>Creates a new instance of the <see cref="ArcSegment">ArcSegment</see> class from an underlaying segment.</summary>
		public ArcSegment(X11.X11PathSegment segment)
			{
			if(!(segment is X11.X11ArcPathSegment))
				{
				throw new ArgumentException("The 'segment' must be of type " + typeof(X11.X11ArcPathSegment).Name + ".");
				}
			_underlayingSegment = segment;
			}

		#endregion


		#region -  Construction  -

		/// <summary>Initializes a new instance of the <see cref="ArcSegment">ArcSegment</see> class with the specified parameters.</summary>
		/// <param name="point">The endpoint of the ArcSegment.</param>
		/// <param name="size">The horizontal and vertical radius of the arc.</param>
		/// <param name="rotationAngle">The rotation, in degrees, of the elliptical arc about its x-axis (before the arc itself is rotated).</param>
		/// <param name="isLargeArc">True to draw the arc whose measure is greater than or equal to 180 degrees; otherwise false.</param>
		/// <param name="sweepDirection">A member of the 'SweepDirection' enumeration indicating whether to draw the segment in a clockwise or counterclockwise direction.</param>
		/// <param name="isStroked">Determines whether the segment has a stroke.</param>
		public ArcSegment(Point point, Size size, double rotationAngle, bool isLargeArc, SweepDirection sweepDirection, bool isStroked)
			{
			// The X11 arc is given its bounding box, e.g. point (10,10) and size (4,3) gives X=6,
			// Y=7, width 8, height 6, with angles 0 to PI; this uses 'point' as the center
			// although the parameter is documented as the endpoint.
			_underlayingSegment = new X11.X11ArcPathSegment(point.X-size.Width, point.Y-size.Height, size.Width*2, size.Height*2,  0, Math.PI);

			// These setters only store dependency property values; the shown code does not copy
			// them into the underlaying X11 segment.
			Point		= point;
			Size		= size;
			RotationAngle = rotationAngle;
			IsLargeArc	= isLargeArc;
			SweepDirection = sweepDirection;
			IsStroked	= isStroked;
			}

		#endregion


		#region -  Static Construction  -

		static ArcSegment()
			{
			// The properties are registered without metadata, so their defaults are those of
			// DependencyProperty.Register when none is given.
			IsLargeArcProperty		= DependencyProperty.Register("IsLargeArc",			typeof(bool),			typeof(ArcSegment));
			PointProperty			= DependencyProperty.Register("Point",				typeof(Point),			typeof(ArcSegment));
			RotationAngleProperty	= DependencyProperty.Register("RotationAngle",		typeof(double),			typeof(ArcSegment));
			SizeProperty			= DependencyProperty.Register("Size",				typeof(Size),			typeof(ArcSegment));
			SweepDirectionProperty	= DependencyProperty.Register("SweepDirection",		typeof(SweepDirection),	typeof(ArcSegment));
			}

		#endregion


		#region -  Public Properties  -

		/// <summary>Gets or sets the rotation, in degrees, of the ellipse about its x-axis.</summary>
		public double RotationAngle
			{
			get {return (double)GetValue(RotationAngleProperty);}
			set {SetValue(RotationAngleProperty, value);}
			}

		/// <summary>Gets or sets a vlue which represents the endpoint for the 'ArcSegment'.</summary>
		public Point Point
			{
			get {return (Point)GetValue(PointProperty);}
			set {SetValue(PointProperty, value);}
			}

		/// <summary>Gets or sets a value that describes the size of the 'Arc'.</summary>
		public Size Size
			{
			get {return (Size)GetValue(SizeProperty);}
			set {SetValue(SizeProperty, value);}
			}

		/// <summary>Gets or sets a value indicating whether to draw the arc whose measure is greater than or equal to 180 degrees; otherwise false.</summary>
		public bool IsLargeArc
			{
			get {return (bool)GetValue(IsLargeArcProperty);}
			set {SetValue(IsLargeArcProperty, value);}
			}

		/// <summary>Gets or sets a value that indicates whether to draw the 'ArcSegment' as clockwise or counterclockwise.</summary>
		public SweepDirection SweepDirection
			{
			get {return (SweepDirection)GetValue(SweepDirectionProperty);}
			set {SetValue(SweepDirectionProperty, value);}
			}

		/// <summary>Gets the angle the arc starts at, that of its X11 segment.</summary>
		public double StartAngle
			{
			get {return (_underlayingSegment as X11.X11ArcPathSegment).StartAngle;}
			}

		/// <summary>Gets the centre of the ellipse, that of its X11 segment.</summary>
		public Point Center()
			{
			return (_underlayingSegment as X11.X11ArcPathSegment).Center();
			}

		#endregion


		#region -  Misc  -

		/// <summary>Gets the data markup token of the geometry.</summary>
		public override string MarkupToken()
			{
			// Invariant culture keeps the decimal point fixed in markup regardless of the user's
			// locale; IsLargeArc and SweepDirection are not written.
			return "A " + Point.ToString(CultureInfo.InvariantCulture) +
					" " + Size.ToString(null, CultureInfo.InvariantCulture) +
					" "  + RotationAngle.ToString(CultureInfo.InvariantCulture);
			}

		/// <summary>Returns a string representation of the object.</summary>
		public override string ToString()
			{
			return ToString(null, null);
			}

		/// <summary>Returns a string representation of the object.</summary>
		/// <param name="provider">Custom numeric format information for the string.</param>
		public override string ToString(IFormatProvider provider)
			{
			return ToString(null, provider);
			}

		/// <summary>Returns a string representation of the object.</summary>
		/// <param name="format">A format to be applied to the underlaying number components.</param>
		/// <param name="provider">Custom numeric format information for the string.</param>
		public override string ToString(string format, IFormatProvider provider)
			{
			// The format labels Point as Center and Size as Radius; the angle always uses
			// invariant culture even when a provider is passed.
			if(string.IsNullOrEmpty(format))	{format = "{0}:{{Center:{1} Radius:{2} Angle:{3}}}";}
			return string.Format(provider, format, GetType().FullName,
									Point.ToString(provider), Size.ToString(null, provider), RotationAngle.ToString(CultureInfo.InvariantCulture));
			}

		#endregion
		}
	}

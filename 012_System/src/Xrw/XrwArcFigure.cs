using System;
using System.Windows;
using System.Windows.Media;
using X11;
using XrwXAML;

using Mathematics;

namespace Xrw
{
	/// <summary>
	/// An arc of an axis parallel ellipse. Its angles run counterclockwise (on the screen) from 3
	/// o'clock, like those of XDrawArc, and are kept in radians. An arc with a fill is a pie: its
	/// outline runs from the centre along the arc back to the centre.
	/// </summary>
	public class XrwArcFigure : XrwFigure
	{
		#region Fields

		/// <summary>The outline built by <see cref="RenderedGeometryCache"/>, reused while its hash equals <see cref="RenderedGeometryHash"/>.</summary>
		protected XrwFigureGeometry _renderedGeometryCache = null;
		private int _renderedGeometryHashCache = 0;

		#endregion Fields

		#region Construction

		/// <summary>
		/// Create an empty arc (centre (0, 0), no radius, no angle).
		/// </summary>
		public XrwArcFigure ()
		{
			InitializeArcFigureResources ();
		}

		/// <summary>
		/// Create an arc from its centre, its radii and its angles in degrees.
		/// </summary>
		/// <param name="center">The centre of the ellipse.</param>
		/// <param name="radius">The horizontal and the vertical radius.</param>
		/// <param name="startAngle">The angle the arc starts at, in degrees.</param>
		/// <param name="endAngle">The angle the arc ends at, in degrees.</param>
		public XrwArcFigure (Point center, Vector radius, int startAngle, int endAngle)
		{
			InitializeArcFigureResources ();
			CenterPoint = center;
			RadiusVector = radius;
			StartAngle = startAngle * Math.PI / 180.0;
			EndAngle = endAngle * Math.PI / 180.0;
		}

		/// <summary>
		/// Create an arc of the ellipse within a box, with its angles in radians.
		/// </summary>
		/// <param name="box">The bounding box of the ellipse.</param>
		/// <param name="startAngle">The angle the arc starts at, in radians.</param>
		/// <param name="endAngle">The angle the arc ends at, in radians.</param>
		public XrwArcFigure (Rect box, double startAngle, double endAngle)
		{
			InitializeArcFigureResources ();
			CenterPoint = new Point (box.X + box.Width / 2, box.Y + box.Height / 2);
			RadiusVector = new Vector (box.Width / 2, box.Height / 2);
			StartAngle = startAngle;
			EndAngle = endAngle;
		}

		/// <summary>
		/// An override must leave an <see cref="XrwArcFigureGeometry"/> in '_geometry': every
		/// geometry property of the arc reads it.
		/// </summary>
		protected virtual void InitializeArcFigureResources ()
		{
			_geometryTransform = new MatrixTransform ();
			_renderTransform = new MatrixTransform ();
			_geometry = new XrwArcFigureGeometry ();
		}

		#endregion Construction

		#region Properties

		private XrwArcFigureGeometry ArcGeometry
		{
			get { return _geometry as XrwArcFigureGeometry; }
		}

		/// <summary>The fill brush; an arc with a fill is drawn as a pie.</summary>
		public override Brush Fill
		{
			get { return _fill; }
			set
			{
				_fill = value;
				ArcGeometry.Pie = (value != null);
			}
		}

		/// <summary>The centre of the ellipse.</summary>
		public Point CenterPoint
		{
			get { return ArcGeometry.CenterPoint; }
			set { ArcGeometry.CenterPoint = value; }
		}

		public double CenterX
		{
			get { return ArcGeometry.CenterX; }
			set { ArcGeometry.CenterX = value; }
		}

		public double CenterY
		{
			get { return ArcGeometry.CenterY; }
			set { ArcGeometry.CenterY = value; }
		}

		/// <summary>The horizontal and the vertical radius.</summary>
		public Vector RadiusVector
		{
			get { return ArcGeometry.RadiusVector; }
			set { ArcGeometry.RadiusVector = value; }
		}

		public double RadiusX
		{
			get { return ArcGeometry.RadiusX; }
			set { ArcGeometry.RadiusX = value; }
		}

		public double RadiusY
		{
			get { return ArcGeometry.RadiusY; }
			set { ArcGeometry.RadiusY = value; }
		}

		/// <summary>The angle the arc starts at, in radians.</summary>
		public double StartAngle
		{
			get { return ArcGeometry.StartAngle; }
			set { ArcGeometry.StartAngle = value; }
		}

		/// <summary>The angle the arc ends at, in radians.</summary>
		public double EndAngle
		{
			get { return ArcGeometry.EndAngle; }
			set { ArcGeometry.EndAngle = value; }
		}

		/// <summary>The width of the ellipse (twice the horizontal radius).</summary>
		public override double Width
		{
			get { return ArcGeometry.RadiusX * 2; }
			set { ArcGeometry.RadiusX = value / 2; }
		}

		/// <summary>The height of the ellipse (twice the vertical radius).</summary>
		public override double Height
		{
			get { return ArcGeometry.RadiusY * 2; }
			set { ArcGeometry.RadiusY = value / 2; }
		}

		/// <summary>The bounds of the (untransformed) outline.</summary>
		public override Rect GeometryBounds
		{
			get { return ArcGeometry.Bounds; }
		}

		/// <summary>The hash of the arc's values and of the geometry transform.</summary>
		public override int RenderedGeometryHash
		{
			get
			{
				int hash = 0;
				if (_geometry != null)
					hash ^= _geometry.GetHashCode ();
				if (_geometryTransform != null)
					hash ^= _geometryTransform.GetHashCode ();
				return hash;
			}
		}

		/// <summary>
		/// The flattened outline with the geometry transform applied, as one polyline contour of a
		/// path figure collection geometry.
		/// </summary>
		public override XrwFigureGeometry RenderedGeometryCache
		{
			get
			{
				XrwArcFigureGeometry definingGeometry = ArcGeometry;
				if (definingGeometry == null)
					return null;

				int hash = RenderedGeometryHash;
				if (_renderedGeometryHashCache == hash && _renderedGeometryCache != null)
					return _renderedGeometryCache;
				_renderedGeometryHashCache = hash;

				Transform geometryTransform = IGeometryTransform;
				Point[] points = definingGeometry.FlattenedPathGeometryInterpolationPoints (0.25);
				if (geometryTransform != null && !geometryTransform.IsIdentity)
				{
					for (int i = 0; i < points.Length; ++i)
						points[i] = geometryTransform.TransformPoint (points[i]);
				}

				_renderedGeometryCache = XrwPathFigureCollection.PolyLineGeometry (points);
				return _renderedGeometryCache;
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Scale the ellipse (its radii and its centre) to fit a new size.
		/// </summary>
		/// <param name="newSize">The new size (twice the new radii).</param>
		public override void ResizeTo (Size newSize)
		{
			if (Width == 0 || Height == 0)
			{
				// A degenerate ellipse is rebuilt around the centre of the new size.
				CenterPoint = new Point (newSize.Width / 2, newSize.Height / 2);
				RadiusVector = new Vector (newSize.Width / 2, newSize.Height / 2);
				return;
			}
			double factorX = newSize.Width / Width;
			double factorY = newSize.Height / Height;
			CenterPoint = new Point (CenterX * factorX, CenterY * factorY);
			RadiusVector = new Vector (RadiusX * factorX, RadiusY * factorY);
		}

		/// <summary>
		/// Draw the arc into a pixmap (e.g. the tile of a drawing brush): the outline is moved by the
		/// drawing offset and then scaled by the drawing scale.
		/// </summary>
		/// <param name="pixmapPaintEventArgs">The graphics of the pixmap and the area to draw into.</param>
		/// <param name="drawingOffset">The offset the figure is moved by.</param>
		/// <param name="drawingScale">The factors the figure is scaled by.</param>
		public override void XrwDrawToPixmap (X11PaintEventArgs pixmapPaintEventArgs, Point drawingOffset, Point drawingScale)
		{
			XrwPathFigureCollection.DrawFlattenedOutline (this, pixmapPaintEventArgs, this, StrokeOf (this),
			                                              X11lib.XGCFillRule.EvenOddRule, drawingOffset, drawingScale);
		}

		public override void Redraw (X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper)
		{
			XrwPathFigureCollection.DrawFlattenedOutline (this, paintEventArgs, wrapper, StrokeOf (this),
			                                              X11lib.XGCFillRule.EvenOddRule, new Point (0, 0), new Point (1, 1));
		}

		/// <summary>The stroke brush a figure of the XAML layer has, null for other arcs.</summary>
		private static Brush StrokeOf (XrwArcFigure figure)
		{
			return (figure is XrwArcFigureForXaml ? (figure as XrwArcFigureForXaml).Stroke : null);
		}

		public override String ToString ()
		{
			return ToString (null, null);
		}

		public override String ToString (IFormatProvider provider)
		{
			return ToString (null, provider);
		}

		public override String ToString (String format, IFormatProvider provider)
		{
			if (String.IsNullOrEmpty (format))
				format = "{0}:{{Geometry:{{{1}}}}}";
			return String.Format (provider, format, GetType ().FullName, DefiningGeometry.ToString (provider));
		}

		#endregion Methods

		#region Local classes

		/// <summary>
		/// The geometry of an arc: the centre and the radii of its ellipse, its start and end angle
		/// (radians, counterclockwise from 3 o'clock) and whether it is closed to a pie.
		/// </summary>
		public class XrwArcFigureGeometry : XrwFigureGeometry
		{
			protected Point _centerPoint = new Point (0, 0);
			protected Vector _radiusVector = new Vector (0, 0);
			protected double _startAngle = 0.0;
			protected double _endAngle = 0.0;
			protected bool _pie = false;

			public XrwArcFigureGeometry ()
			{
			}

			/// <summary>The bounds of the flattened outline.</summary>
			public override Rect Bounds
			{
				get { return Rect.FromBounds (FlattenedPathGeometryInterpolationPoints (0.25)); }
			}

			public Point CenterPoint
			{
				get { return _centerPoint; }
				set { _centerPoint = value; }
			}

			public double CenterX
			{
				get { return _centerPoint.X; }
				set { _centerPoint.X = value; }
			}

			public double CenterY
			{
				get { return _centerPoint.Y; }
				set { _centerPoint.Y = value; }
			}

			public Vector RadiusVector
			{
				get { return _radiusVector; }
				set { _radiusVector = value; }
			}

			public double RadiusX
			{
				get { return _radiusVector.X; }
				set { _radiusVector.X = value; }
			}

			public double RadiusY
			{
				get { return _radiusVector.Y; }
				set { _radiusVector.Y = value; }
			}

			public double StartAngle
			{
				get { return _startAngle; }
				set { _startAngle = value; }
			}

			public double EndAngle
			{
				get { return _endAngle; }
				set { _endAngle = value; }
			}

			/// <summary>Whether the outline is closed to a pie (through the centre).</summary>
			public bool Pie
			{
				get { return _pie; }
				set { _pie = value; }
			}

			/// <summary>
			/// The points of a polyline along the arc (a new array on every call); every tenfold finer
			/// tolerance than a tenth of the standard one doubles the number of points.
			/// </summary>
			/// <param name="tolerance">The largest distance of the polyline from the arc.</param>
			public override Point[] FlattenedPathGeometryInterpolationPoints (double tolerance)
			{
				if (tolerance < 0.000001)
					tolerance = 0.000001;

				// ArcCurve2D counts its angles from 6 o'clock.
				double start = _startAngle + Math.PI / 2;
				double end = _endAngle + Math.PI / 2;
				int arcCount = ArcCurve2D.CalculateNumberOfResultPoints (_centerPoint.X, _centerPoint.Y, _radiusVector.X, _radiusVector.Y, start, end, false);
				for (double standard = ArcCurve2D.STANDARD_PRECISITION / 10; tolerance < standard; standard /= 10)
					arcCount = arcCount * 2 - 1;
				int count = arcCount + (_pie ? 2 : 0);

				Point[] result = new Point[count];
				ArcCurve2D.CalculateInterpolationPoints (_centerPoint.X, _centerPoint.Y, _radiusVector.X, _radiusVector.Y, start, end, _pie, count, result);
				return result;
			}

			/// <summary>A hash of the arc's values, so that a changed arc changes the hash.</summary>
			public override int GetHashCode ()
			{
				return _centerPoint.GetHashCode () ^ (_radiusVector.GetHashCode () * 31) ^ (_startAngle.GetHashCode () * 17) ^
				       (_endAngle.GetHashCode () * 13) ^ (_pie ? 1 : 0);
			}

			public override String ToString ()
			{
				return ToString (null, null);
			}

			public override String ToString (IFormatProvider provider)
			{
				return ToString (null, provider);
			}

			public override String ToString (String format, IFormatProvider provider)
			{
				if (String.IsNullOrEmpty (format))
					format = "{0}:{{Center:{{{1}}} Radius:{{{2}}} StartAngle:{3} EndAngle:{4}}}";
				return String.Format (provider, format, GetType ().FullName, _centerPoint.ToString (provider),
				                      _radiusVector.ToString (null, provider), _startAngle.ToString (provider), _endAngle.ToString (provider));
			}
		}

		#endregion Local classes
	}
}

using System;
using Xrw;

namespace System.Windows.Media
{
	/// <summary>
	/// An elliptical arc from <see cref="StartAngle"/> to <see cref="EndAngle"/> around a centre;
	/// it lies over an arc figure.
	/// </summary>
	public sealed class ArcGeometry : Geometry
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ArcGeometry"/> class that lies over an arc
		/// figure.
		/// </summary>
		/// <param name="figure">The arc figure.</param>
		public ArcGeometry (XrwArcFigure figure)
		{
			if (figure == null)
				throw new ArgumentNullException ("figure");
			_underlayingFigure = figure;
		}

		/// <summary>
		/// Gets the arc figure the geometry lies over.
		/// </summary>
		private XrwArcFigure UnderlayingArcFigure
		{
			get { return _underlayingFigure as XrwArcFigure; }
		}

		/// <summary>
		/// Gets or sets the centre.
		/// </summary>
		public Point Center
		{
			get { return UnderlayingArcFigure.CenterPoint; }
			set { UnderlayingArcFigure.CenterPoint = value; }
		}

		/// <summary>
		/// Gets or sets the x coordinate of the centre.
		/// </summary>
		public double CenterX
		{
			get { return UnderlayingArcFigure.CenterX; }
			set { UnderlayingArcFigure.CenterX = value; }
		}

		/// <summary>
		/// Gets or sets the y coordinate of the centre.
		/// </summary>
		public double CenterY
		{
			get { return UnderlayingArcFigure.CenterY; }
			set { UnderlayingArcFigure.CenterY = value; }
		}

		/// <summary>
		/// Gets or sets both radii (X horizontal, Y vertical).
		/// </summary>
		public Vector RadiusVector
		{
			get { return UnderlayingArcFigure.RadiusVector; }
			set { UnderlayingArcFigure.RadiusVector = value; }
		}

		/// <summary>
		/// Gets or sets the horizontal radius.
		/// </summary>
		public double RadiusX
		{
			get { return UnderlayingArcFigure.RadiusX; }
			set { UnderlayingArcFigure.RadiusX = value; }
		}

		/// <summary>
		/// Gets or sets the vertical radius.
		/// </summary>
		public double RadiusY
		{
			get { return UnderlayingArcFigure.RadiusY; }
			set { UnderlayingArcFigure.RadiusY = value; }
		}

		/// <summary>
		/// Gets or sets the angle the arc starts at, in radians.
		/// </summary>
		public double StartAngle
		{
			get { return UnderlayingArcFigure.StartAngle; }
			set { UnderlayingArcFigure.StartAngle = value; }
		}

		/// <summary>
		/// Gets or sets the angle the arc ends at, in radians.
		/// </summary>
		public double EndAngle
		{
			get { return UnderlayingArcFigure.EndAngle; }
			set { UnderlayingArcFigure.EndAngle = value; }
		}

		public override Geometry AsGeometry
		{
			get { return this; }
		}

		public override XrwFigure AsXrwFigure
		{
			get { return _underlayingFigure; }
		}

		/// <summary>
		/// Gets the bounds of the arc (without the transform).
		/// </summary>
		public override Rect GeometryBounds
		{
			get { return UnderlayingArcFigure.GeometryBounds; }
		}

		/// <summary>
		/// Returns the flattened arc as a path of straight lines.
		/// </summary>
		public override PathGeometry GetFlattenedPathGeometry (double tolerance, ToleranceType type)
		{
			return PathOfOutlines (FlattenedOutlines (Math.Max (tolerance, 0.000001)));
		}

		/// <summary>
		/// Returns the outline of the arc as a path.
		/// </summary>
		public override PathGeometry GetOutlinedPathGeometry (double tolerance, ToleranceType type)
		{
			return GetFlattenedPathGeometry (tolerance, type);
		}
	}
}

using System;
using Xrw;

namespace System.Windows.Media
{
	/// <summary>
	/// A rectangle; it lies over a rectangle figure (whose corner radii round its corners).
	/// </summary>
	public sealed class RectangleGeometry : Geometry
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RectangleGeometry"/> class: an empty
		/// rectangle at the origin.
		/// </summary>
		public RectangleGeometry ()
		{
			_underlayingFigure = new XrwRectangleFigure ();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RectangleGeometry"/> class that lies over a
		/// rectangle figure.
		/// </summary>
		/// <param name="figure">The rectangle figure.</param>
		public RectangleGeometry (XrwRectangleFigure figure)
		{
			if (figure == null)
				throw new ArgumentNullException ("figure");
			_underlayingFigure = figure;
		}

		/// <summary>
		/// Gets the rectangle figure the geometry lies over.
		/// </summary>
		private XrwRectangleFigure UnderlayingRectangleFigure
		{
			get { return _underlayingFigure as XrwRectangleFigure; }
		}

		/// <summary>
		/// Gets or sets the rectangle.
		/// </summary>
		public Rect Rect
		{
			get { return UnderlayingRectangleFigure.Rectangle; }
			set { UnderlayingRectangleFigure.Rectangle = value; }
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
		/// Gets the rectangle (without the transform).
		/// </summary>
		public override Rect GeometryBounds
		{
			get { return Rect; }
		}

		/// <summary>
		/// Returns the outline (rounded corners of the figure flattened) as a path of straight lines.
		/// </summary>
		public override PathGeometry GetFlattenedPathGeometry (double tolerance, ToleranceType type)
		{
			return PathOfOutlines (FlattenedOutlines (Math.Max (tolerance, 0.000001)));
		}

		/// <summary>
		/// Returns the outline as a path.
		/// </summary>
		public override PathGeometry GetOutlinedPathGeometry (double tolerance, ToleranceType type)
		{
			return GetFlattenedPathGeometry (tolerance, type);
		}
	}
}

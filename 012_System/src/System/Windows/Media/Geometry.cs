using System;
using System.Collections.Generic;
using System.Windows.Media.Animation;
using X11;
using Xrw;

namespace System.Windows.Media
{
	/// <summary>
	/// The base of the geometries. A geometry lies over an Xrw figure, which holds its shape
	/// (centre and radii, rectangle, end points, contours ...); <see cref="Transform"/> transforms
	/// the shape.
	/// </summary>
	public abstract class Geometry : Animatable, XamlGeometryWrapper
	{
		/// <summary>
		/// Identifies the <see cref="Transform"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty TransformProperty =
			DependencyProperty.Register ("Transform", typeof (Transform), typeof (Geometry), new FrameworkPropertyMetadata (null, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// The figure the geometry lies over.
		/// </summary>
		protected XrwFigure _underlayingFigure;

		/// <summary>
		/// Initializes a new instance of the <see cref="Geometry"/> class.
		/// </summary>
		protected Geometry ()
		{
		}

		/// <summary>
		/// Gets or sets the transform of the geometry, or null.
		/// </summary>
		public Transform Transform
		{
			get { return (Transform)GetValue (TransformProperty); }
			set { SetValue (TransformProperty, value); }
		}

		/// <summary>
		/// Gets the geometry of the figure the geometry lies over.
		/// </summary>
		public XrwFigure.XrwIFigureGeometry UnderlayingFigureGeometry
		{
			get { return (_underlayingFigure != null ? _underlayingFigure.DefiningGeometry : null); }
		}

		/// <summary>
		/// Gets this geometry.
		/// </summary>
		public abstract Geometry AsGeometry { get; }

		/// <summary>
		/// Gets the figure the geometry lies over.
		/// </summary>
		public abstract XrwFigure AsXrwFigure { get; }

		/// <summary>
		/// Gets the bounds of the geometry (without its transform).
		/// </summary>
		public abstract Rect GeometryBounds { get; }

		/// <summary>
		/// Returns the geometry as a path of straight lines.
		/// </summary>
		/// <param name="tolerance">The largest distance of the lines from curves.</param>
		/// <param name="type">Whether the tolerance is absolute or relative.</param>
		public abstract PathGeometry GetFlattenedPathGeometry (double tolerance, ToleranceType type);

		/// <summary>
		/// Returns the outline of the geometry as a path.
		/// </summary>
		/// <param name="tolerance">The largest distance of the lines from curves.</param>
		/// <param name="type">Whether the tolerance is absolute or relative.</param>
		public abstract PathGeometry GetOutlinedPathGeometry (double tolerance, ToleranceType type);

		/// <summary>
		/// Returns the outlines of the geometry as polylines through the flattened contours (one
		/// per contour of a path geometry), transformed by <see cref="Transform"/>.
		/// </summary>
		/// <param name="tolerance">The largest distance of the polylines from curves.</param>
		internal virtual List<Point[]> FlattenedOutlines (double tolerance)
		{
			List<Point[]> outlines = new List<Point[]> ();
			PathGeometry path = this as PathGeometry;
			if (path != null)
			{
				// Each contour on its own, so that contours are not joined by lines.
				foreach (IPathFigure figure in path.Figures)
				{
					XrwPathFigureCollection.XrwPathFigureCollectionGeometry contour = new XrwPathFigureCollection.XrwPathFigureCollectionGeometry ();
					contour.Figures.Add (figure);
					AddOutline (outlines, contour.FlattenedPathGeometryInterpolationPoints (tolerance));
				}
			}
			else if (UnderlayingFigureGeometry != null)
			{
				AddOutline (outlines, UnderlayingFigureGeometry.FlattenedPathGeometryInterpolationPoints (tolerance));
			}
			TransformOutlines (outlines);
			return outlines;
		}

		/// <summary>
		/// Add an outline that has points.
		/// </summary>
		protected static void AddOutline (List<Point[]> outlines, Point[] points)
		{
			if (points != null && points.Length > 0)
				outlines.Add (points);
		}

		/// <summary>
		/// Transform outlines by <see cref="Transform"/>.
		/// </summary>
		protected void TransformOutlines (List<Point[]> outlines)
		{
			Transform transform = Transform;
			if (transform == null || transform.IsIdentity)
				return;
			foreach (Point[] outline in outlines)
				transform.TransformPoints (outline);
		}

		/// <summary>
		/// Returns a path of straight lines through outlines: one contour per outline.
		/// </summary>
		protected static PathGeometry PathOfOutlines (List<Point[]> outlines)
		{
			PathGeometry path = new PathGeometry ();
			foreach (Point[] outline in outlines)
			{
				PathFigure figure = new PathFigure ();
				figure.Start = outline[0];
				for (int i = 1; i < outline.Length; i++)
					figure.Segments.Add (new LineSegment (outline[i], true));
				path.Figures.Add (figure);
			}
			return path;
		}
	}
}

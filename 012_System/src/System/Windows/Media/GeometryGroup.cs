using System;
using System.Collections.Generic;
using Xrw;

namespace System.Windows.Media
{
	/// <summary>
	/// A geometry made of other geometries; it lies over a path figure collection that holds the
	/// flattened contours of its children.
	/// </summary>
	public sealed class GeometryGroup : Geometry
	{
		/// <summary>
		/// The geometries of the group.
		/// </summary>
		private readonly List<Geometry> _children = new List<Geometry> ();

		/// <summary>
		/// Initializes a new empty instance of the <see cref="GeometryGroup"/> class.
		/// </summary>
		public GeometryGroup ()
		{
			_underlayingFigure = new XrwPathFigureCollection ();
		}

		/// <summary>
		/// Add a geometry to the group.
		/// </summary>
		/// <param name="child">The geometry.</param>
		public void AddChild (Geometry child)
		{
			if (child == null)
				throw new ArgumentNullException ("child");
			_children.Add (child);
		}

		public override Geometry AsGeometry
		{
			get { return this; }
		}

		/// <summary>
		/// Gets the path figure collection of the flattened contours of the children.
		/// </summary>
		public override XrwFigure AsXrwFigure
		{
			get
			{
				XrwPathFigureCollection figure = _underlayingFigure as XrwPathFigureCollection;
				figure.Figures.Clear ();
				foreach (X11.IPathFigure contour in PathOfOutlines (ChildOutlines (0.25)).Figures)
					figure.Figures.Add (contour);
				return figure;
			}
		}

		/// <summary>
		/// Gets the bounds of the children (each with its transform).
		/// </summary>
		public override Rect GeometryBounds
		{
			get
			{
				Rect bounds = Rect.Empty;
				foreach (Point[] outline in ChildOutlines (0.25))
				{
					foreach (Point point in outline)
						bounds.ExpandToContain (point);
				}
				return bounds;
			}
		}

		/// <summary>
		/// The outlines of the children, each transformed by its own transform.
		/// </summary>
		private List<Point[]> ChildOutlines (double tolerance)
		{
			List<Point[]> outlines = new List<Point[]> ();
			foreach (Geometry child in _children)
				outlines.AddRange (child.FlattenedOutlines (tolerance));
			return outlines;
		}

		internal override List<Point[]> FlattenedOutlines (double tolerance)
		{
			List<Point[]> outlines = ChildOutlines (tolerance);
			TransformOutlines (outlines);
			return outlines;
		}

		/// <summary>
		/// Returns the children as one path of straight lines, one contour per child contour.
		/// </summary>
		public override PathGeometry GetFlattenedPathGeometry (double tolerance, ToleranceType type)
		{
			return PathOfOutlines (FlattenedOutlines (tolerance));
		}

		/// <summary>
		/// Returns the outlines of the children as one path.
		/// </summary>
		public override PathGeometry GetOutlinedPathGeometry (double tolerance, ToleranceType type)
		{
			PathGeometry path = new PathGeometry ();
			foreach (Geometry child in _children)
			{
				foreach (X11.IPathFigure figure in child.GetOutlinedPathGeometry (tolerance, type).Figures)
					path.Figures.Add (figure);
			}
			return path;
		}
	}
}

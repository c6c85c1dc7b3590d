using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;

namespace X11
{
	/// <summary>The segments of a path figure, in drawing order.</summary>
	public interface IPathSegmentsCollection : ICollection<IPathSegment>
	{
		/// <summary>The segment at an index.</summary>
		IPathSegment this[int index] { get; set; }
	}

	/// <summary>A contour: a start point and the segments that continue it.</summary>
	public interface IPathFigure
	{
		/// <summary>The point the contour starts at.</summary>
		Point Start { get; set; }

		/// <summary>The segments of the contour.</summary>
		IPathSegmentsCollection Segments { get; }
	}

	/// <summary>The contours of a path geometry.</summary>
	public interface IPathFigureCollection : IList<IPathFigure>
	{
	}

	/// <summary>The segments of a path figure; see also the path building methods of <see cref="X11PathSegmentCollection"/>.</summary>
	public class X11PathSegmentCollection : IPathSegmentsCollection
	{
		#region Fields

		private readonly List<IPathSegment> _segments = new List<IPathSegment> ();

		#endregion Fields

		#region Construction

		public X11PathSegmentCollection ()
		{
		}

		public X11PathSegmentCollection (IEnumerable<IPathSegment> segments)
		{
			_segments.AddRange (segments ?? new IPathSegment[0]);
		}

		#endregion Construction

		#region Path building

		/// <summary>Add a line; an empty path starts at its start point, otherwise a line joins the path to it.</summary>
		public void AddLine (int x1, int y1, int x2, int y2)
		{
			AddLine (x1, y1);
			AddLine (x2, y2);
		}

		/// <summary>Add a line from the end of the path to a point (an empty path starts at the point).</summary>
		public void AddLine (int x, int y)
		{
			if (_segments.Count == 0)
				_segments.Add (new X11MoveToPathSegment (x, y));
			else
				_segments.Add (new X11LineToPathSegment (x, y));
		}

		/// <summary>
		/// Add an elliptical arc, with the angles of System.Drawing's GraphicsPath: degrees,
		/// clockwise on the screen from 3 o'clock. A line joins the end of the path to the arc's start.
		/// </summary>
		/// <param name="x">The left edge of the ellipse's bounding box.</param>
		/// <param name="y">The top edge of the ellipse's bounding box.</param>
		/// <param name="width">The width of the ellipse.</param>
		/// <param name="height">The height of the ellipse.</param>
		/// <param name="startAngle">The angle the arc starts at.</param>
		/// <param name="sweepAngle">The angle the arc extends over (clockwise).</param>
		public void AddArc (int x, int y, int width, int height, int startAngle, int sweepAngle)
		{
			X11ArcPathSegment arc = new X11ArcPathSegment (x, y, width, height, -startAngle, -sweepAngle);
			if (_segments.Count > 0)
				_segments.Add (new X11LineToPathSegment (arc.PointAt (arc.StartAngle)));
			_segments.Add (arc);
		}

		#endregion Path building

		#region IPathSegmentsCollection

		public IPathSegment this[int index]
		{
			get { return _segments[index]; }
			set
			{
				if (value == null)
					throw new ArgumentNullException ("value");
				_segments[index] = value;
			}
		}

		public int Count { get { return _segments.Count; } }

		public bool IsReadOnly { get { return false; } }

		public void Add (IPathSegment item)
		{
			if (item == null)
				throw new ArgumentNullException ("item");
			_segments.Add (item);
		}

		public void Clear ()
		{
			_segments.Clear ();
		}

		public bool Contains (IPathSegment item)
		{
			return _segments.Contains (item);
		}

		public void CopyTo (IPathSegment[] array, int arrayIndex)
		{
			_segments.CopyTo (array, arrayIndex);
		}

		public bool Remove (IPathSegment item)
		{
			return _segments.Remove (item);
		}

		public IEnumerator<IPathSegment> GetEnumerator ()
		{
			return _segments.GetEnumerator ();
		}

		IEnumerator IEnumerable.GetEnumerator ()
		{
			return GetEnumerator ();
		}

		#endregion IPathSegmentsCollection
	}

	/// <summary>A contour of the X11 layer: a start point and the segments that continue it.</summary>
	public class X11PathFigure : IPathFigure
	{
		public X11PathFigure ()
		{
			Segments = new X11PathSegmentCollection ();
		}

		public X11PathFigure (IEnumerable<IPathSegment> segments)
		{
			Segments = new X11PathSegmentCollection (segments);
		}

		/// <summary>The point the contour starts at.</summary>
		public Point Start { get; set; }

		/// <summary>The segments of the contour.</summary>
		public IPathSegmentsCollection Segments { get; set; }
	}
}

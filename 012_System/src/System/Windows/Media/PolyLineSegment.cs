using System;
using System.Collections.Generic;
using X11;


namespace System.Windows.Media
	{
	/// <summary>Represents a Path.Data segment that is one or more lines.</summary>
	public sealed class PolyLineSegment : PathSegment, IPolyLinePathSegment
		{
		#region -  Construction  -

		/// <summary>Creates a new instance of the <see cref="PolyLineSegment">PolyLineSegment</see> class.</summary>
		public PolyLineSegment()
			{
			// The underlaying X11 segment holds all state; every property below reads or writes
			// through it.
			_underlayingSegment = new X11.X11PolyLinePathSegment();
			}

		/// <summary>Creates a new instance of the <see cref="PolyLineSegment">PolyLineSegment</see> class.</summary>
		/// <param name="points">The enumerable ('new List&lt;Point&gt;()' or 'Points = new PointCollection()') containing the 'System.Windows.Point' to use when drawing the line.</param>
		/// <param name="isStroked">Determines whether the segment has a stroke.</param>
		public PolyLineSegment(IEnumerable<Point> points, bool isStroked)
			{
			// The isStroked argument is not stored anywhere in this constructor.
			_underlayingSegment = new X11.X11PolyLinePathSegment(points);
			}

		#endregion


		#region -  Construction (private)  -

		/// <summary>Creates a new instance of the <see cref="PolyLineSegment">PolyLineSegment</see> class from an underlaying segment.</summary>
		public PolyLineSegment(X11.X11PathSegment segment)
			{
			// Only a polyline segment is accepted, because UnderlayingPolyLinePathSegment casts
			// with 'as' and would yield null for any other type.
			if(!(segment is X11.X11PolyLinePathSegment))
				{
				throw new ArgumentException("The 'segment' must be of type " + typeof(X11.X11PolyLinePathSegment).Name + ".");
				}
			_underlayingSegment = segment;
			}

		#endregion


		#region -  Public  -

		/// <summary>Gets or sets the collections of 'System.Windows.Point' the polyline passes through.</summary>
		public List<Point> PointList
			{
			get	{return UnderlayingPolyLinePathSegment.PointList;}
			set	{UnderlayingPolyLinePathSegment.PointList = value;}
			}

		/// <summary>Gets the system bounds of the point collection.</summary>
		public Rect Bounds
			{
			get
				{
				// With no points the result keeps NaN for X and Y and a zero size, so callers must
				// check for NaN rather than an empty rect.
				Rect rect = new Rect(double.NaN, double.NaN, 0, 0);
				PointCollection points = Points;
				for(int i=0; i<points.Count; i++)
					{
					// The first point seeds a zero-size rect; later points only grow it, e.g.
					// (1,2) then (4,0) gives X=1, Y=0, Width=3, Height=2.
					if(i == 0)	{rect = new Rect(points[i], points[i]);}
					else		{rect.ExpandToContain(points[i]);}
					}
				return rect;
				}
			}

		/// <summary>Gets or sets a value that indicates whether a connection should be made between the last point in the 'PointList' and the first point.</summary>
		public bool Closed
			{
			get	{return UnderlayingPolyLinePathSegment.Closed;}
			set	{UnderlayingPolyLinePathSegment.Closed = value;}
			}

		#endregion


		#region -  Misc  -

		private X11.X11PolyLinePathSegment UnderlayingPolyLinePathSegment
			{
			get {return _underlayingSegment as X11.X11PolyLinePathSegment;}
			}

		/// <summary>Gets or sets the collection of points the polyline passes through.</summary>
		public PointCollection Points
			{
			// Each read builds a new PointCollection, so changes made to the returned collection
			// are not shown to reach the segment; assign Points again to apply them.
			get	{return new PointCollection(UnderlayingPolyLinePathSegment.PointList);}
			set	{UnderlayingPolyLinePathSegment.PointList = value.Friend().UnderlayingCollection;}
			}

		/// <summary>Gets the data markup token of the geometry.</summary>
		public override string MarkupToken()
			{
			// Points are written with the invariant culture (Point.ToString), so the markup does not
			// depend on the current culture's decimal separator.
			string polyLineTokens = "P";
			foreach(Point point in UnderlayingPolyLinePathSegment.PointList)
				{
				polyLineTokens += " " + point.ToString();
				}
			return polyLineTokens;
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
			// The default format puts the type name before the brace and the point list inside it;
			// doubled braces are literal braces in string.Format.
			if(string.IsNullOrEmpty(format))	{format = "{0}:{{{1}}}";}
			if(UnderlayingPolyLinePathSegment.PointList.Count == 0)
				{
				// An empty point list prints "Empty" instead of a count.
				return string.Format(provider, format, GetType().FullName, "Empty");
				}
			string pointsText = "";
			foreach(Point point in UnderlayingPolyLinePathSegment.PointList)
				{
				pointsText += " " + point.ToString(provider);
				}
			return string.Format(provider, format, GetType().FullName, "Count:" + UnderlayingPolyLinePathSegment.PointList.Count.ToString(provider) + pointsText);
			}

		#endregion
		}
	}

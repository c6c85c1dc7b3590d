using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

using XrwXAML;
using X11;
using Xrw;

#pragma warning disable 109, 414, 162

namespace System.Windows.Shapes
{
	/// <summary>
	/// Defines a series of connected lines that do not need to be closed.
	/// </summary>
	public sealed partial class Polyline : Shape
	{
		/// <summary>
		/// Type key returned by ThemeStyleKey, created once per class in the static constructor.
		/// </summary>
		static DependencyObjectType _dType;
 
		/// <summary>
		/// Defines the fill rule of the Polyline.
		/// </summary>
		public static readonly DependencyProperty FillruleProperty;
		/// <summary>
		/// Defines the collection of Points that define the Polyline.
		/// </summary>
		public static readonly DependencyProperty PointsProperty;

		/// <summary>
		/// Initializes a new instance of the <see cref="Polyline" /> class.
		/// </summary>
		/// <remarks>
		/// Polyline - sets the Polyline underlying instance.
		/// </remarks>
		public  Polyline():base() 
		{
			// The shape attaches to whichever window was created most recently, so a Polyline
			// cannot be constructed before the application has created a window; it throws
			// instead.
			XrwXAML.WindowBase parent = FrameworkElement.RecentlyCreatedWindow;
			if (parent == null)
			{
				throw new NullReferenceException("The current application must have at least one 'Window'!");
			}
			this.InitPolyline(parent);
		}


		/// <summary>
		/// Static constructor to tell WPF the DependencyProperties that Polylines have.
		/// </summary>
		/// <remarks>
		/// Polyline.
		/// </remarks>
		static Polyline()
		{
			PropertyMetadata metadata;

			_dType = DependencyObjectType.FromClrType(typeof(Polyline)) ;
			// The get and set callbacks route the value to the underlying figure collection;
			// SetFillRule writes it there.
			metadata = new XrwObjectPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender, new XrwObjectGetValueCallback(Polyline.GetFillRule), new XrwObjectSetValueCallback(Polyline.SetFillRule));
			FillruleProperty = DependencyProperty.Register("FillRule", typeof(System.Windows.Media.FillRule), typeof(Polyline), metadata);
			// The default is an empty PointCollection; the callbacks read and write the points of
			// the first segment of the first figure.
			metadata = new XrwObjectPropertyMetadata(new System.Windows.Media.PointCollection(), FrameworkPropertyMetadataOptions.AffectsRender, new XrwObjectGetValueCallback(Polyline.GetPoints), new XrwObjectSetValueCallback(Polyline.SetPoints));
			PointsProperty = DependencyProperty.Register("Points", typeof(System.Windows.Media.PointCollection) , typeof(Polyline) , metadata);
		}

		/// <summary>
		/// Initializes PolyLine.
		/// </summary>
		/// <param name="parent"/>
		private void InitPolyline(FrameworkElement parent)
		{
			// This builds the layout that GetPoints and SetPoints depend on: exactly one figure
			// holding exactly one PolyLineSegment. Both accessors look only at figure 0 and
			// segment 0.
			XrwPathFigureCollectionForXaml polylineFigures = new XrwPathFigureCollectionForXaml(parent, this);

			polylineFigures.Figures.Clear();

			System.Windows.Media.PathFigure pathFigure = new System.Windows.Media.PathFigure();
			// The start point is given NaN coordinates rather than a real position, so (0,0) is
			// not implied as a vertex; the outline comes from the segment's points.
			pathFigure.Start = new System.Windows.Point(double.NaN, double.NaN);

			pathFigure.Segments.Clear();
			pathFigure.Segments.Add(new System.Windows.Media.PolyLineSegment());

			polylineFigures.Figures.Add(pathFigure);

			// After this call UnderlayingPolylineFigure returns this collection. Parent,
			// DefiningGeometry, RenderBounds and the property callbacks all read through it.
			this.SetUnderlayingObject(polylineFigures);
			// Stretch in both directions, so the shape takes the space its container offers.
			this.HorizontalAlignment = HorizontalAlignment.Stretch;
			this.VerticalAlignment = VerticalAlignment.Stretch;
		} // end void InitPolyline

		/// <summary>
		/// Defines the CLR type to use for styling undefined values in the visual tree.
		/// </summary>
		/// <value/>
		internal override DependencyObjectType ThemeStyleKey
		{
			get
			{
				return _dType;
			}
		}

		/// <summary>
		/// Gets the underlying object with match the Polyline parameters.
		/// </summary>
		/// <value/>
		public XrwXAML.XrwPathFigureCollectionForXaml UnderlayingPolylineFigure
		{
			get
			{
				return this.UnderlayingObjectForXaml as XrwXAML.XrwPathFigureCollectionForXaml;
			}
		}

		/// <summary>
		/// Gets the logical parent element of this Polyline.
		/// </summary>
		/// <value/>
		public override Object Parent
		{
			get
			{
				if (UnderlayingPolylineFigure != null)
				{
					return UnderlayingPolylineFigure.XamlParent;
				}
				else
				{
					return null;
				}
			} // end get
		} // end Parent

		/// <summary>
		/// When implemented in a derived class, returns the Geometry of this Shape.
		/// </summary>
		/// <value/>
		internal override System.Windows.Media.Geometry DefiningGeometry
		{
			get
			{
				// The geometry is built on first use and reused afterwards; it wraps the same
				// figure collection that SetPoints changes.
				if (this._definingGeometry == null)
				{
					this._definingGeometry = new System.Windows.Media.PathGeometry(this.UnderlayingPolylineFigure);
				}
				return this._definingGeometry;
			}
		}

		/// <summary>
		/// Gets a value that represents the size of the rendered content of a System.Windows.UIElement,
		/// measured in device independent pixels.
		/// </summary>
		/// <value/>
		public override Rect RenderBounds
		{
			get
			{
                // The cache holds a value only after the figure collection has been rendered;
                // before that this getter throws instead of returning an empty rectangle.
                XrwPathFigureCollection.XrwPathFigureCollectionGeometry fcg = this.UnderlayingPolylineFigure.RenderedGeometryCache as XrwPathFigureCollection.XrwPathFigureCollectionGeometry;
                if (fcg == null)
                {
                    throw new NullReferenceException("Unable to process rendered geometry for polyline.");
                }
                return fcg.Bounds;
			}
		}

		/// <summary>
		/// Gets or sets the collection that describes the points of this Polyline.
		/// </summary>
		/// <value/>
		public System.Windows.Media.PointCollection Points
		{
		      get
		       {
		              return (System.Windows.Media.PointCollection)GetValue(PointsProperty);
		       } // end get
		      set
		       {
		              SetValue(PointsProperty, value);
		       } // end set
		} // end Points

		/// <summary>
		/// Sets the fill rule of the Polyline.
		/// </summary>
		///  <param name="d">The dependency object.</param>
		///  <param name="value">The value to set.</param>
		private static void SetFillRule(DependencyObject d, object value)
		{
			Polyline p = d as Polyline;

			if (p == null)
			{
				throw new ArgumentException("The DependencyObject 'd' must be of type 'Polyline'.");
			}

			// The value must be a boxed FillRule or int; its numeric value is passed on unchanged
			// as the X11 fill rule.
			p.UnderlayingPolylineFigure.FillRule = (X11lib.XGCFillRule)(int)value;
		} // end void SetFillRule

		/// <summary>
		/// Gets the value of the specified dependency property 'Points' on the specified dependency object 'd'.
		/// </summary>
		///  <param name="d">The dependency object.</param>
		private static object GetPoints(DependencyObject d)
		{
			Polyline p = d as Polyline;

			if (p == null)
			{
				throw new ArgumentException("The DependencyObject 'd' must be of type 'Polyline'.");
			}

			XrwPathFigureCollectionForXaml pfc = p.UnderlayingPolylineFigure;
			// Only the first figure is read; an empty figure list yields null rather than an empty
			// collection.
			IPathFigure figure = ((pfc.Figures).Count > 0) ? ((pfc.Figures) as IList<IPathFigure>)[0] : null;

			if (figure == null)
			{
				return null;
			}

			IPathSegment segment = ((figure.Segments).Count > 0) ? figure.Segments[0] : null;

			if (segment == null)
			{
				return null;
			}

			// If the first segment is of another kind, no points are reported.
			System.Windows.Media.PolyLineSegment segm = segment as System.Windows.Media.PolyLineSegment;
			if (segm == null)
			{
				return null;
			}

			return segm.Points;
		} // end object GetPoints

		/// <summary>
		/// Sets the value of the specified dependency property 'Points' on the specified dependency object 'd' to the specified value.
		/// </summary>
		/// <param name="d">The dependency object.</param>
		/// <param name="value">The value to set.</param>
		private static void SetPoints(DependencyObject d, object value)
		{
			System.Windows.Media.PointCollection pointCollection = value as System.Windows.Media.PointCollection;
			Polyline p = d as Polyline;

			if (p == null)
			{
				throw new ArgumentException("The DependencyObject 'd' must be of type 'Polyline'.");
			}

			if (!(value is System.Windows.Media.PointCollection))
			{
				throw new ArgumentException("The object 'value' must be of type 'System.Windows.Media.PointCollection'.");
			}

			// SetPoints rebuilds the figure and segment if they are missing, so the layout made in
			// InitPolyline is restored on demand.
			XrwPathFigureCollectionForXaml pfc = p.UnderlayingPolylineFigure;

			IPathFigure figure = ((pfc.Figures).Count > 0) ? ((pfc.Figures) as IList<IPathFigure>)[0] : null;

			if (figure == null)
			{
				figure = new System.Windows.Media.PathFigure();
				(pfc.Figures).Add(figure);
			}

			IPathSegment segment = ((figure.Segments).Count > 0) ? figure.Segments[0] : null;

			if (segment == null)
			{
				segment = new System.Windows.Media.PolyLineSegment();
				(figure.Segments).Add(segment);
			}

			// If the first segment is not a PolyLineSegment, the new points are ignored without an
			// error.
			System.Windows.Media.PolyLineSegment segm = segment as System.Windows.Media.PolyLineSegment;
			if (segm == null)
			{
				return;
			}
			// This replaces the segment's internal storage with that of the passed collection,
			// instead of adding the points one by one.
			System.Windows.Media.PointCollectionExtensions.Friend(segm.Points).UnderlayingCollection = System.Windows.Media.PointCollectionExtensions.Friend(pointCollection).UnderlayingCollection;

			// The intended size is the extent of the points. For example, points (10,20), (60,50)
			// and (30,40) give bounds 50 wide and 30 high, so IntendedWidth is 50 and
			// IntendedHeight is 30, whatever the offset from the origin.
			Rect pathRect = segm.Bounds;
			p.UnderlayingPolylineFigure.IntendedWidth = pathRect.Width;
			p.UnderlayingPolylineFigure.IntendedHeight = pathRect.Height;
		} // end SetPoints
	}
	/// <summary>
	/// Describes a shape made up of a collection of straight lines that create a closed shape.
	/// </summary>
	public partial class Polygon : Shape
	{
		/// <summary>
		/// Type key returned by ThemeStyleKey, created once per class in the static constructor.
		/// </summary>
		static DependencyObjectType _dType;
 
		/// <summary>
		/// Defines the fill rule of the Polygon.
		/// </summary>
		public static readonly DependencyProperty FillruleProperty;
		/// <summary>
		/// Gets or sets the points that make up this Polygon object.
		/// </summary>
		public static readonly DependencyProperty PointsProperty;

		/// <summary>
		/// Initializes a new instance of the <see cref="Polygon" /> class.
		/// </summary>
		/// <remarks>
		/// Polygon - sets the Polygon underlying instance.
		/// </remarks>
		public  Polygon():base() 
		{
			// As with Polyline, the most recently created window becomes the parent; with no
			// window the constructor throws.
			XrwXAML.WindowBase parent = FrameworkElement.RecentlyCreatedWindow;
			if (parent == null)
			{
				throw new NullReferenceException("The current application must have at least one 'Window'!");
			}
			this.InitPolygon(parent);
		}


		/// <summary>
		/// Static constructor to tell WPF the DependencyProperties that Polygons have.
		/// </summary>
		/// <remarks>
		/// Polygon.
		/// </remarks>
		static Polygon()
		{
			PropertyMetadata metadata;

			_dType = DependencyObjectType.FromClrType(typeof(Polygon)) ;
			// The callbacks route FillRule to the underlying figure collection; SetFillRule writes
			// it there.
			metadata = new XrwObjectPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender, new XrwObjectGetValueCallback(Polygon.GetFillRule), new XrwObjectSetValueCallback(Polygon.SetFillRule));
			FillruleProperty = DependencyProperty.Register("FillRule", typeof(System.Windows.Media.FillRule), typeof(Polygon), metadata);
			// The default is an empty PointCollection; the callbacks work on the first segment of
			// the first figure.
			metadata = new XrwObjectPropertyMetadata(new System.Windows.Media.PointCollection(), FrameworkPropertyMetadataOptions.AffectsRender, new XrwObjectGetValueCallback(Polygon.GetPoints), new XrwObjectSetValueCallback(Polygon.SetPoints));
			PointsProperty = DependencyProperty.Register("Points", typeof(System.Windows.Media.PointCollection) , typeof(Polygon) , metadata);
		}

		/// <summary>
		/// It initializes Polygon.
		/// </summary>
		/// <param name="parent" />
		private void InitPolygon(FrameworkElement parent)
		{
			// The layout is one figure with one closed PolyLineSegment; the Points accessors
			// depend on it and read only figure 0 and segment 0.
			XrwPathFigureCollectionForXaml polygonFigures = new XrwPathFigureCollectionForXaml(parent, this);

			polygonFigures.Figures.Clear();

			System.Windows.Media.PathFigure pathFigure = new System.Windows.Media.PathFigure();
			// The start point is given NaN coordinates rather than a real position, so (0,0) is
			// not implied as a vertex.
			pathFigure.Start = new System.Windows.Point(double.NaN, double.NaN);

			pathFigure.Segments.Clear();
			System.Windows.Media.PolyLineSegment polylineSegment = new System.Windows.Media.PolyLineSegment();
			// the polyline is closed, since it is Polygon
			polylineSegment.Closed = true;
			pathFigure.Segments.Add(polylineSegment);

			polygonFigures.Figures.Add(pathFigure);

			// After this call UnderlayingPolygonFigure returns this collection, which Parent,
			// DefiningGeometry, RenderBounds and the callbacks use.
			this.SetUnderlayingObject(polygonFigures);
			this.HorizontalAlignment = HorizontalAlignment.Stretch;
			this.VerticalAlignment = VerticalAlignment.Stretch;
		} // end void InitPolygon

		/// <summary>
		/// Defines the CLR type to use for styling undefined values in the visual tree.
		/// </summary>
		/// <value/>
		internal override DependencyObjectType ThemeStyleKey
		{
			get
			{
				return _dType;
			}
		}

		/// <summary>
		/// Gets the underlying object with match the Polygon parameters.
		/// </summary>
		public XrwXAML.XrwPathFigureCollectionForXaml UnderlayingPolygonFigure
		{
			get
			{
				return this.UnderlayingObjectForXaml as XrwXAML.XrwPathFigureCollectionForXaml;
			}
		}

		/// <summary>
		/// Gets the logical parent element of this Polygon.
		/// </summary>
		/// <value/>
		public override Object Parent
		{
			get
			{
				if (UnderlayingPolygonFigure != null)
				{
					return UnderlayingPolygonFigure.XamlParent;
				}
				else
				{
					return null;
				}
			} // end get
		} // end Parent

		/// <summary>
		/// When implemented in a derived class, returns the Geometry of this Shape.
		/// </summary>
		/// <value/>
		internal override System.Windows.Media.Geometry DefiningGeometry
		{
			get
			{
				// The geometry is built once and reused; it wraps the same figure collection that
				// SetPoints changes.
				if (this._definingGeometry == null)
				{
					this._definingGeometry = new System.Windows.Media.PathGeometry(this.UnderlayingPolygonFigure);
				}
				return this._definingGeometry;
			}
		}

		/// <summary>
		/// Gets a value that represents the size of the rendered content of a System.Windows.UIElement,
		/// measured in device independent pixels.
		/// </summary>
		/// <value/>
		public override Rect RenderBounds
		{
			get
			{
                // The cache holds a value only after a render pass; before that this getter
                // throws.
                XrwPathFigureCollection.XrwPathFigureCollectionGeometry fcg = this.UnderlayingPolygonFigure.RenderedGeometryCache as XrwPathFigureCollection.XrwPathFigureCollectionGeometry;
                if (fcg == null)
                {
                    throw new NullReferenceException("Unable to process rendered geometry for polygon.");
                }
                return fcg.Bounds;
			}
		}

		/// <summary>
		/// Gets or sets the points that make up this Polygon object.
		/// </summary>
		/// <value/>
		public System.Windows.Media.PointCollection Points
		{
		      get
		       {
		              return (System.Windows.Media.PointCollection)GetValue(PointsProperty);
		       } // end get
		      set
		       {
		              SetValue(PointsProperty, value);
		       } // end set
		} // end Points

		/// <summary>
		/// Sets the fill rule of the Polygon.
		/// </summary>
		///  <param name="d">The dependency object.</param>
		///  <param name="value">The value to set.</param>
		private static void SetFillRule(DependencyObject d, object value)
		{
			Polygon p = d as Polygon;

			if (p == null)
			{
				throw new ArgumentException("The DependencyObject 'd' must be of type 'Polygon'.");
			}

			// The value must be a boxed FillRule or int; its number becomes the X11 fill rule
			// unchanged.
			p.UnderlayingPolygonFigure.FillRule = (X11lib.XGCFillRule)(int)value;
		} // end void SetFillRule

		/// <summary>
		/// Gets the value of the specified dependency property 'Points' on the specified dependency object 'd'.
		/// </summary>
		///  <param name="d">The dependency object.</param>
		private static object GetPoints(DependencyObject d)
		{
			Polygon p = d as Polygon != null ? d as Polygon : null;

			if (p == null)
			{
				throw new ArgumentException("The DependencyObject 'd' must be of type 'Polygon'.");
			}

			XrwPathFigureCollectionForXaml pfc = p.UnderlayingPolygonFigure;
			// Only the first figure and its first segment are read; any gap in that path yields
			// null.
			IPathFigure figure = ((pfc.Figures).Count > 0) ? ((pfc.Figures) as IList<IPathFigure>)[0] : null;

			if (figure == null)
			{
				return null;
			}

			IPathSegment segment = ((figure.Segments).Count > 0) ? figure.Segments[0] : null;

			if (segment == null)
			{
				return null;
			}

			System.Windows.Media.PolyLineSegment segm = segment as System.Windows.Media.PolyLineSegment;
			if (segm == null)
			{
				return null;
			}

			return segm.Points;
		} // end object GetPoints

		/// <summary>
		/// Sets the value of the specified dependency property 'Points' on the specified dependency object 'd' to the specified value.
		/// </summary>
		/// <param name="d">The dependency object.</param>
		/// <param name="value">The value to set.</param>
		private static void SetPoints(DependencyObject d, object value)
		{
			System.Windows.Media.PointCollection pointCollection = value as System.Windows.Media.PointCollection;

			Polygon p = d as Polygon;
			if (p == null)
			{
				throw new ArgumentException("The DependencyObject 'd' must be of type 'Polygon'.");
			}

			if (!(value is System.Windows.Media.PointCollection))
			{
				throw new ArgumentException("The object 'value' must be of type 'System.Windows.Media.PointCollection'.");
			}

			XrwPathFigureCollectionForXaml pfc = p.UnderlayingPolygonFigure;

			// A figure or segment that was removed is recreated here. A recreated segment is not
			// marked Closed, unlike the one made in InitPolygon.
			IPathFigure figure = ((pfc.Figures).Count > 0) ? ((pfc.Figures) as IList<IPathFigure>)[0] : null;

			if (figure == null)
			{
				figure = new System.Windows.Media.PathFigure();
				(pfc.Figures).Add(figure);
			}

			IPathSegment segment = ((figure.Segments).Count > 0) ? figure.Segments[0] : null;

			if (segment == null)
			{
				segment = new System.Windows.Media.PolyLineSegment();
				(figure.Segments).Add(segment);
			}

			// If the first segment is not a PolyLineSegment, the points are ignored without an
			// error.
			System.Windows.Media.PolyLineSegment segm = segment as System.Windows.Media.PolyLineSegment;
			if (segm == null)
			{
				return;
			}
			// This replaces the segment's internal storage with that of the passed collection.
			System.Windows.Media.PointCollectionExtensions.Friend(segm.Points).UnderlayingCollection = System.Windows.Media.PointCollectionExtensions.Friend(pointCollection).UnderlayingCollection;

			// The intended size is the extent of the points. For example, (0,0), (40,0) and
			// (20,30) give IntendedWidth 40 and IntendedHeight 30.
			Rect pathRect = segm.Bounds;
			p.UnderlayingPolygonFigure.IntendedWidth = pathRect.Width;
			p.UnderlayingPolygonFigure.IntendedHeight = pathRect.Height;

		} // end SetPoints
	}
}

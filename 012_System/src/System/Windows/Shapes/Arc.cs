/*
 * Provides an elliptical arc shape whose geometry is held by an arc figure created in the
 * constructor from the most recently created window. Eight dependency properties are registered,
 * and the metadata of each carries a getter and a setter callback. Each callback first checks that
 * the owner is an Arc, then reads or writes the matching member of an ArcGeometry that wraps that
 * figure. The public CLR properties only call GetValue and SetValue on those registered
 * properties. A window must exist before any Arc is constructed.
 */
using System;
using System.Windows;
using XrwXAML;
using Xrw;


namespace System.Windows.Shapes
	{
	/// <summary>Draws an elliptical arc.</summary>
	public sealed class Arc : Shape
		{
		#region -  DependencyProperties  -

		/// <summary>Represents the XAML object representation.</summary>
		public static readonly DependencyProperty CenterXProperty;

		/// <summary>Represents the XAML object representation.</summary>
		public static readonly DependencyProperty CenterYProperty;

		/// <summary>Represents the XAML object representation.</summary>
		public static readonly DependencyProperty CenterProperty;

		/// <summary>Represents the XAML object representation.</summary>
		public static readonly DependencyProperty RadiusXProperty;

		/// <summary>Represents the XAML object representation.</summary>
		public static readonly DependencyProperty RadiusYProperty;

		/// <summary>Represents the XAML object representation.</summary>
		public static readonly DependencyProperty RadiusVectorProperty;

		/// <summary>Represents the XAML object representation.</summary>
		public static readonly DependencyProperty StartAngleProperty;

		/// <summary>Represents the XAML object representation.</summary>
		public static readonly DependencyProperty EndAngleProperty;

		#endregion


		#region -  Construction  -

		/// <summary>The constructor.</summary>
		public Arc()
			{
			// The figure needs a host window, and the arc is bound to whichever window was created
			// last, so an arc built after several windows exist belongs to the newest one.
			WindowBase window = FrameworkElement.RecentlyCreatedWindow;
			if(window == null)
				{
				// Callers see a NullReferenceException, not an InvalidOperationException, when no
				// window exists yet, so code that guards construction must catch this type.
				throw new NullReferenceException("The current application must have at least one 'Window'!");
				}
			// The figure receives this Arc as well as the window. Parent, DefiningGeometry and
			// RenderBounds all reach it through UnderlayingArcFigure, so this call must come
			// before any of them is used.
			SetUnderlayingObject(new XrwArcFigureForXaml(window, this));
			// Both alignments are set to Stretch on every new arc; values set later by code or
			// markup replace them.
			HorizontalAlignment = HorizontalAlignment.Stretch;
			VerticalAlignment	= VerticalAlignment.Stretch;
			}

		#endregion


		#region -  Static Construction  -

		/// <summary>The type constructor.</summary>
		static Arc()
			{
			// Each registration pairs a default value with AffectsRender and a getter/setter pair
			// from the helper region. The double defaults are written as 0.0d so that the boxed
			// default is a double; a plain 0 would box as an int.
			XrwObjectPropertyMetadata metaData =
				new XrwObjectPropertyMetadata(0.0d, FrameworkPropertyMetadataOptions.AffectsRender,
												GetCenterX, SetCenterX);
			CenterXProperty		=	DependencyProperty.Register("CenterX", typeof(double), typeof(Arc), metaData);

			metaData = new XrwObjectPropertyMetadata(0.0d, FrameworkPropertyMetadataOptions.AffectsRender,
												GetCenterY, SetCenterY);
			CenterYProperty	=	DependencyProperty.Register("CenterY", typeof(double), typeof(Arc), metaData);

			// Center is registered apart from CenterX and CenterY, yet all three callback pairs
			// act on the same ArcGeometry instance.
			metaData = new XrwObjectPropertyMetadata(new Point(0, 0), FrameworkPropertyMetadataOptions.AffectsRender,
												GetCenter, SetCenter);
			CenterProperty =	DependencyProperty.Register("Center", typeof(Point), typeof(Arc), metaData);

			metaData = new XrwObjectPropertyMetadata(0.0d, FrameworkPropertyMetadataOptions.AffectsRender,
												GetRadiusX, SetRadiusX);
			RadiusXProperty =	DependencyProperty.Register("RadiusX", typeof(double), typeof(Arc), metaData);

			metaData = new XrwObjectPropertyMetadata(0.0d, FrameworkPropertyMetadataOptions.AffectsRender,
												GetRadiusY, SetRadiusY);
			RadiusYProperty =	DependencyProperty.Register("RadiusY", typeof(double), typeof(Arc), metaData);

			// RadiusVector likewise overlaps RadiusX and RadiusY; all three forward to the one
			// cached ArcGeometry.
			metaData = new XrwObjectPropertyMetadata(new Vector(0,0), FrameworkPropertyMetadataOptions.AffectsRender,
												GetRadiusVector, SetRadiusVector);
			RadiusVectorProperty =	DependencyProperty.Register("RadiusVector", typeof(Vector), typeof(Arc), metaData);

			metaData = new XrwObjectPropertyMetadata(0.0d, FrameworkPropertyMetadataOptions.AffectsRender,
												GetStartAngle, SetStartAngle);
			StartAngleProperty		=	DependencyProperty.Register("StartAngle", typeof(double), typeof(Arc), metaData);

			metaData = new XrwObjectPropertyMetadata(0.0d, FrameworkPropertyMetadataOptions.AffectsRender,
												GetEndAngle, SetEndAngle);
			EndAngleProperty	=	DependencyProperty.Register("EndAngle", typeof(double), typeof(Arc), metaData);
			}

		#endregion


		#region -  Underlaying Object  -

		/// <summary>Gets the underlaying arc figure.</summary>
		public XrwArcFigureForXaml UnderlayingArcFigure
			{
			// Yields null when the underlying object is not an XrwArcFigureForXaml. Parent checks
			// for that case, while RenderBounds dereferences the result directly.
			get {return UnderlayingObjectForXaml as XrwArcFigureForXaml;}
			}

		#endregion


		#region -  Common Properties  -

		/// <summary>Gets the logical parent element.</summary>
		public override object Parent
			{
			// Returns null instead of throwing when no arc figure is attached.
			get {return UnderlayingArcFigure != null ? UnderlayingArcFigure.XamlParent : null;}
			}

		/// <summary>Gets the defining Geometry object of this 'Shape'.</summary>
		internal sealed override Media.Geometry DefiningGeometry
			{
			get
				{
				// The geometry is built on first access and then cached, so every callback below
				// works on one ArcGeometry bound to this arc's figure. Whichever callback runs
				// first creates it.
				if(_definingGeometry == null)
					{
					_definingGeometry = new Media.ArcGeometry(UnderlayingArcFigure);
					}
				return _definingGeometry;
				}
			}

		/// <summary>Gets the bounding box of the rendered 'Geometry'.</summary>
		public override Rect RenderBounds
			{
			get
				{
				// The bounds come from the figure's rendered-geometry cache, not from the property
				// values. An empty cache, or one holding another geometry type, makes the as-cast
				// yield null and triggers the exception below.
				XrwPathFigureCollection.XrwPathFigureCollectionGeometry geometry = UnderlayingArcFigure.RenderedGeometryCache as XrwPathFigureCollection.XrwPathFigureCollectionGeometry;
				if(geometry == null)
					{
					throw new NullReferenceException("Unable to process rendered geometry for arc.");
					}
				return geometry.Bounds;
				}
			}

		#endregion


		#region -  Public Properties  -

		/// <summary>Used to set or retrieve the X coordinate of the center.</summary>
		public double CenterX
			{
			set {SetValue(CenterXProperty, value);}
			get {return (double)GetValue(CenterXProperty);}
			}

		/// <summary>Used to set or retrieve the Y coordinate of the center.</summary>
		public double CenterY
			{
			set {SetValue(CenterYProperty, value);}
			get {return (double)GetValue(CenterYProperty);}
			}

		/// <summary>Used to set or retrieve the center.</summary>
		public Point Center
			{
			set {SetValue(CenterProperty, value);}
			get {return (Point)GetValue(CenterProperty);}
			}

		/// <summary>Used to set or retrieve the X radius.</summary>
		public double RadiusX
			{
			set {SetValue(RadiusXProperty, value);}
			get {return (double)GetValue(RadiusXProperty);}
			}

		/// <summary>Used to set or retrieve the Y radius.</summary>
		public double RadiusY
			{
			set {SetValue(RadiusYProperty, value);}
			get {return (double)GetValue(RadiusYProperty);}
			}

		/// <summary>Used to set or retrieve the radius vector (XY radius).</summary>
		public Vector RadiusVector
			{
			set {SetValue(RadiusVectorProperty, value);}
			get {return (Vector)GetValue(RadiusVectorProperty);}
			}

		/// <summary>Used to set or retrieve the start angle.</summary>
		public double StartAngle
			{
			set {SetValue(StartAngleProperty, value);}
			get {return (double)GetValue(StartAngleProperty);}
			}

		/// <summary>Used to set or retrieve the end angle.</summary>
		public double EndAngle
			{
			set {SetValue(EndAngleProperty, value);}
			get {return (double)GetValue(EndAngleProperty);}
			}

		#endregion


		#region -  Dependency Properties Helper methods, private  -

		/// <summary>
		/// Getter callback: once d is confirmed to be an Arc, it reads CenterX from the arc's
		/// ArcGeometry, creating that geometry through DefiningGeometry if needed, and returns it
		/// boxed.
		/// </summary>
		private static object GetCenterX(DependencyObject d)
			{
			Arc arc =		d as Arc;
			if(arc == null)
				{
				throw new ArgumentException("The DependencyObject 'd' must be of type 'Arc'.");
				}
			return (arc.DefiningGeometry as Media.ArcGeometry).CenterX;
			}

		/// <summary>
		/// Setter callback: the owner check comes first and the value check second, so a wrong
		/// owner is reported even when the value is also wrong.
		/// </summary>
		private static void SetCenterX(DependencyObject d, object value)
			{
			Arc arc =		d as Arc;
			if(arc == null)
				{
				throw new ArgumentException("The DependencyObject 'd' must be of type 'Arc'.");
				}
			// The test compares exact runtime types, so a boxed int 5 is refused while 5.0 passes.
			// A null value throws NullReferenceException from GetType before this message is
			// reached.
			if(typeof(double) != value.GetType())
				{
				throw new ArgumentException("The object 'value' must be of type 'System.Double'.");
				}
			(arc.DefiningGeometry as Media.ArcGeometry).CenterX	= (double)value;
			}
		private static object GetCenterY(DependencyObject d)
			{
			Arc arc =		d as Arc;
			if(arc == null)
				{
				throw new ArgumentException("The DependencyObject 'd' must be of type 'Arc'.");
				}
			return (arc.DefiningGeometry as Media.ArcGeometry).CenterY;
			}

		private static void SetCenterY(DependencyObject d, object value)
			{
			Arc arc =		d as Arc;
			if(arc == null)
				{
				throw new ArgumentException("The DependencyObject 'd' must be of type 'Arc'.");
				}
			if(typeof(double) != value.GetType())
				{
				throw new ArgumentException("The object 'value' must be of type 'System.Double'.");
				}
			(arc.DefiningGeometry as Media.ArcGeometry).CenterY	= (double)value;
			}

		/// <summary>
		/// Returns the whole Point from the geometry, not one built here from CenterX and CenterY.
		/// </summary>
		private static object GetCenter(DependencyObject d)
			{
			Arc arc =		d as Arc;
			if(arc == null)
				{
				throw new ArgumentException("The DependencyObject 'd' must be of type 'Arc'.");
				}
			return (arc.DefiningGeometry as Media.ArcGeometry).Center;
			}

		private static void SetCenter(DependencyObject d, object value)
			{
			Arc arc =		d as Arc;
			if(arc == null)
				{
				throw new ArgumentException("The DependencyObject 'd' must be of type 'Arc'.");
				}
			// Only an exact System.Windows.Point passes; a Vector holding the same two numbers is
			// refused.
			if(typeof(Point) != value.GetType())
				{
				throw new ArgumentException("The object 'value' must be of type 'System.Windows.Point'.");
				}
			(arc.DefiningGeometry as Media.ArcGeometry).Center	= (Point)value;
			}

		private static object GetRadiusX(DependencyObject d)
			{
			Arc arc =		d as Arc;
			if(arc == null)
				{
				throw new ArgumentException("The DependencyObject 'd' must be of type 'Arc'.");
				}
			return (arc.DefiningGeometry as Media.ArcGeometry).RadiusX;
			}

		/// <summary>
		/// Follows the same order as SetCenterX: owner test, exact double test, then a write into
		/// the shared ArcGeometry.
		/// </summary>
		private static void SetRadiusX(DependencyObject d, object value)
			{
			Arc arc =		d as Arc;
			if(arc == null)
				{
				throw new ArgumentException("The DependencyObject 'd' must be of type 'Arc'.");
				}
			if(typeof(double) != value.GetType())
				{
				throw new ArgumentException("The object 'value' must be of type 'System.Double'.");
				}
			(arc.DefiningGeometry as Media.ArcGeometry).RadiusX	= (double)value;
			}

		private static object GetRadiusY(DependencyObject d)
			{
			Arc arc =		d as Arc;
			if(arc == null)
				{
				throw new ArgumentException("The DependencyObject 'd' must be of type 'Arc'.");
				}
			return (arc.DefiningGeometry as Media.ArcGeometry).RadiusY;
			}

		private static void SetRadiusY(DependencyObject d, object value)
			{
			Arc arc =		d as Arc;
			if(arc == null)
				{
				throw new ArgumentException("The DependencyObject 'd' must be of type 'Arc'.");
				}
			if(typeof(double) != value.GetType())
				{
				throw new ArgumentException("The object 'value' must be of type 'System.Double'.");
				}
			(arc.DefiningGeometry as Media.ArcGeometry).RadiusY	= (double)value;
			}

		/// <summary>
		/// Returns the geometry's RadiusVector as one Vector; the separate X and Y radius getters
		/// read their own members.
		/// </summary>
		private static object GetRadiusVector(DependencyObject d)
			{
			Arc arc =		d as Arc;
			if(arc == null)
				{
				throw new ArgumentException("The DependencyObject 'd' must be of type 'Arc'.");
				}
			return (arc.DefiningGeometry as Media.ArcGeometry).RadiusVector;
			}

		private static void SetRadiusVector(DependencyObject d, object value)
			{
			Arc arc =		d as Arc;
			if(arc == null)
				{
				throw new ArgumentException("The DependencyObject 'd' must be of type 'Arc'.");
				}
			// Only an exact System.Windows.Vector passes, so a Size or Point carrying the two
			// radii is refused.
			if(typeof(Vector) != value.GetType())
				{
				throw new ArgumentException("The object 'value' must be of type 'System.Windows.Vector'.");
				}
			(arc.DefiningGeometry as Media.ArcGeometry).RadiusVector	= (Vector)value;
			}

		private static object GetStartAngle(DependencyObject d)
			{
			Arc arc =		d as Arc;
			if(arc == null)
				{
				throw new ArgumentException("The DependencyObject 'd' must be of type 'Arc'.");
				}
			return (arc.DefiningGeometry as Media.ArcGeometry).StartAngle;
			}

		/// <summary>
		/// Setting StartAngle does no range check or normalisation. Any double that passes the type
		/// test, such as -90.0, 720.0 or NaN, is handed to ArcGeometry unchanged.
		/// </summary>
		private static void SetStartAngle(DependencyObject d, object value)
			{
			Arc arc =		d as Arc;
			if(arc == null)
				{
				throw new ArgumentException("The DependencyObject 'd' must be of type 'Arc'.");
				}
			if(typeof(double) != value.GetType())
				{
				throw new ArgumentException("The object 'value' must be of type 'System.Double'.");
				}
			(arc.DefiningGeometry as Media.ArcGeometry).StartAngle	= (double)value;
			}

		private static object GetEndAngle(DependencyObject d)
			{
			Arc arc =		d as Arc;
			if(arc == null)
				{
				throw new ArgumentException("The DependencyObject 'd' must be of type 'Arc'.");
				}
			return (arc.DefiningGeometry as Media.ArcGeometry).EndAngle;
			}

		/// <summary>
		/// Setting EndAngle is not compared with StartAngle here. An end angle of 30.0 after a
		/// start angle of 60.0 is passed on as it is.
		/// </summary>
		private static void SetEndAngle(DependencyObject d, object value)
			{
			Arc arc =		d as Arc;
			if(arc == null)
				{
				throw new ArgumentException("The DependencyObject 'd' must be of type 'Arc'.");
				}
			// This is the same exact-type rule as in the other setters, so an int such as 180
			// fails and 180.0 passes.
			if(typeof(double) != value.GetType())
				{
				throw new ArgumentException("The object 'value' must be of type 'System.Double'.");
				}
			(arc.DefiningGeometry as Media.ArcGeometry).EndAngle = (double)value;
			}

		#endregion
		}
	}

using System;

namespace System.Windows.Shapes
{
	/// <summary>
	/// <para lang="en">Draws a straight line connecting two points.</para>
	/// <para lang="de">Zeichnet eine gerade Linie, welche zwei Punkte verbindet.</para>
	/// </summary>
	/// <remarks>
	/// <para lang="en">Because the Line element is a connected shape, the Stretch property provides a special behavior. For Line, setting Stretch to Stretch.None has the same effect as Stretch.Uniform, that is, the X and Y scale are always locked to each other.</para>
	/// <para lang="de">Da das Line-Element eine verbundene Shape ist, stellt die Stretch-Eigenschaft eine besondere Verhaltensweise dar. Für Line hat das Setzen von Stretch auf Stretch.None den gleichen Effekt wie Stretch.Uniform, sprich, das X und Y-Skalierung immer gegenseitig abgeschlossen sind.</para>
	/// </remarks>
	public sealed class Line : Shape
	{
		/// <summary>
		/// <para lang="en">Holds the type of this class.</para>
		/// <para lang="de">Enthält den Typ dieser Klasse.</para>
		/// </summary>
		private static DependencyObjectType _dType;
		/// <summary>
		/// <para lang="en">Identifies the X1 dependency property.</para>
		/// <para lang="de">Identifiziert die X1-Dependencyeigenschaft.</para>
		/// </summary>
		public static readonly DependencyProperty X1Property;
		/// <summary>
		/// <para lang="en">Identifies the X2 dependency property.</para>
		/// <para lang="de">Identifiziert die X2-Dependencyeigenschaft.</para>
		/// </summary>
		public static readonly DependencyProperty X2Property;
		/// <summary>
		/// <para lang="en">Identifies the Y1 dependency property.</para>
		/// <para lang="de">Identifiziert die Y1-Dependencyeigenschaft.</para>
		/// </summary>
		public static readonly DependencyProperty Y1Property;
		/// <summary>
		/// <para lang="en">Identifies the Y2 dependency property.</para>
		/// <para lang="de">Identifiziert die Y2-Dependencyeigenschaft.</para>
		/// </summary>
		public static readonly DependencyProperty Y2Property;
		
		/// <summary>
		/// <para lang="en">Initializes a new instance of the Line class.</para>
		/// <para lang="de">Initialisiert eine neue Instanz der Line-Klasse.</para>
		/// </summary>
		public Line ()
			: base ()
		{
			// A line can only be created after a window exists, because its figure is bound to the
			// most recently created window.
			XrwXAML.WindowBase recentWindow = FrameworkElement.RecentlyCreatedWindow;
			if (recentWindow == null)
				throw new NullReferenceException ("The current application must have at least one 'Window'!");
					
			// The underlying figure must be set before anything else. Every property callback
			// reads it, so the alignment setters that follow depend on it.
			SetUnderlayingObject (new XrwXAML.XrwLineFigureForXaml (recentWindow, this));

			this.HorizontalAlignment = HorizontalAlignment.Stretch;
			this.VerticalAlignment = VerticalAlignment.Stretch;
		}

		/// <summary>
		/// <para lang="en">Initializes a new instance of the Line class.</para>
		/// <para lang="de">Initialisiert eine neue Instanz der Line-Klasse.</para>
		/// </summary>
		/// <param name="x1">
		/// <para lang="en">The X-Coordinate of the first Point.</para>
		/// <para lang="de">Die X-Koordinate des ersten Punkt.</para>
		/// </param>
		/// <param name="y1">
		/// <para lang="en">The Y-Coordinate of the first Point.</para>
		/// <para lang="de">Die Y-Koordinate des ersten Punkt.</para>
		/// </param>
		/// <param name="x2">
		/// <para lang="en">The X-Coordinate of the second Point.</para>
		/// <para lang="de">Die X-Koordinate des zweiten Punkts.</para>
		/// </param>
		/// <param name="y2">
		/// <para lang="en">The Y-Coordinate of the second Point.</para>
		/// <para lang="de">Die Y-Koordinate des zweiten Punkts.</para>
		/// </param>
		public Line (double x1, double y1, double x2, double y2)
			: base ()
		{
			XrwXAML.WindowBase recentWindow = FrameworkElement.RecentlyCreatedWindow;
			if (recentWindow == null)
				throw new NullReferenceException ("The current application must have at least one 'Window'!");
					
			SetUnderlayingObject (new XrwXAML.XrwLineFigureForXaml (recentWindow, this, x1, y1, x2, y2));

			// The size is the absolute span of the endpoints. For example, (10,40) to (4,0) gives
			// a width of 6 and a height of 40, whichever point comes first.
			this.Width = Math.Abs (x2 - x1);
			this.Height = Math.Abs (y2 - y1);

			this.HorizontalAlignment = HorizontalAlignment.Stretch;
			this.VerticalAlignment = VerticalAlignment.Stretch;
		}
		
		
		/// <summary>
		/// <para lang="en">Initializes static members of the Line class.</para>
		/// <para lang="de">Initialisiert statische Elemente der Line-Klasse.</para>
		/// </summary>
		static Line()
		{
			_dType = DependencyObjectType.FromClrType (typeof (Line));
			
			// All four coordinates default to 0.0. Their callbacks read and write the LineGeometry
			// endpoints instead of the property store.
			XrwObjectPropertyMetadata x1PropertyMetadata = new XrwObjectPropertyMetadata (0.0, FrameworkPropertyMetadataOptions.AffectsRender, new XrwObjectGetValueCallback(GetX1), new XrwObjectSetValueCallback(SetX1));
			X1Property = DependencyProperty.Register ("X1", typeof(double), typeof(Line), x1PropertyMetadata);

			XrwObjectPropertyMetadata x2PropertyMetadata = new XrwObjectPropertyMetadata (0.0, FrameworkPropertyMetadataOptions.AffectsRender, new XrwObjectGetValueCallback(GetX2), new XrwObjectSetValueCallback(SetX2));
			X2Property = DependencyProperty.Register ("X2", typeof(double), typeof(Line), x2PropertyMetadata);

			XrwObjectPropertyMetadata y1PropertyMetadata = new XrwObjectPropertyMetadata (0.0, FrameworkPropertyMetadataOptions.AffectsRender, new XrwObjectGetValueCallback(GetY1), new XrwObjectSetValueCallback(SetY1));
			Y1Property = DependencyProperty.Register ("Y1", typeof(double), typeof(Line), y1PropertyMetadata);

			XrwObjectPropertyMetadata y2PropertyMetadata = new XrwObjectPropertyMetadata (0.0, FrameworkPropertyMetadataOptions.AffectsRender, new XrwObjectGetValueCallback(GetY2), new XrwObjectSetValueCallback(SetY2));
			Y2Property = DependencyProperty.Register ("Y2", typeof(double), typeof(Line), y2PropertyMetadata);
		}
		
		
		/// <summary>
		/// <para lang="en">When overridden in a derived class, returns the Type that is used to determine theme styles for this Line-Class.</para>
		/// <para lang="de">Wird es in einer abgeleiteten Klasse überschreiten, wird der Typ zurückgegeben, welcher genutzt wird, um die Theme-Style-Eigenschaften dieser Line-Klase zu bestimmen.</para>
		/// </summary>
		internal override DependencyObjectType ThemeStyleKey
		{
			get
			{
				return Line._dType;
			}
		}
		
		/// <summary>
		/// <para lang="en">Gets the underlaying line figure object for direct access to the underlaying drawing object.</para>
		/// <para lang="de">Ruft das unterlegende Linien-Figur-Objekt ab, für den direkten Zugriff auf das unterlegende Zeichenobjekt.</para>
		/// </summary>
		public XrwXAML.XrwLineFigureForXaml UnderlayingLineFigure
		{ 
			get 
			{
				return this.UnderlayingObjectForXaml as XrwXAML.XrwLineFigureForXaml;
			}
		}
		
		/// <summary>
		/// <para lang="en">Gets the parent object of this FrameworkElement in the object tree</para>
		/// <para lang="de">Ruft das übergeordnete Objekt dieses FrameworkElements im Objektbaum ab.</para>
		/// </summary>
		public override object Parent
		{
			get
			{
				// Returns null when the underlying object is not a line figure, instead of
				// throwing.
				return (this.UnderlayingLineFigure != null ? this.UnderlayingLineFigure.XamlParent : null);
			}
		}

		/// <summary>
		/// <para lang="en">When overridden in a derived class, gets a Geometry that represents the current transformation of the Line.</para>
		/// <para lang="de">Wird es in einer abgeleiteten Klasse überschrieben, ruft es eine Geometrie ab, welche die aktuelle Umwandlung der Line repräsentiert.</para>
		/// </summary>
		internal override System.Windows.Media.Geometry DefiningGeometry
		{ 
			get
			{
				// The geometry is created once on first use and then reused. It wraps the line
				// figure, so the coordinate callbacks act on that figure.
				if (_definingGeometry == null)
					_definingGeometry = new System.Windows.Media.LineGeometry (this.UnderlayingLineFigure);
				
				return _definingGeometry;
			}
		}
		
		/// <summary>
		/// <para lang="en">Gets a Rect that represents the area occupied by the line, including the thickness of the stroke.</para>
		/// <para lang="de">Ruft ein Rect ab, welches die Fläche repräsentiert, welche die Linie belegt, inklusive der Pensionsstärke.</para>
		/// </summary>
		public override Rect RenderBounds
		{ 
			get
			{
				// The bounds come from the figure's render cache, so this throws until the line
				// has a cached line geometry, for example before it is first rendered.
				Xrw.XrwLineFigure.XrwLineFigureGeometry renderedStrokeGeometry = this.UnderlayingLineFigure.RenderedGeometryCache as Xrw.XrwLineFigure.XrwLineFigureGeometry;
				
				if (renderedStrokeGeometry == null)
					throw new NullReferenceException ("Unable to process rendered geometry for line.");
				
				return renderedStrokeGeometry.Bounds;
			}
		}


		/// <summary>
		/// <para lang="en">Gets or sets the x-coordinate of the Line's starting point in the Canvas.</para>
		/// <para lang="de">Ruft die X-Koordinate des Anfangspunkts der Linie im Kanvas ab oder legt diese fest.</para>
		/// </summary>
		public double X1
		{
			get
			{
				return (double)this.GetValue (Line.X1Property);
			}
			set
			{
				// Unlike the Shape stroke setters, the coordinate setters do not call
				// InvalidateVisual themselves.
				this.SetValue (Line.X1Property, value);
			}
		}
		
		/// <summary>
		/// <para lang="en">Gets or sets the x-coordinate of the Line's end point in the Canvas.</para>
		/// <para lang="de">Ruft die X-Koordinate des Endpunkts der Linie im Kanvas ab oder legt diese fest.</para>
		/// </summary>
		public double X2
		{
			get
			{
				return (double)this.GetValue (Line.X2Property);
			}
			set
			{
				this.SetValue (Line.X2Property, value);
			}
		}
		
		/// <summary>
		/// <para lang="en">Gets or sets the y-coordinate of the Line's starting point in the Canvas.</para>
		/// <para lang="de">Ruft die Y-Koordinate des Anfangspunkts der Linie im Kanvas ab oder legt diese fest.</para>
		/// </summary>
		public double Y1
		{
			get
			{
				return (double)this.GetValue (Line.Y1Property);
			}
			set
			{
				this.SetValue (Line.Y1Property, value);
			}
		}
		
		/// <summary>
		/// <para lang="en">Gets or sets the y-coordinate of the Line's end point in the Canvas.</para>
		/// <para lang="de">Ruft die Y-Koordinate des Endpunkts der Linie im Kanvas ab oder legt diese fest.</para>
		/// </summary>
		public double Y2
		{
			get
			{
				return (double)this.GetValue (Line.Y2Property);
			}
			set
			{
				this.SetValue (Line.Y2Property, value);
			}
		}


		/// <summary>
		/// <para lang="en">Get the X1-Value of Point of the LineGeometry from Xrw.XrwLineFigure.</para>
		/// <para lang="de">Ruft den X1-Wert des Punkts vom LineGeometrie des Xrw.XrwLineFigure ab.</para>
		/// </summary>
		private static object GetX1 (DependencyObject d)
		{
			Line line = d as Line;
			if (line == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'Line'.");
			// The coordinates are read from the geometry's endpoints, so what comes back is
			// whatever the figure currently holds.
			return (((System.Windows.Media.LineGeometry)line.DefiningGeometry).StartPoint).X;
		}

		/// <summary>
		/// <para lang="en">Set the X1-Value of Point of the LineGeometry from Xrw.XrwLineFigure.</para>
		/// <para lang="de">Legt den X1-Wert des Punkts vom LineGeometrie des Xrw.XrwLineFigure fest.</para>
		/// </summary>
		private static void SetX1 (DependencyObject d, object value)
		{
			// Each setter rebuilds the whole point and keeps the other coordinate from the current
			// geometry, because only a full Point can be assigned. For example, start (3,7) with
			// X1 set to 5 becomes (5,7).
			Line line = d as Line;
			if (line == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'Line'.");
			((System.Windows.Media.LineGeometry)line.DefiningGeometry).StartPoint = new Point ((double)value, ((System.Windows.Media.LineGeometry)line.DefiningGeometry).StartPoint.Y);
		}
		
		/// <summary>
		/// <para lang="en">Get the X2-Value of Point of the LineGeometry from Xrw.XrwLineFigure.</para>
		/// <para lang="de">Ruft den X2-Wert des Punkts vom LineGeometrie des Xrw.XrwLineFigure ab.</para>
		/// </summary>
		private static object GetX2 (DependencyObject d)
		{
			Line line = d as Line;
			if (line == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'Line'.");
			return (((System.Windows.Media.LineGeometry)line.DefiningGeometry).EndPoint).X;
		}
		
		/// <summary>
		/// <para lang="en">Set the X2-Value of Point of the LineGeometry from Xrw.XrwLineFigure.</para>
		/// <para lang="de">Legt den X2-Wert des Punkts vom LineGeometrie des Xrw.XrwLineFigure fest.</para>
		/// </summary>
		private static void SetX2 (DependencyObject d, object value)
		{
			Line line = d as Line;
			if (line == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'Line'.");
			((System.Windows.Media.LineGeometry)line.DefiningGeometry).EndPoint = new Point ((double)value, ((System.Windows.Media.LineGeometry)line.DefiningGeometry).EndPoint.Y);
		}
		
		/// <summary>
		/// <para lang="en">Get the Y1-Value of Point of the LineGeometry from Xrw.XrwLineFigure.</para>
		/// <para lang="de">Ruft den Y1-Wert des Punkts vom LineGeometrie des Xrw.XrwLineFigure ab.</para>
		/// </summary>
		private static object GetY1 (DependencyObject d)
		{
			Line line = d as Line;
			if (line == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'Line'.");
			return (((System.Windows.Media.LineGeometry)line.DefiningGeometry).StartPoint).Y;
		}
		
		/// <summary>
		/// <para lang="en">Set the Y1-Value of Point of the LineGeometry from Xrw.XrwLineFigure.</para>
		/// <para lang="de">Legt den Y1-Wert des Punkts vom LineGeometrie des Xrw.XrwLineFigure fest.</para>
		/// </summary>
		private static void SetY1 (DependencyObject d, object value)
		{
			Line line = d as Line;
			if (line == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'Line'.");
			((System.Windows.Media.LineGeometry)line.DefiningGeometry).StartPoint = new Point (((System.Windows.Media.LineGeometry)line.DefiningGeometry).StartPoint.X, (double)value);
		}
		
		/// <summary>
		/// <para lang="en">Get the Y2-Value of Point of the LineGeometry from Xrw.XrwLineFigure.</para>
		/// <para lang="de">Ruft den Y2-Wert des Punkts vom LineGeometrie des Xrw.XrwLineFigure ab.</para>
		/// </summary>
		private static object GetY2 (DependencyObject d)
		{
			Line line = d as Line;
			if (line == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'Line'.");
			return (((System.Windows.Media.LineGeometry)line.DefiningGeometry).EndPoint).Y;
		}
		
		/// <summary>
		/// <para lang="en">Set the Y2-Value of Point of the LineGeometry from Xrw.XrwLineFigure.</para>
		/// <para lang="de">Legt den Y2-Wert des Punkts vom LineGeometrie des Xrw.XrwLineFigure fest.</para>
		/// </summary>
		private static void SetY2 (DependencyObject d, object value)
		{
			Line line = d as Line;
			if (line == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'Line'.");
			((System.Windows.Media.LineGeometry)line.DefiningGeometry).EndPoint = new Point (((System.Windows.Media.LineGeometry)line.DefiningGeometry).EndPoint.X, (double)value);
		}
	}
}

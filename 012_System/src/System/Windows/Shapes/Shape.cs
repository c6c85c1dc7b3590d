using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using static X11.X11lib;

namespace System.Windows.Shapes
{
	/// <summary>
	/// <para lang="en">Draws a shape.</para>
	/// <para lang="de">Zeichnet eine Form.</para>
	/// </summary>
	/// <remarks>
	/// <para lang="en">The Shape class is a base class for elements, such as Ellipse.</para>
	/// <para lang="de">Die Shape-Klasse ist eine Basisklasse für Elemente, wie etwa Ellipse.</para>
	/// </remarks>
	/// <example>
	/// <para lang="en">This sample shows how to create an Rectangle and Ellisppe in C#-Code. For this example the variable 'myCanvas' must be visible.</para>
	/// <para lang="de">Dieses Beispiel zeigt, wie man einen Rechteck und Ellipse im C#-Code erstellt. Für dieses Beispiel muss die Variable 'myCanvas' sichtbar sein.</para>
	/// <code lang="C#">
	/// Rectangle redRectangle = new Rectangle ();
	/// redRectangle.Fill = Brushes.Red;
	/// redRectangle.Width = 100;
	/// redRectangle.Height = 200;
	/// redRectangle.Stroke = Brushes.Black;
	/// myCanvas.Children.Add (redRectangle);
	///	
	/// Ellipse blueEllipse = new Ellipse ();
	/// blueEllipse.Fill = Brushes.Blue;
	/// blueEllipse.Width = 200;
	/// blueEllipse.Height = 100;
	/// blueEllipse.Stroke = Brushes.Black;
	/// myCanvas.Children.Add (blueEllipse);
	/// </code>
	/// </example>
	public abstract partial class Shape : FrameworkElement
	{
		/// <summary>
		/// <para lang="en">Defining geometry of this Shape.</para>
		/// <para lang="de">Ursprünglichen Form dieser Shape.</para>
		/// </summary>
		protected System.Windows.Media.Geometry _definingGeometry = null;
		/// <summary>
		/// <para lang="en">Holds the type of this class.</para>
		/// <para lang="de">Enthält den Typ dieser Klasse.</para>
		/// </summary>
		private static DependencyObjectType _dType;
		/// <summary>
		/// <para lang="en">Identifies the fill dependency property.</para>
		/// <para lang="de">Identifiziert die Fill-Dependencyeigenschaft.</para>
		/// </summary>
		public static readonly DependencyProperty FillProperty;
		/// <summary>
		/// <para lang="en">Identifies the Stretch dependency property.</para>
		/// <para lang="de">Identifiziert die Stretch-Dependencyeigenschaft.</para>
		/// </summary>
		public static readonly DependencyProperty StretchProperty;
		/// <summary>
		/// <para lang="en">Identifies the Stroke dependency property.</para>
		/// <para lang="de">Identifiziert die Stroke-Dependencyeigenschaft.</para>
		/// </summary>
		public static readonly DependencyProperty StrokeProperty;
		/// <summary>
		/// <para lang="en">Identifies the StrokeDashArray dependency property.</para>
		/// <para lang="de">Identifiziert die StrokeDashArray-Dependencyeigenschaft.</para>
		/// </summary>
		public static readonly DependencyProperty StrokeDashArrayProperty;
		/// <summary>
		/// <para lang="en">Identifies the StrokeDashCap dependency property.</para>
		/// <para lang="de">Identifiziert die StrokeDashCap-Dependencyeigenschaft.</para>
		/// </summary>
		public static readonly DependencyProperty StrokeDashCapProperty;
		/// <summary>
		/// <para lang="en">Identifies the StrokeDashOffsetProperty dependency property.</para>
		/// <para lang="de">Identifiziert die StrokeDashOffsetProperty-Dependencyeigenschaft.</para>
		/// </summary>
		public static readonly DependencyProperty StrokeDashOffsetProperty;
		/// <summary>
		/// <para lang="en">Identifies the StrokeMiterLimitProperty dependency property.</para>
		/// <para lang="de">Identifiziert die StrokeMiterLimitProperty-Dependencyeigenschaft.</para>
		/// </summary>
		public static readonly DependencyProperty StrokeMiterLimitProperty;
		/// <summary>
		/// <para lang="en">Identifies the StrokeStartLineCap dependency property.</para>
		/// <para lang="de">Identifiziert die die StrokeStartLineCap-Dependencyeigenschaft.</para>
		/// </summary>
		public static readonly DependencyProperty StrokeStartLineCapProperty;
		/// <summary>
		/// <para lang="en">Identifies the StrokeEndLineCap dependency property.</para>
		/// <para lang="de">Identifiziert die die StrokeEndLineCap-Dependencyeigenschaft.</para>
		/// </summary>
		public static readonly DependencyProperty StrokeEndLineCapProperty;
		/// <summary>
		/// <para lang="en">Identifies the StrokeLineJoinProperty dependency property.</para>
		/// <para lang="de">Identifiziert die StrokeLineJoinProperty-Dependencyeigenschaft.</para>
		/// </summary>
		public static readonly DependencyProperty StrokeLineJoinProperty;
		/// <summary>
		/// <para lang="en">Identifies the StrokeThickness dependency property.</para>
		/// <para lang="de">Identifiziert die StrokeThickness-Dependencyeigenschaft.</para>
		/// </summary>
		public static readonly DependencyProperty StrokeThicknessProperty;
		
		/// <summary>
		/// <para lang="en">When overridden in a derived class, gets a Geometry that represents the current transformation of this Shape.</para>
		/// <para lang="de">Wird es in einer abgeleiteten Klasse überschrieben, ruft es eine Geometrie ab, welche die aktuelle Umwandlung dieser Shape repräsentiert.</para>
		/// </summary>
		internal abstract System.Windows.Media.Geometry DefiningGeometry
		{ 
			get;
		}

		/// <summary>
		/// <para lang="en">Gets a Rect that represents the area occupied by the shape, including the thickness of the stroke.</para>
		/// <para lang="de">Ruft ein Rect ab, welches die Fläche repräsentiert, welche die Shape belegt, inklusive der Pensionsstärke.</para>
		/// </summary>
		public abstract Rect RenderBounds
		{ 
			get;
		}
		
		/// <summary>
		/// <para lang="en">Initializes a new instance of the Shape class.</para>
		/// <para lang="de">Initialisiert eine neue Instanz der Shape-Klasse.</para>
		/// </summary>
		protected Shape ()
			: base ()
		{
		}


		/// <summary>
		/// <para lang="en">Initializes static members of the Shape class.</para>
		/// <para lang="de">Initialisiert statische Elemente der Shape-Klasse.</para>
		/// </summary>
		static Shape ()
		{
			// The theme key is fixed to Shape here; subclasses such as Line keep their own key and
			// override ThemeStyleKey.
			_dType = DependencyObjectType.FromClrType (typeof (Shape));

			// The Xrw metadata sends reads and writes through the Get and Set callbacks below. The
			// values therefore live in the underlying figure rather than in the property store,
			// and every callback needs UnderlayingFigure to be present.
			XrwObjectPropertyMetadata fillPropertyMetadata = new XrwObjectPropertyMetadata (null, FrameworkPropertyMetadataOptions.AffectsRender, new XrwObjectGetValueCallback(GetFill), new XrwObjectSetValueCallback(SetFill));
			FillProperty = DependencyProperty.Register ("Fill", typeof(System.Windows.Media.Brush), typeof(Shape), fillPropertyMetadata);

			// Stretch is the only shape property registered with plain metadata and no callbacks,
			// so its value is never passed to the figure. It also flags AffectsMeasure as well as
			// AffectsRender.
			FrameworkPropertyMetadata stretchPropertyMetadata = new FrameworkPropertyMetadata (System.Windows.Media.Stretch.None, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.AffectsMeasure);
			StretchProperty = DependencyProperty.Register ("Stretch", typeof (System.Windows.Media.Stretch), typeof (Shape), stretchPropertyMetadata);

			XrwObjectPropertyMetadata strokePropertyMetadata = new XrwObjectPropertyMetadata (null, FrameworkPropertyMetadataOptions.AffectsRender, new XrwObjectGetValueCallback(GetStroke), new XrwObjectSetValueCallback(SetStroke));
			StrokeProperty = DependencyProperty.Register ("Stroke", typeof (System.Windows.Media.Brush), typeof (Shape), strokePropertyMetadata);

			XrwObjectPropertyMetadata strokeDashArrayPropertyMetadata = new XrwObjectPropertyMetadata (null, FrameworkPropertyMetadataOptions.AffectsRender, new XrwObjectGetValueCallback(GetStrokeDashArray), new XrwObjectSetValueCallback(SetStrokeDashArray));
			StrokeDashArrayProperty = DependencyProperty.Register ("StrokeDashArray", typeof (System.Windows.Media.DoubleCollection), typeof (Shape), strokeDashArrayPropertyMetadata);

			// Cap defaults are PenLineCap.Flat; the setters cast the enum's integer straight to
			// XGCCapStyle, so the two enums must keep matching numbers.
			XrwObjectPropertyMetadata strokeDashCapPropertyMetadata = new XrwObjectPropertyMetadata (System.Windows.Media.PenLineCap.Flat, FrameworkPropertyMetadataOptions.AffectsRender, new XrwObjectGetValueCallback(GetStrokeDashCap), new XrwObjectSetValueCallback(SetStrokeDashCap));
			StrokeDashCapProperty = DependencyProperty.Register ("StrokeDashCap", typeof (System.Windows.Media.PenLineCap), typeof (Shape), strokeDashCapPropertyMetadata);

			XrwObjectPropertyMetadata strokeDashOffsetPropertyMetadata = new XrwObjectPropertyMetadata (0.0, FrameworkPropertyMetadataOptions.AffectsRender, new XrwObjectGetValueCallback(GetStrokeDashOffset), new XrwObjectSetValueCallback(SetStrokeDashOffset));
			StrokeDashOffsetProperty = DependencyProperty.Register ("StrokeDashOffset", typeof (double), typeof (Shape), strokeDashOffsetPropertyMetadata);

			// The miter limit and the thickness both default to 1.0; the dash offset defaults to
			// 0.0.
			XrwObjectPropertyMetadata strokeMiterLimitPropertyMetadata = new XrwObjectPropertyMetadata (1.0, FrameworkPropertyMetadataOptions.AffectsRender, new XrwObjectGetValueCallback(GetStrokeMiterLimit), new XrwObjectSetValueCallback(SetStrokeMiterLimit));
			StrokeMiterLimitProperty = DependencyProperty.Register ("StrokeMiterLimit", typeof (double), typeof (Shape), strokeMiterLimitPropertyMetadata);

			XrwObjectPropertyMetadata strokeStartLineCapPropertyMetadata = new XrwObjectPropertyMetadata (PenLineCap.Flat, FrameworkPropertyMetadataOptions.AffectsRender, new XrwObjectGetValueCallback(GetStrokeStartLineCap), new XrwObjectSetValueCallback(SetStrokeStartLineCap));
			StrokeStartLineCapProperty = DependencyProperty.Register ("StrokeStartLineCap", typeof (System.Windows.Media.PenLineCap), typeof (Shape), strokeStartLineCapPropertyMetadata);

			XrwObjectPropertyMetadata strokeEndLineCapPropertyMetadata = new XrwObjectPropertyMetadata (PenLineCap.Flat, FrameworkPropertyMetadataOptions.AffectsRender, new XrwObjectGetValueCallback(GetStrokeEndLineCap), new XrwObjectSetValueCallback(SetStrokeEndLineCap));
			StrokeEndLineCapProperty = DependencyProperty.Register ("StrokeEndLineCap", typeof (System.Windows.Media.PenLineCap), typeof (Shape), strokeEndLineCapPropertyMetadata);

			XrwObjectPropertyMetadata strokeLineJoinPropertyMetadata = new XrwObjectPropertyMetadata (PenLineJoin.Miter, FrameworkPropertyMetadataOptions.AffectsRender, new XrwObjectGetValueCallback(GetStrokeLineJoin), new XrwObjectSetValueCallback(SetStrokeLineJoin));
			StrokeLineJoinProperty = DependencyProperty.Register ("StrokeLineJoin", typeof (System.Windows.Media.PenLineJoin), typeof (Shape), strokeLineJoinPropertyMetadata);

			XrwObjectPropertyMetadata strokeThicknessPropertyMetadata = new XrwObjectPropertyMetadata (1.0, FrameworkPropertyMetadataOptions.AffectsRender, new XrwObjectGetValueCallback(GetStrokeThickness), new XrwObjectSetValueCallback(SetStrokeThickness));
			StrokeThicknessProperty = DependencyProperty.Register ("StrokeThickness", typeof (double), typeof (Shape), strokeThicknessPropertyMetadata);
		}


		/// <summary>
		/// <para lang="en">When overridden in a derived class, returns the Type that is used to determine theme styles for this Shape class.</para>
		/// <para lang="de">Wird es in einer abgeleiteten Klasse überschreiten, wird der Typ zurückgegeben, welcher genutzt wird, um die Theme-Style-Eigenschaften dieser Shape-Klase zu bestimmen.</para>
		/// </summary>
		internal override DependencyObjectType ThemeStyleKey
		{
			get
			{
				return _dType;
			}
		}
		
		/// <summary>
		/// <para lang="en">Gets the underlaying figure object for direct access to the underlaying drawing object.</para>
		/// <para lang="de">Ruft das unterlegende Figur-Objekt ab, für den direkten Zugriff auf das unterlegende Zeichenobjekt.</para>
		/// </summary>
		public XrwXAML.XrwIFigureForXaml UnderlayingFigure
		{ 
			get 
			{ 
				return this.UnderlayingObjectForXaml as XrwXAML.XrwIFigureForXaml; 
			} 
		}

		/// <summary>
		/// <para lang="en">Gets or sets the transformation that is applied to the shape's geometry-layout before rendering.</para>
		/// <para lang="de">Ruft die Umwandlung ab, welche auf das geometrische Layout der Shape vor dem Rendern angewendet wird, oder legt diese fest.</para>
		/// </summary>
		public virtual Transform GeometryTransform
		{
			get
			{
				// Passes straight through to the figure, so it throws if the underlying object is
				// not an XrwIFigureForXaml, since UnderlayingFigure is then null.
				return this.UnderlayingFigure.GeometryTransform;
			}
			set
			{
				this.UnderlayingFigure.GeometryTransform = value;
				this.InvalidateVisual();
			}
		}

		/// <summary>
		/// <para lang="en">Gets or sets a brush that specifies how the shape's interior is painted.</para>
		/// <para lang="de">Ruft einen Pinsel ab oder legt diesen fest, welcher spezifitiert, wie das Innere der Form gemalt wird.</para>
		/// </summary>
		public System.Windows.Media.Brush Fill
		{
			get 
			{
				return (System.Windows.Media.Brush)this.GetValue (Shape.FillProperty);
			}
			set 
			{
				this.SetValue (Shape.FillProperty, value);
				// Every stroke and fill setter calls InvalidateVisual after SetValue, so the
				// figure already holds the new value when the redraw is requested.
				this.InvalidateVisual ();
			}
		}

		/// <summary>
		/// <para lang="en">Gets or sets a Stretch enumeration value that describes how the shape fills its allocated space.</para>
		/// <para lang="de">Ruft einen Stretch-Aufzählungswert ab oder legt diesen fest, welcher beschreibt, wie die Shape ihren zugewiesenen Platz ausfüllt.</para>
		/// </summary>
		public System.Windows.Media.Stretch Stretch
		{
			get 
			{
				return (Stretch)this.GetValue (Shape.StretchProperty);
			}
			set 
			{
				// No InvalidateVisual here, unlike the other setters.
				this.SetValue (Shape.StretchProperty, value);
			}
		}

		/// <summary>
		/// <para lang="en">Gets or sets a brush that specifies how the shape's outline is painted.</para>
		/// <para lang="de">Ruft einen Brush ab oder legt diesen fest, welcher beschreibt, wie die Shape's Kontur gestaltet wird.</para>
		/// </summary>
		public System.Windows.Media.Brush Stroke
		{
			get 
			{
				return (Brush)this.GetValue (Shape.StrokeProperty);
			}
			set 
			{
				this.SetValue (Shape.StrokeProperty, value);
				this.InvalidateVisual ();
			}
		}

		/// <summary>
		/// <para lang="en">Gets or sets a collection of DoubleCollection values that indicates the pattern of dashes and gaps that's used to outline shapes.</para>
		/// <para lang="de">Ruft eine Sammlung von DoubleCollection-Werten ab oder legt diese fest, welche das Muster von den Bindestrichen und Lücken, welche im Umriss der Form verwendet werden, beschreibt.</para>
		/// </summary>
		public System.Windows.Media.DoubleCollection StrokeDashArray
		{
			get 
			{
				return (DoubleCollection)this.GetValue (Shape.StrokeDashArrayProperty);
			}
			set 
			{
				this.SetValue (Shape.StrokeDashArrayProperty, value);
				this.InvalidateVisual ();
			}
		}

		/// <summary>
		/// <para lang="en">Gets or sets a PenLineCap enumeration value that specifies how the ends of a dash are drawn.</para>
		/// <para lang="de">Ruft einen PenLineCap-Aufzählungswert ab oder legt diesen fest , welcher beschreibt, wie die Enden eines Bindestrichs gezeichnet werden.</para>
		/// </summary>
		public System.Windows.Media.PenLineCap StrokeDashCap
		{
			get 
			{
				return (PenLineCap)this.GetValue (Shape.StrokeDashCapProperty);
			}
			set 
			{
				this.SetValue (Shape.StrokeDashCapProperty, value);
				this.InvalidateVisual ();
			}
		}

		/// <summary>
		/// <para lang="en">Gets or sets a double that specifies the distance within the dash pattern where a dash begins.</para>
		/// <para lang="de">Ruft einen Doublewert ab oder legt diesen fest, welcher den Abstand im Bindestrichmuster angibt, wo ein Bindestrich beginnt.</para>
		/// </summary>
		public double StrokeDashOffset
		{
			get 
			{
				return (double)this.GetValue (Shape.StrokeDashOffsetProperty);
			}
			set 
			{
				this.SetValue (Shape.StrokeDashOffsetProperty, value);
				this.InvalidateVisual ();
			}
		}

		/// <summary>
		/// <para lang="en">Gets or sets the limit of the thickness of the join on a mitered corner.</para>
		/// <para lang="de">Ruft den Grenzwert der Stärke der Verbindung in einer diagonalen Ecke ab oder legt diesen fest.</para>
		/// </summary>
		public double StrokeMiterLimit
		{
			get 
			{
				return (double)this.GetValue (Shape.StrokeMiterLimitProperty);
			}
			set 
			{
				this.SetValue (Shape.StrokeMiterLimitProperty, value);
				this.InvalidateVisual ();
			}
		}

		/// <summary>
		/// <para lang="en">Gets or sets a PenLineCap enumeration value that describes the shape at the start of a line or path.</para>
		/// <para lang="de">Ruft einen PenLineCap-Aufzählungswert ab oder legt diesen fest, welcher die Shape am Anfang einer Linie oder eines Pfades beschreibt.</para>
		/// </summary>
		public PenLineCap StrokeStartLineCap
		{
			get 
			{
				return (PenLineCap)this.GetValue (Shape.StrokeStartLineCapProperty);
			}
			set 
			{
				this.SetValue (Shape.StrokeStartLineCapProperty, value);
				this.InvalidateVisual ();
			}
		}

		/// <summary>
		/// <para lang="en">Gets or sets a PenLineCap enumeration value that describes the shape at the end of a line or path.</para>
		/// <para lang="de">Ruft einen PenLineCap-Aufzählungswert ab oder legt diesen fest, welcher die Shape am Ende einer Linie oder eines Pfades beschreibt.</para>
		/// </summary>
		public PenLineCap StrokeEndLineCap
		{
			get 
			{
				return (PenLineCap)this.GetValue (Shape.StrokeEndLineCapProperty);
			}
			set 
			{
				this.SetValue (Shape.StrokeEndLineCapProperty, value);
				this.InvalidateVisual ();
			}
		}

		/// <summary>
		/// <para lang="en">Gets or sets a PenLineJoin enumeration value that specifies the type of join that is used at the vertices of a Shape.</para>
		/// <para lang="de">Ruft einen PenLineJoin-Aufzählungswert ab oder legt diesen fest, welcher die Art der Verbindung festgelegt, welche auf den Eckpunkten einer Shape verwendet wird.</para>
		/// <example>
		/// <para lang="en">In order to see a difference between these two joins, you have set the value StrokeThickness to 10, because then it is easier to recognize.</para>
		/// <para lang="de">Um den Unterschied zwischen diesen zwei Verbindungen sichtbar zu machen, muss der Wert der StrokeThickness auf 10 gelegt werden, weil es dann einfacher erkennbar ist.</para>
		/// <code lang="C#">
		/// int radius = 150;
		/// const double degrees = 45.0;
		/// PolyLineSegment polyLineSegment = new PolyLineSegment ();
		/// polyLineSegment.Points.Add (new Point (radius, 0));
		/// polyLineSegment.Points.Add (new Point (radius * Math.Cos (degrees / 180.0 * Math.PI), radius * Math.Sin (degrees / 180.0 * Math.PI)));
		/// PathFigure polarPathFigure = new PathFigure ();
		/// polarPathFigure.StartPoint = new Point ();
		/// polarPathFigure.Segments.Add (polyLineSegment);
		/// PathGeometry polarPathGeometry = new PathGeometry ();
		/// polarPathGeometry.Figures.Add (polarPathFigure);
		/// 
		/// Path milterPath = new Path ();
		/// milterPath.Fill = Brushes.White;
		/// milterPath.Stroke = Brushes.Green;
		/// milterPath.StrokeThickness = 10;
		/// milterPath.StrokeLineJoin = PenLineJoin.Miter;
		/// milterPath.Data = polarPathGeometry;
		/// myCanvas.Children.Add (milterPath);
		/// 
		/// Path bevelPath = new Path ();
		/// bevelPath.Fill = Brushes.White;
		/// bevelPath.Stroke = Brushes.Blue;
		/// bevelPath.StrokeThickness = 10;
		/// bevelPath.StrokeLineJoin = PenLineJoin.Bevel;
		/// bevelPath.Data = polarPathGeometry;
		/// myCanvas.Children.Add (bevelPath);
		/// </code>
		/// </example>
		/// </summary>
		public PenLineJoin StrokeLineJoin
		{
			get 
			{
				return (PenLineJoin)this.GetValue (Shape.StrokeLineJoinProperty);
			}
			set 
			{
				this.SetValue (Shape.StrokeLineJoinProperty, value);
				this.InvalidateVisual ();
			}
		}

		/// <summary>
		/// <para lang="en">Gets or sets the width of the shape outline.</para>
		/// <para lang="de">Ruft die Stärke der Shape-Kontur ab oder legt diese fest.</para>
		/// </summary>
		public double StrokeThickness
		{
			get 
			{
				return (double)this.GetValue (Shape.StrokeThicknessProperty);
			}
			set 
			{
				this.SetValue (Shape.StrokeThicknessProperty, value);
				this.InvalidateVisual ();
			}
		}

		/// <summary>
		/// <para lang="en">Gets th value of the Fill-Property-PropertyInfo.</para>
		/// <para lang="de">Ruft den Wert der Fill-Property-PropertyInfo ab.</para>
		/// </summary>
		private static object GetFill (DependencyObject d)
		{
			Shape shape = d as Shape;
			if (shape == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'System.Windows.Shape'.");
			return shape.UnderlayingFigure.Fill;
		}

		/// <summary>
		/// <para lang="en">Sets th value of the Fill-Property-PropertyInfo.</para>
		/// <para lang="de">Legt den Wert der Fill-Property-PropertyInfo fest.</para>
		/// </summary>
		private static void SetFill (DependencyObject d, object value)
		{
			Shape shape = d as Shape;
			if (shape == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'System.Windows.Shape'.");
			// Fill accepts null, as Stroke below does; a null brush clears the fill.
			if (value != null && !(value is System.Windows.Media.Brush))
				throw new ArgumentException ("The object 'value' must be of type 'System.Windows.Media.Brush'.");
			shape.UnderlayingFigure.Fill = (System.Windows.Media.Brush)value;
		}

		/// <summary>
		/// <para lang="en">Gets the Stroke of the Shape from the Xrw.XrwFigure.</para>
		/// <para lang="de">Ruft den Stroke der Shape vom Xrw.XrwFigure ab.</para>
		/// </summary>
		private static object GetStroke (DependencyObject d)
		{
			Shape shape = d as Shape;
			if (shape == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'System.Windows.Shape'.");
			return shape.UnderlayingFigure.Stroke;
		}

		/// <summary>
		/// <para lang="en">Sets the Stroke of the Shape from the Xrw.XrwFigure.</para>
		/// <para lang="de">Legt den Stroke der Shape vom Xrw.XrwFigure fest.</para>
		/// </summary>
		private static void SetStroke (DependencyObject d, object value)
		{
			Shape shape = d as Shape;
			if (shape == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'System.Windows.Shape'.");
			// Null is let through on purpose: the cast on the next line then yields a null brush,
			// which clears the stroke.
			if (value != null && !(value is System.Windows.Media.Brush))
				throw new ArgumentException ("The object 'value' must be of type 'System.Windows.Media.Brush'.");
			shape.UnderlayingFigure.Stroke = (System.Windows.Media.Brush)value;
		}

		/// <summary>
		/// <para lang="en">Gets  the StrokeDashArray of the Shape from the Xrw.XrwFigure.</para>
		/// <para lang="de">Ruft den StrokeDashArray der Shape vom Xrw.XrwFigure ab.</para>
		/// </summary>
		private static object GetStrokeDashArray (DependencyObject d)
		{
			Shape shape = d as Shape;
			if (shape == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'Shape'.");
			// The figure keeps the dash pattern as integers, so a value such as 2.5 written
			// through the setter will not read back as it was set.
			return new DoubleCollection (shape.UnderlayingFigure.StrokeDashArray);
		}

		/// <summary>
		/// <para lang="en">Sets the StrokeDashArray of the Shape from the Xrw.XrwFigure.</para>
		/// <para lang="de">Legt den StrokeDashArray der Shape vom Xrw.XrwFigure fest.</para>
		/// </summary>
		private static void SetStrokeDashArray (DependencyObject d, object value)
		{
			Shape shape = d as Shape;
			if (shape == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'Shape'.");
			// The value is converted to integers through ToIntArray before it is stored, because
			// the X11 figure takes an integer dash list.
			shape.UnderlayingFigure.StrokeDashArray = ((DoubleCollection)value).ToIntArray ();
		}

		/// <summary>
		/// <para lang="en">Sets the StrokeDashCap of the Shape from the Xrw.XrwFigure.</para>
		/// <para lang="de">Legt den StrokeDashCap der Shape vom Xrw.XrwFigure fest.</para>
		/// </summary>
		private static void SetStrokeDashCap (DependencyObject d, object value)
		{
			Shape shape = d as Shape;
			if (shape == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'Shape'.");
			// Unboxes the enum as int and then casts it to the X11 cap style. This needs the boxed
			// value to be a PenLineCap whose underlying type is int, and relies on matching
			// numbers in both enums.
			shape.UnderlayingFigure.StrokeDashCap = (XGCCapStyle)(int)value;
		}

		/// <summary>
		/// <para lang="en">Gets th StrokeDashOffset of the Shape from the Xrw.XrwFigure.</para>
		/// <para lang="de">Ruft den StrokeDashOffset der Shape vom Xrw.XrwFigure ab.</para>
		/// </summary>
		private static object GetStrokeDashOffset (DependencyObject d)
		{
			Shape shape = d as Shape;
			if (shape == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'Shape'.");
			return shape.UnderlayingFigure.StrokeDashOffset;
		}

		/// <summary>
		/// <para lang="en">Sets the StrokeDashOffset of the Shape from the Xrw.XrwFigure.</para>
		/// <para lang="de">Legt den StrokeDashOffset der Shape vom Xrw.XrwFigure fest.</para>
		/// </summary>
		private static void SetStrokeDashOffset (DependencyObject d, object value)
		{
			Shape shape = d as Shape;
			if (shape == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'Shape'.");
			shape.UnderlayingFigure.StrokeDashOffset = (double)value;
		}

		/// <summary>
		/// <para lang="en">Gets  the StrokeMiterLimit of the Shape from the Xrw.XrwFigure.</para>
		/// <para lang="de">Ruft den StrokeMiterLimit der Shape vom Xrw.XrwFigure ab.</para>
		/// </summary>
		private static object GetStrokeMiterLimit (DependencyObject d)
		{
			Shape shape = d as Shape;
			if (shape == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'Shape'.");
			return shape.UnderlayingFigure.StrokeMiterLimit;
		}

		/// <summary>
		/// <para lang="en">Sets the StrokeMiterLimit of the Shape from the Xrw.XrwFigure.</para>
		/// <para lang="de">Legt den StrokeMiterLimit der Shape vom Xrw.XrwFigure fest.</para>
		/// </summary>
		private static void SetStrokeMiterLimit (DependencyObject d, object value)
		{
			Shape shape = d as Shape;
			if (shape == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'Shape'.");
			shape.UnderlayingFigure.StrokeMiterLimit = (double)value;
		}

		/// <summary>
		/// <para lang="en">Sets the StrokeStartLineCap of the Shape from the Xrw.XrwFigure.</para>
		/// <para lang="de">Legt den StrokeStartLineCap der Shape vom Xrw.XrwFigure fest.</para>
		/// </summary>
		private static void SetStrokeStartLineCap (DependencyObject d, object value)
		{
			Shape shape = d as Shape;
			if (shape == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'Shape'.");
			shape.UnderlayingFigure.StrokeStartLineCap = (XGCCapStyle)(int)value;
		}

		/// <summary>
		/// <para lang="en">Sets the StrokeEndLineCap of the Shape from the Xrw.XrwFigure.</para>
		/// <para lang="de">Legt den StrokeEndLineCap der Shape vom Xrw.XrwFigure fest.</para>
		/// </summary>
		private static void SetStrokeEndLineCap (DependencyObject d, object value)
		{
			Shape shape = d as Shape;
			if (shape == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'Shape'.");
			shape.UnderlayingFigure.StrokeEndLineCap = (XGCCapStyle)(int)value;
		}

		/// <summary>
		/// <para lang="en">Gets  the StrokeLineJoin of the Shape from the Xrw.XrwFigure.</para>
		/// <para lang="de">Ruft den StrokeLineJoin der Shape vom Xrw.XrwFigure ab.</para>
		/// </summary>
		private static object GetStrokeLineJoin (DependencyObject d)
		{
			Shape shape = d as Shape;
			if (shape == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'Shape'.");
			// Line joins go through LineJoinConverter in both directions, rather than a numeric
			// cast as for the caps, so the two join enums need not share numbers.
			return LineJoinConverter.PenLineJoin (shape.UnderlayingFigure.StrokeLineJoin);
		}

		/// <summary>
		/// <para lang="en">Sets the StrokeLineJoin of the Shape from the Xrw.XrwFigure.</para>
		/// <para lang="de">Legt den StrokeLineJoin der Shape vom Xrw.XrwFigure fest.</para>
		/// </summary>
		private static void SetStrokeLineJoin (DependencyObject d, object value)
		{
			Shape shape = d as Shape;
			if (shape == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'Shape'.");
			shape.UnderlayingFigure.StrokeLineJoin = LineJoinConverter.XCGJoinStyle ((PenLineJoin)value);
		}

		/// <summary>
		/// <para lang="en">Gets  the StrokeThickness of the Shape from the Xrw.XrwFigure.</para>
		/// <para lang="de">Ruft den StrokeThickness der Shape vom Xrw.XrwFigure ab.</para>
		/// </summary>
		private static object GetStrokeThickness (DependencyObject d)
		{
			Shape shape = d as Shape;
			if (shape == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'Shape'.");
			return shape.UnderlayingFigure.StrokeThickness;
		}

		/// <summary>
		/// <para lang="en">Sets the StrokeThickness of the Shape from the Xrw.XrwFigure.</para>
		/// <para lang="de">Legt den StrokeThickness der Shape vom Xrw.XrwFigure fest.</para>
		/// </summary>
		private static void SetStrokeThickness (DependencyObject d, object value)
		{
			Shape shape = d as Shape;
			if (shape == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'Shape'.");
			shape.UnderlayingFigure.StrokeThickness = (double)value;
		}


		#region Xrw.XrwXAML.XrwXAMLPreprocessor Methoden
		/// <summary>
		/// <para lang="en">Static procedure which parses a shape for the Xrw.XrwXAML.XrwXAMLPreprocessor.</para>
		/// <para lang="de">Statisches Verfahren, welches einen Shape für den Xrw.XrwXAML.XrwXAMLPreprocessor parst.</para>
		/// </summary>
		public static void PreprocessorParseShape (string parentInstanceName, string instanceName, 
		                                           ref string declarationCode, ref string definitionCode, ref string initializationCode, 
		                                           string definitionCodeIndent, string initializationCodeIndent, 
		                                           System.Xml.XmlNode shapeNode, 
		                                           Dictionary<string, string> namespaceDictionary, Dictionary<string, string> resourceDictionary)
		{
			// Bad arguments are logged to the console and skipped instead of thrown, so one faulty
			// node does not stop the rest of the markup from being processed.
			if (String.IsNullOrEmpty (parentInstanceName))
			{
				Console.WriteLine ("ERROR: " + typeof (Shape).Name + "::PreprocessorParseShape (): Argument 'parentInstanceName' is null. Skip processing!");
				return;
			}
			if (String.IsNullOrEmpty (instanceName))
			{
				Console.WriteLine ("ERROR: " + typeof (Shape).Name + "::PreprocessorParseShape (): Argument 'instanceName' is null. Skip processing!");
				return;
			}
			if (shapeNode == null)
			{
				Console.WriteLine ("ERROR: " + typeof (Shape).Name + "::PreprocessorParseShape (): Argument 'shapeNode' is null. Skip processing!");
				return;
			}

			// The XML element name selects the generator, and the match is case sensitive. An
			// element name not listed here produces no code and no message.
			switch (shapeNode.Name)
			{
				case "Line":
					LineExtensions.PreprocessorParseControl (parentInstanceName, instanceName, ref declarationCode, ref definitionCode, ref initializationCode, definitionCodeIndent, initializationCodeIndent, shapeNode, namespaceDictionary, resourceDictionary);
					break;
				case "Rectangle":
					RectangleExtensions.PreprocessorParseControl (parentInstanceName, instanceName, ref declarationCode, ref definitionCode, ref initializationCode, definitionCodeIndent, initializationCodeIndent, shapeNode, namespaceDictionary, resourceDictionary);
					break;
				case "Ellipse":
					EllipseExtensions.PreprocessorParseControl (parentInstanceName, instanceName, ref declarationCode, ref definitionCode, ref initializationCode, definitionCodeIndent, initializationCodeIndent, shapeNode, namespaceDictionary, resourceDictionary);
					break;
				case "Polyline":
					PolylineExtensions.PreprocessorParseControl (parentInstanceName, instanceName, ref declarationCode, ref definitionCode, ref initializationCode, definitionCodeIndent, initializationCodeIndent, shapeNode, namespaceDictionary, resourceDictionary);
					break;
				case "Polygon":
					PolygonExtensions.PreprocessorParseControl (parentInstanceName, instanceName, ref declarationCode, ref definitionCode, ref initializationCode, definitionCodeIndent, initializationCodeIndent, shapeNode, namespaceDictionary, resourceDictionary);
					break;
				case "Path":
					PathExtensions.PreprocessorParseControl (parentInstanceName, instanceName, ref declarationCode, ref definitionCode, ref initializationCode, definitionCodeIndent, initializationCodeIndent, shapeNode, namespaceDictionary, resourceDictionary);
					break;
			}
		}

		/// <summary>
		/// <para lang="en">Static procedure which parses a shape transformation for the Xrw.XrwXAML.XrwXAMLPreprocessor.</para>
		/// <para lang="de">Statisches Verfahren, welches einen Shape Transformations-Parameter für den Xrw.XrwXAML.XrwXAMLPreprocessor parst.</para>
		/// </summary>
		public static void PreprocessorParseRenderTransform (string parentInstanceName, string instanceName, 
		                                                     ref string declarationCode, ref string definitionCode, ref string initializationCode,
		                                                     string declarationCodeIndent, string definitionCodeIndent,
		                                                     System.Xml.XmlNode transformNode,
		                                                     Dictionary<string, string> namespaceDictionary, Dictionary<string, string> resourceDictionary)
		{
			if (String.IsNullOrEmpty (parentInstanceName))
			{
				Console.WriteLine ("ERROR: " + typeof (Shape).Name + "::PreprocessorParseRenderTransform (): Argument 'parentInstanceName' is null. Skip processing!");
				return;
			}
			if (String.IsNullOrEmpty (instanceName))
			{
				Console.WriteLine ("ERROR: " + typeof (Shape).Name + "::PreprocessorParseRenderTransform (): Argument 'instanceName' is null. Skip processing!");
				return;
			}
			if (transformNode == null)
			{
				Console.WriteLine ("ERROR: " + typeof (Shape).Name + "::PreprocessorParseRenderTransform (): Argument 'transformNode' is null. Skip processing!");
				return;
			}

			// The generated code is wrapped in a null check on the parent. Child code is indented
			// one tab deeper so that it sits inside that block; the closing brace must be appended
			// after the child pass.
			definitionCode += "\n" + definitionCodeIndent + "// Prepare RenderTransform '" + instanceName + "'.\n";
			definitionCode += definitionCodeIndent + "if (" + parentInstanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "{\n";

			// The children are generated against the parent's RenderTransform property, so
			// transform elements found in the node are assigned to it.
			XrwXAML.Application.PreprocessorParseChildClassInstances (parentInstanceName + ".RenderTransform", 
			                                                          ref declarationCode, ref definitionCode, ref initializationCode,
			                                                          declarationCodeIndent, definitionCodeIndent + "\t", 
			                                                          transformNode,
			                                                          namespaceDictionary, resourceDictionary);

			definitionCode += definitionCodeIndent + "}\n";
		}
		#endregion
	}
}

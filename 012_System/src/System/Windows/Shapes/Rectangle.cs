using System;
using Xrw;

namespace System.Windows.Shapes
{
	/// <summary>
	/// <para lang="en">Draws a rectangle that fills its width and height, with corners rounded by RadiusX and RadiusY.</para>
	/// <para lang="de">Zeichnet ein Rechteck, welches seine Breite und Höhe ausfüllt, mit durch RadiusX und RadiusY abgerundeten Ecken.</para>
	/// </summary>
	public sealed class Rectangle : Shape
	{
		/// <summary>
		/// <para lang="en">Holds the type of this class.</para>
		/// <para lang="de">Enthält den Typ dieser Klasse.</para>
		/// </summary>
		private static DependencyObjectType _dType;
		/// <summary>
		/// <para lang="en">Identifies the RadiusX dependency property.</para>
		/// <para lang="de">Identifiziert die RadiusX-Dependencyeigenschaft.</para>
		/// </summary>
		public static readonly DependencyProperty RadiusXProperty;
		/// <summary>
		/// <para lang="en">Identifies the RadiusY dependency property.</para>
		/// <para lang="de">Identifiziert die RadiusY-Dependencyeigenschaft.</para>
		/// </summary>
		public static readonly DependencyProperty RadiusYProperty;

		/// <summary>
		/// <para lang="en">Initializes a new instance of the Rectangle class.</para>
		/// <para lang="de">Initialisiert eine neue Instanz der Rectangle-Klasse.</para>
		/// </summary>
		public Rectangle ()
			: base ()
		{
			// The figure is bound to the most recently created window, so a rectangle can only be
			// created after a window exists.
			XrwXAML.WindowBase recentWindow = FrameworkElement.RecentlyCreatedWindow;
			if (recentWindow == null)
				throw new NullReferenceException ("The current application must have at least one 'Window'!");

			SetUnderlayingObject (new XrwXAML.XrwRectangleFigureForXaml (recentWindow, this));

			this.HorizontalAlignment = HorizontalAlignment.Stretch;
			this.VerticalAlignment = VerticalAlignment.Stretch;
		}

		/// <summary>
		/// <para lang="en">Initializes static members of the Rectangle class.</para>
		/// <para lang="de">Initialisiert statische Elemente der Rectangle-Klasse.</para>
		/// </summary>
		static Rectangle ()
		{
			_dType = DependencyObjectType.FromClrType (typeof (Rectangle));

			// The radii live in the underlaying figure; the callbacks read and write them there.
			XrwObjectPropertyMetadata radiusXPropertyMetadata = new XrwObjectPropertyMetadata (0.0, FrameworkPropertyMetadataOptions.AffectsRender, new XrwObjectGetValueCallback (GetRadiusX), new XrwObjectSetValueCallback (SetRadiusX));
			RadiusXProperty = DependencyProperty.Register ("RadiusX", typeof (double), typeof (Rectangle), radiusXPropertyMetadata);

			XrwObjectPropertyMetadata radiusYPropertyMetadata = new XrwObjectPropertyMetadata (0.0, FrameworkPropertyMetadataOptions.AffectsRender, new XrwObjectGetValueCallback (GetRadiusY), new XrwObjectSetValueCallback (SetRadiusY));
			RadiusYProperty = DependencyProperty.Register ("RadiusY", typeof (double), typeof (Rectangle), radiusYPropertyMetadata);
		}

		/// <summary>
		/// <para lang="en">Returns the type that determines the theme styles of this Rectangle class.</para>
		/// <para lang="de">Gibt den Typ zurück, welcher die Theme-Style-Eigenschaften dieser Rectangle-Klasse bestimmt.</para>
		/// </summary>
		internal override DependencyObjectType ThemeStyleKey
		{
			get { return Rectangle._dType; }
		}

		/// <summary>
		/// <para lang="en">Gets the underlaying rectangle figure object for direct access to the underlaying drawing object.</para>
		/// <para lang="de">Ruft das unterlegende Rechteck-Figur-Objekt ab, für den direkten Zugriff auf das unterlegende Zeichenobjekt.</para>
		/// </summary>
		public XrwXAML.XrwRectangleFigureForXaml UnderlayingRectangleFigure
		{
			get { return this.UnderlayingObjectForXaml as XrwXAML.XrwRectangleFigureForXaml; }
		}

		/// <summary>
		/// <para lang="en">Gets the parent object of this FrameworkElement in the object tree.</para>
		/// <para lang="de">Ruft das übergeordnete Objekt dieses FrameworkElements im Objektbaum ab.</para>
		/// </summary>
		public override object Parent
		{
			get { return (this.UnderlayingRectangleFigure != null ? this.UnderlayingRectangleFigure.XamlParent : null); }
		}

		/// <summary>
		/// <para lang="en">Gets the rectangle geometry over the underlaying figure.</para>
		/// <para lang="de">Ruft die Rechteck-Geometrie über der unterlegenden Figur ab.</para>
		/// </summary>
		internal override System.Windows.Media.Geometry DefiningGeometry
		{
			get
			{
				if (_definingGeometry == null)
					_definingGeometry = new System.Windows.Media.RectangleGeometry (this.UnderlayingRectangleFigure);
				return _definingGeometry;
			}
		}

		/// <summary>
		/// <para lang="en">Gets a Rect that represents the area occupied by the rectangle, as it was last rendered.</para>
		/// <para lang="de">Ruft ein Rect ab, welches die Fläche repräsentiert, welche das Rechteck beim letzten Rendern belegt hat.</para>
		/// </summary>
		public override Rect RenderBounds
		{
			get
			{
				XrwFigure.XrwFigureGeometry renderedGeometry = this.UnderlayingRectangleFigure.RenderedGeometryCache;
				if (renderedGeometry == null)
					throw new NullReferenceException ("Unable to process rendered geometry for rectangle.");
				return renderedGeometry.Bounds;
			}
		}

		/// <summary>
		/// <para lang="en">Gets or sets the horizontal radius of the rounded corners.</para>
		/// <para lang="de">Ruft den horizontalen Radius der abgerundeten Ecken ab oder legt diesen fest.</para>
		/// </summary>
		public double RadiusX
		{
			get { return (double)this.GetValue (Rectangle.RadiusXProperty); }
			set
			{
				this.SetValue (Rectangle.RadiusXProperty, value);
				this.InvalidateVisual ();
			}
		}

		/// <summary>
		/// <para lang="en">Gets or sets the vertical radius of the rounded corners.</para>
		/// <para lang="de">Ruft den vertikalen Radius der abgerundeten Ecken ab oder legt diesen fest.</para>
		/// </summary>
		public double RadiusY
		{
			get { return (double)this.GetValue (Rectangle.RadiusYProperty); }
			set
			{
				this.SetValue (Rectangle.RadiusYProperty, value);
				this.InvalidateVisual ();
			}
		}

		/// <summary>
		/// <para lang="en">Returns the Xrw.XrwRectangleFigure of the Rectangle d.</para>
		/// <para lang="de">Gibt das Xrw.XrwRectangleFigure des Rectangle d zurück.</para>
		/// </summary>
		private static XrwXAML.XrwRectangleFigureForXaml FigureOf (DependencyObject d)
		{
			Rectangle rectangle = d as Rectangle;
			if (rectangle == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'Rectangle'.");
			return rectangle.UnderlayingRectangleFigure;
		}

		/// <summary>
		/// <para lang="en">Gets the horizontal radius from the Xrw.XrwRectangleFigure.</para>
		/// <para lang="de">Ruft den horizontalen Radius vom Xrw.XrwRectangleFigure ab.</para>
		/// </summary>
		private static object GetRadiusX (DependencyObject d)
		{
			return FigureOf (d).RadiusX;
		}

		/// <summary>
		/// <para lang="en">Sets the horizontal radius of the Xrw.XrwRectangleFigure.</para>
		/// <para lang="de">Legt den horizontalen Radius des Xrw.XrwRectangleFigure fest.</para>
		/// </summary>
		private static void SetRadiusX (DependencyObject d, object value)
		{
			FigureOf (d).RadiusX = Convert.ToDouble (value);
		}

		/// <summary>
		/// <para lang="en">Gets the vertical radius from the Xrw.XrwRectangleFigure.</para>
		/// <para lang="de">Ruft den vertikalen Radius vom Xrw.XrwRectangleFigure ab.</para>
		/// </summary>
		private static object GetRadiusY (DependencyObject d)
		{
			return FigureOf (d).RadiusY;
		}

		/// <summary>
		/// <para lang="en">Sets the vertical radius of the Xrw.XrwRectangleFigure.</para>
		/// <para lang="de">Legt den vertikalen Radius des Xrw.XrwRectangleFigure fest.</para>
		/// </summary>
		private static void SetRadiusY (DependencyObject d, object value)
		{
			FigureOf (d).RadiusY = Convert.ToDouble (value);
		}
	}
}

using System;
using Xrw;

namespace System.Windows.Shapes
{
	/// <summary>
	/// <para lang="en">Draws an ellipse that fills its width and height.</para>
	/// <para lang="de">Zeichnet eine Ellipse, welche ihre Breite und Höhe ausfüllt.</para>
	/// </summary>
	public sealed class Ellipse : Shape
	{
		/// <summary>
		/// <para lang="en">Holds the type of this class.</para>
		/// <para lang="de">Enthält den Typ dieser Klasse.</para>
		/// </summary>
		private static DependencyObjectType _dType;

		/// <summary>
		/// <para lang="en">Initializes a new instance of the Ellipse class that fills a width and height from the origin.</para>
		/// <para lang="de">Initialisiert eine neue Instanz der Ellipse-Klasse, welche eine Breite und Höhe ab dem Ursprung ausfüllt.</para>
		/// </summary>
		/// <param name="width">
		/// <para lang="en">The width of the ellipse.</para>
		/// <para lang="de">Die Breite der Ellipse.</para>
		/// </param>
		/// <param name="height">
		/// <para lang="en">The height of the ellipse.</para>
		/// <para lang="de">Die Höhe der Ellipse.</para>
		/// </param>
		public Ellipse (double width, double height)
			: base ()
		{
			// The figure is bound to the most recently created window, so an ellipse can only be
			// created after a window exists.
			XrwXAML.WindowBase recentWindow = FrameworkElement.RecentlyCreatedWindow;
			if (recentWindow == null)
				throw new NullReferenceException ("The current application must have at least one 'Window'!");

			// The centre lies at half the size, so the ellipse spans (0,0) to (width,height).
			SetUnderlayingObject (new XrwXAML.XrwEllipseFigureForXaml (recentWindow, this, width / 2, height / 2, width / 2, height / 2));

			this.Width = width;
			this.Height = height;
			this.HorizontalAlignment = HorizontalAlignment.Stretch;
			this.VerticalAlignment = VerticalAlignment.Stretch;
		}

		/// <summary>
		/// <para lang="en">Initializes static members of the Ellipse class.</para>
		/// <para lang="de">Initialisiert statische Elemente der Ellipse-Klasse.</para>
		/// </summary>
		static Ellipse ()
		{
			_dType = DependencyObjectType.FromClrType (typeof (Ellipse));
		}

		/// <summary>
		/// <para lang="en">Returns the type that determines the theme styles of this Ellipse class.</para>
		/// <para lang="de">Gibt den Typ zurück, welcher die Theme-Style-Eigenschaften dieser Ellipse-Klasse bestimmt.</para>
		/// </summary>
		internal override DependencyObjectType ThemeStyleKey
		{
			get { return Ellipse._dType; }
		}

		/// <summary>
		/// <para lang="en">Gets the underlaying ellipse figure object for direct access to the underlaying drawing object.</para>
		/// <para lang="de">Ruft das unterlegende Ellipsen-Figur-Objekt ab, für den direkten Zugriff auf das unterlegende Zeichenobjekt.</para>
		/// </summary>
		public XrwXAML.XrwEllipseFigureForXaml UnderlayingEllipseFigure
		{
			get { return this.UnderlayingObjectForXaml as XrwXAML.XrwEllipseFigureForXaml; }
		}

		/// <summary>
		/// <para lang="en">Gets the parent object of this FrameworkElement in the object tree.</para>
		/// <para lang="de">Ruft das übergeordnete Objekt dieses FrameworkElements im Objektbaum ab.</para>
		/// </summary>
		public override object Parent
		{
			get { return (this.UnderlayingEllipseFigure != null ? this.UnderlayingEllipseFigure.XamlParent : null); }
		}

		/// <summary>
		/// <para lang="en">Gets the ellipse geometry over the underlaying figure.</para>
		/// <para lang="de">Ruft die Ellipsen-Geometrie über der unterlegenden Figur ab.</para>
		/// </summary>
		internal override System.Windows.Media.Geometry DefiningGeometry
		{
			get
			{
				if (_definingGeometry == null)
					_definingGeometry = new System.Windows.Media.EllipseGeometry (this.UnderlayingEllipseFigure);
				return _definingGeometry;
			}
		}

		/// <summary>
		/// <para lang="en">Gets a Rect that represents the area occupied by the ellipse, as it was last rendered.</para>
		/// <para lang="de">Ruft ein Rect ab, welches die Fläche repräsentiert, welche die Ellipse beim letzten Rendern belegt hat.</para>
		/// </summary>
		public override Rect RenderBounds
		{
			get
			{
				XrwFigure.XrwFigureGeometry renderedGeometry = this.UnderlayingEllipseFigure.RenderedGeometryCache;
				if (renderedGeometry == null)
					throw new NullReferenceException ("Unable to process rendered geometry for ellipse.");
				return renderedGeometry.Bounds;
			}
		}
	}
}

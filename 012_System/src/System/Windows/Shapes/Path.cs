using System;
using System.Windows.Media;

namespace System.Windows.Shapes
{
	/// <summary>
	/// <para lang="en">Draws a path geometry: contours of lines and curves.</para>
	/// <para lang="de">Zeichnet eine Pfad-Geometrie: Konturen aus Linien und Kurven.</para>
	/// </summary>
	public sealed class Path : Shape
	{
		/// <summary>
		/// <para lang="en">Holds the type of this class.</para>
		/// <para lang="de">Enthält den Typ dieser Klasse.</para>
		/// </summary>
		private static DependencyObjectType _dType;

		/// <summary>
		/// <para lang="en">Initializes a new instance of the Path class without contours.</para>
		/// <para lang="de">Initialisiert eine neue Instanz der Path-Klasse ohne Konturen.</para>
		/// </summary>
		/// <param name="parent">
		/// <para lang="en">The element the path is drawn in.</para>
		/// <para lang="de">Das Element, in welchem der Pfad gezeichnet wird.</para>
		/// </param>
		public Path (FrameworkElement parent)
			: base ()
		{
			if (parent == null)
				throw new ArgumentNullException ("parent", "The parent must be a 'FrameworkElement'!");

			SetUnderlayingObject (new XrwXAML.XrwPathFigureCollectionForXaml (parent, this));

			this.HorizontalAlignment = HorizontalAlignment.Stretch;
			this.VerticalAlignment = VerticalAlignment.Stretch;
		}

		/// <summary>
		/// <para lang="en">Initializes static members of the Path class.</para>
		/// <para lang="de">Initialisiert statische Elemente der Path-Klasse.</para>
		/// </summary>
		static Path ()
		{
			_dType = DependencyObjectType.FromClrType (typeof (Path));
		}

		/// <summary>
		/// <para lang="en">Returns the type that determines the theme styles of this Path class.</para>
		/// <para lang="de">Gibt den Typ zurück, welcher die Theme-Style-Eigenschaften dieser Path-Klasse bestimmt.</para>
		/// </summary>
		internal override DependencyObjectType ThemeStyleKey
		{
			get { return Path._dType; }
		}

		/// <summary>
		/// <para lang="en">Gets the underlaying path figure collection for direct access to the underlaying drawing object.</para>
		/// <para lang="de">Ruft die unterlegende Pfad-Figuren-Sammlung ab, für den direkten Zugriff auf das unterlegende Zeichenobjekt.</para>
		/// </summary>
		public XrwXAML.XrwPathFigureCollectionForXaml UnderlayingPathFigure
		{
			get { return this.UnderlayingObjectForXaml as XrwXAML.XrwPathFigureCollectionForXaml; }
		}

		/// <summary>
		/// <para lang="en">Gets the parent object of this FrameworkElement in the object tree.</para>
		/// <para lang="de">Ruft das übergeordnete Objekt dieses FrameworkElements im Objektbaum ab.</para>
		/// </summary>
		public override object Parent
		{
			get { return (this.UnderlayingPathFigure != null ? this.UnderlayingPathFigure.XamlParent : null); }
		}

		/// <summary>
		/// <para lang="en">Gets the path geometry over the underlaying figure collection.</para>
		/// <para lang="de">Ruft die Pfad-Geometrie über der unterlegenden Figuren-Sammlung ab.</para>
		/// </summary>
		internal override Geometry DefiningGeometry
		{
			get
			{
				if (_definingGeometry == null)
					_definingGeometry = new PathGeometry (this.UnderlayingPathFigure);
				return _definingGeometry;
			}
		}

		/// <summary>
		/// <para lang="en">Gets a Rect that represents the area the path is drawn into.</para>
		/// <para lang="de">Ruft ein Rect ab, welches die Fläche repräsentiert, in welche der Pfad gezeichnet wird.</para>
		/// </summary>
		public override Rect RenderBounds
		{
			get { return this.UnderlayingPathFigure.IntendedBounds; }
		}

		/// <summary>
		/// <para lang="en">Gets or sets the geometry of the path. The path geometry that the getter returns lies over the underlaying figure collection, so changing its figures changes the path; any other geometry that is set gives its flattened contours to the path.</para>
		/// <para lang="de">Ruft die Geometrie des Pfads ab oder legt diese fest. Die Pfad-Geometrie, welche der Getter zurückgibt, liegt über der unterlegenden Figuren-Sammlung, sodass eine Änderung ihrer Figuren den Pfad ändert; jede andere gesetzte Geometrie übergibt ihre abgeflachten Konturen an den Pfad.</para>
		/// </summary>
		public Geometry Geometry
		{
			get { return this.DefiningGeometry; }
			set
			{
				if (value == null)
					throw new ArgumentNullException ("value");
				if (value != this.DefiningGeometry)
				{
					PathGeometry path = (value as PathGeometry) ?? value.GetFlattenedPathGeometry (0.25, ToleranceType.Absolute);
					X11.IPathFigure[] figures = new X11.IPathFigure[path.Figures.Count];
					path.Figures.CopyTo (figures, 0);

					this.UnderlayingPathFigure.Figures.Clear ();
					foreach (X11.IPathFigure figure in figures)
						this.UnderlayingPathFigure.Figures.Add (figure);
				}
				this.InvalidateVisual ();
			}
		}
	}
}

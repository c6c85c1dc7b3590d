using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace XamlGeometryApp
{
	/// <summary>
	/// The geometry window: a canvas with shapes (MainView.xaml). A click selects the topmost
	/// shape under the pointer and deselects the others; a click on empty canvas deselects all.
	/// A selected shape is drawn with the selection stroke; its own stroke is kept in
	/// 'OriginalStrokeBush' and given back when it is deselected.
	/// </summary>
	public partial class MainView : XrwXAML.Window, XrwXAML.IView
	{
		public const string CLASS_NAME = "MainView";

		private static MainView _instance = null;

		/// <summary>The stroke of a selected shape: the colour the Xrw figures draw selection in.</summary>
		private static readonly Brush _selectionStroke = new SolidColorBrush (Color.FromArgb (255, 192, 64, 64));

		/// <summary>The shapes of the canvas in the order they are drawn (the last one on top).</summary>
		private Shape[] _shapes;

		public MainView ()
			: base (-1, -1)
		{
			// The view model, created by InitializeComponent as a resource, reads Instance.
			_instance = this;
			InitializeComponent ();
			_shapes = new Shape[] { rectangleBlue, ellipseGreen, polygonYellow, lineBlack };
		}

		/// <summary>The geometry window; null until it is created.</summary>
		public static MainView Instance
		{
			get { return _instance; }
		}

		/// <summary>
		/// Selects the topmost shape under the pointer (the last one drawn) and deselects the
		/// others; the canvas is drawn anew if a selection changed.
		/// </summary>
		private void HandleCanvasMouseDown (object sender, MouseButtonEventArgs e)
		{
			Point position = e.GetPosition (canvasGeometry);
			bool isOneFound = false;
			bool isAnyChanged = false;
			for (int index = _shapes.Length - 1; index >= 0; index--)
			{
				Shape shape = _shapes[index];
				bool hit = !isOneFound && shape.UnderlayingFigure.AsFigure.DrawHitTest (position.X, position.Y, 0.25);
				isOneFound |= hit;
				if (hit != shape.GetSelected ())
				{
					Select (shape, hit);
					isAnyChanged = true;
				}
			}
			if (isAnyChanged)
				canvasGeometry.InvalidateVisual ();
		}

		/// <summary>Selects a shape (remembering its stroke) or deselects it (giving its stroke back).</summary>
		private static void Select (Shape shape, bool selected)
		{
			if (selected)
			{
				shape.SetOriginalStrokeBush (shape.Stroke);
				shape.Stroke = _selectionStroke;
			}
			else
				shape.Stroke = shape.GetOriginalStrokeBush ();
			shape.SetSelected (selected);
		}
	}
}

using System;
using System.Windows.Media;

namespace System.Windows.Shapes
{
	/// <summary>
	/// The fill rule getter callback of Polyline.
	/// </summary>
	public sealed partial class Polyline
	{
		/// <summary>
		/// Gets the fill rule of the Polyline from its figure collection.
		/// </summary>
		/// <param name="d">The dependency object.</param>
		private static object GetFillRule (DependencyObject d)
		{
			Polyline p = d as Polyline;
			if (p == null)
			{
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'Polyline'.");
			}
			// FillRule and XGCFillRule share their numbers, as in SetFillRule.
			return (FillRule)(int)p.UnderlayingPolylineFigure.FillRule;
		}
	}

	/// <summary>
	/// The fill rule getter callback of Polygon.
	/// </summary>
	public partial class Polygon
	{
		/// <summary>
		/// Gets the fill rule of the Polygon from its figure collection.
		/// </summary>
		/// <param name="d">The dependency object.</param>
		private static object GetFillRule (DependencyObject d)
		{
			Polygon p = d as Polygon;
			if (p == null)
			{
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'Polygon'.");
			}
			return (FillRule)(int)p.UnderlayingPolygonFigure.FillRule;
		}
	}
}

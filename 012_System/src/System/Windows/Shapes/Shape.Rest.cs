using System;
using System.Windows.Media;

namespace System.Windows.Shapes
{
	/// <summary>
	/// <para lang="en">The getter callbacks of the line cap properties of Shape.</para>
	/// <para lang="de">Die Getter-Callbacks der Linienenden-Eigenschaften von Shape.</para>
	/// </summary>
	public abstract partial class Shape
	{
		/// <summary>
		/// <para lang="en">Gets the StrokeDashCap of the Shape from the Xrw.XrwFigure.</para>
		/// <para lang="de">Ruft den StrokeDashCap der Shape vom Xrw.XrwFigure ab.</para>
		/// </summary>
		private static object GetStrokeDashCap (DependencyObject d)
		{
			Shape shape = d as Shape;
			if (shape == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'Shape'.");
			// PenLineCap and XGCCapStyle share their numbers, as in the setter.
			return (PenLineCap)(int)shape.UnderlayingFigure.StrokeDashCap;
		}

		/// <summary>
		/// <para lang="en">Gets the StrokeStartLineCap of the Shape from the Xrw.XrwFigure.</para>
		/// <para lang="de">Ruft den StrokeStartLineCap der Shape vom Xrw.XrwFigure ab.</para>
		/// </summary>
		private static object GetStrokeStartLineCap (DependencyObject d)
		{
			Shape shape = d as Shape;
			if (shape == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'Shape'.");
			return (PenLineCap)(int)shape.UnderlayingFigure.StrokeStartLineCap;
		}

		/// <summary>
		/// <para lang="en">Gets the StrokeEndLineCap of the Shape from the Xrw.XrwFigure.</para>
		/// <para lang="de">Ruft den StrokeEndLineCap der Shape vom Xrw.XrwFigure ab.</para>
		/// </summary>
		private static object GetStrokeEndLineCap (DependencyObject d)
		{
			Shape shape = d as Shape;
			if (shape == null)
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'Shape'.");
			return (PenLineCap)(int)shape.UnderlayingFigure.StrokeEndLineCap;
		}
	}
}

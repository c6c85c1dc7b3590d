using System.Windows;
using System.Windows.Media;

using X11;

namespace XrwXAML
{
	/// <summary>
	/// An Xrw figure that lies under a XAML shape: the shape's brushes, stroke and transform, and
	/// the drawing (its parent draws it).
	/// </summary>
	public interface XrwIFigureForXaml : XrwIObjectForXaml
	{
		/// <summary>The brush the inside is filled with.</summary>
		Brush Fill { get; set; }

		/// <summary>The brush the outline is drawn with.</summary>
		Brush Stroke { get; set; }

		/// <summary>The transform applied to the geometry.</summary>
		Transform GeometryTransform { get; set; }

		/// <summary>Whether the figure is selected.</summary>
		bool Selected { get; set; }

		/// <summary>The dash pattern of the outline.</summary>
		int[] StrokeDashArray { get; set; }

		/// <summary>The cap of the dashes.</summary>
		X11lib.XGCCapStyle StrokeDashCap { get; set; }

		/// <summary>The distance into the dash pattern the outline starts at.</summary>
		double StrokeDashOffset { get; set; }

		/// <summary>The limit of the miter joins.</summary>
		double StrokeMiterLimit { get; set; }

		/// <summary>The cap at the start of the outline.</summary>
		X11lib.XGCCapStyle StrokeStartLineCap { get; set; }

		/// <summary>The cap at the end of the outline.</summary>
		X11lib.XGCCapStyle StrokeEndLineCap { get; set; }

		/// <summary>The join of the outline's segments.</summary>
		X11lib.XGCJoinStyle StrokeLineJoin { get; set; }

		/// <summary>The width of the outline.</summary>
		double StrokeThickness { get; set; }

		/// <summary>Draw the figure.</summary>
		/// <param name="paintEventArgs">The surface, graphics context and clip area to draw in.</param>
		void Draw (X11PaintEventArgs paintEventArgs);

		/// <summary>Make the figure the child of another XAML element.</summary>
		/// <param name="parent">The new parent.</param>
		void Reparent (FrameworkElement parent);
	}
}

/*
 * Describes a text box's content and layout: lines by index, line count, selection, character
 * metrics, indents, colors and paddings, along with invalidation and visual markers.
 */
using System;
using X11;
using X11.Text;
using System.Windows.Forms;

namespace Xrw
{
	/// <summary>
	/// Defines the requirements to describe the "content" of an XrwTTextBox widget.
	/// </summary>
	public interface ITextBox
	{
		Xrw.Line this [int index]
		{
			get;
		}

		int LinesCount	{ get; }

		Xrw.Range Selection	{ get; }

		int CharHeight	{ get; }
		int CharWidth	{ get; }

		X11FontData FallbackFontData	{ get; }

		int LeftIndent	{ get; }
		int LineInterval	{ get; }

		TPixel BackColor	{ get; }
		TPixel TextColor	{ get; }

		string HtmlNameForColor(TPixel color);

		void Invalidate();

		void AddVisualMarker(VisualMarker marker);

		/// <summary>
		/// Converts a text position into a pixel point within the box.
		/// </summary>
		System.Drawing.Point PlaceToPoint(Place place);

		Padding Paddings {get;set;}
	}
}

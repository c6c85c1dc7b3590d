using System;
using X11;
using X11.Text;

namespace Xrw
{
	/// <summary>
	/// A widget that shows items in cells of columns (a list or a tree view). Its viewport asks it
	/// for its preferred sizes and header, and the cell drawing and measuring functions
	/// ('DrawCellDelegate', 'MeasureCell') draw through it.
	/// </summary>
	public interface XrwIGridView
	{
		/// <summary>The columns; column 0 is the first cell of every item.</summary>
		XrwGridViewColumnCollection Columns { get; }

		/// <summary>The surface the cells are drawn on.</summary>
		X11Surface Surface { get; }

		/// <summary>The graphics context the cells are drawn with.</summary>
		IntPtr GC { get; }

		/// <summary>The font used when a style has none.</summary>
		X11FontData FallbackFontData { get; }

		/// <summary>The text styles of sensitive, unselected items.</summary>
		StyleList Styles { get; }

		/// <summary>The text styles of selected items (drawn on the selection background).</summary>
		StyleList InverseStyles { get; }

		/// <summary>The text styles of insensitive items.</summary>
		StyleList InsensitiveStyles { get; }

		/// <summary>How the items are shown.</summary>
		ViewType View { get; }

		/// <summary>The text colour of sensitive items.</summary>
		TColor TextColor { get; }

		/// <summary>The text colour of insensitive items.</summary>
		TColor InsensitiveTextColor { get; }

		/// <summary>The picture of a check box that is on.</summary>
		X11IPicture OnBitmap { get; }

		/// <summary>The picture of a check box that is off.</summary>
		X11IPicture OffBitmap { get; }

		/// <summary>The picture of a check box that is neither on nor off.</summary>
		X11IPicture UnsetBitmap { get; }

		/// <summary>The space in pixels on each side of a cell's content.</summary>
		int Space { get; }

		/// <summary>
		/// The preferred sizes of the items area for two given widths: entry 0 for the first, entry 1
		/// for the second width (the same as entry 0 if the second width is not positive).
		/// </summary>
		/// <param name="considerHeaderWidths">Whether the column headers widen the columns.</param>
		/// <param name="headerFrameWidth">The frame width of the header cells.</param>
		/// <param name="givenWidth1">The first width available (negative: unlimited).</param>
		/// <param name="givenWidth2">The second width available (negative: none).</param>
		System.Windows.Size[] PreferredSizeGridView (bool considerHeaderWidths, double headerFrameWidth, double givenWidth1, double givenWidth2);
	}
}

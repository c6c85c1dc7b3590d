using X11;
using X11.Text;

namespace Xrw
{
	/// <summary>
	/// The header of a grid view column: the text the header strip of the viewport shows above the
	/// column.
	/// </summary>
	public class XrwGridViewColumnHeader
	{
		/// <summary>The grid view the header's column belongs to; null if not known.</summary>
		private XrwIGridView _gridView;

		/// <summary>Create a header.</summary>
		/// <param name="text">The text.</param>
		public XrwGridViewColumnHeader (string text)
			: this (null, text)
		{
		}

		/// <summary>Create a header whose text is drawn in the styles of a grid view.</summary>
		/// <param name="gridView">The grid view the header's column belongs to.</param>
		/// <param name="text">The text.</param>
		public XrwGridViewColumnHeader (XrwIGridView gridView, string text)
		{
			_gridView = gridView;
			Text = (gridView != null ? new StyleText (text, gridView.Styles, gridView.Surface, false) : new StyleText (text, null, null, false));
		}

		/// <summary>The text.</summary>
		public StyleText Text { get; private set; }

		/// <summary>The colour of the text: the text colour of the grid view, black without grid view.</summary>
		public TColor TextColor
		{
			get { return (_gridView != null ? _gridView.TextColor : TColor.Black); }
		}
	}
}

using System;
using System.Collections.Generic;
using X11;

using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Xrw
{
	/// <summary>
	/// A dialog to select one of the X server's fonts, bitmap fonts (fixed pixel sizes) and vector
	/// fonts (scalable to any pixel size) alike: it lists the font families the server has (as
	/// "foundry-family"), and the pixel sizes of the family clicked; clicking a size selects the
	/// font (<see cref="SelectedFont"/>, shown below the lists). OK (or Return) ends the dialog
	/// with it, Cancel (or Escape, or closing the window) without.
	/// </summary>
	public class XrwBitmapAndVectorFontSelectionDialog : XrwDialogShell
	{
		#region Constants

		/// <summary>The size of a dialog created without one.</summary>
		public const int DEFAULT_WIDTH = 460;
		public const int DEFAULT_HEIGHT = 360;

		/// <summary>The most font names asked from the server.</summary>
		private const int MAX_FONT_NAMES = 10000;

		/// <summary>The pixel sizes offered for a vector font.</summary>
		private static readonly int[] VECTOR_FONT_SIZES = new int[] { 8, 9, 10, 11, 12, 14, 16, 18, 20, 24, 28, 32, 36, 48 };

		/// <summary>The index of the pixel size within the fields of an XLFD font name split at '-'.</summary>
		private const int PIXEL_SIZE_FIELD = 7;

		#endregion

		#region Fields

		/// <summary>The font names of each family ("foundry-family"): the name for each pixel size, 0 for the vector font.</summary>
		private SortedDictionary<string, SortedDictionary<int, string>> _fonts =
			new SortedDictionary<string, SortedDictionary<int, string>> (StringComparer.Ordinal);

		/// <summary>The family whose sizes are listed, null if none.</summary>
		private string _family = null;

		/// <summary>The selected font name, null if none.</summary>
		private string _selectedFont = null;

		/// <summary>The row of the family and the size list.</summary>
		private XrwBox _listsBox = null;

		/// <summary>The row of the buttons.</summary>
		private XrwBox _buttonBox = null;

		/// <summary>The box that holds the family entries.</summary>
		private XrwBox _familyBox = null;

		/// <summary>The box that holds the size entries.</summary>
		private XrwBox _sizeBox = null;

		/// <summary>The label that shows the selected font.</summary>
		private XrwLabel _selectionLabel = null;

		#endregion

		#region Construction

		/// <summary>
		/// Create a font selection dialog listing the fonts of the X server.
		/// </summary>
		/// <param name="parent">The application shell the dialog belongs to.</param>
		/// <param name="assignedPosition">The position of the window on the screen; it receives the position given.</param>
		/// <param name="assignedSize">The size of the window, (-1, -1) for the default size; it receives the size given.</param>
		/// <param name="title">The title of the window.</param>
		public XrwBitmapAndVectorFontSelectionDialog (XrwApplicationShell parent, ref Point assignedPosition, ref Size assignedSize, string title)
			: base (parent, ref assignedPosition, ref assignedSize, title)
		{
			ReadFonts ();
			InitializeDialogResources ();
			foreach (string family in _fonts.Keys)
				AddEntry (_familyBox, family, family, X11Graphic.StockIcon.FONT_16X16, HandleFamilyClicked);

			Size size = (assignedSize.Width > 0 && assignedSize.Height > 0 ? assignedSize : new Size (DEFAULT_WIDTH, DEFAULT_HEIGHT));
			MoveResize (assignedPosition, size);
			assignedPosition = AssignedPosition;
			assignedSize = AssignedSize;
		}

		/// <summary>
		/// Read the names of the server's fonts (XListFonts) and sort them by family and pixel size;
		/// names that are no complete XLFD names (aliases) are left out.
		/// </summary>
		private void ReadFonts ()
		{
			foreach (string name in X11FontService.ListFonts (_display, "-*-*-*-*-*-*-*-*-*-*-*-*-*-*", MAX_FONT_NAMES))
			{
				string[] fields = (name ?? "").Split ('-');
				int pixelSize;
				if (fields.Length != 15 || !int.TryParse (fields[PIXEL_SIZE_FIELD], out pixelSize))
					continue;

				string family = fields[1] + "-" + fields[2];
				SortedDictionary<int, string> sizes;
				if (!_fonts.TryGetValue (family, out sizes))
				{
					sizes = new SortedDictionary<int, string> ();
					_fonts.Add (family, sizes);
				}
				if (!sizes.ContainsKey (pixelSize) || IsRegular (fields) && !IsRegular (sizes[pixelSize].Split ('-')))
					sizes[pixelSize] = name;
			}
		}

		/// <summary>Whether the fields of a font name are those of the regular face (upright, medium weight).</summary>
		private static bool IsRegular (string[] fields)
		{
			return fields[4] == "r" && (fields[3] == "medium" || fields[3] == "regular" || fields[3] == "book");
		}

		/// <summary>
		/// Build the content: the family and the size list side by side, the selected font below,
		/// then the Cancel and OK buttons (with Escape and Return).
		/// </summary>
		private void InitializeDialogResources ()
		{
			_listsBox = XrwBox.NewHBoxGadget (this);
			_listsBox.HorzSpacing = XrwTheme.DlgShellPrimaryChildSpacing;
			AddChild (_listsBox);

			XrwViewport familyViewport = XrwViewport.NewViewportGadget (_listsBox);
			familyViewport.ExpandToAvailableWidth = true;
			familyViewport.ExpandToAvailableHeight = true;
			_listsBox.AddChild (familyViewport);
			_familyBox = XrwBox.NewVBoxWidget (familyViewport);
			_familyBox.ChildAlign = 0.0f;
			familyViewport.AddChild (_familyBox);

			XrwViewport sizeViewport = XrwViewport.NewViewportGadget (_listsBox);
			sizeViewport.SetFixedWidth (DEFAULT_WIDTH / 4);
			sizeViewport.ExpandToAvailableHeight = true;
			_listsBox.AddChild (sizeViewport);
			_sizeBox = XrwBox.NewVBoxWidget (sizeViewport);
			_sizeBox.ChildAlign = 0.0f;
			sizeViewport.AddChild (_sizeBox);

			_selectionLabel = XrwLabel.NewLabelGadget (this, " ");
			_selectionLabel.HorzTextAlign = 0.0f;
			AddChild (_selectionLabel);

			_buttonBox = AddCancelOkButtons ((o) => End (Result.XRW_RESULT_CANCEL, Result.XRW_RESULT_CANCEL),
			                                 (o) => End (Result.XRW_RESULT_OK, Result.XRW_RESULT_OK));
		}

		#endregion

		#region Layout

		/// <summary>
		/// Lay out the content: the selected font and the buttons at the bottom, the lists in the
		/// height left above.
		/// </summary>
		/// <param name="assignedPosition">Unused: the content is laid out in the dialog's window.</param>
		/// <param name="availableSize">The size of the dialog.</param>
		public override void CalculateChildLayout (Point assignedPosition, Size availableSize)
		{
			LayOutColumn (availableSize, new XrwCore[0], _listsBox, new XrwCore[] { _selectionLabel, _buttonBox });
		}

		#endregion

		#region Properties

		/// <summary>
		/// The selected font: the name of a bitmap font, or of a vector font at the chosen pixel
		/// size (with '*' for the fields that follow from it); null if none is selected.
		/// </summary>
		public string SelectedFont
		{
			get { return _selectedFont; }
		}

		#endregion

		#region Lists

		/// <summary>
		/// A family has been clicked: list its pixel sizes (the vector font's sizes, too, if it
		/// has one) in place of the sizes listed so far.
		/// </summary>
		private void HandleFamilyClicked (XrwRectObj source)
		{
			_family = (string)source.Tag;
			RemoveEntries (_sizeBox);

			SortedDictionary<int, string> names = _fonts[_family];
			SortedSet<int> sizes = new SortedSet<int> (names.Keys);
			sizes.Remove (0);
			if (names.ContainsKey (0))
				sizes.UnionWith (VECTOR_FONT_SIZES);
			foreach (int size in sizes)
				AddEntry (_sizeBox, size.ToString (), size, X11Graphic.StockIcon.FONT_16X16, HandleSizeClicked);

			CalculateChildLayout (AssignedPosition, AssignedSize);
			InvokeRedraw ();
		}

		/// <summary>
		/// A size has been clicked: the font of the listed family at that size is selected (the
		/// bitmap font of that size, else the vector font scaled to it).
		/// </summary>
		private void HandleSizeClicked (XrwRectObj source)
		{
			int size = (int)source.Tag;
			SortedDictionary<int, string> names = _fonts[_family];
			if (names.ContainsKey (size))
			{
				_selectedFont = names[size];
			}
			else
			{
				string[] fields = names[0].Split ('-');
				fields[PIXEL_SIZE_FIELD] = size.ToString ();
				// The point size, the resolutions and the average width follow from the pixel size.
				fields[8] = fields[9] = fields[10] = fields[12] = "*";
				_selectedFont = string.Join ("-", fields);
			}
			_selectionLabel.Label = _selectedFont;
		}

		#endregion
	}
}

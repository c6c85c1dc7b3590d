using System;
using System.Drawing;
using X11;
using X11.Text;

namespace Xrw
{
	/// <summary>
	/// The constructor and fields of the property grid.
	/// </summary>
	public partial class XrwPropertyGrid
	{
		#region Constants

		/// <summary>The height of the title bar (the type and name of the selected object).</summary>
		private const int TITLE_HEIGHT = 16;

		/// <summary>The height of the description panel: a 16 pixel display name line above the description text.</summary>
		private const int DESC_HEIGHT = 16 + MIN_HEIGHT;

		/// <summary>The smallest width of the grid's content.</summary>
		private const int MIN_WIDTH = 120;

		/// <summary>The smallest height of the grid's content, also the height of the description text.</summary>
		private const int MIN_HEIGHT = 48;

		/// <summary>The font of the type name in the title bar.</summary>
		private const string BOLD_FONT_SPECIFICATION = "-misc-fixed-bold-r-semicondensed--13-*-*-*-*-*-iso10646-1";

		#endregion

		#region Fields

		/// <summary>The object shown and the nodes made for its properties.</summary>
		private SelectedObjectInfo _selectedObjectInfo = new SelectedObjectInfo ();

		/// <summary>Whether the description panel (display name and description of the selected property) is shown.</summary>
		private bool _showDescription = true;

		/// <summary>The text styles of the type name in the title bar.</summary>
		private StyleList _boldStyles = new StyleList ();

		/// <summary>The background colours of a selected property.</summary>
		private TColor _itemSelectedBackgroundColorLight;
		private TColor _itemSelectedBackgroundColorMedium;
		private TColor _itemSelectedBackgroundColorDark;

		#endregion

		#region Construction

		/// <summary>
		/// Create a property grid: its only child is a viewport that scrolls the tree of the
		/// properties of the selected object (a name and a value column, the values editable).
		/// </summary>
		/// <param name="parent">The parent widget.</param>
		/// <param name="hasOwnWindow">True for a widget with a window of its own, false for a gadget.</param>
		/// <param name="assignedPosition">The initial position.</param>
		/// <param name="assignedSize">The initial size, (-1, -1) if the parent's layout assigns it.</param>
		public XrwPropertyGrid (XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Size assignedSize)
			: base (parent, hasOwnWindow, ref assignedPosition, ref assignedSize)
		{
			TColor textColor = AllocateClosestColor (XrwTheme.TextColor);
			AttributeStore.Styles.Add (new Style (textColor, TColor.FallbackTransparentWhite, false, false, FallbackFontData));
			X11FontData boldFontData = null;
			if (!PrepareFont (BOLD_FONT_SPECIFICATION, X11FontService.FuzzyficationPreference.Fuzzyfy, ref boldFontData))
				boldFontData = FallbackFontData;
			_boldStyles.Add (new Style (textColor, TColor.FallbackTransparentWhite, false, false, boldFontData));

			_itemSelectedBackgroundColorLight = AllocateClosestColor (XrwTheme.CollectionItemSelectedBackgroundColor);
			_itemSelectedBackgroundColorMedium = _itemSelectedBackgroundColorLight;
			_itemSelectedBackgroundColorDark = _itemSelectedBackgroundColorLight;
			BackgroundBrush = StaticBackgroundSolidBrush;

			XrwViewport viewport = XrwViewport.NewViewportGadget (this);
			_children.Add (viewport);
			XrwTree tree = XrwTree.NewTreeWidget (viewport);
			viewport.AddChild (tree);
			tree.SizePreferenceChanged += viewport.HandleSizePreferenceChangedDefault;
			tree.EntrySelectionChanged += HandleTreeEntrySelectionChangedDefault;
		}

		#endregion

		#region Drawing

		/// <summary>
		/// Draw one line of a text broken into as many lines as the area needs (at the blanks; a word
		/// wider than the area stands alone and is cut): the lines one below the other from the top
		/// of the area, each aligned horizontally as indicated, as many as fit into the area.
		/// </summary>
		/// <param name="surface">The surface to draw on.</param>
		/// <param name="gc">The graphics context.</param>
		/// <param name="styles">The styles; style 0 gives the font and the colours.</param>
		/// <param name="fillBackground">True to fill the area with the back colour of style 0 first.</param>
		/// <param name="text">The text.</param>
		/// <param name="line">The index of the line of the text to draw.</param>
		/// <param name="area">The area the text is drawn in.</param>
		/// <param name="horzAlign">The horizontal alignment: 0.0 left, 0.5 centred, 1.0 right.</param>
		/// <param name="vertAlign">The vertical alignment of each line within its line height.</param>
		/// <param name="ellipsis">True to end the last line that fits with "..." if text remains.</param>
		/// <returns>The area the lines have been drawn in.</returns>
		protected Rectangle DrawTextLineAutoLineBreak (X11Surface surface, IntPtr gc, StyleList styles, bool fillBackground, StyleText text,
		                                               int line, Rectangle area, float horzAlign, float vertAlign, bool ellipsis)
		{
			if (surface == null || text == null || area.Width < 1 || area.Height < 1)
				return new Rectangle (area.X, area.Y, 0, 0);

			if (fillBackground && styles != null && styles.Count > 0)
				surface.FillRectangle (gc, area, styles[0].BackColor);

			string[] words = text.Text (line).Split (' ');
			int y = area.Y;
			int word = 0;
			while (word < words.Length)
			{
				string lineText = words[word++];
				while (word < words.Length && MeasureTextLineWidth (surface, gc, styles, lineText + " " + words[word]) <= area.Width)
					lineText += " " + words[word++];

				Rectangle lineArea = new Rectangle (area.X, y, area.Width, MeasureTextLineHeight (surface, gc, styles, lineText));
				bool lastLine = (y + 2 * lineArea.Height > area.Bottom);
				if (lastLine && ellipsis && word < words.Length)
					lineText += " " + string.Join (" ", words, word, words.Length - word);
				DrawTextLineCliped (surface, gc, styles, false, new StyleText (lineText, styles, surface, false), 0, lineArea,
				                    horzAlign, vertAlign, lastLine && ellipsis);
				y += lineArea.Height;
				if (lastLine)
					break;
			}
			return new Rectangle (area.X, area.Y, area.Width, y - area.Y);
		}

		/// <summary>The width of a one-line text in the font of style 0.</summary>
		private static int MeasureTextLineWidth (X11Surface surface, IntPtr gc, StyleList styles, string lineText)
		{
			StyleText text = new StyleText (lineText, styles, surface, false);
			Size[] lineSizes = null;
			return surface.TextBoundings (gc, styles, text, text.Start, text.End, ref lineSizes).Width;
		}

		/// <summary>The height of a one-line text in the font of style 0.</summary>
		private static int MeasureTextLineHeight (X11Surface surface, IntPtr gc, StyleList styles, string lineText)
		{
			StyleText text = new StyleText (lineText, styles, surface, false);
			Size[] lineSizes = null;
			return Math.Max (1, surface.TextBoundings (gc, styles, text, text.Start, text.End, ref lineSizes).Height);
		}

		#endregion

		#region Supplementary classes

		/// <summary>
		/// The object the grid shows, its type name and name, and the nodes made for its properties.
		/// </summary>
		private class SelectedObjectInfo
		{
			/// <summary>The object; null for none.</summary>
			public object InjectedObject;

			/// <summary>The full name of the object's type; empty without object.</summary>
			public string InjectedObjectTypeName = "";

			/// <summary>The value of the object's property "Name" or else "Text"; null if it has neither.</summary>
			public string Inst_NameOrText;

			/// <summary>One node per shown property.</summary>
			public PropertyNodeList Meta_NodeList = new PropertyNodeList ();
		}

		/// <summary>
		/// The value of a property node with the type it is edited as.
		/// </summary>
		public partial class PropertyNodeValueWrapper
		{
			/// <summary>The value.</summary>
			public object WrapedValue { get; set; }

			/// <summary>The type the value is edited as.</summary>
			public Type WrapedType { get; set; }
		}

		/// <summary>
		/// The names and description of a property.
		/// </summary>
		public abstract partial class PropertyNodeBase
		{
			/// <summary>The name of the property.</summary>
			protected string _name;

			/// <summary>The category (the root node the property is shown under).</summary>
			protected string _categoryName;

			/// <summary>The name shown for the property.</summary>
			protected string _displayName;

			/// <summary>The description shown while the property is selected.</summary>
			protected string _description;

			/// <summary>The text of the property's row in the tree: its display name.</summary>
			public override string ToString ()
			{
				return _displayName ?? "";
			}
		}

		/// <summary>
		/// A property node whose value is an object.
		/// </summary>
		protected partial class PropertyNodeForObject
		{
			/// <summary>The value.</summary>
			private object _value;

			/// <summary>The text of the property's row in the tree: its display name and value.</summary>
			public override string ToString ()
			{
				return (_displayName ?? "") + ": " + (_value != null ? _value.ToString () : "");
			}
		}

		/// <summary>
		/// A property node whose value is kept with the type it is edited as.
		/// </summary>
		public partial class PropertyNode
		{
			/// <summary>The value with its type.</summary>
			private PropertyNodeValueWrapper _value;

			/// <summary>The text of the property's row in the tree: its display name and value.</summary>
			public override string ToString ()
			{
				return (_displayName ?? "") + ": " + (_value != null && _value.WrapedValue != null ? _value.WrapedValue.ToString () : "");
			}
		}

		#endregion
	}
}

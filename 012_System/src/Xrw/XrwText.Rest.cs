using System;
using System.Drawing;
using System.Text.RegularExpressions;
using X11;
using X11.Text;

namespace Xrw
{
	/// <summary>
	/// The constructor and fields of the one-line text editor widget.
	/// </summary>
	public partial class XrwText
	{
		#region Constants

		/// <summary>The caret bitmap for fonts below 16 pixels: 8 x 12 pixels, an I-beam whose stem is column 6.</summary>
		private static readonly byte[] CARET_BYTES_12PX = new byte[]
		{
			0xE0, 0x40, 0x40, 0x40, 0x40, 0x40, 0x40, 0x40, 0x40, 0x40, 0x40, 0xE0
		};

		/// <summary>The caret bitmap for fonts of 16 to 24 pixels: 8 x 18 pixels, an I-beam whose stem is column 6.</summary>
		private static readonly byte[] CARET_BYTES_18PX = new byte[]
		{
			0xE0, 0x40, 0x40, 0x40, 0x40, 0x40, 0x40, 0x40, 0x40,
			0x40, 0x40, 0x40, 0x40, 0x40, 0x40, 0x40, 0x40, 0xE0
		};

		/// <summary>The caret bitmap for fonts of 25 pixels and more: 8 x 27 pixels, an I-beam whose stem is columns 5 and 6.</summary>
		private static readonly byte[] CARET_BYTES_27PX = new byte[]
		{
			0xF0, 0xF0, 0x60, 0x60, 0x60, 0x60, 0x60, 0x60, 0x60,
			0x60, 0x60, 0x60, 0x60, 0x60, 0x60, 0x60, 0x60, 0x60,
			0x60, 0x60, 0x60, 0x60, 0x60, 0x60, 0x60, 0xF0, 0xF0
		};

		#endregion

		#region Fields

		/// <summary>The text; never null and never with a line break.</summary>
		private string _text = "";

		/// <summary>The place of the caret; 'iChar' is the index of the character right of it.</summary>
		private Place _caretPlace = new Place (0, 0);

		/// <summary>The anchor of the selection (where it was started).</summary>
		private Place _selectionStart = new Place (0, 0);

		/// <summary>The moving end of the selection; it may lie before the start.</summary>
		private Place _selectionEnd = new Place (0, 0);

		/// <summary>The commands that 'Ctrl+Z' undoes, the last one first.</summary>
		private UndoRedoList _undoList = new UndoRedoList ();

		/// <summary>The undone commands that 'Ctrl+Y' redoes, the last one first.</summary>
		private UndoRedoList _redoList = new UndoRedoList ();

		/// <summary>The text last copied or cut to the clipboard.</summary>
		private string _copybufferText = "";

		/// <summary>The pattern every edit result must match; null for no validation.</summary>
		private Regex _validationRegEx = null;

		/// <summary>The background of the insensitive widget.</summary>
		private X11SolidColorBrushInfo _insensitiveBackgroundBrush = null;

		/// <summary>The colour the caret turns text-coloured pixels into.</summary>
		private TColor _inverseCaretColor;

		/// <summary>The background colour of selected text.</summary>
		private TColor _selectedBgColor;

		/// <summary>The graphics context that inverts the selected text (GXxor).</summary>
		private IntPtr _selectedGc = IntPtr.Zero;

		/// <summary>The graphics context that draws the caret (GXxor).</summary>
		private IntPtr _caretGc = IntPtr.Zero;

		/// <summary>The caret bitmaps in three heights.</summary>
		private IntPtr _caretPixmap12px = IntPtr.Zero;
		private IntPtr _caretPixmap18px = IntPtr.Zero;
		private IntPtr _caretPixmap27px = IntPtr.Zero;

		#endregion

		#region Construction

		/// <summary>
		/// Create a text editor with an empty, left aligned text, a sunken frame and the editor
		/// colours. The default events are not registered: 'NewTextWidget' does it.
		/// </summary>
		/// <param name="parent">The parent widget.</param>
		/// <param name="hasOwnWindow">True for a widget with a window of its own, false for a gadget.</param>
		/// <param name="assignedPosition">The initial position.</param>
		/// <param name="assignedSize">The initial size, (-1, -1) if the parent's layout assigns it.</param>
		public XrwText (XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Size assignedSize)
			: base (parent, hasOwnWindow, ref assignedPosition, ref assignedSize)
		{
			_frameType = TFrameTypeExt.Sunken;
			AttributeStore.FrameWidth = XrwTheme.InteractiveFrameWidth;
			_leftPadding = _rightPadding = 2;
			_topPadding = _bottomPadding = 1;
			_horzTextAlign = 0.0f;
			_vertTextAlign = 0.5f;

			InitializeTextRessources ();
		}

		#endregion

		#region Support classes

		/// <summary>
		/// The kinds of edit a 'TextEditCommand' performs.
		/// </summary>
		public enum TextEditCommandType
		{
			/// <summary>Insert a text at the caret, or replace the selection by it.</summary>
			Insert,
			/// <summary>Remove the character right of the caret, or the selection.</summary>
			Delete,
			/// <summary>Remove the character left of the caret, or the selection.</summary>
			Backspace
		}

		/// <summary>
		/// The state an edit command captures at creation and the text it removed.
		/// </summary>
		public partial class TextEditCommand
		{
			/// <summary>The kind of edit.</summary>
			public TextEditCommandType CommandType { get; private set; }

			/// <summary>The caret place before the edit.</summary>
			public Place CaretPlace { get; private set; }

			/// <summary>The selection start before the edit.</summary>
			public Place SelectionStart { get; private set; }

			/// <summary>The selection end before the edit.</summary>
			public Place SelectionEnd { get; private set; }

			/// <summary>The text inserted ('Insert'); empty for the other kinds.</summary>
			public string NewText { get; private set; }

			/// <summary>The text the last 'Do' removed, which 'Undo' puts back.</summary>
			public string OldText { get; private set; }
		}

		#endregion
	}
}

using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Windows;
using System.Runtime.InteropServices;
using X11;
using X11.Text;
using Xrw;

namespace Xrw
{
    public partial class XrwText : XrwSimple, XrwIStylableText
    {
        /// <summary>
        /// Used as a stack: the last element is the command undone or redone next.
        /// </summary>
        public class UndoRedoList : List<TextEditCommand>
        { }

        #region classes

        /// <summary>
        /// Specialized text entry command.
        /// It has a 'do' and an 'undo' action.
        /// </summary>
        public partial class TextEditCommand
        {
            /// <summary>
            /// Initializes a new instance of the TextEditCommand class.
            /// </summary>
            /// <param name='commandType'>
            /// Command type of the text entry.
            /// </param>
            /// <param name='caretPlace'>
            /// The place of the caret of the text entry widget before the command has changed the state of the
            /// widget.
            /// </param>
            /// <param name='selectionStart'>
            /// The begin of the selection (marker) of the text entry widget before the command has changed the state
            /// of the widget.
            /// </param>
            /// <param name='selectionEnd'>
            /// The end of the selection (marker) of the text entry widget before the command has changed the state
            /// of the widget.
            /// </param>
            /// <param name='newText'>
            /// In case of Insert / Delete-Selection the inserted text.
            /// </param>
            public TextEditCommand(TextEditCommandType commandType, Place caretPlace,
                                   Place selectionStart, Place selectionEnd, String newText)
            {
                // Caret and selection are captured as they were before the command. ExecuteDo
                // works from these values, not from the widget's current markers, and Undo
                // restores exactly these values.
                CommandType = commandType;
                CaretPlace = caretPlace;
                SelectionStart = selectionStart;
                SelectionEnd = selectionEnd;
                NewText = newText;
            }

            /// <summary>
            /// Do the specified text widget.
            /// </summary>
            /// <param name='textWidget'>
            /// Texet widget this command shall be executed to.
            /// </param>
            public String Do(XrwText textWidget)
            {
                // Do is also used for redo. ExecuteDo recomputes the removed text from the
                // widget's current text, so the widget must be in the state the command was
                // created for, as Undo leaves it.
                String l_new, l_revertable;


                try
                {
                     ExecuteDo(textWidget, out l_new, out l_revertable);
                     // Assigning Text strips line breaks, redraws and posts the value-changed
                     // message; ExecuteDo has already moved caret and selection, so the redraw
                     // shows the new positions.
                     textWidget.Text = l_new;
                     // OldText holds what this execution removed; Undo needs it to restore a
                     // deleted char, a deleted range or a range replaced by an insert.
                     OldText = l_revertable;

                    // The resulting text is returned so ValidatedDo can match it against the
                    // validation pattern.
                    return l_new;
                }
                finally
                {
                }
            }

            /// <summary>
            /// Does the specified text widget.
            /// </summary>
            /// <param name='textWidget'>
            /// Text widget.
            /// </param>
            /// <param name='newText'>
            /// New text.
            /// </param>
            /// <param name='revertText'>
            /// Revert text.
            /// NOTE: That is the string that was removed while doing the command.
            /// </param>
            void ExecuteDo(XrwText textWidget, out String newText, out String revertText)
            {
                // ExecuteDo only computes the new text and moves caret and selection; Do assigns
                // the text. Every branch sets both out values.
                if (CommandType == TextEditCommandType.Delete)
                {
                    // Precondition of this case: a char exists after the caret, otherwise
                    // Substring throws. HandleKeyPressDefault checks this before creating the
                    // command.
                    if(SelectionStart == SelectionEnd)
                    {
                        //* Case 1: Caret = Marker -> delete char after caret position
                        textWidget._caretPlace = CaretPlace;
                        textWidget._selectionStart = CaretPlace;
                        textWidget._selectionEnd = CaretPlace;

                        // Example: text "abc", caret 1: revert "b", new text "ac", caret stays at
                        // 1.
                        revertText = textWidget.Text.Substring(CaretPlace.iChar, 1);
                        newText = textWidget.Text.Substring(0, CaretPlace.iChar) +
                            textWidget.Text.Substring(CaretPlace.iChar + 1);
                    }
                    else
                    {
                        //* Case 2: Caret != Marker -> delte inbetween range
                        int l_sstart = SelectionStart.iChar <= SelectionEnd.iChar ? SelectionStart.iChar : SelectionEnd.iChar;
                        // The ends are sorted because a selection dragged or shift-extended to the
                        // left has SelectionEnd below SelectionStart.
                        int l_send = SelectionStart.iChar >= SelectionEnd.iChar ? SelectionStart.iChar : SelectionEnd.iChar;

                        // Only the char index is changed; caret and both markers collapse onto the
                        // lower end of the removed range.
                        textWidget._caretPlace.iChar = l_sstart;
                        textWidget._selectionStart.iChar = l_sstart;
                        textWidget._selectionEnd.iChar = l_sstart;

                        // Example: "abcdef" with selection 4..1: lower 1, upper 4, revert "bcd",
                        // new text "aef", caret 1.
                        revertText = textWidget.Text.Substring(l_sstart, l_send - l_sstart);
                        newText = textWidget.Text.Substring(0, l_sstart) +
                            textWidget.Text.Substring(l_send);
                    }
                }
                else if (CommandType == TextEditCommandType.Backspace)
                {
                    // With a selection Backspace removes the range exactly like Delete; without
                    // one it removes the char before the caret.
                    if(SelectionStart == SelectionEnd)
                    {
                        //* Case 1: Caret = Marker -> backspace char before caret position
                        if (CaretPlace.iChar == 0)
                            throw new IndexOutOfRangeException("The command 'Backspace' must not be created if 'caret char index' is 0.");

                        int pos = (int)CaretPlace.iChar;

                        // Caret and both markers move one left, onto the index of the removed
                        // char.
                        textWidget._caretPlace.iChar = CaretPlace.iChar - 1;
                        textWidget._selectionStart.iChar = CaretPlace.iChar - 1;
                        textWidget._selectionEnd.iChar = CaretPlace.iChar - 1;

                        // Example: "abc", caret 2: revert "b", new text "ac", caret 1.
                        revertText = textWidget.Text.Substring(pos - 1, 1);
                        if (pos == textWidget.Text.Length)
                            newText = textWidget.Text.Substring(0, pos-1);
                        else
                            newText = textWidget.Text.Substring(0, pos-1) +
                                textWidget.Text.Substring(pos);
                    }
                    else
                    {
                        //* Case 2: Caret != Marker -> delte inbetween range
                        int l_sstart = SelectionStart.iChar <= SelectionEnd.iChar ? SelectionStart.iChar : SelectionEnd.iChar;
                        int l_send = SelectionStart.iChar >= SelectionEnd.iChar ? SelectionStart.iChar : SelectionEnd.iChar;

                        textWidget._caretPlace.iChar = l_sstart;
                        textWidget._selectionStart.iChar = l_sstart;
                        textWidget._selectionEnd.iChar = l_sstart;

                        revertText = textWidget.Text.Substring(l_sstart, l_send - l_sstart);
                        newText = textWidget.Text.Substring(0, l_sstart) +
                            textWidget.Text.Substring(l_send);
                    }
                }
                else
                {
                    // Insert covers typed chars and pasted text; with a selection the inserted
                    // text replaces it.
                    if(SelectionStart == SelectionEnd)
                    {
                        //* Case 1: Caret = Marker -> insert NewText in front of caret position

                        int pos = (int)CaretPlace.iChar;

                        // The caret ends right after the inserted text and the selection collapses
                        // there. Example: "ac", caret 1, insert "b": new text "abc", caret 2.
                        textWidget._caretPlace.iChar = CaretPlace.iChar + NewText.Length;
                        textWidget._selectionStart = textWidget._caretPlace;
                        textWidget._selectionEnd = textWidget._caretPlace;

                        // Nothing is removed, so Undo of this case only cuts NewText out again.
                        revertText = "";
                        newText = textWidget.Text.Substring(0, pos) +
                            NewText +
                            textWidget.Text.Substring(pos);
                    }
                    else
                    {
                        //* Case 2: Caret != Marker -> insert NewText inbetween range
                        int l_sstart = SelectionStart.iChar <= SelectionEnd.iChar ? SelectionStart.iChar : SelectionEnd.iChar;
                        int l_send = SelectionStart.iChar >= SelectionEnd.iChar ? SelectionStart.iChar : SelectionEnd.iChar;

                        // Example: "abcdef", selection 1..4, insert "X": revert "bcd", new text
                        // "aXef", caret 2.
                        textWidget._caretPlace.iChar = l_sstart + NewText.Length;
                        textWidget._selectionStart = textWidget._caretPlace;
                        textWidget._selectionEnd = textWidget._caretPlace;

                        revertText = textWidget.Text.Substring(l_sstart, l_send - l_sstart);
                        newText = textWidget.Text.Substring(0, l_sstart) +
                            NewText +
                            textWidget.Text.Substring(l_send);
                    }
                }
            }

            /// <summary>
            /// Undo the specified text widget.
            /// </summary>
            /// <param name='textWidget'>
            /// Text widget.
            /// </param>
            public void Undo(XrwText textWidget)
            {
                // Undo restores the caret and both markers to the values captured before the
                // command, and does so before assigning Text, so the redraw triggered by the Text
                // setter already shows them.
                if (CommandType == TextEditCommandType.Delete)
                {
                    if(SelectionStart == SelectionEnd)
                    {
                        //* Case 1: Caret = Marker -> restore char that was after caret position
                        int pos = (int)CaretPlace.iChar;

                        textWidget._caretPlace = CaretPlace;
                        textWidget._selectionStart = SelectionStart;
                        textWidget._selectionEnd = SelectionEnd;

                        // Puts the removed char back at the caret. Example: "ac", caret 1, OldText
                        // "b" gives "abc".
                        textWidget.Text = textWidget.Text.Substring(0, pos) +
                            OldText + textWidget.Text.Substring(pos);
                    }
                    else
                    {
                        //* Case 2: Caret != Marker -> restore inbetween range
                        int l_sstart = SelectionStart.iChar <= SelectionEnd.iChar ? SelectionStart.iChar : SelectionEnd.iChar;

                        textWidget._caretPlace = CaretPlace;
                        textWidget._selectionStart = SelectionStart;
                        textWidget._selectionEnd = SelectionEnd;

                        // The removed range is reinserted at its lower end, where ExecuteDo left
                        // the gap. Example: "aef", lower end 1, OldText "bcd" gives "abcdef".
                        textWidget.Text = textWidget.Text.Substring(0, l_sstart) +
                            OldText + textWidget.Text.Substring(l_sstart);
                    }
                }
                else if (CommandType == TextEditCommandType.Backspace)
                {
                    if(SelectionStart == SelectionEnd)
                    {
                        //* Case 1: Caret = Marker -> restore char that was before caret position
                        if (CaretPlace.iChar == 0)
                            throw new IndexOutOfRangeException("The command 'Backspace' must not be created if 'caret char index' is 0.");

                        // The char was removed from index caret - 1. Example: "ac", caret 2,
                        // OldText "b": inserted at 1, giving "abc" with the caret back at 2.
                        int pos = (int)CaretPlace.iChar - 1;

                        textWidget._caretPlace = CaretPlace;
                        textWidget._selectionStart = SelectionStart;
                        textWidget._selectionEnd = SelectionEnd;

                        textWidget.Text = textWidget.Text.Substring(0, pos) +
                            OldText + textWidget.Text.Substring(pos);
                    }
                    else
                    {
                        //* Case 2: Caret != Marker -> restore inbetween range
                        int l_sstart = SelectionStart.iChar <= SelectionEnd.iChar ? SelectionStart.iChar : SelectionEnd.iChar;

                        textWidget._caretPlace = CaretPlace;
                        textWidget._selectionStart = SelectionStart;
                        textWidget._selectionEnd = SelectionEnd;

                        textWidget.Text = textWidget.Text.Substring(0, l_sstart) +
                            OldText + textWidget.Text.Substring(l_sstart);
                    }
                }
                else
                {
                    if(SelectionStart == SelectionEnd)
                    {
                        //* Case 1: Caret = Marker -> revert NewText in front of caret position
                        int pos = (int)CaretPlace.iChar;

                        textWidget._caretPlace = CaretPlace;
                        textWidget._selectionStart = SelectionStart;
                        textWidget._selectionEnd = SelectionEnd;

                        // Cuts the inserted text out again at the old caret. Example: "abc", caret
                        // 1, NewText "b" gives "ac".
                        textWidget.Text = textWidget.Text.Substring(0, pos) +
                            textWidget.Text.Substring(pos+NewText.Length);
                    }
                    else
                    {
                        //* Case 2: Caret != Marker -> revert NewText inbetween range
                        int l_sstart = SelectionStart.iChar <= SelectionEnd.iChar ? SelectionStart.iChar : SelectionEnd.iChar;

                        textWidget._caretPlace = CaretPlace;
                        textWidget._selectionStart = SelectionStart;
                        textWidget._selectionEnd = SelectionEnd;

                        // Drops the inserted text at the lower end and reinserts the replaced
                        // range. Example: "aXef", lower end 1, NewText "X", OldText "bcd" gives
                        // "abcdef".
                        textWidget.Text = textWidget.Text.Substring(0, l_sstart) +
                            OldText +
                            textWidget.Text.Substring(l_sstart + NewText.Length);
                    }
                }
            }
        }

        #endregion classes

        #region Members of XrwIStylableText

        /// <summary>
        /// Occurs when the text content has valid input.
        /// </summary>
        public event ValueChangedDelegate              ValueChanged;

        #region Private Members

        void InitializeTextRessources()
        {
            // Editable brushes replace the plain background, and a separate brush is kept for the
            // insensitive state.
            BackgroundBrush = EditableBackgroundBrush;
            FocusedBackgroundBrush = EditableFocusedBackgroundBrush;
            _insensitiveBackgroundBrush = new X11SolidColorBrushInfo(AllocateClosestColor(
                                                        XrwTheme.EditableInsensitiveBackgroundColor));

            _inverseCaretColor = AllocateClosestColor(XrwTheme.InverseCaretColor);
            _selectedBgColor = AllocateClosestColor(XrwTheme.EditableInverseBackgroundColor);

            X11lib.XGCValueMask vmask = X11lib.XGCValueMask.GCFunction |
                X11lib.XGCValueMask.GCForeground |
                X11lib.XGCValueMask.GCBackground |
                X11lib.XGCValueMask.GCGraphicsExposures;
            X11lib.XGCValues gvals = new X11lib.XGCValues();
            // No GraphicsExpose or NoExpose events are wanted for copies made with these contexts,
            // such as the caret XCopyPlane.
            gvals.graphics_exposures = TBoolean.False;
            gvals.function = X11lib.XGCFunction.GXxor;
            gvals.background = TPixel.Black;
            // XOR with the pair of colours swaps them: a pixel holding TextColor.P becomes
            // TextColor.P ^ (sel ^ text) = sel, and a sel pixel becomes text, so selected glyphs
            // stay readable on the selection colour. If Styles is still empty here, TextColor
            // yields the theme text colour, which the default style added below also gets.
            gvals.foreground = _selectedBgColor.P ^ TextColor.P;

            _selectedGc = X11lib.XCreateGC(_surface.Display, _surface.Drawable, vmask, ref gvals);
            if (_selectedGc == IntPtr.Zero) {
                throw new OperationCanceledException("Can not create selection background context.");
            }

            // Three caret bitmaps, each 8 pixels wide, with heights 12, 18 and 27; RedrawContent
            // picks one by the fallback font's height. All three must exist, or initialisation
            // throws.
            _caretPixmap12px = X11lib.XCreateBitmapFromData(_surface.Display, _surface.Drawable,
                                                            CARET_BYTES_12PX, (TUint)8, (TUint)12);
            _caretPixmap18px = X11lib.XCreateBitmapFromData(_surface.Display, _surface.Drawable,
                                                            CARET_BYTES_18PX, (TUint)8, (TUint)18);
            _caretPixmap27px = X11lib.XCreateBitmapFromData(_surface.Display, _surface.Drawable,
                                                            CARET_BYTES_27PX, (TUint)8, (TUint)27);
            if(_caretPixmap12px == IntPtr.Zero || _caretPixmap18px == IntPtr.Zero ||
               _caretPixmap27px == IntPtr.Zero) {
                throw new OperationCanceledException("Can not create caret bitmap.");
            }

            vmask = X11lib.XGCValueMask.GCFunction |
                            X11lib.XGCValueMask.GCForeground |
                            X11lib.XGCValueMask.GCBackground |
                            X11lib.XGCValueMask.GCGraphicsExposures;
            gvals = new X11lib.XGCValues();
            gvals.graphics_exposures = TBoolean.False;
            gvals.function = X11lib.XGCFunction.GXxor;
            gvals.background = TPixel.Black;
            // Same XOR scheme for the caret: pixels in the text colour turn into the inverse caret
            // colour and back, so drawing the caret twice at one place restores the original
            // pixels.
            gvals.foreground = _inverseCaretColor.P ^ TextColor.P;

            _caretGc = X11lib.XCreateGC(_surface.Display, _surface.Drawable, vmask, ref gvals);
            if (_caretGc == IntPtr.Zero) {
                throw new OperationCanceledException("Can not create caret graphics context.");
            }

            Style l_style = new Style(AllocateClosestColor(XrwTheme.TextColor), TColor.FallbackTransparentWhite,
                                      false, false, FallbackFontData);

            //* Fill attribute store
            if(l_style == null)
                throw new NullReferenceException ("Unable to initialize the default style.");
            
            // This style becomes Styles[0], which TextColor, DefaultFontStyle, DefaultFontData and
            // SetDefaultFont read as the default.
            AttributeStore.Styles.Add(l_style);
        }

        #endregion Private Members

        /// <summary>
        /// Creates a new text widget with default position and size and registers the default event handlers.
        /// </summary>
        /// <param name="parent">The parent widget.</param>
        /// <returns>The new text widget.</returns>
        public static XrwText NewTextWidget(XrwCore parent)
        {
            Point origin = new Point(0, 0);
            Size assignedSize = new Size(-1, -1);
            XrwText text = new XrwText(parent, true, ref origin, ref assignedSize);
            // Without these handlers the widget reacts to no input, and ValueChanged is never
            // raised.
            RegisterDefaultEvents(text);
            return text;
        }

        /// <summary>
        /// Registers the default event handlers of the given text widget.
        /// </summary>
        /// <param name="t">The text widget.</param>
        protected static void RegisterDefaultEvents(XrwText t)
        {
            t.Enter += new EnterDelegate(t.HandleEnterDefault);
            t.Leave += new LeaveDelegate(t.HandleLeaveDefault);
            t.Motion += new MotionDelegate(t.HandleMotionDefault);
            t.ButtonPress += new ButtonPressDelegate(t.HandleButtonPressDefault);
            t.ButtonRelease += new ButtonReleaseDelegate(t.HandleButtonReleaseDefault);
            t.KeyPress += new KeyPressDelegate(t.HandleKeyPressDefault);
            // Required for ValueChanged: the message posted by the Text setter comes back through
            // this handler.
            t.ClientMessage += new ClientMessageDelegate(t.HandleClientMessageDefault);
        }

        /// <summary>
        /// Releases all resources used by this widget.
        /// </summary>
        public override void Dispose()
        {
            SimpleLog.LogLine(TraceEventType.Verbose, this.GetType().Name + "::Dispose ()");
            DisposeByParent(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Frees the graphics contexts and caret bitmaps of this widget.
        /// </summary>
        /// <param name="disposing">Whether managed resources shall be released too.</param>
        protected override void DisposeByParent(bool disposing)
        {
            // The guard makes repeated disposal a no-op; each X resource is freed only if it was
            // created.
            if (!_disposed)
            {
                if (_selectedGc != IntPtr.Zero)
                    X11lib.XFreeGC(_surface.Display, _selectedGc);
                if (_caretPixmap12px != IntPtr.Zero)
                    X11lib.XFreePixmap(_surface.Display, _caretPixmap12px);
                if (_caretPixmap18px != IntPtr.Zero)
                    X11lib.XFreePixmap(_surface.Display, _caretPixmap18px);
                if (_caretPixmap27px != IntPtr.Zero)
                    X11lib.XFreePixmap(_surface.Display, _caretPixmap27px);
                if (_caretGc != IntPtr.Zero)
                    X11lib.XFreeGC(_surface.Display, _caretGc);

                base.DisposeByParent(true);
                _disposed = true;
            }
        }

        /// <summary>
        /// Gets or sets the attribute store; it is created on first access.
        /// </summary>
        internal override InjectableAttributeStore AttributeStore {
            get {
                // Created on first access; a store assigned through the setter replaces it.
                if(__attributeStore == null) {
                   __attributeStore = new AttributeStoreForStylableText ();
                }
                return __attributeStore;
            }
            set {
                __attributeStore = value;
            }
        }

        /// <summary>
        /// Gets the text styles.
        /// </summary>
        /// <value>
        /// The text styles.
        /// </value>
        public StyleList      Styles
        {
            get
            {
                return AttributeStore.Styles;
            }
        }

        /// <summary>
        /// Sets the color of the text.
        /// </summary>
        /// <value>
        /// The color of the text.
        /// </value>
        protected TColor         TextColor
        {
            get
            {
                // Falls back to the theme text colour while no style exists, e.g. before the
                // default style is added.
                return Styles.Count > 0 ? Styles[0].ForeColor : AllocateClosestColor(XrwTheme.TextColor);
            }
            set
            {
                // Without a style the value is dropped.
                if(Styles.Count > 0)
                    Styles[0].ForeColor = value;
            }
        }

        /// <summary>
        /// Gets the default font style.
        /// </summary>
        /// <value>
        /// The default font style.
        /// </value>
        public override ITextStyle DefaultFontStyle
        {
            get
            {
                return Styles.Count > 0 ? Styles[0] : null;
            }
        }

        public override X11FontData DefaultFontData
        {
            get
            {
                return Styles.Count > 0 ? Styles[0].FontData : null;
            }
        }

        /// <summary>
        /// Sets focus to the entry widget, or removes focus.
        /// </summary>
        public bool Focused
        {
            get
            {
                return _focused;
            }
            protected set
            {
                _focused = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the widget when it is on focus.
        /// </summary>
        /// <value>
        /// The color of the widget when it is on focus.
        /// </value>
        public TColor         FocusedBackgroundColor
        {
            get
            {
                // Requires FocusedBackgroundBrush to be an X11SolidColorBrushInfo.
                return (FocusedBackgroundBrush as X11SolidColorBrushInfo).TColor;
            }
            set
            {
                // A new brush is created only when the colour changes.
                if((FocusedBackgroundBrush as X11SolidColorBrushInfo).TColor != value)
                    FocusedBackgroundBrush = new X11SolidColorBrushInfo(value);
            }
        }

        /// <summary>
        /// Gets or sets the insensitive background brush.
        /// </summary>
        /// <value>
        /// The insensitive background brush.
        /// </value>
        public X11SolidColorBrushInfo InsensitiveBackgroundBrush
        {
            get
            {
                return _insensitiveBackgroundBrush;
            }
            set
            {
                _insensitiveBackgroundBrush = value;
            }
        }

        /// <summary>
        /// Sets the horizontal text align.
        /// </summary>
        /// <value>
        /// The horizontal text align.
        /// </value>
        public float          HorzTextAlign
        {
            get
            {
                return _horzTextAlign;
            }
            set
            {
                // Clamped to [0, 1]: 1.5 becomes 1, -0.2 becomes 0.
                _horzTextAlign = Math.Min(1, Math.Max(0, value));
            }
        }

        /// <summary>
        /// Sets the vertical text align.
        /// </summary>
        /// <value>
        /// The vertical text align.
        /// </value>
        public float          VertTextAlign
        {
            get
            {
                return _vertTextAlign;
            }
            set
            {
                _vertTextAlign = Math.Min(1, Math.Max(0, value));
            }
        }

        /// <summary>
        /// Sets the text.
        /// </summary>
        /// <value>
        /// The text.
        /// </value>
        public String              Text
        {
            get
            {
                return _text;
            }
            set
            {
                // Single-line widget: all line breaks are removed and null becomes an empty
                // string. Example: "a", CR, LF, "b" becomes "ab".
                String s = String.IsNullOrEmpty(value) ? "" :
                    value.
                    Replace("\r\n", "").
                    Replace("\r", "").
                    Replace("\n", "");

                // Only a real change posts the value-changed message and redraws; assigning equal
                // text does neither.
                if (_text != s)
                {
                    _text = s;

                    X11PaintEventArgs args = new X11PaintEventArgs(
                        new X11Graphics(_surface, _gc), ClipArea());

                    // The message is only posted here; ValueChanged is raised later, when
                    // HandleClientMessageDefault receives it.
                    SendValueChangedClientMessage();
                    Redraw(args, AsXrwICompositeChildWrapper);
                }
            }
        }

        /// <summary>
        /// Text buffer for implementing clipboard behaviour.
        /// </summary>
        public String              ClipboardbufferText
        {
            get
            {
                return _copybufferText;
            }
        }

        /// <summary>
        /// String representation of a regular expression.
        /// It represents logical pattern the user's text input is validated with.
        /// </summary>
        public String              ValidationPattern
        {
            get
            {
                return _validationRegEx != null ? _validationRegEx.ToString() : "";
            }
            set
            {
                // Null or empty removes validation. An invalid pattern makes the Regex constructor
                // throw before the assignment, so the previous pattern stays. IsMatch is
                // unanchored, so only ^ and $ in the pattern constrain the whole text.
                _validationRegEx = String.IsNullOrEmpty(value) ? null :
                    new Regex(value);
            }
        }

        /// <summary>
        /// Gets or sets the left-, right-, top- and bottom-margin of this widget.
        /// The margins refer to the free space between client area and that area where
        /// the contained text resides in.
        /// </summary>
        /// <value>
        /// The widget's top-, bottom-, left- and right-margin.
        /// (Setting this property value sets the left-, right-, top- and bottom-margin to
        /// the same value.)
        /// </value>
        public int              Padding
        {
            set
            {
                // Write-only shortcut for all four paddings used by ContentArea and RequiredSize.
                _leftPadding = _rightPadding = _topPadding = _bottomPadding = value;
            }
        }

        /// <summary>
        /// Gets or sets the left-margin of this widget.
        /// </summary>
        /// <value>
        /// The widget values of left-, right-, top- and bottom-margin.
        /// </value>
        public int              LeftMargin
        {
            get
            {
                return _leftPadding;
            }
            set
            {
                _leftPadding = value;
            }
        }

        /// <summary>
        /// Gets or sets the right-margin of this widget.
        /// </summary>
        /// <value>
        /// The widget values of left-, right-, top- and bottom-margin.
        /// </value>
        public int              RightMargin
        {
            get
            {
                return _rightPadding;
            }
            set
            {
                _rightPadding = value;
            }
        }

        /// <summary>
        /// Gets or sets the top-margin of this widget.
        /// </summary>
        /// <value>
        /// The widget values of left-, right-, top- and bottom-margin.
        /// </value>
        public int              TopMargin
        {
            get
            {
                return _topPadding;
            }
            set
            {
                _topPadding = value;
            }
        }

        /// <summary>
        /// Gets or sets the bottom-margin of this widget.
        /// </summary>
        /// <value>
        /// The widget values of left-, right-, top- and bottom-margin.
        /// </value>
        public int              BottomMargin
        {
            get
            {
                return _bottomPadding;
            }
            set
            {
                _bottomPadding = value;
            }
        }

        /// <summary>
        /// Sets the caret place.
        /// </summary>
        /// <value>
        /// The caret place.
        /// </value>
        public Place      CaretPlace
        {
            get
            {
                return _caretPlace;
            }
            set
            {
                // An equal place skips the redraw; code writing _caretPlace directly must redraw
                // itself.
                if (_caretPlace == value)
                    return;

                _caretPlace = value;

                X11PaintEventArgs args = new X11PaintEventArgs(
                    new X11Graphics(_surface, _gc), ClipArea());

                Redraw( args, AsXrwICompositeChildWrapper );
            }
        }

        /// <summary>
        /// Sets the selection start marker.
        /// The selection can be done by left clicking at the edges of the selected region
        /// and pull the cursor to the counter edges of the selected region.
        /// </summary>
        /// <value>
        /// The selection start.
        /// </value>
        public Place      SelectionStart
        {
            get
            {
                return _selectionStart;
            }
            set
            {
                if(_selectionStart == value)
                    return;

                _selectionStart = value;

                X11PaintEventArgs args = new X11PaintEventArgs(
                    new X11Graphics(_surface, _gc), ClipArea());

                Redraw( args, AsXrwICompositeChildWrapper );
            }
        }

        /// <summary>
        /// Sets the selection end marker.
        /// </summary>
        /// <value>
        /// The selection end.
        /// </value>
        public Place      SelectionEnd
        {
            get
            {
                return _selectionEnd;
            }
            set
            {
                if(_selectionEnd == value)
                    return;

                _selectionEnd = value;

                X11PaintEventArgs args = new X11PaintEventArgs(
                    new X11Graphics(_surface, _gc), ClipArea());

                Redraw( args, AsXrwICompositeChildWrapper );
            }
        }

        #endregion Members of XrwIStylableText

        /// <summary>
        /// Gets the Unicode-character index of a given absolute screen (text-widget-relative) position.
        /// </summary>
        /// <returns>
        /// The char index of, screen x position.
        /// </returns>
        /// <param name='position'>
        /// Screen (text-widget-relative) absolute (.X) position.
        /// </param>
        public Int32 CharIndexOfPosition(Int32 position)
        {
            Rect l_ca = ContentArea();
            StyleText l_txt = new StyleText(_text, Styles, _surface, false);

            Rect content_bounds = MeasureTextLineBoundings(_surface, _gc,
                                                         Styles, l_txt, 0, l_ca,
                                                         _horzTextAlign, _vertTextAlign
                                                        );

            // Positions left of the text give 0 and right of it give the length; with a zero text
            // width every position ends here, so the division below never sees a zero width.
            if(position <= content_bounds.X)
                return 0;

            if(position >= content_bounds.Right)
                return _text.Length;

            // Linear estimate that assumes equal character widths. Example: 10 chars, bounds X 5
            // and width 100, position 55: 10 * 50 / 100 = 5. The cast truncates toward zero.
            Int32 l_i = (Int32) ((_text.Length *  (position - content_bounds.X)) / content_bounds.Width);

            return l_i;
        }

        /// <summary>
        /// Execute a given command checking for regular expression match.
        /// </summary>
        /// <param name='cmd'>
        /// Command to do if no regExpr available or reg-expr does check positive for the given command; otherwise
        /// undo is done and false gets returned.
        /// </param>
        public bool ValidatedDo(TextEditCommand cmd)
        {
            // A null command counts as accepted.
            if(cmd == null)
                return true;

            if(_validationRegEx == null)
            {
                cmd.Do(this);
                return true;
            }

            // The command is applied first and taken back on mismatch, so a rejected edit still
            // assigns Text twice and posts two value-changed messages. Callers add the command to
            // the undo list only when true is returned.
            String l_do = cmd.Do(this);
            Boolean l_bMatch = _validationRegEx.IsMatch(l_do);

            if(!l_bMatch)
                cmd.Undo(this);

            return l_bMatch;
        }

        private void SetCopyBuffer()
        {
            // The selection may run either way; the copied range lies between the lower and the
            // higher marker, and is empty when they coincide.
            if(_selectionStart < _selectionEnd)
                _copybufferText = _text.Substring((int)_selectionStart.iChar,
                                                  (int)(_selectionEnd.iChar - _selectionStart.iChar));
            else if(_selectionEnd < _selectionStart)
                _copybufferText = _text.Substring((int)_selectionEnd.iChar,
                                                  (int)(_selectionStart.iChar - _selectionEnd.iChar));
            else
                _copybufferText = "";
        }

        /// <summary>
        /// Pastes the inputted text's fragment.
        /// </summary>
        /// <param name='input'>
        /// Text to paste as fragment.
        /// </param>
        public void Paste(String input)
        {
            // An empty paste creates no command and leaves the redo list intact.
            if (input != "")
            {
                TextEditCommand cmd = new TextEditCommand(TextEditCommandType.Insert, _caretPlace,
                                                          _selectionStart, _selectionEnd, input);

                if (ValidatedDo(cmd)) {
                    // An accepted new edit clears the redo history, as in every editing path.
                    _undoList.Add(cmd);
                    _redoList.Clear();
                }
            }
        }

        void SendValueChangedClientMessage()
        {
            /// A user has entered a text, click leave the focused textentry.
            /// Need to send the surrounding scrolled window a xevent, that
            /// lets it repick the entrie's text (knowing it has a new value, mainly).

            XEvent event_;

            event_ = new XEvent();
            event_.ClientMessageEvent.type = XEventName.ClientMessage;
            event_.ClientMessageEvent.display = _surface.Display;
            event_.ClientMessageEvent.window = _surface.Drawable;
            // ptr1 holds this window and ptr2 the 'f' marker; HandleClientMessageDefault raises
            // ValueChanged only for a message carrying both.
            event_.ClientMessageEvent.message_type = ApplicationShell.GenericClientMessage;
            event_.ClientMessageEvent.send_event = X11.TBoolean.True;
            event_.ClientMessageEvent.format =  (TInt)32;
            event_.ClientMessageEvent.ptr1 = _surface.Drawable;
            event_.ClientMessageEvent.ptr2 = (IntPtr) (int) 'f';
            event_.ClientMessageEvent.ptr3 = IntPtr.Zero;
            event_.ClientMessageEvent.ptr4 = IntPtr.Zero;

            // Sent to this widget's own window with an empty event mask, which in the X protocol
            // delivers the event to the client that created the window.
            X11.TInt lResult = X11lib.XSendEvent(_surface.Display, _surface.Drawable,
                                                 TBoolean.True, 0, ref event_);

            // XSendEvent returns zero when the event could not be converted; the failure is only
            // logged, and ValueChanged is then not raised for this change.
            if (lResult == TInt.False)
                SimpleLog.LogLine(TraceEventType.Warning,
                                  String.Format("{0}::SendValueChangedClientMessage () Can not send client message event!"
                                               , this.GetType().Name));
        }

        /// <summary>
        /// Gets the minimum size this widget requires to fit its contents, client and borders.
        /// </summary>
        /// <returns>Minimum size this widget requires.</returns>
        public override Size MinimumSize()
        {
            // Room for a 16 x 16 text area plus padding, border, frame and margin.
            return RequiredSize (16.0, 16.0);
        }

        /// <summary>
        /// Gets the preferred size of a widget to fit its contents with around the given surroundings.
        /// </summary>
        /// <returns>Preferred size the surrounding grants to this widget.</returns>
        /// <param name="availableSize">Available size on the parent's visible surface.</param>
        public override Size PreferredSize(Size availableSize)
        {
            Size size = new Size();

            StyleText l_txt = new StyleText(_text, Styles, _surface, false);
            // [out] Size[] line_sizes
            Size[] line_sizes = null;
            ///[out] Size[] line_sizes - individual extents of the according .line of stext (one for each line); in case
            /// !FallbackArea.EqualsByMembers( Size.Empty ) no [out] line_sizes are available (==null)
            Size l_txt_size = _surface.TextBoundings(_gc, Styles, l_txt, l_txt.Start, l_txt.End,
                                                     out line_sizes);

            //* Required widget size to accomodate the contained text
            size = RequiredSize (Math.Max (16.0, (double)l_txt_size.Width),
                                 Math.Max (16.0, (double)l_txt_size.Height));

            //* Minimum widget sizes
            Size min_size = MinimumSize ();

            // Never smaller than MinimumSize in either dimension.
            size.Width = Math.Max (size.Width, min_size.Width);
            size.Height = Math.Max (size.Height, min_size.Height);

            ///Explicit size: let the entire surface be available
            ///Explicit size taking precedence over computed size
            if(_fixedSize.Width > 0 && _fixedSize.Width > min_size.Width)
                size.Width = _fixedSize.Width;
            else if(_fixedSize.Width > 0)
                size.Width = min_size.Width;

            // As for the width above: a positive fixed size wins when it exceeds the minimum, a
            // smaller one yields the minimum. Example: fixed height 10 with minimum 30 gives 30.
            // Zero or less means no fixed size.
            if(_fixedSize.Height > 0 && _fixedSize.Height > min_size.Height)
                size.Height = _fixedSize.Height;
            else if(_fixedSize.Height > 0)
                size.Height = min_size.Height;

            return size;
        }

        private Size RequiredSize (double minTextWidth, double minTextHeight)
        {
            // Example: border width 1 and frame width 2 give 3 per side, 6 in all.
            double borderWidth = (double)(_borderStyle.Width) + AttributeStore.FrameWidth; //* outer frame is for the border and inner frame for the shape
            double margin = borderWidth + borderWidth;
            //* Start with text extents and padding
            Size size = new Size(minTextWidth + _leftPadding + _rightPadding,
                                 minTextHeight + _topPadding + _bottomPadding);

            //* Add widget margins to that size
            ///Explicit width preference size
            if (_fixedSize.Width > 0 && _fixedSize.Width > size.Width + Margin.Width + margin) {
                // A fixed size is used only if it exceeds the computed size including margins;
                // otherwise the margins are added.
                size.Width = _fixedSize.Width;
            }
            else {
                size.Width += Margin.Width + margin;
            }

            ///Explicit height preference size
            if (_fixedSize.Height > 0 && _fixedSize.Height > size.Height + Margin.Height + margin) {
                size.Height = _fixedSize.Height;
            }
            else {
                size.Height += Margin.Height + margin;
            }

            return size;
        }

        /// <summary>
        /// Returns the current font color of widget.
        /// </summary>
        /// <returns>
        /// The font color.
        /// </returns>
        public override TColor GetFontColor()
        {
            // Black when no default style exists.
            return DefaultFontStyle != null ? DefaultFontStyle.ForeColor : TColor.Black;
        }

        /// <summary>
        /// Sets the font color of widget.
        /// </summary>
        /// <param name='fontColor'>
        /// The new font color to apply to the widget If().
        /// </param>
        public override bool SetFontColor(TColor fontColor)
        {
            if (DefaultFontStyle != null)
            {
                DefaultFontStyle.ForeColor = fontColor;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Set the widget's font style to the closest available match according to the given print query and
        /// maximal desired fontification.
        /// </summary>
        /// <param name='fontSpecification'>
        /// A string font print query of the form "-*-{regex}-{regex}-*-*-16-*-*-*-*-*-*-*"; e.g. Arial, size 16
        /// (default resolution of an X11 font server is 72dpi).
        /// </param>
        /// <param name='maxFuzzification'>
        /// A mask value describing wether character width shall be modified (lagerstretch) or font scale
        /// optimtized for char cell alignment in a given number of lines and columns.
        /// </param>
        public override bool SetDefaultFont(String fontSpecification,
                                  X11FontService.FuzzyficationPreference maxFuzzification)
        {
            //* Get font metrics
            X11FontData fi = null;
            // The font is looked up before the style check, so false results from an unknown font
            // as well as from an empty style list.
            PrepareFont(fontSpecification, maxFuzzification, out fi);
            if(fi == null)
                return false;

            if(Styles.Count <= 0)
                return false;

            // Every style sharing the default style's font resource gets the new font; styles with
            // another font keep theirs.
            XID l_orig_font = Styles[0].FontData.FontResourceId;
            for(Int32 t = 0; t < Styles.Count; t++)
            {
                if(Styles[t].FontData.FontResourceId == l_orig_font)
                   Styles[t].FontData = fi;
            }

            return true;
        }

        /// <summary>
        /// Gets the area that is free to draw content in (for example text if widget is about displaying text).
        /// XrwVisibleRectObj implementation.
        /// </summary>
        /// <returns>Free space area in the loaded widget surface.</returns>
        public override Rect  ContentArea()
        {
            Rect l_returnRect = ClientArea ();

            // Shrinks by the frame on each side, then by the padding. Example: client X 0, width
            // 100, frame 2, left and right padding 3: X 5, width 90.
            l_returnRect.X += (double)AttributeStore.FrameWidth;
            l_returnRect.Width -= (double)AttributeStore.FrameWidth * 2.0;
            l_returnRect.Y += (double)AttributeStore.FrameWidth;
            l_returnRect.Height -= (double)AttributeStore.FrameWidth * 2.0;

            l_returnRect.X += _leftPadding;
            l_returnRect.Width -= _leftPadding + _rightPadding;
            l_returnRect.Y += _topPadding;
            l_returnRect.Height -= _topPadding + _bottomPadding;
            return l_returnRect;
        }

        /// <summary>
        /// Widget event handler. XrwKeyEvent types go to .KeyPress.
        /// A widget can inject its own event handlers by collecting
        /// her handlers and then subscribing to those events by the widget
        /// constructor (which is in turn called by the widget's class' static
        /// constructor).
        /// </summary>
        /// <param name="source">The source that called this event, the specific widget which handles it.</param>
        /// <param name="e">Event object.</param>
        /// <returns></returns>
        void HandleKeyPressDefault(XrwRectObj source, XrwKeyEvent e, IntPtr inputContext)
        {
            TInt l_status = TInt.False;

            //* Look up the chars and the key symbol
            TInt l_chars = X11lib.XwcLookupString(
                inputContext, ref e.Event,
                e.LookupStringBuffer, (TInt)e.LookupStringBuffer.Length, ref e.KeySym, ref l_status
            ) ;

            // The lookup reports a keysym, chars or both. Keys handled in this branch return, so
            // they never reach the char branch below.
            if((int)l_status == (int)X11.TXLookupStatus.LookupKeySym ||
               (int)l_status == (int)X11.TXLookupStatus.Both)
            {
                // An insensitive widget ignores editing and navigation keys.
                if( Sensitive )
                {
                    //* Handle non-unicode-chars
                    //************************************
                    //* Delete
                    if( e.KeySym == (XID) X11.TKeySym.Delete )
                    {
                        //*   Delete key (toward right)
                        if(_caretPlace.iChar < _text.Length)
                        {
                            // Checked above: Delete without a selection needs a char after the
                            // caret, or ExecuteDo's Substring throws.
                            TextEditCommand l_cmd = new TextEditCommand(TextEditCommandType.Delete,
                                                                        _caretPlace, _selectionStart, _selectionEnd, "");

                            if (ValidatedDo(l_cmd)) {
                                _undoList.Add (l_cmd);
                                _redoList.Clear ();
                            }
                        }

                        e.Result = (int)X11.TXResult.Done;
                        return;
                    }
                    //*   Backspace key (toward left
                    else if( e.KeySym == (XID) X11.TKeySym.BackSpace )
                    {
                        // Matches the command's precondition: Backspace throws when created with
                        // the caret at 0.
                        if(_caretPlace.iChar > 0)
                        {
                            TextEditCommand l_cmd = new TextEditCommand(TextEditCommandType.Backspace,
                                                                        _caretPlace, _selectionStart, _selectionEnd, "");

                            if (ValidatedDo(l_cmd))
                            {
                                _undoList.Add(l_cmd);
                                _redoList.Clear();
                            }
                        }

                        e.Result = (int)X11.TXResult.Done;
                        return;
                    }
                    //* Left
                    else if( e.KeySym == (XID) X11.TKeySym.Left )
                    {
                        // The caret moves one left and stops at 0.
                        _caretPlace = _caretPlace.iChar > 0 ? new Place(_caretPlace.iChar - 1, _caretPlace.iLine) :
                            new Place(0, _caretPlace.iLine);

                        //* Shift
                        if((e.Event.state & X11.TModMask.ShiftMask) != X11.TModMask.ShiftMask)
                            _selectionStart = _caretPlace;
                        // Without Shift the selection collapses onto the caret; with Shift the
                        // anchor in _selectionStart stays and only the end follows the caret.
                        _selectionEnd = _caretPlace;

                        // The fields were written directly, bypassing the property setters, so the
                        // redraw is done here.
                        X11PaintEventArgs l_pea = new X11PaintEventArgs(new X11Graphics(_surface, _gc), ClipArea());
                        Redraw (l_pea, AsXrwICompositeChildWrapper);

                        e.Result = (int)X11.TXResult.Done;
                        return;
                    }
                    //* Right
                    else if( e.KeySym == (XID) X11.TKeySym.Right )
                    {
                        // The caret moves one right and stops at the text length.
                        _caretPlace = _caretPlace.iChar < Text.Length ? new Place(_caretPlace.iChar + 1, _caretPlace.iLine) :
                            new Place(Text.Length, _caretPlace.iLine);

                        //* Shift
                        if((e.Event.state & X11.TModMask.ShiftMask) != X11.TModMask.ShiftMask)
                            _selectionStart = _caretPlace;
                        _selectionEnd = _caretPlace;

                        X11PaintEventArgs l_pea = new X11PaintEventArgs(new X11Graphics(_surface, _gc), ClipArea());
                        Redraw (l_pea, AsXrwICompositeChildWrapper);

                        e.Result = (int)X11.TXResult.Done;
                        return;
                    }
                    //* Home
                    else if( e.KeySym == (XID) X11.TKeySym.Home )
                    {
                        // Only the char index changes; the Shift rule is the same as for Left and
                        // Right.
                        _caretPlace.iChar = 0;

                        //* Shift
                        if((e.Event.state & X11.TModMask.ShiftMask) != X11.TModMask.ShiftMask)
                            _selectionStart = _caretPlace;
                        _selectionEnd = _caretPlace;

                        X11PaintEventArgs l_pea = new X11PaintEventArgs(new X11Graphics(_surface, _gc), ClipArea());
                        Redraw (l_pea, AsXrwICompositeChildWrapper);

                        e.Result = (int)X11.TXResult.Done;
                        return;
                    }
                    //* End
                    else if( e.KeySym == (XID) X11.TKeySym.End )
                    {
                        _caretPlace.iChar = Text.Length;

                        //* Shift
                        if((e.Event.state & X11.TModMask.ShiftMask) != X11.TModMask.ShiftMask)
                            _selectionStart = _caretPlace;
                        _selectionEnd = _caretPlace;

                        X11PaintEventArgs l_pea = new X11PaintEventArgs(new X11Graphics(_surface, _gc), ClipArea());
                        Redraw (l_pea, AsXrwICompositeChildWrapper);

                        e.Result = (int)X11.TXResult.Done;
                        return;
                    }
                }
            }

            // Reached for char input and for keysyms not handled above.
            if((int)l_status == (int)X11.TXLookupStatus.LookupChars ||
               (int)l_status == (int)X11.TXLookupStatus.Both)
            {
                //* handle unicode-chars
                if( Sensitive )
                {
                    //* For usability reasons clipboard must provide that function
                    if( (e.Event.state & X11.TModMask.ControlMask) == X11.TModMask.ControlMask &&
                        l_chars == X11.TInt.True &&
                        e.LookupStringBuffer[0] == (TWchar)0x1A ) //* Ctrl+Z (DOS EOF now undo)
                    {
                        //*   Undo command
                        if (_undoList.Count > 0)
                        {
                            // The last command is moved onto the redo list before it is reverted.
                            TextEditCommand l_cmd = _undoList[_undoList.Count - 1];
                            _undoList.Remove (l_cmd);
                            _redoList.Add (l_cmd);
                            l_cmd.Undo (this);
                        }

                        e.Result = (int)X11.TXResult.Done;
                        return;
                    }
                    //* For usability reasons clipboard must provide that function
                    else if( (e.Event.state & X11.TModMask.ControlMask) == X11.TModMask.ControlMask &&
                        l_chars == X11.TInt.True &&
                        e.LookupStringBuffer[0] == (TWchar)0x19 ) //* Ctrl+Y (DOS EM now redo)
                    {
                        //*   Redo command
                        if (_redoList.Count > 0)
                        {
                            TextEditCommand l_cmd = _redoList[_redoList.Count - 1];
                            _redoList.Remove (l_cmd);
                            _undoList.Add (l_cmd);
                            // Redo replays Do directly; ExecuteDo recomputes OldText from the text
                            // that Undo restored.
                            l_cmd.Do (this);
                        }

                        e.Result = (int)X11.TXResult.Done;
                        return;
                    }
                    //* For usability reasons clipboard must provide that function
                    else if( (e.Event.state & X11.TModMask.ControlMask) == X11.TModMask.ControlMask &&
                        l_chars == X11.TInt.True &&
                        e.LookupStringBuffer[0] == (TWchar)0x3 ) //* Ctrl+C (DOS stop/cancel now copy)
                    {
                        XrwApplicationShell l_appShell = ApplicationShell as XrwApplicationShell;
                        if(_selectionStart != _selectionEnd && l_appShell != null)
                        {
                            SetCopyBuffer();
                            // The shell receives a separate string copy of the buffer together
                            // with the event time.
                            l_appShell.ProvideClipboardText(e.Event.time, new String(_copybufferText.ToCharArray()));
                        }
                    }
                    //* For usability reasons clipboard must provide that function
                    else if( (e.Event.state & X11.TModMask.ControlMask) == X11.TModMask.ControlMask &&
                        l_chars == X11.TInt.True &&
                        e.LookupStringBuffer[0] == (TWchar)0x18 ) //* Ctrl+X (DOS CANCEL now cut)
                    {
                        XrwApplicationShell l_appShell = ApplicationShell as XrwApplicationShell;
                        if(_selectionStart != _selectionEnd && l_appShell != null)
                        {
                            // The selection goes to the clipboard before the Delete command
                            // removes it.
                            SetCopyBuffer();
                            l_appShell.ProvideClipboardText(e.Event.time, new String(_copybufferText.ToCharArray()));
                            TextEditCommand l_cmd = new TextEditCommand(TextEditCommandType.Delete,
                                                                    _caretPlace, _selectionStart, _selectionEnd, "");

                            if (ValidatedDo(l_cmd))
                            {
                                _undoList.Add (l_cmd);
                                _redoList.Clear ();
                            }
                        }
                    }
                    //* For usability reasons clipboard must provide that function
                    else if( (e.Event.state & X11.TModMask.ControlMask) == X11.TModMask.ControlMask &&
                        l_chars == X11.TInt.True &&
                        e.LookupStringBuffer[0] == (TWchar)0x16 ) //* Ctrl+V (DOS SYN now paste)
                    {
                        XrwApplicationShell l_appShell = ApplicationShell as XrwApplicationShell;
                        // Only requests the clipboard content; this handler inserts nothing
                        // itself.
                        if(l_appShell != null)
                            l_appShell.RequestClipboardText (_surface, e.Event.time);

                        return;
                    }
                    else
                    {
                        String l_chs = "";
                        // Collects every looked-up wide char; with no chars the string stays empty
                        // and nothing is inserted.
                        for(Int32 t = 0; t < (int)l_chars; t++)
                            l_chs += new String ((char) e.LookupStringBuffer[t], 1);
                        
                        //* Try to enter a char
                        if(l_chs != "")
                        {
                            TextEditCommand l_cmd = new TextEditCommand(TextEditCommandType.Insert,
                                                                        _caretPlace, _selectionStart, _selectionEnd, l_chs);

                            if (ValidatedDo(l_cmd))
                            {
                                _undoList.Add(l_cmd);
                                _redoList.Clear();
                            }
                        }

                        e.Result = (int)X11.TXResult.Done;
                        return;
                    }
                }
                else
                {
                    //* Only copy to clipboard is allowed if the widget is insensitive
                    if( (e.Event.state & X11.TModMask.ControlMask) == X11.TModMask.ControlMask &&
                        l_chars == X11.TInt.True &&
                        e.LookupStringBuffer[0] == (TWchar)0x3 ) //* Ctrl+C (DOS stop/cancel now copy)
                    {
                        // An insensitive widget still allows copying a selection.
                        XrwApplicationShell l_appShell = ApplicationShell as XrwApplicationShell;
                        if(_selectionStart != _selectionEnd && l_appShell != null)
                        {
                            SetCopyBuffer();
                            l_appShell.ProvideClipboardText(
                                e.Event.time, new String(_copybufferText.ToCharArray() ) );
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Widget event handler. A widget can inject its own event handlers by collecting
        /// her handlers and then subscribing to those events by the widget constructor (which is in turn called by
        /// the widget's class' static constructor).
        /// </summary>
        /// <param name="source">The source that called this event, the specific widget which handles it.</param>
        /// <param name="e">Event object.</param>
        /// <returns></returns>
        protected void HandleEnterDefault(XrwRectObj source, XrwCrossingEvent e)
        {
            // Focus follows the pointer: entering sets it, leaving clears it, and the redraw
            // switches the background brush.
            _focused  = true;

            X11PaintEventArgs args = new X11PaintEventArgs(new X11Graphics(_surface, _gc), ClipArea());
            Redraw(args, AsXrwICompositeChildWrapper);

            e.Result = (int)X11.TXResult.Done;
        }

        /// <summary>
        /// Widget event handler.
        /// </summary>
        /// <param name="source">The source that called this event, the specific widget which handles it.</param>
        /// <param name="e">Event object.</param>
        protected void HandleLeaveDefault(XrwRectObj source, XrwCrossingEvent e)
        {
            _focused  = false;

            X11PaintEventArgs args = new X11PaintEventArgs(new X11Graphics(_surface, _gc), ClipArea());
            Redraw(args, AsXrwICompositeChildWrapper);

            e.Result = (int)X11.TXResult.Done;
        }

        void HandleMotionDefault(XrwRectObj source, XrwMotionEvent e)
        {
            e.Result = (int)X11.TXResult.Done;

            // Only a drag with button 1 held extends the selection; the anchor set on press stays.
            if((e.Event.state & X11.TModMask.Button1Mask) == X11.TModMask.Button1Mask)
            {
                Int32 l_cp = CharIndexOfPosition((Int32) e.Event.x);

                // Redraws only when the char index under the pointer changes.
                if(l_cp != _selectionEnd.iChar)
                {
                    _selectionEnd.iChar = l_cp;
                    _caretPlace = _selectionEnd;

                    InvokeRedraw(AsXrwICompositeChildWrapper);
                }
            }
        }

        /// <summary>
        /// Widget event handler.
        /// </summary>
        /// <param name="source">The source that called this event, the specific widget which handles it.</param>
        /// <param name="e">Event object.</param>
        protected void HandleButtonPressDefault(XrwRectObj source, XrwButtonEvent e)
        {
            // A press places the caret and collapses the selection at the clicked char.
            _selectionStart.iChar = CharIndexOfPosition((Int32)e.Event.x);
            _selectionEnd = _selectionStart;
            _caretPlace = _selectionStart;

            InvokeRedraw(AsXrwICompositeChildWrapper);

            e.Result = (int)X11.TXResult.Done;
        }

        /// <summary>
        /// Widget event handler.
        /// </summary>
        /// <param name="source">The source that called this event, the specific widget which handles it.</param>
        /// <param name="e">Event object.</param>
        protected void HandleButtonReleaseDefault(XrwRectObj source, XrwButtonEvent e)
        {
            // Release fixes the selection end at the pointer; the anchor from the press stays.
            _selectionEnd.iChar = CharIndexOfPosition((Int32)e.Event.x);
            _caretPlace = _selectionEnd;

            InvokeRedraw(AsXrwICompositeChildWrapper);

            e.Result = (int)X11.TXResult.Done;
        }


        internal override void OnExpose(XrwExposeEvent e)
        {
            // Nothing is drawn before the widget is realized.
            if(!_realized)
                return;

            X11PaintEventArgs pea = new X11PaintEventArgs(new X11Graphics(_surface, _gc), ClipArea());
            Redraw(pea, AsXrwICompositeChildWrapper);

            e.Result = (int)X11.TInt.True;
        }


        /// <summary>
        /// XrwText widget's redraw method. XrwText widget's justification is by default aligned
        /// left-center (all other values do have no effect on redraw).
        /// </summary>
        /// <param name='paintEventArgs'>
        /// Paint event arguments.
        /// </param>
        protected override void Redraw(X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper)
        {
            // A widget without an assigned area draws nothing.
            if(_assignedSize.Width < 1 || _assignedSize.Height < 1)
                return;

            //* The gui implementation makes brushes adopt different states
            if(WmShell != null && !WmShell.HasFocus)
            {
                // While the shell window lacks focus, hover and focus are cleared so the unfocused
                // background is drawn.
                MouseOver = false;
                Focused = false;
            }

            X11BrushInfo l_bg = null;
            // Priority: insensitive brush, then focused, then normal; XAML triggers below may
            // still replace it.
            if (!Sensitive)
                l_bg = InsensitiveBackgroundBrush;
            else if (Focused)
                l_bg = FocusedBackgroundBrush;
            else
                l_bg = BackgroundBrush;

            //* Apply Xaml trigger action implementations that are designed for visual attributes
            TColor shadow_color_dark = AttributeStore.ShadowColorDark;
            TColor shadow_color_light = AttributeStore.ShadowColorLight;

            XrwICompositeChildXamlWrapper xaml_w = wrapper as XrwICompositeChildXamlWrapper;
            if(xaml_w == null && wrapper is XrwXAML.XrwIObjectForXaml)
                xaml_w = ((XrwXAML.XrwIObjectForXaml)wrapper).XamlWrapper;

            if(xaml_w != null)
                 XrwCore.ApplyTriggers(xaml_w, Sensitive,
                                      false, MouseOver, false,
                                      ref l_bg, ref shadow_color_dark, ref shadow_color_light);

            //* Draw background
            DrawBackground(paintEventArgs.Graphics, paintEventArgs.ClipRectangle, TFrameTypeExt.None, 0, 0, l_bg);

            //* Draw outer border -- must not overlap with contents
            if(_borderStyle.Width > 0)
            {
                // The border is drawn on the clip rectangle grown by the margin.
                DrawBorder (
                    paintEventArgs.Graphics,
                    Rect.Inflate (paintEventArgs.ClipRectangle, Margin),
                    _borderStyle.Width,
                    _borderStyle.Color
                );
            }

            //* Client area includes the outer border (widget border)
            Rect clientArea = ClientArea ();

            //* Draw inner frame (shape style) around client area in case frame shadeing is desired
            if(_frameType != TFrameType.None)
            {
                DrawFrame (paintEventArgs.Graphics, clientArea, _frameType,
                           AttributeStore.FrameWidth, _frameCornerRadius,
                           shadow_color_dark, shadow_color_light);
            }

            RedrawContent(paintEventArgs);
        }

        /// <summary>
        /// XrwText widget's redraw method. XrwText widget's justification is by default aligned
        /// left-center (all other values do have no effect on redraw).
        /// </summary>
        /// <param name='paintEventArgs'>
        /// Paint event arguments.
        /// </param>
        protected virtual void RedrawContent(X11PaintEventArgs paintEventArgs)
        {
            if(_assignedSize.Width < 1 || _assignedSize.Height < 1)
                return;

            Rect clientArea = ContentArea ();
            Rect textbounds;
            textbounds = new Rect();

            //* Text line bottom "line" alignment actually is not an alignment but only the minimum of the distance
            //* the first line of input text is away from the content rectangle's top.
            Double lineY = clientArea.Y + 1;

            if(_text.Length > 0)
            {
                paintEventArgs.Graphics.NativeSurface.SetForeground
                    (
                        paintEventArgs.Graphics.NativeGC,
                        TextColor
                    );

                textbounds = DrawTextLineCliped(
                    paintEventArgs.Graphics.NativeSurface,
                    paintEventArgs.Graphics.NativeGC,
                    Styles,
                    false, new StyleText(_text, Styles, _surface,false), 0 /* no indentation on the first line */,
                    clientArea, _horzTextAlign, _vertTextAlign,
                    false
                );
                // Selection and caret are placed from the top of the drawn text; with empty text
                // the content top plus 1 is kept.
                lineY = textbounds.Top;
            }

            // A parent that requests keyboard input gets selection and caret drawn even without
            // pointer focus.
            bool parentReqKeyboard = Parent is XrwIOverrideShellWithKeyboardRequest;

            //* Draw selection background
            if(_focused || parentReqKeyboard)
            {
                if(_text.Length > 0)
                {
                    // Markers are clamped into 0..Length and written back, since Text can be
                    // assigned without moving them.
                    if(_selectionStart.iChar < 0)
                        _selectionStart.iChar = 0;
                    if(_selectionStart.iChar > _text.Length)
                        _selectionStart.iChar = _text.Length;

                    if(_selectionEnd.iChar < 0)
                        _selectionEnd.iChar = 0;
                    if(_selectionEnd.iChar > _text.Length)
                        _selectionEnd.iChar = _text.Length;

                    if(_selectionStart != _selectionEnd)
                    {
                        StyleText l_stxtStart = new StyleText(_text.Substring (0, (int) _selectionStart.iChar), Styles, _surface, false);
                        Size[] sizes = null;
                        Size l_start_x = paintEventArgs.Graphics.NativeSurface.TextBoundings (
                            paintEventArgs.Graphics.NativeGC, Styles, l_stxtStart, l_stxtStart.Start, l_stxtStart.End, out sizes
                        );

                        StyleText l_stxtEnd = new StyleText(_text.Substring (0, (int) _selectionEnd.iChar), Styles, _surface, false);
                        Size l_end_x = paintEventArgs.Graphics.NativeSurface.TextBoundings (
                            paintEventArgs.Graphics.NativeGC, Styles, l_stxtEnd, l_stxtEnd.Start, l_stxtEnd.End, out sizes
                        );

                        // The highlight spans between the widths of the two prefixes, whichever
                        // way the selection runs. Example: prefix widths 30 and 12 give x from 12
                        // to 30.
                        Double l_sx = l_start_x.Width <= l_end_x.Width ? l_start_x.Width : l_end_x.Width;
                        Double l_ex = l_start_x.Width >= l_end_x.Width ? l_start_x.Width : l_end_x.Width;
                        // Filled through the XOR selection context, so this must run after the
                        // text has been drawn; drawing the text afterwards would not get the
                        // swapped colours.
                        paintEventArgs.Graphics.NativeSurface.FillRectangle
                            (
                                _selectedGc,
                                textbounds.X + l_sx, lineY,
                                l_ex - l_sx, clientArea.Height-2,
                                _selectedBgColor
                            );

                    }
                }
            }

            //* Draw caret - the outer border overlaps with contents (text)
            if(Sensitive)
            {
                if(_focused || parentReqKeyboard)
                {
                    // No caret is drawn for empty text.
                    if(_text.Length > 0)
                    {
                        if(_caretPlace.iChar < 0)
                            _caretPlace.iChar = 0;
                        if(_caretPlace.iChar > _text.Length)
                            _caretPlace.iChar = _text.Length;

                        StyleText l_stxt = new StyleText(_text.Substring (0, (int) _caretPlace.iChar), Styles, _surface, true);
                        Size[] sizes = null;
                        Size l_caret_x = paintEventArgs.Graphics.NativeSurface.TextBoundings (
                            paintEventArgs.Graphics.NativeGC, Styles, l_stxt, l_stxt.Start, l_stxt.End, out sizes
                        );

                        X11.X11FontData l_fallback_fdata = FallbackFontData;
                        // Caret bitmap by the fallback font's logical height: below 16 the 12 px
                        // one, below 25 the 18 px one, otherwise the 27 px one. Without a fallback
                        // font the 12 px one is used.
                        if(l_fallback_fdata == null || l_fallback_fdata.LogicalHeight < 16)
                        {
                            // Only plane 1 of the bitmap is copied, through the XOR caret context.
                            // The 8 px wide bitmap starts 6 px left of the caret x: prefix width
                            // 40 and text X 10 put it at 44.
                            X11lib.XCopyPlane
                            (
                                paintEventArgs.Graphics.NativeSurface.Display,
                                _caretPixmap12px,
                                paintEventArgs.Graphics.NativeSurface.Drawable, _caretGc,
                                (TInt)0, (TInt)0, (TUint)8, (TUint)12,
                                (TInt)(int) (textbounds.X + l_caret_x.Width - 8 + 2), (TInt)(int) lineY, (TUlong)1
                            );
                        }
                        else if(l_fallback_fdata == null || l_fallback_fdata.LogicalHeight < 25)
                        {
                            X11lib.XCopyPlane
                            (
                                paintEventArgs.Graphics.NativeSurface.Display,
                                _caretPixmap18px,
                                paintEventArgs.Graphics.NativeSurface.Drawable, _caretGc,
                                (TInt)0, (TInt)0, (TUint)8, (TUint)18,
                                (TInt)(int) (textbounds.X + l_caret_x.Width - 8 + 2), (TInt)(int) lineY, (TUlong)1
                            );
                        }
                        else
                        {
                            X11lib.XCopyPlane
                            (
                                paintEventArgs.Graphics.NativeSurface.Display,
                                _caretPixmap27px,
                                paintEventArgs.Graphics.NativeSurface.Drawable, _caretGc,
                                (TInt)0, (TInt)0, (TUint)8, (TUint)27,
                                (TInt)(int) (textbounds.X + l_caret_x.Width - 8 + 2), (TInt)(int) lineY, (TUlong)1
                            );
                        }
                    }
                }
            }
        }

        private void HandleClientMessageDefault(XrwRectObj source, XrwClientMessageEvent e)
        {
            // Reacts only to the message SendValueChangedClientMessage posted for this window.
            if(e.Event.ptr1 == _surface.Drawable && e.Event.ptr2 == (IntPtr) 'f') {
                // Listeners get the text current at delivery, which can differ from the text at
                // posting if it changed in between.
                if(ValueChanged != null)
                    ValueChanged(this, Text);

                e.Result = (int)X11.TXResult.Done;
            }
        }
    } // class
} // namespace

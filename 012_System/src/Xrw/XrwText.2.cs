/*
 * Implements a single-line, styled text entry widget on Xlib. It keeps a text string with a caret
 * and a selection range, and edits them through undoable TextEditCommand objects. Key and pointer
 * handlers turn X events into caret moves, selection changes or commands. Each command runs
 * through ValidatedDo, which checks the resulting text against an optional regular expression and
 * undoes the command if the check fails. Every command writes its result through the Text setter,
 * which strips line breaks, clamps caret and selection, posts a ClientMessage to the widget's own
 * window that HandleClientMessageDefault later turns into ValueChanged, and redraws. Drawing runs
 * Redraw, then RedrawContent, which paints the text and then an XOR selection rectangle and an XOR
 * caret bitmap, using graphics contexts and pixmaps that InitializeTextRessources creates and
 * DisposeByParent frees.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Drawing;
using X11;
using X11.Text;
using XKeySym = X11.X11lib.XKeySym;
namespace Xrw
{
    /// <summary>
    /// "Styleable" one-line text editor widget
    /// </summary>
    public partial class XrwText : XrwSimple, XrwIStylableText
    {
        #region Implementation
        
        /// <summary>
        /// Creates the X resources the drawing code needs: an insensitive brush, the selection and
        /// caret colors, two XOR graphics contexts and three caret bitmaps. It then adds the first
        /// style to Styles. It needs _surface to already have a display and drawable. If X cannot
        /// create a graphics context or bitmap, it throws OperationCanceledException and the later
        /// steps are not run.
        /// </summary>
        private void InitializeTextRessources ()
        {
            // The editable brushes replace the inherited background brushes, so Redraw picks them
            // for the normal and focused states.
            BackgroundBrush = EditableBackgroundBrush;
            FocusedBackgroundBrush = EditableFocusedBackgroundBrush;
            
            // Used by Redraw instead of the other brushes whenever Sensitive is false.
            _insensitiveBackgroundBrush = new X11SolidColorBrushInfo (AllocateClosestColor (XrwTheme.EditableInsensitiveBackgroundColor));
            
            _inverseCaretColor = AllocateClosestColor (XrwTheme.InverseCaretColor);
            _selectedBgColor = AllocateClosestColor (XrwTheme.EditableInverseBackgroundColor);
			
			// Only the attributes named in this mask are taken from gcValues when the GC is
			// created; all other GC attributes keep their X defaults.
			X11lib.GCattributemask selectedGcMask = 
				X11lib.GCattributemask.GCGraphicsExposures | 
        		X11lib.GCattributemask.GCFunction | 
        		X11lib.GCattributemask.GCBackground | 
        		X11lib.GCattributemask.GCForeground;
        		
			X11lib.XGCValues gcValues = new X11lib.XGCValues();
			// With graphics exposures off, no GraphicsExpose or NoExpose events are generated for
			// copies drawn through this GC.
			gcValues.graphics_exposures = TBoolean.False;
			gcValues.function = X11lib.XGCFunction.GXxor;
			gcValues.background = (TPixel)0;
			// TextColor is read before the initial style is added at the end of this method, so
			// with an empty Styles list it yields the theme text color. Under GXxor, a destination
			// pixel equal to TextColor becomes _selectedBgColor and one equal to _selectedBgColor
			// becomes TextColor. For example, pixels 0x0F and 0x30 give foreground 0x3F, and 0x0F
			// ^ 0x3F = 0x30.
			gcValues.foreground = _selectedBgColor.P ^ TextColor.P;
			
			_selectedGc = X11lib.XCreateGC (
				_surface.Display,
				_surface.Drawable,
				(TUlong)(int)selectedGcMask, 
				ref gcValues);
			
			// XCreateGC returns a zero handle on failure; the selection drawing in RedrawContent
			// cannot work without this GC.
			if (_selectedGc == IntPtr.Zero)
			{
				throw new System.OperationCanceledException ("Can not create selection background context.");
			}
            
            // Each bitmap is 8 pixels wide and 12, 18 or 27 rows high. RedrawContent copies them
            // with these same sizes, so a change of size has to be made in both places.
            _caretPixmap12px = X11lib.XCreateBitmapFromData (_surface.Display, _surface.Drawable, CARET_BYTES_12PX, (TUint)(8), (TUint)(12));
            _caretPixmap18px = X11lib.XCreateBitmapFromData (_surface.Display, _surface.Drawable, CARET_BYTES_18PX, (TUint)(8), (TUint)(18));
            _caretPixmap27px = X11lib.XCreateBitmapFromData (_surface.Display, _surface.Drawable, CARET_BYTES_27PX, (TUint)(8), (TUint)(27));
            
            // All three bitmaps are checked together after creation, so one failure discards the
            // whole set with a single exception.
            if (_caretPixmap12px == IntPtr.Zero ||_caretPixmap18px == IntPtr.Zero || _caretPixmap27px == IntPtr.Zero)
			{
				throw new System.OperationCanceledException ("Can not create caret bitmap.");
			}
			
			X11lib.GCattributemask gcMask = 
				X11lib.GCattributemask.GCGraphicsExposures | 
        		X11lib.GCattributemask.GCFunction | 
        		X11lib.GCattributemask.GCBackground | 
        		X11lib.GCattributemask.GCForeground;
				
			// The caret GC is built the same way as the selection GC, but its foreground XORs
			// _inverseCaretColor with TextColor. Caret pixels over text therefore swap between the
			// two colors.
			gcValues = new X11lib.XGCValues();
			gcValues.graphics_exposures = TBoolean.False;
			gcValues.function = X11lib.XGCFunction.GXxor;
			gcValues.background = (TPixel)0;
			gcValues.foreground = _inverseCaretColor.P ^ TextColor.P;
				
			_caretGc = X11lib.XCreateGC (
				_surface.Display,
				_surface.Drawable,
				(TUlong)(int)gcMask,
				ref gcValues);
			
			if (_caretGc == IntPtr.Zero)
			{
				throw new System.OperationCanceledException("Can not create caret graphics context.");
			}

			// This style becomes Styles[0] when the list was empty. TextColor, DefaultFontStyle,
			// DefaultFontData and SetDefaultFont all treat that first style as the default.
			Style initialStyle = new Style(
				AllocateClosestColor (XrwTheme.TextColor), 
				X11.TColor.FallbackTransparentWhite,
				false, 
				false, 
				FallbackFontData);

			if (initialStyle == null)
			{
				throw new System.NullReferenceException("Unable to initialize the default style.");
			}

			// The style is appended, not inserted at index 0. If styles already exist, it does not
			// become the default style.
			AttributeStore.Styles.Add (initialStyle);
        }
        #endregion

        #region Creation / Registration
        /// <summary>
        /// Passes origin (0,0) and size (-1,-1) unchanged to the constructor, then attaches the
        /// default handlers through RegisterDefaultEvents before returning the widget.
        /// </summary>
        public static XrwText NewTextWidget (XrwCore parent)
        {
            Point origin = new Point (0,0);
            Size size = new Size (-1,-1);
            XrwText wd = new XrwText (parent, true, ref origin, ref size);
            RegisterDefaultEvents (wd);
            return wd;
        }

        /// <summary>
        /// Registers the default event handlers
        /// when integrated in a composite parent
        /// </summary>
        /// <param name="t">Widget</param>
        protected static void RegisterDefaultEvents (XrwText t)
        {
            // Each call adds the handlers again. Calling this twice on the same widget makes every
            // default handler run twice per event.
            t.Enter += t.HandleEnterDefault;
            t.Leave += t.HandleLeaveDefault;
            t.Motion += t.HandleMotionDefault;
            t.ButtonPress += t.HandleButtonPressDefault;
            t.ButtonRelease += t.HandleButtonReleaseDefault;
            t.KeyPress += t.HandleKeyPressDefault;
            t.ClientMessage += t.HandleClientMessageDefault;
        }

        #endregion

        #region Destruction/Cleanup

        public override void Dispose ()
        {
            SimpleLog.LogLine (TraceEventType.Verbose, GetType().Name + "::Dispose ()");

            // Dispose and the parent-driven path share one cleanup routine, whose _disposed flag
            // makes every call after the first do nothing.
            DisposeByParent (true);
            GC.SuppressFinalize (this);
        }

        /// <summary>
        /// Shall only be called by DestroyWrapper call stack
        /// </summary>
        /// <param name="disposing">True, to dipose objects</param>
        protected override void DisposeByParent (bool disposing)
        {
            // The X handles are not reset to zero after they are freed, so this flag is the only
            // thing that keeps a second call from freeing them again.
            if (!_disposed)
            {
                if (disposing)
                {
                }
                // free unmanaged ressources
                if (_selectedGc != IntPtr.Zero)
                {
                    // Each GC and pixmap is freed on the display it was created on in
                    // InitializeTextRessources, and only if its handle is non-zero.
                    X11lib.XFreeGC (_surface.Display, _selectedGc);
                }
                
                if (_caretPixmap12px != IntPtr.Zero) 
                {
                    X11lib.XFreePixmap (_surface.Display, _caretPixmap12px);
                }
                
                if (_caretPixmap18px != IntPtr.Zero) 
                {
                    X11lib.XFreePixmap (_surface.Display, _caretPixmap18px);
                }
                
                if (_caretPixmap27px != IntPtr.Zero) 
                {
                    X11lib.XFreePixmap (_surface.Display, _caretPixmap27px);
                }
                
                if (_caretGc != IntPtr.Zero)
				{
					X11lib.XFreeGC (_surface.Display, _caretGc);
				}
				
                // The base cleanup runs after this class's own X resources are released, and the
                // flag is set only once both are done.
                base.DisposeByParent (true);
                _disposed = true;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// This member is part of the 'A'bstract 'F'actory
        /// pattern of 'XrwCore'. It shall only be used by this class.
        /// If you want to use it, you have to deliver a class
        /// of 'XrwAttributeStore'
        /// </summary>
        /// <value>Store for attibute data</value>
        internal override InjectableAttributeStore AttributeStore 
        {
            get
            {
                // The store is created lazily on first read, so Styles, ContentArea, RequiredSize
                // and Redraw see an AttributeStoreForStylableText unless another store was
                // assigned first.
                if (this.__attributeStore == null)
                {
                    this.__attributeStore = new AttributeStoreForStylableText();
                }
                return this.__attributeStore;
            }
            set 
            {
                // Assigning null makes the next read create a fresh empty store, which drops any
                // styles added before.
                __attributeStore = value;
            }
        }

        /// <summary>
        /// Styles
        /// </summary>
        /// <returns>List of text styles</returns>
		public StyleList Styles
		{
			get 
			{
				return AttributeStore.Styles;
			}
		}

        /// <summary>
        /// Text color
        /// </summary>
        /// <returns>Color of the first style in "Styles"</returns>
        protected TColor TextColor
        {
            get
            {
				// Falls back to the theme text color when Styles is empty. In that state the
				// setter does nothing, so a color set before any style exists is lost.
				if (Styles.Count > 0)
				{
                	return Styles[0].ForeColor;
				}
				return AllocateClosestColor (XrwTheme.TextColor);
            }
            set
            {
				if (Styles.Count > 0)
				{
					Styles[0].ForeColor = value; 
				}		
            }
        }
        
		public override ITextStyle DefaultFontStyle 
		{
			get 
			{
				// Null when there are no styles; GetFontColor and SetFontColor check for this.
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
        /// If widget is focused
        /// </summary>
        /// <returns>True, when input focus of widget is set</returns>
        public bool Focused
        {
            get
            {
                // Set by the Enter and Leave handlers and cleared by Redraw when the window
                // manager shell has lost focus. It selects the focused brush and enables selection
                // and caret drawing.
                return _focused;
            }
            protected set
            {           
                _focused = value;
            }
        }

        /// <summary>
        /// Background color for focused
        /// </summary>
        /// <returns>Background color used while the widget is focused</returns>
        public TColor FocusedBackgroundColor
        {
            get
            {
                // Requires FocusedBackgroundBrush to be an X11SolidColorBrushInfo; any other brush
                // makes the as-cast yield null and the property access throw
                // NullReferenceException.
                return (FocusedBackgroundBrush as X11SolidColorBrushInfo).TColor;
            }
            set
            {           
                if ((FocusedBackgroundBrush as X11SolidColorBrushInfo).TColor != value)
                {
                    // A new brush is built only when the color differs. No redraw is triggered, so
                    // the change shows at the next Redraw.
                    FocusedBackgroundBrush = new X11SolidColorBrushInfo (value);
                }
            }
        }

        /// <summary>
        /// Background brush for insensitive
        /// </summary>
        /// <returns>X11SolidColorBrushInfo</returns>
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

        #region Alignment
        /// <summary>
        /// Aligns text horizontally within 'ContentArea ()'.
        /// </summary>
        /// <value>Value in range [0..1] with 0=left,0.5=centered,1=right</value>
        public float HorzTextAlign 
        {
            get
            {
                return _horzTextAlign;
            }
            set
            {
                // The value is clamped into [0, 1]; for example 1.5 becomes 1 and -0.2 becomes 0.
                _horzTextAlign = Math.Min (1.0f, Math.Max (0.0f, value));
            }
        }

        /// <summary>
        /// Aligns text vertically within 'ContentArea ()'.
        /// </summary>
        /// <value>Value in range [0..1] with 0=top,0.5=centered,1=bottom</value>
        public float VertTextAlign 
        {
            get
            {
                return _vertTextAlign;
            }
            set
            {
                // Clamped the same way as HorzTextAlign; CharIndexOfPosition and RedrawContent
                // both pass this value on when they measure or draw the line.
                _vertTextAlign = Math.Min (1.0f, Math.Max (0.0f, value));
            }
        }
        #endregion

        /// <summary>
        /// Text should be shown
        /// </summary>
        /// <value>Text</value>
        public string Text 
        {
            get
            {
                return _text;
            }
            set
            {
                // Line breaks are removed to keep the box single-line, and null becomes an empty
                // string. Example: "a\r\nb\nc" becomes "abc".
                string strippedText = 
					string.IsNullOrEmpty (value) ? 
						"" : 
						value.Replace ("\r\n", "").Replace ("\r", "").Replace ("\n", "");

                // The comparison uses the stripped value. Assigning "ab\n" while Text is "ab"
                // therefore sends no message and redraws nothing, and caret and selection stay as
                // they were.
                if (_text != strippedText)
                {
                    _text = strippedText;
                    // Caret and selection stay within the new text.
                    _caretPlace.iChar = Math.Min (_caretPlace.iChar, _text.Length);
                    _selectionStart.iChar = Math.Min (_selectionStart.iChar, _text.Length);
                    _selectionEnd.iChar = Math.Min (_selectionEnd.iChar, _text.Length);
                    X11PaintEventArgs args = new X11PaintEventArgs (new X11Graphics (_surface, _gc), ClipArea ());
                    
                    // The notification is queued to the widget's own window, so ValueChanged fires
                    // only when HandleClientMessageDefault receives the message, after this setter
                    // has returned.
                    SendValueChangedClientMessage ();
                    Redraw (args, AsXrwICompositeChildWrapper);
                }
            }
        }

        public String ClipboardbufferText
        {
            get
            {
                // Holds the text of the most recent copy or cut made through SetCopyBuffer; it is
                // an empty string if the last copy had no selection.
                return _copybufferText;
            }
        }
        /// <summary>
        /// Regular expression for validating 'Text'
        /// </summary>
        /// <value>RegEx-Pattern</value>
        public string ValidationPattern 
        {
            get
            {
                // Returns the pattern text the Regex was built from, or an empty string when
                // validation is off.
                return _validationRegEx != null ? _validationRegEx.ToString() : "";
            }
            set
            {
                // A null or empty pattern turns validation off. A malformed pattern makes the
                // Regex constructor throw ArgumentException before the assignment, so the previous
                // pattern stays in force.
                _validationRegEx = 
					string.IsNullOrEmpty (value) ? 
						null : 
						new Regex (value);
            }
        }

        /// <summary>
        /// Text's padding
        /// </summary>
        /// <value>All margins at one time</value>
        public int Padding 
        {
            set
            {
                // Sets all four paddings at once and has no getter. Neither this nor the
                // single-side setters redraw or request a new layout.
                _leftPadding = _rightPadding = _topPadding = _bottomPadding = value;               
            }
        }
        /// <summary>
        /// Text's left padding
        /// </summary>
        /// <value>Padding value in [px]</value>
        public int LeftMargin 
        {
            get
            {
                return _leftPadding;
            }
            set
            {
                // The four Margin properties read and write the padding fields that ContentArea
                // and RequiredSize use, not the inherited Margin that RequiredSize adds
                // separately.
                _leftPadding = value;
            }
        }
        /// <summary>
        /// Text's right padding
        /// </summary>
        /// <value>Padding value in [px]</value>
        public int RightMargin 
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
        /// Text's top padding
        /// </summary>
        /// <value>Padding value in [px]</value>
        public int TopMargin 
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
        /// Text's bottom padding
        /// </summary>
        /// <value>Padding value in [px]</value>
        public int BottomMargin 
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
        /// Caret's place
        /// </summary>
        /// <value>One place</value>
        public Place CaretPlace 
        {
            get
            {
                return _caretPlace;
            }
            set
            {
                // Redraws only when the place actually changes. The value is not clamped here;
                // RedrawContent clamps iChar into [0, Text.Length] when it draws the caret.
                if (_caretPlace != value)
                {
                    _caretPlace = value;

                    X11PaintEventArgs args = new X11PaintEventArgs (new X11Graphics (_surface, _gc), ClipArea ());
                    Redraw (args, AsXrwICompositeChildWrapper);
                }
            }
        }

        /// <summary>
        /// Selection start
        /// </summary>
        /// <value>One place</value>
        public Place SelectionStart 
        {
            get
            {
                return _selectionStart;
            }
            set
            {
                // As with CaretPlace, the value is stored unclamped. RedrawContent pulls it back
                // into range before using it with Substring.
                if (_selectionStart != value)
                {
                    _selectionStart = value;

                    X11PaintEventArgs args = new X11PaintEventArgs (new X11Graphics (_surface, _gc), ClipArea ());
                    Redraw (args, AsXrwICompositeChildWrapper);
                }
            }
        }
        /// <summary>
        /// Selection end
        /// </summary>
        /// <value>One place</value>
        public Place SelectionEnd 
        {
            get
            {
                return _selectionEnd;
            }
            set
            {
                // The end is the side that moves with Shift+arrow keys and pointer dragging, while
                // the start stays as the anchor.
                if (_selectionEnd != value)
                {
                    _selectionEnd = value;

                    X11PaintEventArgs args = new X11PaintEventArgs (new X11Graphics (_surface, _gc), ClipArea ());
                    Redraw (args, AsXrwICompositeChildWrapper);
                }
            }
        }
        #endregion

        #region Text Utilities
		
		/// <summary>
		/// Maps a window x coordinate to a character index by linear interpolation over the
		/// measured width of the line, treating every character as equally wide.
		/// </summary>
		public int CharIndexOfPosition (int position)
        { 
            Rectangle contentArea = ContentArea ();
			StyleText text = 
				new StyleText (_text, Styles, _surface, false);

            // The line is measured with the same styles, content area and alignment that
            // RedrawContent draws with, so the bounds match what is on screen.
            Rectangle textBounds = MeasureTextLineBoundings (
                _surface, 
                _gc, 
                Styles, 
				text, 
                0, 
                contentArea, 
                _horzTextAlign, 
                _vertTextAlign);
            
            // Positions left of the line give 0 and positions right of it give Length. If the
            // measured width is 0, Right equals X, so one of these two returns happens and the
            // division below is never reached with a zero divisor.
            if (position <= textBounds.X)
            {
                return 0;
            }
            
            if (position >= textBounds.Right)
            {
                return _text.Length;
            }
            
            // Integer division truncates. With 10 characters, bounds X 20 and width 100, position
            // 75 gives 10 * 55 / 100 = 5.
            return _text.Length * (position - textBounds.X) / textBounds.Width;
        }
        #endregion

        #region Editing
        
        /// <summary>
        /// Validates the text resulting from the given editor command
        /// when performing this command.
        /// Per default the text is valid when 'ValidationPattern' is not set.
        /// So this method will validate true whatever the command would do.
        /// 
        /// If 'ValidationPattern' is set in 'Text',
        /// this method applies a regular expression check to
        /// the result of 'cmd.Do ()'.
        /// If validation succeeds, 'ValidatedDo' will return true.
        /// When validation fails, 'ValidatedDo' performs 'cmd.Undo ()' and returns false.
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns>Whether validation succeeds or not.</returns>
        public bool ValidatedDo (TextEditCommand cmd)
        {
            // Text without validation pattern is valid per default
            if (cmd == null)
            {
                // A null command does nothing and counts as valid.
                return true;
            }
            if (_validationRegEx == null)
            {
                // Without a pattern, every command is run and accepted.
                cmd.Do (this);
                return true;
            }

            // Do has already assigned the new text to Text here. The value-changed message for
            // that text is queued and the widget redrawn even if the check below then rejects it.
            string textAfterDo = cmd.Do (this);
            // IsMatch succeeds if the pattern matches anywhere in the text. For example, "[0-9]+"
            // accepts "a1", while "^[0-9]+$" rejects it.
            bool bValidated = _validationRegEx.IsMatch (textAfterDo);

            if (!bValidated)
            {
                // Undo restores the text, caret and selection recorded in the command, which makes
                // a second Text assignment and a second value-changed message.
                cmd.Undo (this);
            }
            return bValidated;
        }

        private void SetCopyBuffer ()
        {
            // Works for a selection made in either direction. On "abcdef", start 4 and end 1 give
            // "bcd", the same as start 1 and end 4.
            if (_selectionStart < _selectionEnd)
            {
                _copybufferText = _text.Substring (_selectionStart.iChar, _selectionEnd.iChar - _selectionStart.iChar);
            }
            else
            {
                if (_selectionEnd < _selectionStart)
                {
                    _copybufferText = _text.Substring (_selectionEnd.iChar, _selectionStart.iChar - _selectionEnd.iChar);
                }
                else
                {
                    _copybufferText = "";
                }
            }
        }

        /// <summary>
        /// Performs an edit command 'Insert' with the given text 'input'.
        /// </summary>
        /// <param name="input">Text</param>
        public void Paste (string input)
        {
            // An empty string is ignored. Otherwise the input is inserted at the caret or replaces
            // the selection, exactly as typed text would be, and is subject to ValidationPattern.
            if (input != "")
            {  
                TextEditCommand cmd = new TextEditCommand (
                    TextEditCommandType.Insert, 
                    _caretPlace, 
                    _selectionStart, 
                    _selectionEnd, 
                    input);

                if (ValidatedDo (cmd))
                {
                    // An accepted edit makes previously undone commands unreachable, so the redo
                    // list is emptied.
                    _undoList.Add (cmd);
                    _redoList.Clear ();
                }
            }
        }

        /// <summary>
        /// Sends an event 'ClientMessage' notifying the widget's value has been changed
        /// </summary>
        private void SendValueChangedClientMessage ()
        {
            // Send client messge event
            XEvent clientEvent = new XEvent ();
            
            // The event is built by hand as a 32-bit ClientMessage addressed to the widget's own
            // drawable.
            clientEvent.ClientMessageEvent.type = XEventName.ClientMessage;
            clientEvent.ClientMessageEvent.display = _surface.Display;
            clientEvent.ClientMessageEvent.window = _surface.Drawable;
            clientEvent.ClientMessageEvent.message_type = ApplicationShell.GenericClientMessage;
            clientEvent.ClientMessageEvent.send_event = TBoolean.True;
            clientEvent.ClientMessageEvent.format = 32;
            // ptr1 carries the widget's drawable and ptr2 the value 102.
            // HandleClientMessageDefault acts only when both match, so other ClientMessages of the
            // same message type do not raise ValueChanged.
            clientEvent.ClientMessageEvent.ptr1 = _surface.Drawable;    
            clientEvent.ClientMessageEvent.ptr2 = (IntPtr) 102;
            clientEvent.ClientMessageEvent.ptr3 = IntPtr.Zero;
            clientEvent.ClientMessageEvent.ptr4 = IntPtr.Zero;
            
            // With an empty event mask, X delivers the event to the client that created the
            // destination window, which is this application.
            TInt status = X11lib.XSendEvent (
                _surface.Display, 
                _surface.Drawable, 
                TBoolean.True, 
                (TLong)XEventMask.NoEventMask,
                ref clientEvent);
                
            // XSendEvent returns zero when it fails. The failure is only logged; the text change
            // itself stands, but ValueChanged will not fire for it.
            if (status == (TInt) 0)
            {
                SimpleLog.LogLine (TraceEventType.Warning, GetType().Name + "::SendValueChangedClientMessage () Can not send client message event!");
            }
        }
        #endregion

        #region Reference Implementations

        #region XrwWidgetGeometry

        /// <summary>
        /// Minimum size depending on the text being shown
        /// </summary>
        /// <returns>Minimum widget size</returns>
		public override System.Drawing.Size MinimumSize ()
        {
			// Reserves a 16 x 16 text area and adds padding, frame, border and Margin through
			// RequiredSize.
			return RequiredSize (16, 16);
        }
        
        /// <summary>
        /// Preferred size depending on the text being shown, margins and width/height
        /// </summary>
        /// <returns>Preferred widget size</returns>
		public override System.Drawing.Size PreferredSize (System.Windows.Size availableSize)
		{
			// Measures the whole text with the current styles and raises each side to at least 16
			// before adding the decorations. For example, text measuring 50 x 14 becomes 50 x 16
			// before padding and frame are added.
			Size[] accoumulatedSizes = null;
			StyleText invisible = 
				new StyleText(_text,Styles,_surface,false);
			Size textSize = 
				_surface.TextBoundings(
					_gc,
					Styles, 
					invisible,
					invisible.Start,
					invisible.End,
					out accoumulatedSizes);
			Size roundTrip = 
				RequiredSize(
					Math.Max(16, textSize.Width),
					Math.Max(16, textSize.Height));
			Size minSize = MinimumSize ();

			// The result is never smaller than MinimumSize on either axis.
			roundTrip.Width = Math.Max (roundTrip.Width, minSize.Width);
			roundTrip.Height = Math.Max (roundTrip.Height, minSize.Height);

			// A positive fixed size replaces the computed size but never drops below MinimumSize.
			// A fixed width of 10 with a minimum of 26 yields 26. Zero or negative fixed sizes are
			// ignored.
			if (_fixedSize.Width > 0 && _fixedSize.Width > minSize.Width)
			{
				roundTrip.Width = _fixedSize.Width;
			}
			else if (_fixedSize.Width > 0)
			{
				roundTrip.Width = minSize.Width;
			}
			if (_fixedSize.Height > 0 && _fixedSize.Height > minSize.Height)
			{
				roundTrip.Height = _fixedSize.Height;
			}
			else if (_fixedSize.Height > 0)
			{
				roundTrip.Height = minSize.Height;
			}
			return roundTrip;
		}
		
		private Size RequiredSize (int minTextWidth, int minTextHeight)
		{
			// The frame counts the border width plus the store's frame width, once on each side.
			// For example, minimum text 16, paddings 2, border 1, frame width 2 and Margin 0 give
			// a width of 16 + 4 + 6 = 26.
			int iFrameWidth = _borderStyle.Width + AttributeStore.FrameWidth;
            int iFrameMarginWidth = iFrameWidth * 2;
			Size textSize = 
				new Size (
					minTextWidth + _leftPadding + _rightPadding,
					minTextHeight + _topPadding + _bottomPadding);
			
			// A fixed width is used as-is only when it is larger than the computed width including
			// margin and frame; otherwise the decorations are added to the text width.
			if (_fixedSize.Width > 0 && _fixedSize.Width > textSize.Width + Margin.WidthAsInt + iFrameMarginWidth)
			{
				textSize.Width = _fixedSize.Width;
			}
			else
			{	
				textSize.Width += Margin.WidthAsInt + iFrameMarginWidth;
			}
			
			// The height follows the same rule as the width, and it also adds the horizontal frame
			// width twice.
			if (_fixedSize.Height > 0 && _fixedSize.Height > textSize.Height + Margin.HeightAsInt + iFrameMarginWidth)
			{
				textSize.Height = _fixedSize.Height;
			}
			else 
			{
				textSize.Height += Margin.HeightAsInt + iFrameMarginWidth;
			}
			return textSize;
		}
		#endregion

		#region XrwCore
        /// <summary>
        /// Gets the color preference of 'default' font style
        /// </summary>
        /// <returns>Color of 'default' font style item found</returns>
        public override TColor GetFontColor ()
        {
            // Black when there is no style, otherwise the foreground color of the first style.
            return DefaultFontStyle != null ? DefaultFontStyle.ForeColor : TColor.Black;
        }
        /// <summary>
        /// Sets the color of 'default' font style item if found
        /// </summary>
        /// <param name="fontColor">Color</param>
        /// <returns>True if matching font style item has been changed</returns>
        public override bool SetFontColor (TColor fontColor)
        {
            // Returns false without changing anything when Styles is empty.
            if (DefaultFontStyle != null)
            {
                DefaultFontStyle.ForeColor = fontColor;
                return true;
            }
            return false;
        }

        /// <summary>
		/// Finds a 'default' style matching the X11-Fontservice preferences (which defines loading the font by-name)
		/// using the given font specification (i.e. "-adobe-helvetica-bold-r-normal-*-50-*-*-*-*-*-*-*" to match
		/// fonts by-name )
		/// 
		/// If font matching succeeds, all styles using the font of the first style are reinitialized
		/// using the found font, once this font is successfully loaded
		/// </summary>
		/// <param name="fontSpecification">Font specification string</param>
		/// <param name="maxFuzzification">Percentage from 0..100 which defines how specific or how much fuzzy the specification matches (0=exact,<50=best visual,>50=max available)</param>
		/// <returns>True on success</returns>
		public override bool SetDefaultFont (string fontSpecification, X11.X11FontService.FuzzyficationPreference maxFuzzification)
		{
			X11FontData newData = null;

			// PrepareFont looks the font up and loads it into newData; null afterwards means no
			// font was found or loaded.
			PrepareFont (
				fontSpecification, 
				maxFuzzification, 
				ref newData);

			if (newData == null)
			{
				return false; // Nothing to do
			}

			if (Styles.Count <= 0)
			{
				return false;
			}
			
			// Every style whose font resource id equals that of Styles[0] gets the new font data.
			// Styles sharing the default font follow it, while styles with a different font keep
			// theirs.
			XID resIdFreed = Styles[0].FontData.FontResourceId;

			for (int i=0; i < Styles.Count ; i++)
			{
				if (Styles[i].FontData.FontResourceId == resIdFreed)
				{
					Styles[i].FontData = newData;
				}
			}

			// No redraw is requested here, so the new font appears at the next Redraw.
			return true;
		}
		
        /// <summary>
        /// Describes the inner area of the visital part of widget (i.e. borderwidth and shadow width are already subtracted)
        /// </summary>
        /// <returns>Rectangle repesenting the inner area in pixels</returns>
        public override Rectangle ContentArea ()
        {
            // Starts from ClientArea and removes the frame width and then the padding on each
            // side. For example, (0,0,100,30) with frame width 2 and paddings of 3 gives
            // (5,5,90,20).
            Rectangle rect = ClientArea ();
            
            rect.X += AttributeStore.FrameWidth;
            rect.Width -= AttributeStore.FrameWidth * 2;
            rect.Y += AttributeStore.FrameWidth;
            rect.Height -= AttributeStore.FrameWidth * 2;

            rect.X += _leftPadding;
            rect.Width -= (_leftPadding + _rightPadding);
            rect.Y += _topPadding;
            rect.Height -= (_topPadding + _bottomPadding);

            return rect;
        }
        #endregion

		#region XrwRectObj
        /// <summary>
        /// Runs in two stages. The keysym stage handles deletion and caret movement, and the
        /// character stage handles control chords and typed text. Each handled key sets e.Result
        /// and returns, so a key is processed by at most one branch.
        /// </summary>
        private void HandleKeyPressDefault (XrwRectObj source, XrwKeyEvent e, IntPtr inputContext)
        {   
            TInt status = (TInt)0;
            
            // XwcLookupString translates the event through the input context. It writes wide
            // characters into e.LookupStringBuffer and a keysym into e.KeySym, returns the number
            // of characters, and reports in status which of the two it filled.
            TInt inputLenth = X11lib.XwcLookupString (
                inputContext, 
                ref e.Event, 
                e.LookupStringBuffer, (TInt)e.LookupStringBuffer.Length, 
                out e.KeySym, out status);
            
            // A status of XLookupBoth takes both branches in turn. A key that matches one of the
            // keys below returns here and never reaches the character branch.
            if (status == (TInt)TLookupString.XLookupKeySym ||
                status == (TInt)TLookupString.XLookupBoth)
            {   
                // When the widget is insensitive, navigation and deletion keys fall through to the
                // character branch, which then allows copying only.
                if (Sensitive)
                {
                    // Delete
                    if (e.KeySym == XKeySym.XK_Delete)
                    {
                        // Delete without a selection needs a character right of the caret, because
                        // it removes the character at the caret.
                        if (_caretPlace.iChar < _text.Length || _selectionStart != _selectionEnd)
                        {
                            // The command records the caret and selection at this moment; Undo
                            // later restores exactly these places.
                            TextEditCommand cmd = new TextEditCommand (
                                TextEditCommandType.Delete, 
                                _caretPlace, 
                                _selectionStart, 
                                _selectionEnd, 
                                "");
                        
                            if (ValidatedDo (cmd))
                            {
                                _undoList.Add (cmd);
                                _redoList.Clear ();
                            }
                        }
                        // The key counts as handled even when there was nothing to delete or
                        // validation rejected the edit.
                        e.Result = (int)TBoolean.True;
                        return;
                    }
                    // Backspace
                    if (e.KeySym == XKeySym.XK_BackSpace)
                    {
                        // Backspace at index 0 without a selection would make ExecuteDo throw, so
                        // it is filtered out here.
                        if (_caretPlace.iChar > 0 || _selectionStart != _selectionEnd)
                        {
                            TextEditCommand cmd = new TextEditCommand (
                                TextEditCommandType.Backspace, 
                                _caretPlace, 
                                _selectionStart, 
                                _selectionEnd, 
                                "");
                            
                            if (ValidatedDo (cmd))
                            {
                                _undoList.Add (cmd);
                                _redoList.Clear ();
                            }
                        }
                        e.Result = (int)TBoolean.True;
                        return;
                    }
                    // Left
                    if (e.KeySym == XKeySym.XK_Left)
                    {
                        // Moves one character left, but stays at 0 at the start of the text.
                        _caretPlace = 
							_caretPlace.iChar > 0 ? 
								new Place (_caretPlace.iChar - 1, _caretPlace.iLine) : 
								new Place (0, _caretPlace.iLine);

                        // Without Shift, the selection collapses onto the caret. With Shift held,
                        // the start stays as the anchor and only the end follows the caret, which
                        // extends or shrinks the selection.
                        if ((e.Event.state & (int)XKeyButtonMask.ShiftMask) != (int)XKeyButtonMask.ShiftMask)
                        {
                            _selectionStart = _caretPlace;
                        }
                        _selectionEnd = _caretPlace;

                        X11PaintEventArgs args = new X11PaintEventArgs (new X11Graphics (_surface, _gc), ClipArea ());
                        Redraw (args, AsXrwICompositeChildWrapper);
                        
                        e.Result = (int)TBoolean.True;
                        return;
                    }
                    // Right
                    if (e.KeySym == XKeySym.XK_Right)
                    {
						// Moves one character right and stops at Text.Length.
						_caretPlace =
							_caretPlace.iChar < Text.Length ? 
								new Place (_caretPlace.iChar + 1, _caretPlace.iLine) :
								new Place (Text.Length, _caretPlace.iLine);

                        if ((e.Event.state & (int)XKeyButtonMask.ShiftMask) != (int)XKeyButtonMask.ShiftMask)
                        {
                            _selectionStart = _caretPlace;
                        }
                        _selectionEnd = _caretPlace;

                        X11PaintEventArgs args = new X11PaintEventArgs (new X11Graphics (_surface, _gc), ClipArea ());
                        Redraw (args, AsXrwICompositeChildWrapper);
                        
                        e.Result = (int)TBoolean.True;
                        return;
                    }
                    // Home
                    if (e.KeySym == XKeySym.XK_Home)
                    {
                        // Home and End move the caret to the start or end of the text; Shift
                        // affects the selection the same way as with the arrow keys.
                        _caretPlace.iChar = 0;
                        if ((e.Event.state & (int)XKeyButtonMask.ShiftMask) != (int)XKeyButtonMask.ShiftMask)
                        {
                            _selectionStart = _caretPlace;
                        }
                        _selectionEnd = _caretPlace;
                    
                        X11PaintEventArgs args = new X11PaintEventArgs (new X11Graphics (_surface, _gc), ClipArea ());
                        Redraw (args, AsXrwICompositeChildWrapper);
                        
                        e.Result = (int)TBoolean.True;
                        return;
                    }
                    // End
                    if (e.KeySym == XKeySym.XK_End)
                    {
                        _caretPlace.iChar = Text.Length;
                        if ((e.Event.state & (int)XKeyButtonMask.ShiftMask) != (int)XKeyButtonMask.ShiftMask)
                        {
                            _selectionStart = _caretPlace;
                        }
                        _selectionEnd = _caretPlace;

                        X11PaintEventArgs args = new X11PaintEventArgs (new X11Graphics (_surface, _gc), ClipArea ());
                        Redraw (args, AsXrwICompositeChildWrapper);
                        
                        e.Result = (int)TBoolean.True;
                        return;
                    }
                }
            }

            // Typed text and control chords arrive as characters. Each chord is recognized by
            // Control in the key state, a lookup length of exactly 1, and the single code it
            // produces.
            if (status == (TInt) TLookupString.XLookupChars ||
                status == (TInt) TLookupString.XLookupBoth)
            {
                if (Sensitive)
                {	
                    if ((e.Event.state & (int)XKeyButtonMask.ControlMask) == (int)XKeyButtonMask.ControlMask &&
                        inputLenth == (TInt)1 && 
                        e.LookupStringBuffer[0] == (TWchar)0x001a)
                    {
                        if (_undoList.Count > 0)
                        {
                            // The last element of _undoList is the most recent command. It moves
                            // to _redoList before Undo runs, so the same command can be reapplied
                            // later.
                            UndoRedoList actionResult = _undoList;
                            TextEditCommand cmd = actionResult [_undoList.Count - 1];

                            _undoList.Remove (cmd);
                            _redoList.Add (cmd);
                            cmd.Undo (this);
                        }
                        e.Result = (int)TBoolean.True;
                        return;
                    }
                    if ((e.Event.state & (int)XKeyButtonMask.ControlMask) == (int)XKeyButtonMask.ControlMask &&
                        inputLenth == (TInt)1 && 
                        e.LookupStringBuffer[0] == (TWchar)0x0019)
                    {   
                        if (_redoList.Count > 0)
                        {
                            // Redo calls Do directly rather than ValidatedDo, so its result is not
                            // checked against ValidationPattern, and the redo list is not cleared.
                            UndoRedoList actionResult = _redoList;
                            TextEditCommand cmd = actionResult [_redoList.Count - 1];

                            _redoList.Remove (cmd);
                            _undoList.Add (cmd);
                            cmd.Do (this);
                        }
                        e.Result = (int)TBoolean.True;
                        return;
                    }

                    if ((e.Event.state & (int)XKeyButtonMask.ControlMask) == (int)XKeyButtonMask.ControlMask &&
                        inputLenth == (TInt)1 && 
                        e.LookupStringBuffer[0] == (TWchar)0x0003)
                    {   
                        // Copying needs a non-empty selection and an application shell; otherwise
                        // nothing happens.
                        XrwApplicationShell appShell = ApplicationShell;

                        if ((_selectionStart != _selectionEnd) && 
                            (appShell != null))
                        {
                            SetCopyBuffer ();
                            // The event time goes along with a new string built from the copy
                            // buffer; the text itself does not change.
                            appShell.ProvideClipboardText (e.Event.time, new string (_copybufferText.ToCharArray()));
                        }
                    }
                    else if ((e.Event.state & (int)XKeyButtonMask.ControlMask) == (int)XKeyButtonMask.ControlMask &&
                        inputLenth == (TInt)1 && 
                        e.LookupStringBuffer[0] == (TWchar)0x0018)
                    {
                        XrwApplicationShell appShell = ApplicationShell;
                        
                        if ((_selectionStart != _selectionEnd) && 
                            (appShell != null))
                        {
                            SetCopyBuffer ();
                            appShell.ProvideClipboardText (e.Event.time, new string (_copybufferText.ToCharArray()));

                            // The cut text is already handed to the shell before the Delete
                            // command runs. If validation rejects the deletion, the text stays
                            // while the clipboard still holds the copy.
                            TextEditCommand cmd = new TextEditCommand (
                                TextEditCommandType.Delete, 
                                _caretPlace, 
                                _selectionStart, 
                                _selectionEnd, 
                                "");

                            if (ValidatedDo (cmd))
                            {
                                _undoList.Add (cmd);
                                _redoList.Clear ();
                            }
                        }
                    }
                    else if ((e.Event.state & (int)XKeyButtonMask.ControlMask) == (int)XKeyButtonMask.ControlMask &&
                        inputLenth == (TInt)1 && 
                        e.LookupStringBuffer[0] == (TWchar)0x0016)
                    {   
                        XrwApplicationShell appShell = ApplicationShell;
                        
                        if (appShell != null)
                        {
                            // This only sends a request with the widget's surface and the event
                            // time; this handler inserts nothing itself.
                            appShell.RequestClipboardText (_surface, e.Event.time);
                        }
                        return;
                    }
                    else
                    {
                        string data = "";
                        // Each of the first inputLenth wide characters is cast to a .NET char and
                        // appended. A lookup length of 0 gives an empty string, and no command is
                        // built.
                        for (int i = 0; i < (int)inputLenth; i++)
                        {
                            data += new string ((char)(uint)e.LookupStringBuffer[i], 1);
                        }
                        if (data != "")
                        {
                            // Typed characters go through the same Insert command as Paste,
                            // replacing any selection and checked by ValidatedDo.
                            TextEditCommand cmd = new TextEditCommand (
                                TextEditCommandType.Insert, 
                                _caretPlace, 
                                _selectionStart, 
                                _selectionEnd, 
                                data);
                            
                            if (ValidatedDo (cmd))
                            {
                                _undoList.Add (cmd);
                                _redoList.Clear ();
                            }
                        }
                        e.Result = (int)TBoolean.True;
                        return;
                    }
                }
                else
                {   
                    // An insensitive widget still allows copying its selection; every other chord
                    // and all typed text are ignored.
                    if ((e.Event.state & (int)XKeyButtonMask.ControlMask) == (int)XKeyButtonMask.ControlMask &&
                        inputLenth == (TInt)1 && 
                        e.LookupStringBuffer[0] == (TWchar)0x0003)
                    {   
                        XrwApplicationShell appShell = ApplicationShell;
                        
                        if ((_selectionStart != _selectionEnd) && 
                            (appShell != null))
                        {
                            SetCopyBuffer ();
                            appShell.ProvideClipboardText (e.Event.time, new string (_copybufferText.ToCharArray()));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the 'Enter' event by showing
        /// the widget being focused
        /// </summary>
        /// <param name="source">Sender</param>
        /// <param name="e">Details</param>
        protected void HandleEnterDefault (XrwRectObj source, XrwCrossingEvent e)
        {
            // Crossing events set the focus flag that selects the focused brush and enables
            // selection and caret drawing in RedrawContent.
            _focused = true;
            
            X11PaintEventArgs args = new X11PaintEventArgs (new X11Graphics (_surface, _gc), ClipArea ());
            Redraw (args, AsXrwICompositeChildWrapper);
            
            e.Result = (int)TBoolean.True ;
        }

        /// <summary>
        /// Handles the 'Leave' event by showing
        /// the widget being non-focused
        /// </summary>
        /// <param name="source">Sender</param>
        /// <param name="e">Details</param>
        protected void HandleLeaveDefault (XrwRectObj source, XrwCrossingEvent e)
        {
            // Clearing the flag hides the caret and selection at the next paint, unless the parent
            // is an override shell.
            _focused = false;
            
            X11PaintEventArgs args = new X11PaintEventArgs (new X11Graphics (_surface, _gc), ClipArea ());
            Redraw (args, AsXrwICompositeChildWrapper);
            
            e.Result = (int)TBoolean.True ;
        }

        
        private void HandleMotionDefault (XrwRectObj source, XrwMotionEvent e)
        {
            // The result is set before the button check, so every motion event counts as handled,
            // even without a drag.
            e.Result = (int)TBoolean.True;
            
            // Button pressed while pointer in motion
            if ((e.Event.state & (int) ButtonMask.Button1Mask) == (int) ButtonMask.Button1Mask)
            {
                // While button 1 is held, the selection end follows the pointer and the caret
                // moves with it. The start stays where ButtonPress put it, and a redraw happens
                // only when the index changes.
                int iCharIndex = CharIndexOfPosition (e.Event.x);
                if (iCharIndex != _selectionEnd.iChar)
                {
                    _selectionEnd.iChar = iCharIndex;
                    _caretPlace = _selectionEnd;
                    InvokeRedraw (AsXrwICompositeChildWrapper);
                }
            }
        }
        
        /// <summary>
        /// Handles the 'ButtonPress' event by selecting no characters.
        /// </summary>
        /// <param name="source">Sender</param>
        /// <param name="e">Details</param>
        protected void HandleButtonPressDefault (XrwRectObj source, XrwButtonEvent e)
        {
            // A press collapses caret, selection start and selection end onto the character under
            // the pointer, so a following drag or release selects from here.
            _selectionStart.iChar = CharIndexOfPosition (e.Event.x);
            _selectionEnd = _selectionStart;
            _caretPlace = _selectionStart;
            
            InvokeRedraw (AsXrwICompositeChildWrapper);
            e.Result = (int)TBoolean.True;
        }

        /// <summary>
        /// Handles the 'ButtonRelease' event by selecting the text from previous pressEvent till current position
        /// </summary>
        /// <param name="source">Sender</param>
        /// <param name="e">Details</param>
        protected void HandleButtonReleaseDefault (XrwRectObj source, XrwButtonEvent e)
        {
            // Only the end moves, so the selection spans from the press position to the release
            // position in either direction.
            _selectionEnd.iChar = CharIndexOfPosition (e.Event.x);
            _caretPlace = _selectionEnd;

            InvokeRedraw (AsXrwICompositeChildWrapper);
            e.Result = (int)TBoolean.True;
        }
        #endregion

		#region XrwSimple
        /// <summary>
        /// Handles the 'Expose' event by redrawing widget
        /// </summary>
        /// <param name="e">Details</param>
        internal override void OnExpose (XrwExposeEvent e)
        {
            // Exposures that arrive before the widget is realized are ignored and are not marked
            // as handled.
            if (!_realized)
            {   
                return;
            }
            
            X11PaintEventArgs args = new X11PaintEventArgs (new X11Graphics (_surface, _gc), ClipArea ());
            Redraw (args, AsXrwICompositeChildWrapper);
            e.Result = (int)TBoolean.True;
        }
        /// <summary>
        /// Redraws the widget outline
        /// </summary>
        /// <param name="paintEventArgs">X11-specific paint event arguments</param>
        protected override void Redraw (
            X11PaintEventArgs paintEventArgs, 
            XrwICompositeChildWrapper wrapper)
        {
            // Nothing is drawn until a positive size has been assigned in both directions.
            if (_assignedSize.Width < 1 || _assignedSize.Height < 1) 
            {
                return;
            }
            
            // If the window manager shell has lost focus, the hover and focus flags are cleared,
            // so the widget never draws as focused inside an inactive window.
            if (WmShell != null && !WmShell.HasFocus)
            {
                MouseOver = false;
                Focused = false;
            }
            
            X11BrushInfo backgoundBrush = null;
            // The insensitive brush takes priority over the focused brush, which takes priority
            // over the normal background.
            if (!Sensitive)
            {
                backgoundBrush = InsensitiveBackgroundBrush;
            }
            else if (Focused)
            {
                backgoundBrush = FocusedBackgroundBrush;
            }
            else
            {
                backgoundBrush = BackgroundBrush;
            }
            
            TColor frameDarkColor = AttributeStore.ShadowColorDark;
            TColor frameLightColor = AttributeStore.ShadowColorLight;
            
            // A XAML wrapper is taken either directly from the wrapper or through the XamlWrapper
            // of an object created from XAML.
            XrwICompositeChildXamlWrapper xamlWrapper = wrapper as XrwICompositeChildXamlWrapper;
            if (xamlWrapper == null && wrapper is XrwXAML.XrwIObjectForXaml)
            {
				xamlWrapper = (wrapper as XrwXAML.XrwIObjectForXaml).XamlWrapper as XrwICompositeChildXamlWrapper;
            }
            if (xamlWrapper != null)
            {
                // ApplyTriggers may replace the brush and both frame colors through the ref
                // parameters; the values it leaves are the ones drawn below.
                XrwCore.ApplyTriggers (
                    xamlWrapper, Sensitive, false, MouseOver, false, 
                    ref backgoundBrush, ref frameDarkColor, ref frameLightColor);
            }
            else
            {
                // No XAML trigger support
            }
            
            // Drawing order matters: background, then border, then frame, then content, so each
            // later layer paints over the earlier ones.
            DrawBackground (paintEventArgs.Graphics, paintEventArgs.ClipRectangle, TFrameTypeExt.None, 0, 0, backgoundBrush);
            
            if (_borderStyle.Width > 0) 
            {
                // The border is drawn around the clip rectangle grown by Margin.
                DrawBorder (paintEventArgs.Graphics, paintEventArgs.ClipRectangle.Inflate (Margin), _borderStyle.Width, _borderStyle.Color);
            }
            
            Rectangle fillArea = ClientArea ();
            if (_frameType != TFrameTypeExt.None)
            {
                DrawFrame (paintEventArgs.Graphics, fillArea, _frameType, AttributeStore.FrameWidth, _frameCornerRadius, frameDarkColor, frameLightColor);
            }
            
            RedrawContent (paintEventArgs);
        }
        
        /// <summary>
        /// Paints the text and then, only while focused or inside an override shell, the selection
        /// and caret on top of it, both with XOR graphics contexts.
        /// </summary>
        protected virtual void RedrawContent (X11PaintEventArgs paintEventArgs)
        {
            if (_assignedSize.Width < 1 || _assignedSize.Height < 1) 
            {
                return;
            }
            
            Rectangle contentArea = ContentArea ();
            Rectangle renderArea = new Rectangle ();
            
            // Without text, the vertical offset falls back to one pixel below the content area
            // top. This offset is not used below, because selection and caret are drawn only when
            // text exists.
            int canvasVertAlignOffsetY = contentArea.Y + 1;
            
            if (_text.Length > 0)
            {
                paintEventArgs.Graphics.Surface.SetForeground (paintEventArgs.Graphics.GC, TextColor);
				StyleText text =
					new StyleText (_text, Styles, _surface, false);
                // The first line is drawn clipped to the content area with the alignment settings.
                // The returned rectangle gives the x origin and top edge used for the selection
                // and the caret.
                renderArea = DrawTextLineCliped (
                    paintEventArgs.Graphics.Surface, 
                    paintEventArgs.Graphics.GC, 
                    Styles, 
					false, 
					text, 
                    0, 
                    contentArea, 
                    _horzTextAlign, 
                    _vertTextAlign, 
                    false);
                
                canvasVertAlignOffsetY = renderArea.Top;
            }

            // A parent that is an override shell taking keyboard requests shows selection and
            // caret even when the widget has not received an Enter event.
            bool isOverrideShell = Parent is XrwIOverrideShellWithKeyboardRequest;
            
            if (_focused || isOverrideShell)
            {
                if (_text.Length > 0)
                {
                    // Selection ends are clamped into [0, Text.Length] and stored back: Substring
                    // below needs them in range.
                    if (_selectionStart.iChar < 0) 
                    {
                        _selectionStart.iChar = 0;
                    }
                    if (_selectionStart.iChar > _text.Length) 
                    {
                        _selectionStart.iChar = _text.Length;
                    }
                    if (_selectionEnd.iChar < 0) 
                    {
                        _selectionEnd.iChar = 0;
                    }
                    if (_selectionEnd.iChar > _text.Length) 
                    {
                        _selectionEnd.iChar = _text.Length;
                    }

                    if (_selectionStart != _selectionEnd)
                    {
						// Selection edges come from measuring the text up to each end. On "abcdef"
						// with start 5 and end 2, prefix widths of 40 and 16 give a rectangle from
						// renderArea.X + 16 that is 24 pixels wide.
						StyleText startSignificant =
							new StyleText (
								_text.Substring (0, _selectionStart.iChar), 
								Styles, 
								_surface, 
								false);
                        Size[] startSignificantPlacesAccoumulatedSizes = null;
                        Size startSignificantSize = paintEventArgs.Graphics.Surface.TextBoundings (
                            paintEventArgs.Graphics.GC, 
                            Styles, 
							startSignificant, 
							startSignificant.Start, 
							startSignificant.End, 
                            out startSignificantPlacesAccoumulatedSizes);

						StyleText endSignificant = 
							new StyleText (
								_text.Substring (0, _selectionEnd.iChar), 
								Styles, 
								_surface, 
								false);                        
						Size[] endSignificantPlacesAccoumulatedSizes = null;
                        Size endSignificantSize = paintEventArgs.Graphics.Surface.TextBoundings (
								paintEventArgs.Graphics.GC, 
								Styles, 
								endSignificant, 
								endSignificant.Start, 
								endSignificant.End, 
                            	out endSignificantPlacesAccoumulatedSizes);


                        int iMinX = startSignificantSize.Width <= endSignificantSize.Width ? startSignificantSize.Width : endSignificantSize.Width;
                        int iMaxX = startSignificantSize.Width >= endSignificantSize.Width ? startSignificantSize.Width : endSignificantSize.Width;
                        
                        // The rectangle starts at the drawn line's top and is two pixels shorter
                        // than the content area. It goes through the XOR graphics context, so the
                        // text below it changes color instead of being covered.
                        paintEventArgs.Graphics.Surface.FillRectangle (
                            _selectedGc,
                            renderArea.X + iMinX,
                            canvasVertAlignOffsetY,
                            iMaxX - iMinX,
                            contentArea.Height - 2,
                            _selectedBgColor);
                    }
                }
            }       

            // Caret only when in focus and sensitive
            if (Sensitive)
            {
                if (_focused || isOverrideShell)
                {     
                    if (_text.Length > 0)
                    {
                        if (_caretPlace.iChar < 0) 
                        {
                            _caretPlace.iChar = 0;
                        }
                        if (_caretPlace.iChar > _text.Length) 
                        {
                            _caretPlace.iChar = _text.Length;
                        }
                        
						// The caret's x position is the width of the text before the caret,
						// measured with the same styles as the drawn line.
						StyleText cursorPlace = 
							new StyleText (
								_text.Substring (0, _caretPlace.iChar), 
								Styles, 
								_surface, 
								true);
                        Size[] placesAccoumulatedSizesNoCurser = null;
                        Size textBoundsWithoutCursor = paintEventArgs.Graphics.Surface.TextBoundings (
                            paintEventArgs.Graphics.GC, 
                            Styles, 
							cursorPlace, 
							cursorPlace.Start, 
							cursorPlace.End, 
                            out placesAccoumulatedSizesNoCurser);
                        
						// The caret size follows FallbackFontData, not the font of the styles. A
						// null font or a logical height below 16 gives the 12 pixel bitmap, 16 to
						// 24 gives the 18 pixel bitmap, and 25 or more gives the 27 pixel bitmap.
						X11FontData fontData = FallbackFontData;
                        if (fontData == null || fontData.LogicalHeight < 16)
                        {
                            // XCopyPlane draws set bits of plane 1 with the GC foreground and
                            // clear bits with its background, which is 0. Under GXxor, clear bits
                            // leave the window unchanged. The bitmap's left edge is at the caret x
                            // minus 6; for example, renderArea.X 10 with a prefix width of 30 puts
                            // it at 34.
                            X11lib.XCopyPlane (
                                paintEventArgs.Graphics.Surface.Display, 
                                _caretPixmap12px, 
                                paintEventArgs.Graphics.Surface.Drawable, 
                                _caretGc,				
                                (TInt)0, (TInt)0,
                                (TUint)8, (TUint)12,		// width, height
                                (TInt)(renderArea.X + textBoundsWithoutCursor.Width - 8 + 2), (TInt)canvasVertAlignOffsetY,
                                (TUlong)1);				// Bitplane
                        }
                        else if (fontData == null || fontData.LogicalHeight < 25)
                        {
                            X11lib.XCopyPlane (
                                paintEventArgs.Graphics.Surface.Display, 
                                _caretPixmap18px, 
                                paintEventArgs.Graphics.Surface.Drawable, 
                                _caretGc,				
                                (TInt)0, (TInt)0,
                                (TUint)8, (TUint)18,		// width, height
                                (TInt)(renderArea.X + textBoundsWithoutCursor.Width - 8 + 2), (TInt)canvasVertAlignOffsetY,
                                (TUlong)1);				// Bitplane
                        }
                        else
                        {
                            X11lib.XCopyPlane (
                                paintEventArgs.Graphics.Surface.Display, 
                                _caretPixmap27px, 
                                paintEventArgs.Graphics.Surface.Drawable, 
                                _caretGc,				
                                (TInt)0, (TInt)0,
                                (TUint)8, (TUint)27,		// width, height
                                (TInt)(renderArea.X + textBoundsWithoutCursor.Width - 8 + 2), (TInt)canvasVertAlignOffsetY,
                                (TUlong)1);				// Bitplane
                        }
                    }
                }
            }		
        }

        #endregion

		#region Event Handlers
        /// <summary>
        /// Handles the 'ClientMessage' event by reacting on 'value changed' only and
        /// invoking 'ValueChangedDelegate'
        /// </summary>
        /// <param name="source">Sender</param>
        /// <param name="e">Details</param>
        private void HandleClientMessageDefault (XrwRectObj source, XrwClientMessageEvent e)
        {
            // Only the value-changed message this widget sent to itself matches; any other
            // ClientMessage is left unhandled.
            if (e.Event.ptr1 == _surface.Drawable &&
                e.Event.ptr2 == (IntPtr) 102)
            {
                // Copying the delegate into a local means that an unsubscribe between the null
                // check and the call cannot make the call fail.
                ValueChangedDelegate valueChanged = ValueChanged;
                if (valueChanged != null)
                {
                    // Handlers receive the widget and the text current when the message is
                    // processed, which may already include later edits.
                    valueChanged (this, Text);
                }
                e.Result = (int) TBoolean.True;
            }
        }

        public event ValueChangedDelegate ValueChanged;

        #endregion

		#region Support classes
        /// <summary>
        /// This class implements an editor command of type 'TextEditCommand'
        /// for undo/redo support.
        /// Use method 'ValidatedDo' of 'XrwText' to process this command
        /// </summary>
        public partial class TextEditCommand
        {
            /// <summary>
            /// Records the caret and selection at creation, which both ExecuteDo and Undo read.
            /// Line breaks are stripped from newText as in the Text setter, while null or empty
            /// values are kept as they are.
            /// </summary>
            public TextEditCommand (
                TextEditCommandType commandType, 
                Place caretPlace, 
                Place selectionStart, 
                Place selectionEnd,
                string newText)
            {
                CommandType = commandType;
                CaretPlace = caretPlace;
                SelectionStart = selectionStart;
                SelectionEnd = selectionEnd;
                NewText = 
                    string.IsNullOrEmpty (newText) ? 
                        newText : 
                        newText.Replace ("\r\n", "").Replace ("\r", "").Replace ("\n", "");
            }
            
            /// <summary>
            /// Processes the current command
            /// </summary>
            /// <returns>Text affected by this command</returns>
            public string Do (XrwText textWidget)
            {
                // Computes the new text and the text needed to revert it, assigns the new text to
                // the widget, and keeps the revert text in OldText for Undo.
                string newText = "";
                string revertText = "";
                try
                {
                    ExecuteDo (textWidget, out newText, out revertText);
                    // ExecuteDo has already written caret and selection into the widget's fields.
                    // This assignment then clamps them, queues the value-changed message and
                    // redraws, but only if the text actually differs.
                    textWidget.Text = newText;
                    OldText = revertText;

                    return newText;
                }
                finally
                {

                }
            }

            /// <summary>
            /// Computes the result from the widget's current text and the places recorded in the
            /// command, and sets the widget's caret and selection fields directly, without
            /// redrawing.
            /// </summary>
            private void ExecuteDo (
                XrwText textWidget, 
                out string newText, 
                out string revertText)
            {
                if (CommandType == TextEditCommandType.Delete)
                {
                    // Without a selection, Delete removes the character at the caret and needs the
                    // caret to be left of the last character. For example, "abc" with caret 1
                    // gives "ac" and revert text "b".
                    if (SelectionStart == SelectionEnd)
                    {
                        textWidget._caretPlace = CaretPlace;
                        textWidget._selectionStart = CaretPlace;
                        textWidget._selectionEnd = CaretPlace;
                        
                        revertText = textWidget.Text.Substring (CaretPlace.iChar, 1);
                        newText = 
                            textWidget.Text.Substring (0, CaretPlace.iChar) + 
                            textWidget.Text.Substring (CaretPlace.iChar + 1);
                    }
                    else
                    {
                        // With a selection in either direction, Delete removes the range and puts
                        // the caret at its lower end. For example, "abcdef" with start 4 and end 1
                        // gives "aef", revert text "bcd" and caret 1.
                        int iLowerIndex = SelectionStart.iChar <= SelectionEnd.iChar ? SelectionStart.iChar : SelectionEnd.iChar;
                        int iUpperIndex = SelectionStart.iChar >= SelectionEnd.iChar ? SelectionStart.iChar : SelectionEnd.iChar;
 
                        textWidget._caretPlace.iChar = iLowerIndex;
                        textWidget._selectionStart.iChar = iLowerIndex;
                        textWidget._selectionEnd.iChar = iLowerIndex;
                   
                        revertText = textWidget.Text.Substring (iLowerIndex, iUpperIndex - iLowerIndex);
                        newText = 
                            textWidget.Text.Substring (0, iLowerIndex) + 
                            textWidget.Text.Substring (iUpperIndex);
                    }
                }
                else if (CommandType == TextEditCommandType.Backspace)
                {
                    if (SelectionStart == SelectionEnd)
                    {
                        if (CaretPlace.iChar == 0)
                        {
                            // Without a selection there is no character left of caret 0, so this
                            // case is refused with an exception.
                            throw new IndexOutOfRangeException ("The command 'Backspace' must not be created if 'caret char index' is 0.");
                        }
                        // Removes the character left of the caret and moves the caret back by one.
                        // For example, "abc" with caret 2 gives "ac", revert text "b" and caret 1.
                        int iCorrectedPosition = CaretPlace.iChar;
                        textWidget._caretPlace.iChar = CaretPlace.iChar - 1;
                        textWidget._selectionStart.iChar = CaretPlace.iChar - 1;
                        textWidget._selectionEnd.iChar = CaretPlace.iChar - 1;

                        revertText = textWidget.Text.Substring (iCorrectedPosition - 1, 1);
                        // With the caret at the end, only the prefix is kept; for example, "abc"
                        // with caret 3 gives "ab".
                        if (iCorrectedPosition == textWidget.Text.Length)
                        {
                            newText = 
                                textWidget.Text.Substring (0, iCorrectedPosition - 1);
                        }
                        else 
                        {
                            newText = 
                                textWidget.Text.Substring (0, iCorrectedPosition - 1) + 
                                textWidget.Text.Substring (iCorrectedPosition);
                        }
                    }
                    else
                    {
                        // With a selection, Backspace behaves exactly like Delete: it removes the
                        // range and leaves the caret at its lower end.
                        int iLowerIndex = SelectionStart.iChar <= SelectionEnd.iChar ? SelectionStart.iChar : SelectionEnd.iChar;
                        int iUpperIndex = SelectionStart.iChar >= SelectionEnd.iChar ? SelectionStart.iChar : SelectionEnd.iChar;
                        
                        textWidget._caretPlace.iChar = iLowerIndex;
                        textWidget._selectionStart.iChar = iLowerIndex;
                        textWidget._selectionEnd.iChar = iLowerIndex;
                        
                        revertText = textWidget.Text.Substring (iLowerIndex, iUpperIndex - iLowerIndex);
                        newText = 
                            textWidget.Text.Substring (0, iLowerIndex) + 
                            textWidget.Text.Substring (iUpperIndex);
                   }
                }
                else
                {
                    if (SelectionStart == SelectionEnd) 
                    {
                        // Insert without a selection puts NewText at the caret and moves the caret
                        // past it. For example, "abc" with caret 1 and "XY" gives "aXYbc", caret 3
                        // and an empty revert text.
                        int iCorrectedPosition = CaretPlace.iChar;
                        textWidget._caretPlace.iChar = CaretPlace.iChar + NewText.Length;
                        textWidget._selectionStart = textWidget._caretPlace;
                        textWidget._selectionEnd = textWidget._caretPlace;

                        revertText = "";                        
                        newText = 
                            textWidget.Text.Substring (0, iCorrectedPosition) + 
                            this.NewText + 
                            textWidget.Text.Substring (iCorrectedPosition);
                    } 
                    else 
                    {
                        // With a selection, Insert replaces the range. For example, "abcdef" with
                        // selection 1 to 4 and "XY" gives "aXYef", caret 3 and revert text "bcd".
                        int iLowerIndex = SelectionStart.iChar <= SelectionEnd.iChar ? SelectionStart.iChar : SelectionEnd.iChar;
                        int iUpperIndex = SelectionStart.iChar >= SelectionEnd.iChar ? SelectionStart.iChar : SelectionEnd.iChar;
                        
                        textWidget._caretPlace.iChar = iLowerIndex + NewText.Length;
                        textWidget._selectionStart = textWidget._caretPlace;
                        textWidget._selectionEnd = textWidget._caretPlace;
                        
                        revertText = textWidget.Text.Substring (iLowerIndex, iUpperIndex - iLowerIndex);
                        newText = 
                            textWidget.Text.Substring (0, iLowerIndex) + 
                            this.NewText + 
                            textWidget.Text.Substring (iUpperIndex);
                    }
                }
            }
            
            /// <summary>
            /// Steps back this command
            /// </summary>
            public void Undo (XrwText textWidget)
            {
                // Undo restores the recorded caret and selection first and then rebuilds the text.
                // It assumes the text is still exactly what Do produced, as it is when commands
                // are undone in reverse order.
                if (CommandType == TextEditCommandType.Delete)
                {
                    if (SelectionStart == SelectionEnd)
                    {
                        // The removed character goes back at the recorded caret. For example, "ac"
                        // with caret 1 and OldText "b" gives "abc".
                        int iCorrectedPosition = CaretPlace.iChar;
                        textWidget._caretPlace = CaretPlace;
                        textWidget._selectionStart = SelectionStart;
                        textWidget._selectionEnd = SelectionEnd;
                                
                        textWidget.Text = 
                            textWidget.Text.Substring (0, iCorrectedPosition) + 
                            this.OldText + 
                            textWidget.Text.Substring (iCorrectedPosition);
                    }
                    else
                    {
                        // The removed range goes back at its lower index. For example, "aef" with
                        // lower index 1 and OldText "bcd" gives "abcdef".
                        int iLowerIndex = SelectionStart.iChar <= SelectionEnd.iChar ? SelectionStart.iChar : SelectionEnd.iChar;

                        textWidget._caretPlace = CaretPlace;
                        textWidget._selectionStart = SelectionStart;
                        textWidget._selectionEnd = SelectionEnd;
                             
                        textWidget.Text = 
                            textWidget.Text.Substring (0, iLowerIndex) + 
                            this.OldText + 
                            textWidget.Text.Substring (iLowerIndex);
                    }
                }
                else if (CommandType == TextEditCommandType.Backspace)
                {   
                    if (SelectionStart == SelectionEnd)
                    {
                        if (CaretPlace.iChar == 0)
                        {
                            throw new IndexOutOfRangeException ("The command 'Backspace' must not be created if 'caret char index' is 0.");
                        }
                        
                        // The removed character goes back one place left of the recorded caret.
                        // For example, "ac" with caret 2 and OldText "b" gives "abc".
                        int iCorrectedPosition = CaretPlace.iChar - 1;
                        
                        textWidget._caretPlace = CaretPlace;
                        textWidget._selectionStart = SelectionStart;
                        textWidget._selectionEnd = SelectionEnd;

                        textWidget.Text = 
                            textWidget.Text.Substring (0, iCorrectedPosition) + 
                            this.OldText + 
                            textWidget.Text.Substring (iCorrectedPosition);
                    }
                    else
                    {
                        int iLowerIndex = SelectionStart.iChar <= SelectionEnd.iChar ? SelectionStart.iChar : SelectionEnd.iChar;
                        
                        textWidget._caretPlace = CaretPlace;
                        textWidget._selectionStart = SelectionStart;
                        textWidget._selectionEnd = SelectionEnd;
                        
                        textWidget.Text = 
                            textWidget.Text.Substring (0, iLowerIndex) + 
                            this.OldText + 
                            textWidget.Text.Substring (iLowerIndex);
                    }
                }
                else
                {
                    if (SelectionStart == SelectionEnd) 
                    {
                        // Cuts the NewText.Length inserted characters out at the caret. For
                        // example, "aXYbc" with caret 1 and "XY" gives "abc".
                        int iCorrectedPosition = CaretPlace.iChar;
          
                        textWidget._caretPlace = CaretPlace;
                        textWidget._selectionStart = SelectionStart;
                        textWidget._selectionEnd = SelectionEnd;
                
                        textWidget.Text = 
                            textWidget.Text.Substring (0, iCorrectedPosition) +
                            textWidget.Text.Substring (iCorrectedPosition + NewText.Length);
                    } 
                    else 
                    {
                        // Replaces the inserted text with the saved selection. For example,
                        // "aXYef" with lower index 1, NewText "XY" and OldText "bcd" gives
                        // "abcdef".
                        int iLowerIndex = SelectionStart.iChar <= SelectionEnd.iChar ? SelectionStart.iChar : SelectionEnd.iChar;
                        
                        textWidget._caretPlace = CaretPlace;
                        textWidget._selectionStart = SelectionStart;
                        textWidget._selectionEnd = SelectionEnd;

                        textWidget.Text = 
                            textWidget.Text.Substring (0, iLowerIndex) + 
                            this.OldText + 
                            textWidget.Text.Substring (iLowerIndex + NewText.Length);
                    }
                }
            }
        }
        
        /// <summary>
        /// List to store edit commands for undo ('Ctrl+Z') and redo ('Ctrl+Y')
        /// </summary>
        public class UndoRedoList : List<TextEditCommand>
        {                
            /// <summary>
            /// Constructor
            /// </summary>
            public UndoRedoList ()
            {
            }
        }
        #endregion
        #endregion
    }
}

/*
 * Implements an editable single-line X11 text widget that keeps a styled string and draws its
 * background, border, frame and text. On top of the text it draws an XOR selection highlight and a
 * bitmap caret, and it turns keyboard and mouse input into caret, selection and edit changes.
 * Every edit is a TextEditCommand: a handler builds it, ValidatedDo runs it and reverts it if the
 * result fails the validation regex, and an accepted command goes onto the undo list while the
 * redo list is cleared. Writing Text strips line breaks, redraws the widget and posts a
 * ClientMessage to the widget's own window; when that message comes back,
 * HandleClientMessageDefault calls the ValueChanged subscribers. The caret pixmaps and the caret
 * GC are static and shared by all instances, counted by _caretRessourceUsers and freed once that
 * count drops to zero.
 */
namespace Xrw
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Runtime.InteropServices;					// For Marshal class
	using System.Windows;
	using System.Windows.Markup;
	using X11;												// My X11 library
	using XrwXAML;											// Compact XAML type converters
	using BitFlags8 = System.Byte;

	using nint = System.IntPtr;								// Navite int (32 or 64 bit)


	/// <summary>
	/// This text widgets is capable to display and edit plain texts, together with optional styling.
	/// </summary>
	public partial class XrwText : XrwSimple, XrwIStylableText
	{	

		#region XrwText: Custom events

		/// <summary>
		/// Subscribing and unsubscribing swap the delegate in dg with a compare-exchange retry loop
		/// instead of a lock, so two concurrent subscriptions cannot overwrite each other.
		/// </summary>
		public event ValueChangedDelegate ValueChanged {
			add {
				ValueChangedDelegate expected;
				ValueChangedDelegate current = this.dg;
				do {
					expected = current;
					// CompareExchange returns the value it found in dg. If that equals expected,
					// the swap took effect and the loop ends; otherwise another thread changed dg
					// in between, and the combine is retried against the newer value.
					current = System.Threading.Interlocked.CompareExchange<ValueChangedDelegate>(ref this.dg, (ValueChangedDelegate)System.Delegate.Combine(expected, value), current);
				} while (!object.ReferenceEquals(current, expected));
			}
			remove {
				ValueChangedDelegate expected;
				ValueChangedDelegate current = this.dg;
				do {
					expected = current;
					// Delegate.Remove yields null once the last handler is gone, which leaves dg
					// null; HandleClientMessageDefault checks for that before invoking.
					current = System.Threading.Interlocked.CompareExchange<ValueChangedDelegate>(ref this.dg, (ValueChangedDelegate)System.Delegate.Remove(expected, value), current);
				} while (!object.ReferenceEquals(current, expected));
			}
		}

		#endregion XrwText: Custom events


		#region Constructor & Destructor

		// Number of instances that currently use the shared caret pixmaps and caret GC.
		private static int _caretRessourceUsers = 0;

		// Initialize any UI Ressources shared within multipe instances of XrwText.
		private void InitializeTextRessources()
		{
			// This instance is counted first; DisposeByParent decrements the count and frees the
			// shared caret pixmaps and caret GC only when it reaches zero.
			XrwText._caretRessourceUsers++;
			// The plain and focused background brushes start from the editable theme variants;
			// Redraw chooses between them and the insensitive brush.
			this.BackgroundBrush = this.EditableBackgroundBrush;
			this.FocusedBackgroundBrush = this.EditableFocusedBackgroundBrush;
			this._insensitiveBackgroundBrush = new X11.X11SolidColorBrushInfo(this.AllocateClosestColor(XrwTheme.EditableInsensitiveBackgroundColor));
			// These colors are static, so each instance that initializes reassigns them for all
			// instances.
			XrwText._inverseCaretColor = this.AllocateClosestColor(XrwTheme.InverseCaretColor);
			XrwText._selectedBgColor = this.AllocateClosestColor(XrwTheme.EditableInverseBackgroundColor);
			// The do/while(false) block only scopes attributeMask and attributes; its body runs
			// exactly once.
			do {
				var attributeMask = 
					X11.X11lib.XGCValueMask.GCGraphicsExposures
					| X11.X11lib.XGCValueMask.GCFunction 
					| X11.X11lib.XGCValueMask.GCBackground
					| X11.X11lib.XGCValueMask.GCForeground;

				var attributes = new X11.X11lib.XGCValues ();
				attributes.graphics_exposures = 0;
				// With GXxor every drawn pixel becomes the existing pixel XOR the foreground, so
				// drawing the same area twice restores it.
				attributes.function = X11.X11lib.XGCFunction.GXxor;
				attributes.background = 0; 

				// xor temp = selected background _xor_ font color
				attributes.foreground = XrwText._selectedBgColor.P ^ this.TextColor.P;
				// The mask tells XCreateGC which fields of attributes to use. graphics_exposures =
				// 0 stops copy operations with this GC from producing GraphicsExpose events.
				_selectedGc = X11.X11lib.XCreateGC(_surface.Display, _surface.Drawable, (X11.TUlong)attributeMask, ref attributes);
				if (_selectedGc == nint.Zero) {
					throw new System.OperationCanceledException("Can not create selection background context.");
				}
			} while (false);

			// Three one-bit bitmaps, each 8 pixels wide and 12, 18 or 27 pixels high, are built
			// from the caret byte tables; RedrawContent picks one by font height.
			XrwText._caretPixmap12px = X11.X11lib.XCreateBitmapFromData(
				_surface.Display, 
				_surface.Drawable, 
				XrwText.CARET_BYTES_12PX,
				(X11.TUint)8, (X11.TUint)12
			);
			XrwText._caretPixmap18px = X11.X11lib.XCreateBitmapFromData(
				_surface.Display, 
				_surface.Drawable, 
				XrwText.CARET_BYTES_18PX,
				(X11.TUint)8, (X11.TUint)18
			);
			XrwText._caretPixmap27px = X11.X11lib.XCreateBitmapFromData(
				_surface.Display, 
				_surface.Drawable, 
				XrwText.CARET_BYTES_27PX,
				(X11.TUint)8, (X11.TUint)27
			);
			// A failure to create any of the three bitmaps aborts initialization with an
			// exception.
			if (XrwText._caretPixmap12px == nint.Zero 
			    || XrwText._caretPixmap18px == nint.Zero
			    || XrwText._caretPixmap27px == nint.Zero) {
				throw new System.OperationCanceledException("Can not create caret bitmap.");
			}
			
			do {
				var attributeMask = 
					X11.X11lib.XGCValueMask.GCGraphicsExposures
						| X11.X11lib.XGCValueMask.GCFunction 
						| X11.X11lib.XGCValueMask.GCBackground
						| X11.X11lib.XGCValueMask.GCForeground;

				var attributes = new X11.X11lib.XGCValues ();
				attributes.graphics_exposures = 0;
				attributes.function = X11.X11lib.XGCFunction.GXxor;
				attributes.background = 0;
				// The caret GC XORs inverseCaretColor ^ text, so text pixels under set caret bits
				// become the inverse caret color. XCopyPlane paints unset bits with the
				// background, which is 0 here, so XOR leaves those pixels unchanged.
				attributes.foreground = XrwText._inverseCaretColor.P ^ this.TextColor.P;
				XrwText._caretGc = X11.X11lib.XCreateGC(_surface.Display, _surface.Drawable, (X11.TUlong)attributeMask, ref attributes);
				if (XrwText._caretGc == nint.Zero) {
					throw new System.OperationCanceledException("Can not create caret graphics context.");
				}
			} while (false);

			// This style becomes the default that TextColor, DefaultFontStyle and DefaultFontData
			// read from Styles[0], but only if the list was empty before the Add below.
			X11.Text.Style style = new X11.Text.Style(this.AllocateClosestColor(XrwTheme.TextColor),
			                                          X11.TColor.FallbackTransparentWhite,
			                                          false, false, this.FallbackFontData);
			if (style == null) {
				throw new System.NullReferenceException("Unable to initialize the default style.");
			}
			this.AttributeStore.Styles.Add(style);
		}

		/// <summary>
		/// The factory builds the widget at origin (0,0) with a negative initial size, then
		/// attaches the default input handlers.
		/// </summary>
		public static XrwText NewTextWidget(XrwCore parent)
		{
			System.Windows.Point origin = new System.Windows.Point(0.0, 0.0);
			System.Windows.Size initialSize = new System.Windows.Size(-1.0, -1.0);
			XrwText wrapper = new XrwText(parent, true, ref origin, ref initialSize);
			// Without this step the widget ignores input, and ValueChanged never fires, because
			// the ClientMessage handler is attached here.
			RegisterDefaultEvents(wrapper);
			return wrapper;
		}

		/// <summary>
		/// This method is protected static so that derived widgets created by other factories can
		/// attach the same handler set.
		/// </summary>
		protected static void RegisterDefaultEvents(XrwText t)
		{
			t.Enter += t.HandleEnterDefault;
			t.Leave += t.HandleLeaveDefault;
			t.Motion += t.HandleMotionDefault;
			t.ButtonPress += t.HandleButtonPressDefault;
			t.ButtonRelease += t.HandleButtonReleaseDefault;
			t.KeyPress += t.HandleKeyPressDefault;
			t.ClientMessage += t.HandleClientMessageDefault;
		}

		public override void Dispose()
		{
			// Dispose logs the call, releases resources through DisposeByParent(true) and
			// suppresses finalization.
			SimpleLog.LogLine(TraceEventType.Verbose, string.Concat(this.GetType().Name, "::Dispose ()"));
			DisposeByParent(true);
			GC.SuppressFinalize(this);
		}

		protected override void DisposeByParent(bool disposing)
		{
			// The _disposed guard makes repeated calls release nothing twice; the flag is set only
			// after the base class has cleaned up.
			if (!_disposed) {
				if (disposing) {
				}
				// Zerstoeren nativer Strukturen
				if (_selectedGc != nint.Zero) {
					// The selection GC belongs to this instance and is freed regardless of how
					// many other instances exist.
					X11.X11lib.XFreeGC(_surface.Display, _selectedGc);
				}

				// The guard keeps the shared counter from going negative when disposal runs more
				// often than initialization.
				if (XrwText._caretRessourceUsers > 0) {
					XrwText._caretRessourceUsers--;
				}
				if (XrwText._caretRessourceUsers == 0) {
				if (XrwText._caretPixmap12px != nint.Zero) {
					X11.X11lib.XFreePixmap(_surface.Display, XrwText._caretPixmap12px);
					// Zeroing each static handle after freeing it makes a later zero-count
					// disposal skip it rather than free it again.
					XrwText._caretPixmap12px = nint.Zero;
				}
				if (XrwText._caretPixmap18px != nint.Zero) {
					X11.X11lib.XFreePixmap(_surface.Display, XrwText._caretPixmap18px);
					XrwText._caretPixmap18px = nint.Zero;
				}
				if (XrwText._caretPixmap27px != nint.Zero) {
					X11.X11lib.XFreePixmap(_surface.Display, XrwText._caretPixmap27px);
					XrwText._caretPixmap27px = nint.Zero;
				}
				
				if (XrwText._caretGc != nint.Zero) {
					X11.X11lib.XFreeGC(_surface.Display, XrwText._caretGc);
					XrwText._caretGc = nint.Zero;
				}
				}
				
				// Ressourcen in Basisklasse freigeben
				base.DisposeByParent(true);
				// The flag is set last, so an exception from the frees above leaves the widget
				// marked as not disposed.
				_disposed = true;
			}
		}

		#endregion Constructor & Destructor


		#region XrwText: Getter & Setter (class specific)
		
		/// <summary>
		/// The store is created lazily as AttributeStoreForStylableText on the first read. Setting
		/// null makes the next read create a new, empty store.
		/// </summary>
		internal override InjectableAttributeStore AttributeStore {
			get {
				if (this.__attributeStore == null) {
					this.__attributeStore = new AttributeStoreForStylableText();
				}
				return this.__attributeStore;
			}

			set { this.__attributeStore = value; }
		}
		
		#region Styles transparency

		/// <summary>
		/// Styles passes through to the attribute store, so replacing AttributeStore also replaces
		/// the style list.
		/// </summary>
		public X11.Text.StyleList Styles {
			get { return this.AttributeStore.Styles; }
		}

		/// <summary>
		/// TextColor is the foreground of the first style. With no styles, the getter allocates the
		/// theme text color on every call and the setter does nothing.
		/// </summary>
		protected X11.TColor TextColor
		{
			get {
				return (this.Styles.Count > 0)
					? (this.Styles[0].ForeColor)
						: this.AllocateClosestColor(XrwTheme.TextColor);
			}
			set {
				if (this.Styles.Count > 0) {
					this.Styles[0].ForeColor = value;
				}
			}
		}

		/// <summary>
		/// Like DefaultFontData below, this returns null when no style exists; GetFontColor and
		/// SetFontColor rely on that.
		/// </summary>
		public override X11.Text.ITextStyle DefaultFontStyle {
			get { return (this.Styles.Count > 0) ? (this.Styles[0]) : (null); }
		}

		public override X11.X11FontData DefaultFontData {
			get {
				return (this.Styles.Count > 0)
					? (this.Styles[0].FontData) : (null);
			}
		}

		#endregion Styles transparency
		

		public bool Focused {
			get { return _focused; }
			protected set { _focused = value;} 
		}

		/// <summary>
		/// The color is read from FocusedBackgroundBrush cast to a solid-color brush. The setter
		/// creates a new brush only when the color differs.
		/// </summary>
		public X11.TColor FocusedBackgroundColor {
			get {
				X11.X11SolidColorBrushInfo backgroundBrushAsSolid = this.FocusedBackgroundBrush as X11.X11SolidColorBrushInfo;
				return backgroundBrushAsSolid.TColor;
			}
			set {
				X11.X11SolidColorBrushInfo backgroundBrushAsSolid = this.FocusedBackgroundBrush as X11.X11SolidColorBrushInfo;
				if (backgroundBrushAsSolid.TColor != value) {
					this.FocusedBackgroundBrush = new X11.X11SolidColorBrushInfo(value);
				}
			}
		}

		public X11.X11SolidColorBrushInfo InsensitiveBackgroundBrush {
			get { return this._insensitiveBackgroundBrush; }
			set { this._insensitiveBackgroundBrush = value; }
		}

		/// <summary>
		/// Gets or sets the horizontal text align from left to right in a range from 0.0 to 1.0.
		/// </summary>
		/// <value>The horizontal text align.</value>
		public float HorzTextAlign {
			get { return _horzTextAlign; }
			// The value is clamped to [0,1]: 1.5 becomes 1.0 and -0.2 becomes 0.0.
			set { _horzTextAlign = Math.Min(1.0f, Math.Max(0.0f, value));}
		}

		/// <summary>
		/// Gets or sets the vertical text align from top to bottom in a range from 0.0 to 1.0.
		/// </summary>
		/// <value>The vertical text align.</value>
		public float VertTextAlign {
			get { return _vertTextAlign; }
			set { _vertTextAlign = Math.Min(1.0f, Math.Max(0.0f, value));}
		}
		
		public string Text {
			get {return _text;}
			set {
				// Null or empty input becomes "". Line breaks are removed, not replaced, so
				// "ab\r\ncd" becomes "abcd" and the text stays on one line.
				string newText = (string.IsNullOrEmpty(value))
					? (""):
						(value
						 	.Replace("\r\n", "")
						 	.Replace("\r", "")
						 	.Replace("\n", ""));

				// Only textual changes (dimensions not changed) will be send
				// back to the parent!
				if (_text != newText) {
					_text = newText;

					// redraw
					X11.X11PaintEventArgs clipPaintEvent
					= new X11.X11PaintEventArgs(
						new X11.X11Graphics(_surface, _gc), this.ClipArea());
					
					// The message is only queued. ValueChanged fires later, when the event loop
					// delivers it back to this window, so subscribers are not called before this
					// setter returns.
					this.SendValueChangedClientMessage();

					this.Redraw(clipPaintEvent, this.AsXrwICompositeChildWrapper);
				}
			}
		}

		/// <summary>
		/// Gets the clipboardbufferText of the text (get-access only). <br />
		/// The clipboardbuffer is filled with the selected text, when the user 
		/// hits CTRL+C while having an active selection. <br />
		/// With CTRL+V the current clipboardbuffer content can the pasted via <br />
		/// XrwText.Paste () <br />
		/// </summary>
		/// <value>The clipboardbuffer text.</value>
		public string ClipboardbufferText
		{
			get {return _copybufferText;}
		}
		
		public string ValidationPattern
		{
			get {
				// With no pattern set the getter returns "", the same value that clears validation
				// when assigned.
				return (_validationRegEx == null)
					? "" : (_validationRegEx.ToString());
			}
			set {
				// Null or empty clears validation. Any other string is compiled at once, so an
				// invalid pattern throws here. IsMatch finds matches anywhere, so "\d+" accepts
				// "a1" unless the pattern is anchored with ^ and $.
				_validationRegEx
					= (String.IsNullOrEmpty(value) == false)
						? (new System.Text.RegularExpressions.Regex(value))
							: (null);
			}
		}
		

		#region Content/Padding 

		public int Padding
		{
			set {
				// Padding is write-only and sets all four paddings at once; the LeftMargin to
				// BottomMargin properties below read and write the same padding fields.
				_leftPadding = _rightPadding = _topPadding = _bottomPadding = value;
			}
		}

		public int LeftMargin {
			get {return _leftPadding;}
			set {_leftPadding = value;}
		}

		public int RightMargin {
			get {return _rightPadding;}
			set {_rightPadding = value;}
		}

		public int TopMargin {
			get {return _topPadding;}
			set {_topPadding = value;}
		}

		public int BottomMargin {
			get {return _bottomPadding;}
			set {_bottomPadding = value;}
		}

		#endregion Content/Padding 

		public X11.Text.Place CaretPlace {
			get {
				return _caretPlace;
			}
			set {
				// The setter redraws only when the place changes. The handlers and edit commands
				// write _caretPlace directly and trigger their own redraw.
				if (_caretPlace != value) {
					_caretPlace = value;
					X11.X11PaintEventArgs clipPaintEvent
					= new X11.X11PaintEventArgs(
						new X11.X11Graphics(_surface, _gc), this.ClipArea());
					Redraw(clipPaintEvent, base.AsXrwICompositeChildWrapper);
				}
			}
		}

		public X11.Text.Place SelectionStart {
			get {
				return _selectionStart;
			}
			set {
				if (_selectionStart != value) {
					_selectionStart = value;
					X11.X11PaintEventArgs clipPaintEvent
					= new X11.X11PaintEventArgs(
						new X11.X11Graphics(_surface, _gc), this.ClipArea());
					Redraw(clipPaintEvent, base.AsXrwICompositeChildWrapper);
				}
			}
		}

		public X11.Text.Place SelectionEnd {
			get {
				return _selectionEnd;
			}
			set {
				if (_selectionEnd != value) {
					_selectionEnd = value;
					X11.X11PaintEventArgs clipPaintEvent
					= new X11.X11PaintEventArgs(
						new X11.X11Graphics(_surface, _gc), this.ClipArea());
					Redraw(clipPaintEvent, base.AsXrwICompositeChildWrapper);
				}
			}
		}

		public int CharIndexOfPosition(int position)
		{
			// The index is estimated from the measured bounds of the whole line, using the current
			// alignment inside the content area.
			Rect ca = this.ContentArea();
			X11.Text.StyleText styledText = new X11.Text.StyleText(_text, this.Styles, _surface, false);
			Rect lineBounds = XrwText.MeasureTextLineBoundings(
				_surface, _gc, Styles, styledText, 0, ca, _horzTextAlign, _vertTextAlign);
			// Positions left of the text map to index 0, and positions at or right of its end map
			// to the text length.
			if (position <= lineBounds.X){
				return 0;
			}
			if (position >= (lineBounds.Right)) {
				return _text.Length;
			}

			// The index is interpolated linearly and truncated. For example, 10 characters with
			// bounds X=20 and width 100 give position 70 → 10*50/100 = 5. With proportional fonts
			// this is an estimate.
			int charIndex = (int)((double)(_text.Length) * (position - (double)lineBounds.X) / (double)lineBounds.Width);
			return charIndex;
		}

		
		public bool ValidatedDo(TextEditCommand cmd)
		{
			// A null command counts as valid and changes nothing.
			if (cmd == null)
				return true;

			if (_validationRegEx == null) {
				cmd.Do(this);
				return true;
			}

			// Do already assigns Text, which redraws and posts a value-changed message. A rejected
			// edit is therefore applied briefly and then reverted by Undo, which assigns Text
			// again.
			string resultImage = cmd.Do(this);
			bool valid = _validationRegEx.IsMatch(resultImage);
			if (!valid) {
				cmd.Undo(this);
			}
			// Callers push the command onto the undo list only when this returns true.
			return valid;
		}

		private void SetCopyBuffer ()
		{
			// The selection may run in either direction, and the lower index is taken as the
			// start. For example, start 5 and end 2 copy three characters starting at index 2;
			// equal places give "".
			if (this._selectionStart < this._selectionEnd) {
				this._copybufferText = this._text.Substring(this._selectionStart.iChar,
				                                            this._selectionEnd.iChar - this._selectionStart.iChar);
			}
			else if (this._selectionEnd < this._selectionStart) {
				this._copybufferText = this._text.Substring(this._selectionEnd.iChar,
				                                            this._selectionStart.iChar - this._selectionEnd.iChar);
			}
			else {
				this._copybufferText = "";
			}
		}

		public void Paste (string input)
		{
			// The Insert command uses the current caret and selection, so pasting over a selection
			// replaces it. Empty input is ignored.
			if (input != "") {
				var newCmd = new TextEditCommand(TextEditCommandType.Insert, this._caretPlace, this._selectionStart, this._selectionEnd, input);
				if (this.ValidatedDo (newCmd)) {
					this._undoList.Add(newCmd);
					this._redoList.Clear();
				}
			}
		}


		private void SendValueChangedClientMessage()
		{
		    // The event carries this window's drawable in ptr1 and the marker 'f' in ptr2;
		    // HandleClientMessageDefault responds only to that exact pair.
		    X11.XEvent   ev = new X11.XEvent();
			
			ev.ClientMessageEvent.type = X11.XEventName.ClientMessage;
			ev.ClientMessageEvent.display = this._surface.Display;
			ev.ClientMessageEvent.window  = this._surface.Drawable;
			ev.ClientMessageEvent.message_type = this.ApplicationShell.GenericClientMessage;
			ev.ClientMessageEvent.send_event = (X11.TBoolean)1; // True (ClientMessages are data packages and not a protocol serialization facility!)
			ev.ClientMessageEvent.format = (X11.TInt)32;
			ev.ClientMessageEvent.ptr1 = this._surface.Drawable;
			ev.ClientMessageEvent.ptr2 = (nint)(int)'f';
			ev.ClientMessageEvent.ptr3 = nint.Zero;
			ev.ClientMessageEvent.ptr4 = nint.Zero;
		    // The event mask is 0, so under Xlib rules the event goes to the client that created
		    // the destination window, which is this application.
		    X11.TInt status = X11.X11lib.XSendEvent(this._surface.Display,
		                                            this._surface.Drawable, (X11.TBoolean)1, 0, ref ev);
		    // A zero status means Xlib could not convert the event. The failure is only logged,
		    // and ValueChanged will not fire for this change.
		    if (status == 0) {
				SimpleLog.LogLine(TraceEventType.Warning, 
				                  string.Concat (this.GetType().Name,
				                     "::SendValueChangedClientMessage () Can not send client message event!"));
		    }
		}

		#endregion XrwText: Getter & Setter (class specific)

		
		#region XrwCompositeChild(overrides)
		
		public override Size MinimumSize()
		{
			// The minimum is a 16x16 text area plus padding, margin, border and frame.
			return this.RequiredSize (16, 16);
		}

		/// <summary>
		/// Compute the preferred size.
		/// </summary>
		/// <param name="availableSize">Available size.</param>
		/// <returns>Size object containing the preferred size.</returns>
		public override Size PreferredSize (Size availableSize)
		{	
			// Required vertical size for text content.
			X11.Text.StyleText styledText = new X11.Text.StyleText(_text, this.Styles, _surface, false);
			Size[] clusters = null;
			// The whole text is measured in one run; the per-cluster sizes are not used here.
			Size textSize = this._surface.TextBoundings(
				this._gc,
				this.Styles,
				styledText,
				styledText.Start, styledText.End,
				ref clusters);
			// Each text dimension is raised to at least 16 before padding and decorations are
			// added.
			Size required = this.RequiredSize(System.Math.Max(16.0, textSize.Width),
				System.Math.Max(16.0, textSize.Height));
			
			Size min = this.MinimumSize();
			required.Width = Math.Max(required.Width, min.Width);
			required.Height = Math.Max(required.Height, min.Height);
			// A positive fixed size wins when it is larger than the minimum; otherwise the minimum
			// is used. For example, a fixed width of 10 with a minimum of 30 gives 30.
			if ((_fixedSize.Width > 0) && (_fixedSize.Width > min.Width)) {
				required.Width = _fixedSize.Width;
			} else if (_fixedSize.Width > 0.0) {
				required.Width = min.Width;
			}
			if ((_fixedSize.Height > 0) && (_fixedSize.Height > min.Height)) {
				required.Height = _fixedSize.Height;
			} else if (_fixedSize.Height > 0.0) {
				required.Height = min.Height;
			}
			return required;
		}

		private Size RequiredSize (double minTextWidth, double minTextHeight)
		{
			// Border and frame are counted on both sides. For example, a 16-pixel text height with
			// padding 2+2, border 1, frame 2 and margin 0 gives 20 + 6 = 26.
			double borderStyleSum = _borderStyle.Width + this.AttributeStore.FrameWidth;
			double borderStyleSum2 = borderStyleSum + borderStyleSum;
			Size required = new Size(minTextWidth + _leftPadding + _rightPadding,
				minTextHeight + _topPadding + _bottomPadding);
			
			// A fixed size replaces the computed value only when it exceeds the fully decorated
			// size; otherwise the decorations are added to the padded text size.
			if ((_fixedSize.Width > 0.0) && (_fixedSize.Width > (required.Width + this.Margin.Width + borderStyleSum2))){
				required.Width = _fixedSize.Width;
			} else {
				required.Width += this.Margin.Width + borderStyleSum2;
			}
			if ((_fixedSize.Height > 0.0) && (_fixedSize.Height > (required.Height + this.Margin.Height + borderStyleSum2))) {
				required.Height = _fixedSize.Height;
			} else {
				required.Height += this.Margin.Height + borderStyleSum2;
			}

			return required;
		}

		/// <summary>
		/// Gets the font color.
		/// </summary>
		/// <returns>The font color.</returns>
		public override X11.TColor GetFontColor ()
		{
			// Black is returned when no default style exists.
			return (this.DefaultFontStyle == null)
				? (X11.TColor.Black) : (this.DefaultFontStyle.ForeColor);
		}

		/// <summary>
		/// Sets the font color.
		/// </summary>
		/// <param name="fontColor">Font color.</param>
		public override bool SetFontColor (X11.TColor fontColor)
		{
			// With no styles nothing changes and false is returned.
			if (this.DefaultFontStyle != null) {
				this.DefaultFontStyle.ForeColor = fontColor;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Sets the default font.
		/// </summary>
		/// <description>
		/// The new default font refers to the the default font attribute.
		/// If you use more than one font style, you have to take their
		/// weak to-font-family-relationship into account.
		/// </description>
		/// <param name="fontSpecification">Font specification.</param>
		public override bool SetDefaultFont (string fontSpecification,
		                                     X11.X11FontService.FuzzyficationPreference maxFuzzification)
		{
			X11FontData newFont = null;
			// PrepareFont is expected to fill newFont; a null result means the specification could
			// not be resolved.
			this.PrepareFont(fontSpecification, maxFuzzification, ref newFont);
			if (newFont == null) {
				return false;
			}

			if (this.Styles.Count <= 0) {
				return false;
			}
			
			// Called after creating this widget or
			// if the font family of the first style is the current default font family.
			X11.XID oldFontResource = this.Styles[0].FontData.FontResourceId;
			for (int i = 0; i < this.Styles.Count; ++i) {
				if (this.Styles[i].FontData.FontResourceId == oldFontResource) {
					this.Styles[i].FontData = newFont;
				}
			}
			return true;
		}

		/// <summary>
		/// Compute the content area.
		/// </summary>
		/// <returns>Content area.</returns>
		public override Rect ContentArea ()
		{
			// The client area is shrunk by the frame width on each side, then by the paddings. For
			// example, client 0,0,100x30 with frame 2 and padding 3 gives X=5, Y=5, 90x20.
			Rect clientArea = this.ClientArea();
			clientArea.X += this.AttributeStore.FrameWidth;
			clientArea.Width -= this.AttributeStore.FrameWidth*2.0;
			clientArea.Y += this.AttributeStore.FrameWidth;
			clientArea.Height -= this.AttributeStore.FrameWidth*2.0;
			clientArea.X += _leftPadding;
			clientArea.Width -= (_leftPadding + _rightPadding);
			clientArea.Y += _topPadding;
			clientArea.Height -= (_topPadding + _bottomPadding);
			return clientArea;
		}
		#endregion XrwCompositeChild(overrides)
		
		
		#region EventHandlers
		private void HandleKeyPressDefault(XrwRectObj source, XrwKeyEvent e, nint inputContext)
		{
			// Check for valid keysym
			X11.TInt status = 0;
			// XwcLookupString fills the wide-character buffer and the keysym. Its status tells
			// whether the keysym, the characters or both are valid, which decides which of the two
			// blocks below run.
			X11.TInt count = X11.X11lib.XwcLookupString (inputContext,
			                                             ref e.Event, 
			                                             e.LookupStringBuffer,
			                                             (X11.TInt)e.LookupStringBuffer.Length, 
			                                             ref e.KeySym,
			                                             ref status);

			// Editing and navigation keysyms are handled first; a keysym not listed here falls
			// through to the character block when status is XLookupBoth.
			if (status == X11.X11lib.XLookupKeySym || status == X11.X11lib.XLookupBoth /* Keypress event is valid */)
			{
				if (Sensitive) {
					// Delete, Backspace, Left, Right, Up, Down, Home, End
					if ((nint)(e.KeySym) == X11.X11lib.XK_Delete) {
						// This guard uses the caret position even when a selection exists; the
						// command then deletes the whole selection.
						if (_caretPlace.iChar < _text.Length) {
							TextEditCommand newCmd = new TextEditCommand(TextEditCommandType.Delete, _caretPlace, _selectionStart, _selectionEnd, "");
							if (ValidatedDo (newCmd)) {
								this._undoList.Add(newCmd);
								this._redoList.Clear();
							}
						}
						e.Result = 1;
						return;
					} else if ((nint)(e.KeySym) == X11.X11lib.XK_BackSpace) {
						// At index 0 no Backspace command is created, because ExecuteDo would
						// throw for a caret at 0 without a selection.
						if (_caretPlace.iChar > 0) {
							TextEditCommand newCmd = new TextEditCommand(TextEditCommandType.Backspace, _caretPlace, _selectionStart, _selectionEnd, "");
							if (ValidatedDo (newCmd)) {
								this._undoList.Add(newCmd);
								this._redoList.Clear();
							}
						}
						e.Result = 1;
						return;
					} else if ((nint)(e.KeySym) == X11.X11lib.XK_Left) {
						// The caret moves one place left and stops at 0. Without Shift the
						// selection collapses onto the caret; with Shift the start stays as the
						// anchor and the end follows the caret.
						_caretPlace = _caretPlace.iChar > 0
							? (new X11.Text.Place(_caretPlace.iChar - 1, _caretPlace.iLine))
								: (new X11.Text.Place(0, _caretPlace.iLine));
						if ((e.Event.state & X11.X11lib.XModifierMask.ShiftMask) != X11.X11lib.XModifierMask.ShiftMask) {
							_selectionStart = _caretPlace;
						}
						_selectionEnd = _caretPlace;
						X11.X11PaintEventArgs clipPaintEvent
						= new X11.X11PaintEventArgs(
							new X11.X11Graphics(_surface, _gc), this.ClipArea());
						Redraw(clipPaintEvent, base.AsXrwICompositeChildWrapper);
						e.Result = 1;
						return;
					} else if ((nint)(e.KeySym) == X11.X11lib.XK_Right) {
						// This mirrors Left, stopping at the text length instead of 0.
						_caretPlace = (_caretPlace.iChar < Text.Length)
						? (new X11.Text.Place(_caretPlace.iChar + 1, _caretPlace.iLine))
						: (new X11.Text.Place(Text.Length, _caretPlace.iLine));
						if ((e.Event.state & X11.X11lib.XModifierMask.ShiftMask) != X11.X11lib.XModifierMask.ShiftMask) {
							_selectionStart = _caretPlace;
						}
						_selectionEnd = _caretPlace;
						X11.X11PaintEventArgs clipPaintEvent
						= new X11.X11PaintEventArgs(
							new X11.X11Graphics(_surface, _gc), this.ClipArea());
						Redraw(clipPaintEvent, base.AsXrwICompositeChildWrapper);
						e.Result = 1;
						return;
					} else if ((nint)(e.KeySym) == X11.X11lib.XK_Home) {
						// Only the character index changes; the selection follows the same Shift
						// rule as Left and Right.
						_caretPlace.iChar = 0;
						if ((e.Event.state & X11.X11lib.XModifierMask.ShiftMask) != X11.X11lib.XModifierMask.ShiftMask) {
							_selectionStart = _caretPlace;
						}
						_selectionEnd = _caretPlace;
						X11.X11PaintEventArgs clipPaintEvent
						= new X11.X11PaintEventArgs(
							new X11.X11Graphics(_surface, _gc), this.ClipArea());
						Redraw(clipPaintEvent, base.AsXrwICompositeChildWrapper);
						e.Result = 1;
						return;
					} else if ((nint)(e.KeySym) == X11.X11lib.XK_End) {
						_caretPlace.iChar = Text.Length;
						if ((e.Event.state & X11.X11lib.XModifierMask.ShiftMask) != X11.X11lib.XModifierMask.ShiftMask) {
							_selectionStart = _caretPlace;
						}
						_selectionEnd = _caretPlace;
						X11.X11PaintEventArgs clipPaintEvent = new X11.X11PaintEventArgs(new X11.X11Graphics(_surface, _gc), this.ClipArea());
						Redraw(clipPaintEvent, base.AsXrwICompositeChildWrapper);
						e.Result = 1;
						return;
					}
				}
			}

			// The character path also handles the Ctrl shortcuts, recognized by Ctrl held and a
			// single control character in the buffer.
			if (status == X11.X11lib.XLookupChars || status == X11.X11lib.XLookupBoth /* Keypress event is valid */)
			{
				if (Sensitive) {
					// Undo
					if (((e.Event.state & X11.X11lib.XModifierMask.ControlMask) == X11.X11lib.XModifierMask.ControlMask)
					    && (count == (X11.TInt)1) && (e.LookupStringBuffer[0] == (X11.TWchar)'\x1a')) {
						// Undo moves the last command onto the redo list and reverts it. This path
						// is not validated against the pattern.
						if (this._undoList.Count > 0) {
							TextEditCommand lastCmd = this._undoList[this._undoList.Count - 1];
							this._undoList.Remove (lastCmd);
							this._redoList.Add(lastCmd);
							lastCmd.Undo(this);
						}
						e.Result = 1;
						return;
					// Redo
					} else if (((e.Event.state & X11.X11lib.XModifierMask.ControlMask) == X11.X11lib.XModifierMask.ControlMask)
					           && (count == (X11.TInt)1) && (e.LookupStringBuffer[0] == (X11.TWchar)'\x19')) {
						// Redo runs Do again with the places stored in the command, not the
						// current caret or selection.
						if (this._redoList.Count > 0) {
							TextEditCommand lastCmd = this._redoList[this._redoList.Count - 1];
							this._redoList.Remove (lastCmd);
							this._undoList.Add(lastCmd);
							lastCmd.Do(this);
						}
						e.Result = 1;
						return;
					// Copy
					} else if (((e.Event.state & X11.X11lib.XModifierMask.ControlMask) == X11.X11lib.XModifierMask.ControlMask)
					           && (count == (X11.TInt)1) && (e.LookupStringBuffer[0] == (X11.TWchar)'\x03')) {
						// Copy needs a non-empty selection and an application shell. The shell
						// receives a fresh copy of the buffer along with the key event's time.
						XrwApplicationShell app = this.ApplicationShell;
						if ((this._selectionStart != this._selectionEnd) && (app != null)) {
							this.SetCopyBuffer();
							app.ProvideClipboardText(e.Event.time, new string(this._copybufferText.ToCharArray()));
						}
					// Cut
					} else if (((e.Event.state & X11.X11lib.XModifierMask.ControlMask) == X11.X11lib.XModifierMask.ControlMask)
					           && (count == (X11.TInt)1) && (e.LookupStringBuffer[0] == (X11.TWchar)'\x18')) {
						XrwApplicationShell app = this.ApplicationShell;
						if ((this._selectionStart != this._selectionEnd) && (app != null)) {
							this.SetCopyBuffer();
							app.ProvideClipboardText(e.Event.time, new string(this._copybufferText.ToCharArray()));
							// Cut deletes the selected range through a validated Delete command
							// after the text has gone to the shell.
							TextEditCommand newCmd = new TextEditCommand(TextEditCommandType.Delete, _caretPlace, _selectionStart, _selectionEnd, "");
							if (ValidatedDo (newCmd)) {
								this._undoList.Add(newCmd);
								this._redoList.Clear();
							}
						}
					// Paste request
					} else if (((e.Event.state & X11.X11lib.XModifierMask.ControlMask) == X11.X11lib.XModifierMask.ControlMask)
					           && (count == (X11.TInt)1) && (e.LookupStringBuffer[0] == (X11.TWchar)'\x16')) {
						XrwApplicationShell app = this.ApplicationShell;
						if (app != null) {
							// No text is inserted here; the paste only requests the clipboard
							// contents from the shell.
							app.RequestClipboardText(this._surface, e.Event.time);
						}
						return;
					// Alpha numeric or symbol input
					} else {
						// Control characters are dropped and the remaining characters are joined
						// into one Insert. Input that is only control characters inserts nothing
						// but still marks the event as handled.
						string  input = "";
						for (X11.TInt i = 0; i < count; i++){
							if (!char.IsControl((char)e.LookupStringBuffer[(int)i])) {
								input += new string ((char)e.LookupStringBuffer[(int)i], 1);
							}
						}

						if (input != "") {
							TextEditCommand newCmd = new TextEditCommand(TextEditCommandType.Insert, this._caretPlace, this._selectionStart, this._selectionEnd, input);
							if (ValidatedDo (newCmd)) {
								this._undoList.Add(newCmd);
								this._redoList.Clear();
							}
						}
						e.Result = 1;
						return;
					}
				} else {
					// Copy even not sensitive of course!
					if (((e.Event.state & X11.X11lib.XModifierMask.ControlMask) == X11.X11lib.XModifierMask.ControlMask)
					    && (count == (X11.TInt)1) && (e.LookupStringBuffer[0] == (X11.TWchar)'\x03')) {
						XrwApplicationShell app = this.ApplicationShell;
						if ((this._selectionStart != this._selectionEnd) && (app != null)) {
							this.SetCopyBuffer();
							app.ProvideClipboardText(e.Event.time, new string(this._copybufferText.ToCharArray()));
						}
					}
				}
			}
		}

		protected void HandleEnterDefault(XrwRectObj source, XrwCrossingEvent e)
		{
			// Pointer entry marks the widget as focused, which changes the background and enables
			// drawing of the selection and caret.
			_focused = true;

			X11.X11PaintEventArgs clipPaintEvent
			= new X11.X11PaintEventArgs(
				new X11.X11Graphics(_surface, _gc), this.ClipArea());
			this.Redraw(clipPaintEvent, base.AsXrwICompositeChildWrapper);
			e.Result = 1;
		}

		protected void HandleLeaveDefault(XrwRectObj source, XrwCrossingEvent e)
		{
			_focused = false;
			
			X11.X11PaintEventArgs clipPaintEvent
			= new X11.X11PaintEventArgs(
				new X11.X11Graphics(_surface, _gc), this.ClipArea());
			this.Redraw(clipPaintEvent, base.AsXrwICompositeChildWrapper);
			e.Result = 1;
		}

		private void HandleMotionDefault (XrwRectObj source, XrwMotionEvent e)
		{
			e.Result = 1;
			// While button 1 is held, the selection end and the caret follow the pointer's x
			// position. A redraw happens only when the character index changes, and only iChar is
			// updated.
			if ((e.Event.state & X11.X11lib.XModifierMask.Button1Mask) == X11.X11lib.XModifierMask.Button1Mask) {
				int c = this.CharIndexOfPosition((int)e.Event.x);
				if (c != this._selectionEnd.iChar) {
					this._selectionEnd.iChar = c;
					this._caretPlace = this._selectionEnd;
					this.InvokeRedraw(this.AsXrwICompositeChildWrapper);
				}
			}
		}
		
		protected void HandleButtonPressDefault(XrwRectObj source, XrwButtonEvent e)
		{
			// A press sets the selection anchor at the pointer and collapses the end and the caret
			// onto it.
			_selectionStart.iChar = this.CharIndexOfPosition((int)e.Event.x);
			_selectionEnd = _selectionStart;
			_caretPlace = _selectionStart;
			this.InvokeRedraw(this.AsXrwICompositeChildWrapper);
			e.Result = 1;
		}
		
		protected void HandleButtonReleaseDefault(XrwRectObj source, XrwButtonEvent e)
		{
			// A release fixes the selection end at the pointer and moves the caret there.
			_selectionEnd.iChar = this.CharIndexOfPosition((int)e.Event.x);
			_caretPlace = _selectionEnd;
			this.InvokeRedraw(this.AsXrwICompositeChildWrapper);
			e.Result = 1;
		}

		internal override void OnExpose(XrwExposeEvent e)
		{
			// Expose events that arrive before the widget is realized are ignored.
			if (!_realized) {
				return;
			}
			
			X11.X11PaintEventArgs clipPaintEvent
			= new X11.X11PaintEventArgs(
				new X11.X11Graphics(_surface, _gc), this.ClipArea());
			this.Redraw(clipPaintEvent, base.AsXrwICompositeChildWrapper);
			e.Result = 1;
		}
		#endregion EventHandlers


		#region Drawing and client messages
		protected override void Redraw(X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper)
		{
			// Nothing is drawn while the assigned size is below one pixel in either direction.
			if ((_assignedSize.Width < 1.0) || (_assignedSize.Height < 1.0)) {
				return;
			}
			
			// Paint some frames
			// If window manager-shell has no focus, we must switch back temporary visualized focus.
			// Otherwise focus effect will stay wrongly while switching to another window.
			// (seems to be an libX11 issue?)
			if (this.WmShell != null && this.WmShell.HasFocus == false) {
				// Clearing these flags also turns off drawing of the selection and caret in
				// RedrawContent until focus is set again.
				this.MouseOver = false;
				this.Focused = false;
			}

			// Now the XAML bindings are coming into play.
			// All triggers are considered and evaluated by the wrappers.
			// Our native widget provide the defaults only.
			X11.X11BrushInfo backgroundBrush = null;
			// The brush is chosen in order: insensitive first, then focused, then plain.
			if (base.Sensitive == false) {
				backgroundBrush = this.InsensitiveBackgroundBrush;
			} else if (this.Focused) {
				backgroundBrush = this.FocusedBackgroundBrush;
			} else {
				backgroundBrush = this.BackgroundBrush;
			}
			
			// Looking for native base widget defaults as seen above.
			X11.TColor shadowColorDark = this.AttributeStore.ShadowColorDark;
			X11.TColor shadowColorLight = this.AttributeStore.ShadowColorLight;
			
			// If there is one searching for the last binding (maybe a datatrigger/trigger group!)
			XrwICompositeChildXamlWrapper xamlWrapper = wrapper as XrwICompositeChildXamlWrapper;
			// The wrapper can be the XAML wrapper itself or provide one through its XamlWrapper
			// property.
			if ((xamlWrapper == null) && (wrapper is XrwXAML.XrwIObjectForXaml)) {
				xamlWrapper = (wrapper as XrwXAML.XrwIObjectForXaml).XamlWrapper;
			}
			
			if (xamlWrapper != null) {
				// The triggers may replace the background brush and both shadow colors through the
				// ref arguments.
				XrwCore.ApplyTriggers(xamlWrapper,
				                      this.Sensitive, 
				                      false,
				                      this.MouseOver,
				                      false, 
				                      ref backgroundBrush, 
				                      ref shadowColorDark, 
				                      ref shadowColorLight); 
			}

			DrawBackground(paintEventArgs.Graphics, 
			               paintEventArgs.ClipRectangle, 
			               TFrameTypeExt.None, 
			               0.0, 0, 
			               backgroundBrush);
			
			if (_borderStyle.Width > 0) {
				// The border is drawn on the clip rectangle inflated by the margin.
				DrawBorder(paintEventArgs.Graphics, 
				           Rect.Inflate(paintEventArgs.ClipRectangle, this.Margin), 
				           _borderStyle.Width, 
				           _borderStyle.Color);
			}

			Rect clientArea = this.ClientArea();

			// frame type
			if (_frameType != TFrameTypeExt.None) {
				DrawFrame(paintEventArgs.Graphics, 
				          clientArea, 
				          _frameType, 
				          this.AttributeStore.FrameWidth, 
				          _frameCornerRadius, 
				          shadowColorDark, 
				          shadowColorLight);
			}
			// The content is drawn last so that the text, selection and caret sit on top of the
			// background, border and frame.
			RedrawContent(paintEventArgs);
		}
		
		
		protected virtual void RedrawContent(X11.X11PaintEventArgs paintEventArgs)
		{
			// paint content
			if ((_assignedSize.Width < 1.0) || (_assignedSize.Height < 1.0)) {
				return;
			}
			
			// Text area
			Rect contentArea = this.ContentArea();
			
			// First paint the text
			Rect stylesBoundings = new Rect();
			// With empty text the highlight and caret would start one pixel below the content top;
			// with text present, the top of the drawn text bounds is used instead.
			double textBaseline = contentArea.Y + 1.0;
			if (this._text.Length > 0) {
				paintEventArgs.Graphics.NativeSurface.SetForeground(paintEventArgs.Graphics.NativeGC, this.TextColor);
				stylesBoundings = Xrw.XrwText.DrawTextLineCliped(
					paintEventArgs.Graphics.NativeSurface, paintEventArgs.Graphics.NativeGC, this.Styles, false,
					new X11.Text.StyleText(_text, Styles, _surface, false),
					0, contentArea, _horzTextAlign, _vertTextAlign, false);
				textBaseline = stylesBoundings.Top;
			}
			
			// If focused, paint the selection
			bool overridden = this.Parent as XrwIOverrideShellWithKeyboardRequest != null;
			if (this._focused || overridden) {
				if (this._text.Length > 0) {
					// Out-of-range selection indices, for example after the text got shorter, are
					// clamped into [0, length] and written back to the fields.
					if (this._selectionStart.iChar < 0) {
						this._selectionStart.iChar = 0;
					}
					if (this._selectionStart.iChar > this._text.Length) {
						this._selectionStart.iChar = this._text.Length;
					}
					
					if (this._selectionEnd.iChar < 0) {
						this._selectionEnd.iChar = 0;
					}
					if (this._selectionEnd.iChar > this._text.Length) {
						this._selectionEnd.iChar = this._text.Length;
					}
					
					// The widths of the text up to the start and up to the end give the two x
					// offsets. l and r order them, so the direction does not matter: prefix widths
					// 30 and 12 fill from X+12 with width 18.
					if (this._selectionStart != this._selectionEnd) {
						// measures
						X11.Text.StyleText selectedTextLeftStyled = new X11.Text.StyleText(this._text.Substring(0, this._selectionStart.iChar), this.Styles, _surface, false);
						Size[] clusters = null;
						Size selectionLeftSize = paintEventArgs.Graphics.NativeSurface.TextBoundings(
							paintEventArgs.Graphics.NativeGC, this.Styles, selectedTextLeftStyled,	
							selectedTextLeftStyled.Start, selectedTextLeftStyled.End,
							ref clusters);
						
						X11.Text.StyleText selectedTextRightStyled = new X11.Text.StyleText(this._text.Substring(0, this._selectionEnd.iChar), this.Styles, _surface, false);
						Size selectionRightSize = paintEventArgs.Graphics.NativeSurface.TextBoundings(
							paintEventArgs.Graphics.NativeGC, this.Styles, selectedTextRightStyled,
							selectedTextRightStyled.Start, selectedTextRightStyled.End,
							ref clusters);
						
						// Paint selection background
						double l = (selectionLeftSize.Width > selectionRightSize.Width) ? (selectionRightSize.Width) : (selectionLeftSize.Width);
						double r = (selectionLeftSize.Width < selectionRightSize.Width) ? (selectionRightSize.Width) : (selectionLeftSize.Width);
						// The fill uses the XOR selection GC, so already drawn text pixels swap
						// with the selection background instead of being covered.
						paintEventArgs.Graphics.NativeSurface.FillRectangle(_selectedGc, stylesBoundings.X + l, textBaseline, r - l, contentArea.Height-2, _selectedBgColor);
					}
				}
			}
			
			// If selected, paint the caret
			if (this.Sensitive) {
				if (this._focused || overridden) {
					if (this._text.Length > 0) {
						// The caret index is clamped into [0, length] and written back, like the
						// selection indices above.
						if (this._caretPlace.iChar < 0) {
							this._caretPlace.iChar = 0;
						}
						if (this._caretPlace.iChar > this._text.Length) {
							this._caretPlace.iChar = this._text.Length;
						}
						
						// Measure text height
						X11.Text.StyleText textToCaret = new X11.Text.StyleText(this._text.Substring(0, this._caretPlace.iChar), Styles, _surface, true);
						Size[] clusters = null;
						Size charCaretHeight = paintEventArgs.Graphics.NativeSurface.TextBoundings(
							paintEventArgs.Graphics.NativeGC, this.Styles, textToCaret,	
							textToCaret.Start, textToCaret.End,
							ref clusters);
						
						// Paint the caret
						var myTryCaretFont = this.FallbackFontData;
						// The bitmap is chosen by the fallback font's logical height: below 16
						// uses the 12-pixel bitmap, below 25 the 18-pixel one, otherwise the
						// 27-pixel one. For example, a height of 20 selects 18 pixels.
						if (myTryCaretFont == null || myTryCaretFont.LogicalHeight < 16) {
							// x = X + prefix width - 8 + 2. For example, X=5 and a prefix of 40
							// give 39. Plane 1 of the bitmap is XORed through the caret GC.
							X11.X11lib.XCopyPlane(paintEventArgs.Graphics.NativeSurface.Display,
							                      XrwText._caretPixmap12px,
							                      paintEventArgs.Graphics.NativeSurface.Drawable,
							                      XrwText._caretGc,
							                      0, 0, (X11.TUint)8, (X11.TUint)12,
							                      (X11.TInt)(int)(stylesBoundings.X + charCaretHeight.Width - 8.0 + 2.0),
							                  	  (X11.TInt)(int)textBaseline,
							                      (X11.TUlong)0x01); // Bit plane
						} else if (myTryCaretFont == null || myTryCaretFont.LogicalHeight < 25) {
							X11.X11lib.XCopyPlane(paintEventArgs.Graphics.NativeSurface.Display,
							                      XrwText._caretPixmap18px,
							                      paintEventArgs.Graphics.NativeSurface.Drawable,
							                      XrwText._caretGc,
							                      0, 0, (X11.TUint)8, (X11.TUint)18,
							                      (X11.TInt)(int)(stylesBoundings.X + charCaretHeight.Width - 8.0 + 2.0),
							                  	  (X11.TInt)(int)textBaseline,
							                      (X11.TUlong)0x01); // Bit plane
						} else {
							X11.X11lib.XCopyPlane(paintEventArgs.Graphics.NativeSurface.Display, 
							                      XrwText._caretPixmap27px,
							                      paintEventArgs.Graphics.NativeSurface.Drawable,
							                      XrwText._caretGc,
							                      0, 0, (X11.TUint)8, (X11.TUint)27,
							                      (X11.TInt)(int)(stylesBoundings.X + charCaretHeight.Width - 8.0 + 2.0),
							                  	  (X11.TInt)(int)textBaseline,
							                      (X11.TUlong)0x01); // Bit plane
						}
					}
				}
			}
		}

		/**
		 * SharedWidgetDomain client messages (= event).
		 * 
		 * @param source	Object that receives the event.
		 * @param e			Event.
		 * 
		 * @result void
		 */
		private void HandleClientMessageDefault (XrwRectObj source, XrwClientMessageEvent e)
		{
			// Value changed event
			if (e.Event.ptr1 == this._surface.Drawable && e.Event.ptr2 == (nint)(int)'f') {
				// Invoke custom event.
				ValueChangedDelegate deligate = dg;
				// The delegate is read into a local once, so the null check and the call use the
				// same delegate.
				if (deligate != null) {
					deligate(this, this.Text);
				}
				e.Result = 1;
			}
		}
		#endregion Drawing and client messages


		#region X11TextEditCommand
		/// <summary>
		/// Caretaker for the Text store and implementation of the Command pattern for supporting the undo/redo service.
		/// </summary>
		public partial class TextEditCommand
		{
			/// <summary>
			/// TextEditCommand instance initialization.
			/// </summary>
			/// <param name="commandType">One of: Insert, Delete, Backspace. </param>
			/// <param name="caretPlace">Current caret place.</param>
			/// <param name="selectionStart">Current selection start place.</param>
			/// <param name="selectionEnd">Current selection end place.</param>
			/// <param name="newText">The text to insert at "selectionStart"-place or nothing.</param>
			public TextEditCommand (XrwText.TextEditCommandType commandType,
			                        X11.Text.Place caretPlace,
			                        X11.Text.Place selectionStart,
			                        X11.Text.Place selectionEnd, 
			                        string newText)
			{
				// The caret and selection places from before the edit are stored here; Undo
				// restores them and ExecuteDo computes from them.
				this.CommandType = commandType;
				this.CaretPlace = caretPlace;
				this.SelectionStart = selectionStart; 
				this.SelectionEnd = selectionEnd ;
				this.NewText = newText;
			}

			/// <summary>
			/// Executes the command and returns the new image (result of execution) to validate against a validation pattern.
			/// </summary>
			/// <returns>The new image (result of execution) to validate against a validation pattern</returns>
			/// <param name="textWidget">Text widget.</param>
			public string Do (XrwText textWidget)
			{
				string newImage = "";
				string revertImage = "";
				
				try {
					// ExecuteDo sets the widget's caret and selection first, so the redraw
					// triggered by the Text assignment already shows them.
					this.ExecuteDo(textWidget, ref newImage, ref revertImage);
					textWidget.Text = newImage;

					// Notify redoList - Command Pattern - Caretaker pattern is interconnectet with undo/redo service.
					this.OldText = revertImage;
					return newImage;
				} finally {
				}
			}

			/// <summary>
			/// Execute the do operation.
			/// </summary>
			/// <param name="textWidget">Text widget.</param>
			/// <param name="newText">returns the new text image.</param>
			/// <param name="revertText">returns the text required to revert the operation.</param>
			private void ExecuteDo (XrwText textWidget, ref string newText, ref string revertText)
			{
				// Delete without a selection removes the character at the caret and keeps the
				// caret in place. For example, "abcd" with the caret at 1 becomes "acd" with
				// OldText "b".
				if (this.CommandType == TextEditCommandType.Delete) {
					if (this.SelectionStart == this.SelectionEnd) {
						textWidget._caretPlace = this.CaretPlace;
						textWidget._selectionStart = this.CaretPlace;
						textWidget._selectionEnd = this.CaretPlace;
						// Substring(caret, 1) requires the caret to be before the end; the Delete
						// key handler checks this before creating the command.
						revertText = textWidget.Text.Substring(this.CaretPlace.iChar, 1);
						newText = textWidget.Text.Substring(0, this.CaretPlace.iChar) + textWidget.Text.Substring(this.CaretPlace.iChar + 1);
					} else {
						// With a selection, the range from the lower to the higher index is
						// removed and the caret moves to the lower index. For example, "abcdef"
						// with a selection of 4..1 becomes "aef" with the caret at 1.
						int begin = (this.SelectionStart.iChar > this.SelectionEnd.iChar) ? (this.SelectionEnd.iChar) : (this.SelectionStart.iChar);
						int end = (this.SelectionStart.iChar < this.SelectionEnd.iChar) ? (this.SelectionEnd.iChar) : (this.SelectionStart.iChar);
						textWidget._caretPlace.iChar = begin;
						textWidget._selectionStart.iChar = begin;
						textWidget._selectionEnd.iChar = begin;
						revertText = textWidget.Text.Substring(begin, end - begin);
						newText = textWidget.Text.Substring(0, begin) + textWidget.Text.Substring(end);
					}
				} else if (this.CommandType == TextEditCommandType.Backspace) {
					if (this.SelectionStart == this.SelectionEnd) {
						if (this.CaretPlace.iChar == 0) {
							// Backspace at index 0 without a selection has nothing to remove and
							// throws; the key handler never creates that case.
							throw new System.IndexOutOfRangeException("The command 'Backspace' must not be created if 'caret char index' is 0.");
						}
						int chari = this.CaretPlace.iChar;
						textWidget._caretPlace.iChar = this.CaretPlace.iChar - 1;
						textWidget._selectionStart.iChar = this.CaretPlace.iChar - 1;
						textWidget._selectionEnd.iChar = this.CaretPlace.iChar - 1;
						// The character before the caret is removed and the caret moves back one
						// place. For example, "abcd" with the caret at 2 becomes "acd" with the
						// caret at 1. The end-of-text branch gives the same result as the general
						// one.
						revertText = textWidget.Text.Substring(chari - 1, 1);
						if (chari == textWidget.Text.Length) {
							newText = textWidget.Text.Substring(0, chari - 1);
						} else {
							newText = textWidget.Text.Substring(0, chari - 1) + textWidget.Text.Substring(chari);
						}
					} else {
						// Backspace with a selection removes the range exactly like Delete.
						int begin = (this.SelectionStart.iChar > this.SelectionEnd.iChar) ? (this.SelectionEnd.iChar) : (this.SelectionStart.iChar);
						int end = (this.SelectionStart.iChar < this.SelectionEnd.iChar) ? (this.SelectionEnd.iChar) : (this.SelectionStart.iChar);
						textWidget._caretPlace.iChar = begin;
						textWidget._selectionStart.iChar = begin;
						textWidget._selectionEnd.iChar = begin;
						revertText = textWidget.Text.Substring(begin, end - begin);
						newText = textWidget.Text.Substring(0, begin) + textWidget.Text.Substring(end);
					}
				} else {
					// Insert without a selection puts NewText at the caret and places the caret
					// after it. For example, "ad" with the caret at 1 and "bc" becomes "abcd" with
					// the caret at 3; OldText is "".
					if (this.SelectionStart == this.SelectionEnd) {
						int chari = this.CaretPlace.iChar;
						textWidget._caretPlace.iChar = this.CaretPlace.iChar + this.NewText.Length;
						textWidget._selectionStart = textWidget._caretPlace;
						textWidget._selectionEnd = textWidget._caretPlace;
						revertText = "";
						newText = textWidget.Text.Substring(0, chari) + this.NewText + textWidget.Text.Substring(chari);
					} else {
						// With a selection, NewText replaces the range, and the caret lands at
						// begin plus NewText's length.
						int begin = (this.SelectionStart.iChar > this.SelectionEnd.iChar) ? (this.SelectionEnd.iChar) : (this.SelectionStart.iChar);
						int end = (this.SelectionStart.iChar < this.SelectionEnd.iChar) ? (this.SelectionEnd.iChar) : (this.SelectionStart.iChar);
						textWidget._caretPlace.iChar = begin + this.NewText.Length;
						textWidget._selectionStart = textWidget._caretPlace;
						textWidget._selectionEnd = textWidget._caretPlace;
						revertText = textWidget.Text.Substring(begin, end - begin);
						newText = textWidget.Text.Substring(0, begin) + this.NewText + textWidget.Text.Substring(end);
					}
				}
			}

			/// <summary>
			/// Undo the command.
			/// </summary>
			/// <param name="textWidget">Text widget.</param>
			public void Undo (XrwText textWidget)
			{
				// Each Undo branch restores the stored places and then rebuilds Text from the
				// current text.
				if (this.CommandType == TextEditCommandType.Delete) {
					if (this.SelectionStart == this.SelectionEnd) {
						int chari = this.CaretPlace.iChar;
						textWidget._caretPlace= this.CaretPlace;
						textWidget._selectionStart= this.SelectionStart;
						textWidget._selectionEnd= this.SelectionEnd;
						// OldText is inserted back at the stored caret. For example, "acd" with
						// the caret at 1 and OldText "b" becomes "abcd".
						textWidget.Text = textWidget.Text.Substring(0, chari) + this.OldText + textWidget.Text.Substring(chari);
					} else {
						int begin = (this.SelectionStart.iChar > this.SelectionEnd.iChar) ? (this.SelectionEnd.iChar) : (this.SelectionStart.iChar);
						textWidget._caretPlace= this.CaretPlace;
						textWidget._selectionStart= this.SelectionStart;
						textWidget._selectionEnd= this.SelectionEnd;
						// The removed range is put back at its lower index.
						textWidget.Text = textWidget.Text.Substring(0, begin) + this.OldText + textWidget.Text.Substring(begin);
					}
				} else if (this.CommandType == TextEditCommandType.Backspace) {
					if (this.SelectionStart == this.SelectionEnd) {
						if (this.CaretPlace.iChar == 0) {
							throw new System.IndexOutOfRangeException("The command 'Backspace' must not be created if 'caret char index' is 0.");
						}
						// The removed character returns one place before the stored caret. For
						// example, "acd" with the stored caret at 2 puts "b" at 1, giving "abcd".
						int chari = this.CaretPlace.iChar - 1;
						textWidget._caretPlace = this.CaretPlace;
						textWidget._selectionStart = this.SelectionStart;
						textWidget._selectionEnd = this.SelectionEnd;
						textWidget.Text = textWidget.Text.Substring(0, chari) + this.OldText + textWidget.Text.Substring(chari);
					} else {
						int begin = (this.SelectionStart.iChar > this.SelectionEnd.iChar) ? (this.SelectionEnd.iChar) : (this.SelectionStart.iChar);
						textWidget._caretPlace = this.CaretPlace;
						textWidget._selectionStart = this.SelectionStart;
						textWidget._selectionEnd = this.SelectionEnd;
						textWidget.Text = textWidget.Text.Substring(0, begin) + this.OldText + textWidget.Text.Substring(begin);
					}
				} else {
					if (this.SelectionStart == this.SelectionEnd) {
						int chari = this.CaretPlace.iChar;
						textWidget._caretPlace= this.CaretPlace;
						textWidget._selectionStart= this.SelectionStart;
						textWidget._selectionEnd= this.SelectionEnd;
						// The inserted text is cut out again from the stored caret. For example,
						// "abcd" with the caret at 1 and NewText "bc" becomes "ad".
						textWidget.Text = textWidget.Text.Substring(0, chari) + textWidget.Text.Substring(chari + this.NewText.Length);
					} else {
						int begin = (this.SelectionStart.iChar > this.SelectionEnd.iChar) ? (this.SelectionEnd.iChar) : (this.SelectionStart.iChar);
						textWidget._caretPlace= this.CaretPlace;
						textWidget._selectionStart= this.SelectionStart;
						textWidget._selectionEnd= this.SelectionEnd;
						// The inserted text at the lower index is replaced by the original
						// selected text from OldText.
						textWidget.Text = textWidget.Text.Substring(0, begin) + this.OldText + textWidget.Text.Substring(begin + this.NewText.Length);
					}
				}
			}
		}
		#endregion X11TextEditCommand


		#region UndoRedoList
		/// <summary>
		/// UndoRedoList is the caretaker for the XrwText.TextEditCommand and implements a simple undo/redo list based on a generic list.
		/// </summary>
		public class UndoRedoList : List<XrwText.TextEditCommand>
		{
			/// <summary>
			/// The list adds no behavior to List; the undo and redo handlers append commands and
			/// take the last one.
			/// </summary>
			public UndoRedoList ()
				: base()
			{
			}
		}
		#endregion UndoRedoList
	}
}

/*
 * Implements a spin button that shows one line of a multi-line label at a time between two
 * 16-pixel arrow buttons, left/right when horizontal and up/down when vertical. The static
 * factories build the widget, fix its orientation and attach the default crossing and button
 * handlers. Those handlers update the shared _focused, _pressed and _selectedIndex state and
 * request a redraw. Redraw paints background, border and frame, then RedrawContent recomputes both
 * arrow areas, draws arrows and separators, and renders the selected line.
 */
using System;
using System.Diagnostics;
using System.Windows;
using X11;

namespace Xrw
{
    public partial class XrwTextSpinButton : XrwLabelBase
    {
        #region Declarations
        protected partial class ActionArea
        {
            /// <summary>
            /// Starts unfocused, with its bounds taken directly from the four given values.
            /// </summary>
            public ActionArea(double x, double y, double width, double height)
            {
                Focused = false;
                Boundings = new Rect(-1, -1, 0, 0);
                Boundings = new Rect(x, y, width, height);
            }
            /// <summary>
            /// Replaces the bounds wholesale.
            /// </summary>
            public void Set(Rect rect)
            {
                Boundings = rect;
            }
        }
        #endregion
        #region Rendering
        /// <summary>
        /// Raised through OnClicked on every release while sensitive, wherever the pointer is and
        /// even when the index cannot move.
        /// </summary>
        public event ClickedDelegate Clicked;

        #endregion
        #region Constructors and Destructors
        /// <summary>
        /// Pulls frame and brush settings from the theme. AllocateClosestColor maps theme colors to
        /// allocated colors. The dark delimiter uses the text color and the light one the inverse
        /// text color, so separators look etched on the background.
        /// </summary>
        private void InitializeTextSpinButtonRessources()
        {
            AttributeStore.FrameWidth = XrwTheme.InteractiveFrameWidth;
            _frameType = XrwTheme.InteractiveFrameType;
            _arrowColor = AllocateClosestColor(XrwTheme.TextColor);
            BackgroundBrush = InteractiveBackgroundBrush;
            FocusedBackgroundBrush = InteractiveFocusedBackgroundBrush;
            _delimiterColorLight = AllocateClosestColor(XrwTheme.InverseTextColor);
            _delimiterColorDark = AllocateClosestColor(XrwTheme.TextColor);
        }
        /// <summary>
        /// Starts at origin 0,0 with size -1,-1, marks the widget horizontal and lets it stretch to
        /// the width its parent offers.
        /// </summary>
        public static XrwTextSpinButton NewHTextSpinButton(XrwCore parent, string spinValues)
        {
            System.Drawing.Point origin = new System.Drawing.Point(0, 0);
            System.Drawing.Size initSize = new System.Drawing.Size(-1, -1);
            XrwTextSpinButton t = new XrwTextSpinButton(parent, true, ref origin, ref initSize, spinValues);
            t._isHorizontal = true;
            t.ExpandToAvailableWidth = true;
            RegisterDefaultEvents(t);
            return t;
        }
        /// <summary>
        /// Same construction as the horizontal factory, but vertical, and ExpandToAvailableWidth is
        /// left as the constructor set it.
        /// </summary>
        public static XrwTextSpinButton NewVTextSpinButton(XrwCore parent, string spinValues)
        {
            System.Drawing.Point origin = new System.Drawing.Point(0, 0);
            System.Drawing.Size initSize = new System.Drawing.Size(-1, -1);
            XrwTextSpinButton t = new XrwTextSpinButton(parent, true, ref origin, ref initSize, spinValues);
            t._isHorizontal = false;
            RegisterDefaultEvents(t);
            return t;
        }
        /// <summary>
        /// Each call adds one more subscription per event, so it must run once per instance, as
        /// both factories do.
        /// </summary>
        protected static void RegisterDefaultEvents(XrwTextSpinButton t)
        {
            t.Enter += t.HandleEnterDefault;
            t.Leave += t.HandleLeaveDefault;
            t.ButtonPress += t.HandleButtonPressDefault;
            t.ButtonRelease += t.HandleButtonReleaseDefault;
        }
        /// <summary>
        /// Suppressing finalization is valid because DisposeByParent(true) has already done the
        /// cleanup.
        /// </summary>
        public override void Dispose()
        {
            SimpleLog.LogLine(TraceEventType.Verbose, GetType().Name + "::Dispose ()");
            DisposeByParent(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The _disposed guard lets the base cleanup run once even when disposal comes both from
        /// Dispose and from the parent.
        /// </summary>
        protected override void DisposeByParent(bool disposing)
        {
            if (!_disposed)
            {
                base.DisposeByParent(true);
                _disposed = true;
            }
        }
        #endregion
        #region Properties
        protected TColor ArrowColor
        {
            get { return _arrowColor; }
            set { _arrowColor = value; }
        }
        public TColor DelimiterColorLight
        {
            get { return _delimiterColorLight; }
            set { _delimiterColorLight = value; }
        }
        public TColor DelimiterColorDark
        {
            get { return _delimiterColorDark; }
            set { _delimiterColorDark = value; }
        }
        public bool Focused
        {
            get { return _focused; }
            protected set { _focused = value; }
        }
        public bool IsHorizontal
        {
            get { return _isHorizontal; }
        }
        /// <summary>
        /// The setter clamps into 0..LineCount-1: with 3 lines, 5 becomes 2 and -1 becomes 0. With
        /// 0 lines the result is -1, because Min is applied last.
        /// </summary>
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set { _selectedIndex = Math.Min(Math.Max(0, value), _label.LineCount - 1); }
        }
        /// <summary>
        /// Reads the label line at the current index. Handlers change _selectedIndex directly,
        /// bypassing the clamp in SelectedIndex.
        /// </summary>
        public string SelectedValue
        {
            get { return _label.Text(_selectedIndex); }
        }

        #endregion
        #region Methods - public virtual
        /// <summary>
        /// The smallest size that still fits 16-pixel arrows and a 16x16 text slot, plus space,
        /// margin and frame.
        /// </summary>
        public override System.Drawing.Size MinimumSize()
        {
            return RequiredSize(16, 16);
        }
        /// <summary>
        /// Measures all label lines together and gives each line an equal share of the height.
        /// Example with 3 lines, measured height 42 and _space 3: 42+6=48, then 48/3+6=22, which
        /// beats the 16 floor. The result is raised to MinimumSize, and a positive fixed size
        /// replaces it but is never allowed below the minimum.
        /// </summary>
        public override System.Drawing.Size PreferredSize(Size availableSize)
        {
            Size[] textBoundings = null;
            Size size = _surface.TextBoundings(_gc, Styles, _label, _label.Start, _label.End, out textBoundings);
            size.Height += _space * 2;
            double height = _label.LineCount > 0 ? Math.Max(16, size.Height / _label.LineCount + _space * 2) : 16;
            Size ret = RequiredSize(size.Width, height);
            Size msize = MinimumSize();
            ret.Width = Math.Max(ret.Width, msize.Width);
            ret.Height = Math.Max(ret.Height, msize.Height);
            if (_fixedSize.Width > 0 && _fixedSize.Width >= msize.Width)
                ret.Width = _fixedSize.Width;
            else if (_fixedSize.Width > 0)
                ret.Width = msize.Width;
            if (_fixedSize.Height > 0 && _fixedSize.Height >= msize.Height)
                ret.Height = _fixedSize.Height;
            else if (_fixedSize.Height > 0)
                ret.Height = msize.Height;
            return ret;
        }
        /// <summary>
        /// Lays the arrows along the main axis: horizontal width is 16 + space + text + space + 16,
        /// and the leading space is dropped when the text width is 0. Example with text 50, _space
        /// 2, border 1, frame 2: 86 wide before adding Margin.Width and 6 for the two frame sides.
        /// </summary>
        private Size RequiredSize(double minTextWidth, double minTextHeight)
        {
            double frameWidth = _borderStyle.Width + AttributeStore.FrameWidth;
            double frameSum = frameWidth + frameWidth;
            Size ret;
            if (_isHorizontal)
                ret = new Size(16 + (minTextWidth > 0 ? _space : 0) + minTextWidth + _space + 16, minTextHeight);
            else
                ret = new Size(minTextWidth, 16 + (minTextHeight > 0 ? _space : 0) + minTextHeight + _space + 16);
            ret.Add(Margin.Width + frameSum, Margin.Height + frameSum);
            return ret;
        }
        #endregion
        #region Methods - internal virtual
        /// <summary>
        /// Copying the delegate to a local keeps the null check and the call on the same handler
        /// list.
        /// </summary>
        internal virtual void OnClicked()
        {
            if (_ignoreEventDelegates)
                return;
            ClickedDelegate handler = Clicked;
            if (handler != null)
                handler(this);
        }
        #endregion
        #region Methods - protected
        /// <summary>
        /// Arrow-area focus is cleared on entry, so only widget-level focus drives the focused
        /// background brush.
        /// </summary>
        protected void HandleEnterDefault(XrwRectObj source, XrwCrossingEvent e)
        {
            _focused = true;
            _button1Area.Focused = false;
            _button2Area.Focused = false;
            InvokeRedraw(AsXrwICompositeChildWrapper);
            e.Result = ((int)TReturnCode.XRW_UI_REDRAW);
        }
        /// <summary>
        /// Clearing _pressed here stops the frame from staying inverted when the pointer leaves
        /// while a button is held.
        /// </summary>
        protected void HandleLeaveDefault(XrwRectObj source, XrwCrossingEvent e)
        {
            _focused = false;
            _pressed = false;
            _button1Area.Focused = false;
            _button2Area.Focused = false;
            InvokeRedraw(AsXrwICompositeChildWrapper);
            e.Result = ((int)TReturnCode.XRW_UI_REDRAW);
        }
        /// <summary>
        /// An insensitive widget never enters the pressed state, but the redraw and result code are
        /// still issued.
        /// </summary>
        protected void HandleButtonPressDefault(XrwRectObj source, XrwButtonEvent e)
        {
            if (Sensitive)
                _pressed = true;
            InvokeRedraw(AsXrwICompositeChildWrapper);
            e.Result = ((int)TReturnCode.XRW_UI_REDRAW);
        }
        /// <summary>
        /// The pointer position is compared with the midpoint of ClientArea, not with the arrow
        /// areas, so a click anywhere in the first half steps back and anywhere in the second half
        /// steps forward. Example with Left 0 and Width 100: x=30 is below 50, so index 2 becomes
        /// 1. A click exactly on the midpoint, or one past either end of the list, leaves the index
        /// unchanged.
        /// </summary>
        protected void HandleButtonReleaseDefault(XrwRectObj source, XrwButtonEvent e)
        {
            if (Sensitive)
            {
                _pressed = false;
                OnClicked();
                int posX = e.Event.x;
                int posY = e.Event.y;
                Rect rect = ClientArea();
                if (_isHorizontal && posX < rect.Left + (rect.Width / 2) && _selectedIndex > 0)
                    _selectedIndex--;
                else if (_isHorizontal && posX > rect.Left + (rect.Width / 2) && _selectedIndex < _label.LineCount - 1)
                    _selectedIndex++;
                else if (!_isHorizontal && posY < rect.Top + (rect.Height / 2) && _selectedIndex > 0)
                    _selectedIndex--;
                else if (!_isHorizontal && posY > rect.Top + (rect.Height / 2) && _selectedIndex < _label.LineCount - 1)
                    _selectedIndex++;
                InvokeRedraw(AsXrwICompositeChildWrapper);
            }
            e.Result = ((int)TReturnCode.XRW_UI_REDRAW);
        }
        /// <summary>
        /// Exposes before realization are ignored, because the surface and graphics context are not
        /// usable yet.
        /// </summary>
        internal override void OnExpose(XrwExposeEvent e)
        {
            if (!_realized)
                return;
            // The paint arguments wrap this widget's own surface and GC, clipped to ClipArea.
            X11PaintEventArgs paintEventArgs = new X11PaintEventArgs(new X11Graphics(_surface, _gc), ClipArea());
            Redraw(paintEventArgs, AsXrwICompositeChildWrapper);
            e.Result = ((int)TReturnCode.XRW_UI_REDRAW);
        }
        /// <summary>
        /// Paint order is background, optional border, frame, then content, so later steps draw
        /// over earlier ones.
        /// </summary>
        protected override void Redraw(X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper)
        {
            // A widget with no assigned area is skipped entirely.
            if (_assignedSize.Width < 1 || _assignedSize.Height < 1)
                return;
            // When the owning shell loses focus, hover and focus are cleared, so the focused brush
            // is not used for an inactive window.
            if (WmShell != null && !WmShell.HasFocus)
            {
                MouseOver = false;
                Focused = false;
            }
            X11BrushInfo brush = null;
            if (!Sensitive)
                brush = BackgroundBrush;
            else if (Focused)
                brush = FocusedBackgroundBrush;
            else
                brush = BackgroundBrush;
            TColor frameColorDark = AttributeStore.ShadowColorDark;
            TColor frameColorLight = AttributeStore.ShadowColorLight;
            // XAML triggers may override the chosen brush and frame colors. The wrapper is either
            // passed in directly or reached through an object that carries one.
            XrwICompositeChildXamlWrapper xamlWrapper = wrapper as XrwICompositeChildXamlWrapper;
            if (xamlWrapper == null && wrapper is XrwXAML.XrwIObjectForXaml)
                xamlWrapper = (wrapper as XrwXAML.XrwIObjectForXaml).XamlWrapper;
            if (xamlWrapper != null)
                XrwCore.ApplyTriggers(xamlWrapper, Sensitive, false, MouseOver, false, ref brush, ref frameColorDark, ref frameColorLight);

            DrawBackground(paintEventArgs.Graphics, paintEventArgs.ClipRectangle, _frameType, AttributeStore.FrameWidth, _frameCornerRadius, brush);
            // The border rectangle is the clip area inflated by Margin, so the border surrounds
            // the margin.
            if (_borderStyle.Width > 0)
                DrawBorder(paintEventArgs.Graphics, Rect.Inflate(paintEventArgs.ClipRectangle, Margin), _borderStyle.Width, _borderStyle.Color);
            Rect clientArea = ClientArea();

            // FlatRounded frames are drawn as configured and never swap when pressed.
            if (_frameType == TFrameTypeExt.FlatRounded)
                DrawFrame(paintEventArgs.Graphics, clientArea, _frameType, AttributeStore.FrameWidth, _frameCornerRadius, frameColorDark, frameColorLight);

            // For other visible frame types a press swaps Raised with Sunken and Chiseled with
            // Ledged, which gives the pressed look.
            if ((int)_frameType != 0 && _frameType != TFrameTypeExt.FlatRounded) // if not TFrameType.None ...
            {
                TFrameTypeExt frameType = _frameType;
                if (_pressed && frameType == TFrameTypeExt.Raised)
                    frameType = TFrameTypeExt.Sunken;
                else if (_pressed && frameType == TFrameTypeExt.Sunken)
                    frameType = TFrameTypeExt.Raised;
                else if (_pressed && frameType == TFrameTypeExt.Chiseled)
                    frameType = TFrameTypeExt.Ledged;
                else if (_pressed && frameType == TFrameTypeExt.Ledged)
                    frameType = TFrameTypeExt.Chiseled;
                DrawFrame(paintEventArgs.Graphics, clientArea, frameType, AttributeStore.FrameWidth, _frameCornerRadius, frameColorDark, frameColorLight);
            }
            RedrawContent(paintEventArgs);
        }
        /// <summary>
        /// The arrow areas are recomputed on every paint from the current content area, so they
        /// follow any resize.
        /// </summary>
        protected void RedrawContent(X11PaintEventArgs paintEventArgs)
        {
            if (_assignedSize.Width < 1 || _assignedSize.Height < 1)
                return;
            // Each arrow is a 16x16 square at one end of the content area, centered across it.
            System.Drawing.Rectangle content = ContentArea();
            if (_isHorizontal)
                _button1Area.Boundings = new Rect(content.X, content.Y + (content.Height - 16) / 2, 16, 16);
            else
                _button1Area.Boundings = new Rect(content.X + (content.Width - 16) / 2, content.Y, 16, 16);

            if (_isHorizontal)
                _button2Area.Boundings = new Rect(content.X + content.Width - 16, content.Y + (content.Height - 16) / 2, 16, 16);
            else
                _button2Area.Boundings = new Rect(content.X + (content.Width - 16) / 2, content.Y + content.Height - 16, 16, 16);
            // This arrow color is overwritten before each arrow is drawn: an arrow at the end of
            // the list is drawn in ShadowColorDark as a disabled look, otherwise in TextColor.
            paintEventArgs.Graphics.NativeSurface.SetForeground(paintEventArgs.Graphics.NativeGC, _arrowColor);
            // first range
            if (_isHorizontal)
            {
                paintEventArgs.Graphics.NativeSurface.SetForeground(paintEventArgs.Graphics.NativeGC, _selectedIndex == 0 ? AttributeStore.ShadowColorDark : TextColor);
                DrawArrow(paintEventArgs.Graphics.NativeSurface, paintEventArgs.Graphics.NativeGC, _button1Area.Boundings, TArrowOrientation.Left);
                // seperator line
                paintEventArgs.Graphics.NativeSurface.DrawLine(paintEventArgs.Graphics.NativeGC, _button1Area.Boundings.Right + (_space / 2) - 1, content.Y + _space, _button1Area.Boundings.Right + (_space / 2) - 1, content.Bottom - _space, _delimiterColorDark);
                paintEventArgs.Graphics.NativeSurface.DrawLine(paintEventArgs.Graphics.NativeGC, _button1Area.Boundings.Right + (_space / 2), content.Y + _space, _button1Area.Boundings.Right + (_space / 2), content.Bottom - _space, _delimiterColorLight);
            }
            else
            {
                paintEventArgs.Graphics.NativeSurface.SetForeground(paintEventArgs.Graphics.NativeGC, _selectedIndex == 0 ? AttributeStore.ShadowColorDark : TextColor);
                DrawArrow(paintEventArgs.Graphics.NativeSurface, paintEventArgs.Graphics.NativeGC, _button1Area.Boundings, TArrowOrientation.Up);
                // seperator line
                paintEventArgs.Graphics.NativeSurface.DrawLine(paintEventArgs.Graphics.NativeGC, content.X + _space, _button1Area.Boundings.Bottom + (_space / 2) - 1, content.Right - _space, _button1Area.Boundings.Bottom + (_space / 2) - 1, _delimiterColorDark);
                paintEventArgs.Graphics.NativeSurface.DrawLine(paintEventArgs.Graphics.NativeGC, content.X + _space, _button1Area.Boundings.Bottom + (_space / 2), content.Right - _space, _button1Area.Boundings.Bottom + (_space / 2), _delimiterColorLight);
            }
            // second range
            if (_isHorizontal)
            {
                // At the last index (LineCount-1) the forward arrow is drawn in the shadow color,
                // since it cannot advance.
                paintEventArgs.Graphics.NativeSurface.SetForeground(paintEventArgs.Graphics.NativeGC, _selectedIndex == _label.LineCount - 1 ? AttributeStore.ShadowColorDark : TextColor);
                DrawArrow(_surface, _gc, _button2Area.Boundings, TArrowOrientation.Right);
                // seperator line
                paintEventArgs.Graphics.NativeSurface.DrawLine(paintEventArgs.Graphics.NativeGC, _button2Area.Boundings.Left - (_space / 2), content.Y + _space, _button2Area.Boundings.Left - (_space / 2), content.Bottom - _space, _delimiterColorDark);
                paintEventArgs.Graphics.NativeSurface.DrawLine(paintEventArgs.Graphics.NativeGC, _button2Area.Boundings.Left - (_space / 2) + 1, content.Y + _space, _button2Area.Boundings.Left - (_space / 2) + 1, content.Bottom - _space, _delimiterColorLight);
            }
            else
            {
                paintEventArgs.Graphics.NativeSurface.SetForeground(paintEventArgs.Graphics.NativeGC, _selectedIndex == _label.LineCount - 1 ? AttributeStore.ShadowColorDark : TextColor);
                DrawArrow(paintEventArgs.Graphics.NativeSurface, paintEventArgs.Graphics.NativeGC, _button2Area.Boundings, TArrowOrientation.Down);
                // seperator line
                paintEventArgs.Graphics.NativeSurface.DrawLine(paintEventArgs.Graphics.NativeGC, content.X + _space, _button2Area.Boundings.Top - (_space / 2), content.Right - _space, _button2Area.Boundings.Top - (_space / 2), _delimiterColorDark);
                paintEventArgs.Graphics.NativeSurface.DrawLine(paintEventArgs.Graphics.NativeGC, content.X + _space, _button2Area.Boundings.Top - (_space / 2) + 1, content.Right - _space, _button2Area.Boundings.Top - (_space / 2) + 1, _delimiterColorLight);
            }
            // draw text
            if (_isHorizontal)
                content = new Rect(content.X + 16 + _space, content.Y, content.Width - (16 + 16) - (_space * 2), content.Height);
            else
                content = new Rect(content.X, content.Y + 16 + _space, content.Width, content.Height - (16 + 16) - (_space * 2));
            paintEventArgs.Graphics.NativeSurface.SetForeground(paintEventArgs.Graphics.NativeGC, TextColor);
            // Only the selected line is drawn. It gets an ellipsis when the overflow behaviour is
            // Ellipsis or AutolinebreakEllipsis.
            DrawTextLineCliped(paintEventArgs.Graphics.NativeSurface, paintEventArgs.Graphics.NativeGC, Styles, false, _label,
                _selectedIndex, content, _horzTextAlign, _vertTextAlign, _textOverflowBehaviour == TextOverflowBehaviour.Ellipsis || _textOverflowBehaviour == TextOverflowBehaviour.AutolinebreakEllipsis);
        }

        #endregion
    }
}

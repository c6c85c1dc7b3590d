/*
 * Builds and drives a ribbon button whose face is split into a main area and a 12-pixel strip
 * carrying a down arrow, with a simple menu as its drop-down. NewRibbonSplitButton validates the
 * bitmaps, constructs the button, creates the menu on the button's parent and hooks
 * HandleButtonPressDefault to ButtonPress, so each press goes through that handler. The handler
 * places the menu under the button, sizes it to its preferred size and realizes it, unless the
 * menu was unrealized less than 150 ms earlier. Redraw paints according to the current size mode.
 * Disposal unrealizes and disposes the menu before the base class is torn down.
 */
using System;
using System.Diagnostics;
using System.Linq;

using X11;
using X11.Glu;
using X11.Text;

using Xrw;

using Drawing = System.Drawing;
using Windows = System.Windows;
using Point = System.Drawing.Point;

namespace Xrw
{
    /**
     * Ribbon split button.
     * Applies a button event binding to the ButtonPress event, that opens the drop down menu.
     */
    public partial class XrwRibbonSplitButton : XrwRibbonButton, XrwIHasDropdown
    {
        /// <summary>
        /// Virtual hook with an empty body, so an override replaces no behaviour of this class.
        /// </summary>
        protected virtual void InitializeRibbonSplitButtonRessources()
        {
        }

        /// <summary>
        /// The menu is created as a child of the button's Parent rather than of the button. The
        /// position and size given here are replaced by MoveResize in HandleButtonPressDefault
        /// before each Realize.
        /// </summary>
        private void CreateMenu()
        {
            Point pos = new Point(20, 20);
            Drawing.Size size = new Drawing.Size(-1, -1);
            _dropdown = XrwSimpleMenu.NewSimpleMenu(Parent, ref pos, ref size);
        }

        /**
         * Creates a XrwRibbonSplitButton instance
         */
        public static XrwRibbonSplitButton
        NewRibbonSplitButton(XrwCore parent, string text, X11.X11Graphic largeBitmap, bool largeShared, X11.X11Graphic smallBitmap, bool smallShared)
        {
            // Validation runs in this order: a null small bitmap, then a small bitmap whose sides
            // differ from SMALL_BITMAP_SIZE, then a large bitmap whose sides differ from
            // LARGE_BITMAP_SIZE. Each failure logs an error and returns null instead of throwing,
            // so callers must check the result. The large bitmap is optional, and its check is
            // skipped when it is null.
            if (smallBitmap == null)
            {
                SimpleLog.LogLine(TraceEventType.Error, string.Concat(typeof(XrwRibbonSplitButton).Name, "::NewXrwRibbonSplitButton() Paramerter 'smallBitmap' null."));
                return null;
            }
            if (smallBitmap.Width != SMALL_BITMAP_SIZE || smallBitmap.Height != SMALL_BITMAP_SIZE)
            {
                SimpleLog.LogLine(TraceEventType.Error, string.Concat(typeof(XrwRibbonSplitButton).Name, "::NewXrwRibbonSplitButton() Paramerter 'smallBitmap' not of size 16x16."));
                return null;
            }
            if (largeBitmap != null)
            {
                if (largeBitmap.Width != LARGE_BITMAP_SIZE || largeBitmap.Height != LARGE_BITMAP_SIZE)
                {
                    SimpleLog.LogLine(TraceEventType.Error, string.Concat(typeof(XrwRibbonSplitButton).Name, "::NewXrwRibbonSplitButton() Paramerter 'bigBitmap' not of size {0}x{1}."), LARGE_BITMAP_SIZE, LARGE_BITMAP_SIZE);
                    return null;
                }
            }
            Point pos = new Point(0, 0);
            Drawing.Size size = new Drawing.Size(-1, -1);
            XrwRibbonSplitButton r = new XrwRibbonSplitButton(parent, false, ref pos, ref size, text, largeBitmap, largeShared, smallBitmap, smallShared);
            // The menu is created before the handler is hooked, so a press that reaches
            // HandleButtonPressDefault finds _dropdown set on instances built here.
            r.CreateMenu();
            RegisterDefaultEvents(r);
            return r;
        }
        /// <summary>
        /// Subscribes the default press handler. Calling it twice on one instance subscribes the
        /// handler twice, so a single press would run it twice.
        /// </summary>
        protected static void RegisterDefaultEvents(XrwRibbonSplitButton r)
        {
            r.ButtonPress += r.HandleButtonPressDefault;
        }

        #region Destructors

        /**
          * Disposes resources of the class instance.
          */
        public override void Dispose()
        {
            SimpleLog.LogLine(TraceEventType.Verbose, GetType().Name + "::Dispose ()");
            DisposeByParent(true);
            // Take yourself off the Finalization queue 
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// Cleanup runs only once, because _disposed is set at the end and later calls then do
        /// nothing. With disposing true, the menu is unrealized first if it is on screen, then
        /// disposed and set to null so Menu and DropDownBase return null, and the style list is
        /// emptied. All of this happens before the base class releases its own resources, and base
        /// disposal always receives true whatever the argument.
        /// </summary>
        protected override void DisposeByParent(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    if (_dropdown != null)
                    {
                        if (_dropdown.IsRealized) { _dropdown.Unrealize(); }
                        _dropdown.Dispose();
                        _dropdown = null;
                    }
                    _styles.Clear();
                }
                base.DisposeByParent(true);
                _disposed = true;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Both properties return the same menu object, typed once for the drop-down interface and
        /// once for menu access; both are null after disposal.
        /// </summary>
        public XrwOverrideShell DropDownBase { get { return _dropdown; } }
        public XrwSimpleMenu Menu { get { return _dropdown; } }
        #endregion

        #region Methods

        protected override void Redraw(X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper)
        {
            // Nothing is drawn while the button has no assigned area. auxiliaryAreaHeight is the
            // thickness of the arrow strip, which runs along the bottom in Large mode and along
            // the right edge in Medium mode.
            if (_assignedSize.Width < 1 || _assignedSize.Height < 1) { return; }
            int auxiliaryAreaHeight = 12;
            if (Focused)
            {
                // In Large mode the focused background is painted as two rectangles: the main area
                // and the 12-pixel strip below it. For a clip rectangle 60 high at Y 0, these
                // cover Y 0 to 48 and Y 48 to 60. Other modes paint the whole clip rectangle in
                // one call.
                if (_currentSizeMode == RibbonPanelSizePolicy.Large)
                {
                    Drawing.Rectangle cr = paintEventArgs.ClipRectangle;
                    cr.Height -= auxiliaryAreaHeight;
                    DrawBackground(paintEventArgs.Graphics, cr, TFrameTypeExt.None, 0, 0, FocusedBackgroundBrush);
                    cr.Y += paintEventArgs.ClipRectangle.Height - auxiliaryAreaHeight;
                    cr.Height = auxiliaryAreaHeight;
                    DrawBackground(paintEventArgs.Graphics, cr, TFrameTypeExt.None, 0, 0, FocusedBackgroundBrush);
                }
                else
                {
                    DrawBackground(paintEventArgs.Graphics, paintEventArgs.ClipRectangle, TFrameTypeExt.None, 0, 0, FocusedBackgroundBrush);
                }
            }
            if (_currentSizeMode == RibbonPanelSizePolicy.Large)
            {
                Drawing.Size preferedSize = PreferredSize(Windows.SizeExtension.NanSize());
                int space = 2;

                if (_largeBitmap != null)
                {
                    // Centres the large bitmap horizontally within the preferred width and places
                    // it 2 pixels below the top; for example, a width of 50 and a bitmap 30 wide
                    // give left = 10. The label box starts below the bitmap plus two gaps and
                    // takes the remaining height.
                    int left = (preferedSize.Width - _largeBitmap.Width) / 2;
                    _largeBitmap.Draw(_surface.Drawable, _gc, _assignedPosition.X + left, _assignedPosition.Y + space);
                }
                Drawing.Rectangle textBounds = new Drawing.Rectangle(_assignedPosition.X, _assignedPosition.Y + LARGE_BITMAP_SIZE + space * 2, preferedSize.Width, _assignedSize.Height - LARGE_BITMAP_SIZE - space * 2);
                paintEventArgs.Graphics.Surface.SetForeground(_gc, TextColor);
                DrawTextLines(paintEventArgs.Graphics.Surface, _gc, _styles, false, _label, textBounds, 0.5f, 0.0f);
            }
            else if (_currentSizeMode == RibbonPanelSizePolicy.Medium)
            {
                int space = 2;
                if (_smallBitmap != null)
                {
                    // The factory only accepts small bitmaps exactly SMALL_BITMAP_SIZE high, so
                    // top works out to 5 / 2 = 2. This centres the bitmap in a row
                    // SMALL_BITMAP_SIZE + 5 high, and the label box begins to the right of that
                    // square plus the gap.
                    int top = (SMALL_BITMAP_SIZE + 5 - _smallBitmap.Height) / 2;
                    _smallBitmap.Draw(paintEventArgs.Graphics.Surface.Drawable, paintEventArgs.Graphics.GC, _assignedPosition.X + space, _assignedPosition.Y + top);
                }
                Drawing.Rectangle textBounds = new Drawing.Rectangle(_assignedPosition.X + SMALL_BITMAP_SIZE + 5 + space, _assignedPosition.Y, 83 - space, SMALL_BITMAP_SIZE + 5);

                paintEventArgs.Graphics.Surface.SetForeground(paintEventArgs.Graphics.GC, TextColor);
                DrawTextLineCliped(paintEventArgs.Graphics.Surface, paintEventArgs.Graphics.GC, _styles, false, _label, 0, textBounds, 0.0f, 0.5f, false);
            }
            else if (_currentSizeMode == RibbonPanelSizePolicy.Small)
            {
                // There is no null check here because instances made by NewRibbonSplitButton
                // always have a small bitmap.
                _smallBitmap.Draw(paintEventArgs.Graphics.Surface.Drawable, paintEventArgs.Graphics.GC, _assignedPosition.X + 2, _assignedPosition.Y + 2);
            }

            if (_currentSizeMode == RibbonPanelSizePolicy.Large)
            {
                // Large mode draws a separator one pixel above the bottom strip, for example at Y
                // 47 for a clip rectangle 60 high at Y 0. The down arrow is then drawn inside the
                // 12-pixel strip.
                paintEventArgs.Graphics.Surface.DrawLine(paintEventArgs.Graphics.GC, paintEventArgs.ClipRectangle.X, paintEventArgs.ClipRectangle.Y + paintEventArgs.ClipRectangle.Height - auxiliaryAreaHeight - 1, paintEventArgs.ClipRectangle.X + paintEventArgs.ClipRectangle.Width, paintEventArgs.ClipRectangle.Y + paintEventArgs.ClipRectangle.Height - auxiliaryAreaHeight - 1, InactiveTextColor);
                Drawing.Rectangle rect = paintEventArgs.ClipRectangle;
                rect.Y += rect.Height - auxiliaryAreaHeight;
                rect.Height = auxiliaryAreaHeight;
                paintEventArgs.Graphics.Surface.SetForeground(paintEventArgs.Graphics.GC, TextColor);
                DrawArrow(paintEventArgs.Graphics.Surface, paintEventArgs.Graphics.GC, rect, TArrowOrientation.Down);
            }
            else if (_currentSizeMode == RibbonPanelSizePolicy.Medium)
            {
                // Medium mode uses the same layout turned sideways: a vertical separator at X +
                // Width - 13 and the arrow in the rightmost 12 pixels. Small mode gets neither a
                // separator nor an arrow.
                paintEventArgs.Graphics.Surface.DrawLine(paintEventArgs.Graphics.GC, paintEventArgs.ClipRectangle.X + paintEventArgs.ClipRectangle.Width - auxiliaryAreaHeight - 1, paintEventArgs.ClipRectangle.Y, paintEventArgs.ClipRectangle.X + paintEventArgs.ClipRectangle.Width - auxiliaryAreaHeight - 1, paintEventArgs.ClipRectangle.Y + paintEventArgs.ClipRectangle.Height, InactiveTextColor);
                Drawing.Rectangle rect = paintEventArgs.ClipRectangle;
                rect.X += rect.Width - auxiliaryAreaHeight;
                rect.Width = auxiliaryAreaHeight;
                paintEventArgs.Graphics.Surface.SetForeground(paintEventArgs.Graphics.GC, TextColor);
                DrawArrow(paintEventArgs.Graphics.Surface, paintEventArgs.Graphics.GC, rect, TArrowOrientation.Down);
            }
        }

        /**
         * Opens built in popup menu, when assigned at construction-time and action has not been handled before.
         * @param e The event with state mode. Use XrwButtonEvent::Result to return a value different from 0, when the event has been handled by this callback.
         * <br />See XrwComponent for Intance, Parent and XrwEventArgs.
         */
        private void HandleButtonPressDefault(XrwRectObj source, XrwButtonEvent e)
        {
            bool isOpenAllowed = true;

            if (_dropdown != null)
            {
                // Builds a millisecond count from the day of month, hour, minute, second and
                // millisecond of the current local time. For example, day 3 at 10:05:30.250 gives
                // 259200000 + 36000000 + 300000 + 30000 + 250 = 295530250. A press within 150 ms
                // of the menu's UnrealizeTimeStamp does not reopen it. If the stamp is larger than
                // this count, the unsigned subtraction wraps to a huge value and opening is
                // allowed.
                DateTime now = DateTime.Now;
                ulong tmiliSecs = (ulong)now.Millisecond + (ulong)now.Second * 1000 + (ulong)now.Minute * 60000 + (ulong)now.Hour * 3600000 + (ulong)now.Day * 86400000;

                if (tmiliSecs - _dropdown.UnrealizeTimeStamp < 150)
                {
                    isOpenAllowed = false;
                }
            }

            if (_dropdown != null && isOpenAllowed != false)
            {
                // The menu is placed at the preferred popup position shifted down by the button
                // height plus 3 pixels, so it opens just below the button. Its children are laid
                // out at its preferred size before MoveResize and Realize show it.
                Point wpos = PreferredPopupPosition();
                wpos.Y += _assignedSize.Height + 3;
                Drawing.Size psize = _dropdown.PreferredSize(Windows.SizeExtension.NanSize());
                _dropdown.CalculateChildLayout(new Point(0, 0), psize);
                _dropdown.MoveResize(wpos, psize);
                _dropdown.Realize();
            }
            else if (_dropdown == null)
            {
                SimpleLog.LogLine(TraceEventType.Error, GetType().Name + "::HandleButtonPress () No menu registered.");
            }
            // The press is always marked as handled, even when the menu was not opened or is
            // missing.
            e.Result = 1;
        }
        #endregion
    }
}

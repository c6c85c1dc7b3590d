using System;
using System.Diagnostics;
using System.Windows;
using X11;

namespace Xrw {

    /// <summary>
    ///  Xrw ribbon split button
    /// </summary>
    public class XrwRibbonSplitButton : XrwRibbonButton, XrwIHasDropdown {

        /// <summary>
        /// This initializes all resources of the class. Is called by the class at need.
        /// </summary>
        protected virtual void InitializeRibbonSplitButtonRessources() {
        }

        /// <summary>
        /// This method creates the defailt menu and sets _dropdown.
        /// </summary>
        private void CreateMenu() {
            Point xy = new Point(20, 20);
            Size prefSize = new Size(-1, -1);
            // The default drop-down is a simple menu at a fixed 20,20 placeholder position. The
            // real position is set on every button press.
            _dropdown = XrwSimpleMenu.NewSimpleMenu(Parent, ref xy, ref prefSize);
        }

        /// <summary>
        /// Creates a split button.
        /// </summary>
        /// <param name="parent">The parent widget.</param>
        /// <param name="text">The text of the button.</param>
        /// <param name="largeBitmap">The <see cref="X11Graphic">bitmap</see> of large size.</param>
        /// <param name="largeShared">If true, the bitmap is shared and you are not allowed to dispose it.</param>
        /// <param name="smallBitmap">The <see cref="X11Graphic">bitmap</see> of small size.</param>
        /// <param name="smallShared">If true, the bitmap is shared and you are not allowed to dispose it.</param>
        /// <returns>Returns a new split gadget.</returns>
        public static XrwRibbonSplitButton NewRibbonSplitButton(XrwCore parent, string text,
            X11Graphic largeBitmap, bool largeShared, X11Graphic smallBitmap, bool smallShared) {
            if (smallBitmap == null) {
                SimpleLog.LogLine(TraceEventType.Error, typeof(XrwRibbonSplitButton).Name +
                    "::NewXrwRibbonSplitButton() Paramerter 'smallBitmap' null.");
                return null;
            }
            // The small bitmap is required and must be exactly 16x16; the medium and small drawing
            // modes position it by these 16 pixels.
            if (smallBitmap.Width != 16 || smallBitmap.Height != 16) {
                SimpleLog.LogLine(TraceEventType.Error, typeof(XrwRibbonSplitButton).Name +
                    "::NewXrwRibbonSplitButton() Paramerter 'smallBitmap' not of size 16x16.");
                return null;
            }
            // The large bitmap is optional, but if one is given it must be LARGE_BITMAP_SIZE
            // square. Any size mismatch returns null rather than throwing.
            if (largeBitmap != null) {
                if (largeBitmap.Width != LARGE_BITMAP_SIZE || largeBitmap.Height != LARGE_BITMAP_SIZE) {
                    SimpleLog.LogLine(TraceEventType.Error, typeof(XrwRibbonSplitButton).Name +
                        "::NewXrwRibbonSplitButton() Paramerter 'bigBitmap' not of size {0}x{1}.", LARGE_BITMAP_SIZE,
                        LARGE_BITMAP_SIZE);
                    return null;
                }
            }
            Point xy = new Point(0, 0);
            Size prefSize = new Size(-1, -1);
            XrwRibbonSplitButton r = new XrwRibbonSplitButton(
                parent, false, ref xy, ref prefSize, text, largeBitmap, largeShared, smallBitmap, smallShared);
            // The menu is created after construction because CreateMenu uses Parent, which the
            // constructor sets.
            r.CreateMenu();
            // Without this registration a press never opens the drop-down.
            RegisterDefaultEvents(r);
            return r;
        }

        /// <summary>
        /// Registers the default event handlers. </summary>
        /// <param name="r">The to register events for XrwRibbonSplitButton.</param>
        protected static void RegisterDefaultEvents(XrwRibbonSplitButton r) {
            r.ButtonPress += r.HandleButtonPressDefault;
        }

        /// <summary>Call this method if this XrwRibbonSplitButton should dispose itself (e.g. after
        /// destroying its parent XrwRibbon). This method will set the reference to it to null. <br/>
        /// <br />
        /// hint:
        /// This class overrides the method <see cref="XrwCore.Dispose(Boolean)">XrwCore</see>'s protected
        /// Dispose method. </summary>
        public override void Dispose() {
            SimpleLog.LogLine(TraceEventType.Verbose, GetType().Name + "::Dispose ()");
            DisposeByParent(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the items of this XrwRibbonSplitButton. You should call <see cref="XrwRibbonSplitButton.Dispose"/> instead if
        /// the object is no longer required, what should be done very soon.
        /// </summary>
        /// <param name="disposing">
        ///     <c> true </c>
        /// if it is called by the <see cref="IDisposable"/> method of this <see cref="XrwRibbonSplitButton"/>.
        /// </param>
        protected override void DisposeByParent(bool disposing) {
            if (!_disposed) {
                // Release managed resources
                if (disposing) {
                    // An open drop-down is unrealized before it is disposed. _dropdown is then
                    // nulled so that a later press logs an error instead of using a disposed menu.
                    if (_dropdown != null) {
                        if (_dropdown.IsRealized) {
                            _dropdown.Unrealize();
                        }
                        _dropdown.Dispose();
                        _dropdown = null;
                    }
                    _styles.Clear();
                }
                // The base is always called with true, whatever value was passed in.
                base.DisposeByParent(true);
                _disposed = true;
            }
        }

        /// <summary>
        /// This returns this split button's drop down base widget.<br />
        /// Attatch your menu to this widget.<br />
        /// <br />
        /// hint:
        /// This is an XrwOverrideShell at default. Child classes or applications can use events to set other
        /// dropdown base types.
        /// </summary>
        public XrwOverrideShell DropDownBase {
            get { return _dropdown; }
        }

        /// <summary>
        /// Gets the simple drop down menu, which is default.<br />
        /// This is allways null, if you use another DropDownBase widget.<br />
        /// <br />
        /// hint:
        /// To get the XrwOverrideShell dropdown base call <see cref="XrwRibbonSplitButton.DropDownBase"/> instead.
        /// </summary>
        public XrwSimpleMenu Menu {
            // The getter returns _dropdown without a cast.
            get { return _dropdown; }
        }

        /// <summary>
        /// Redraws this widget.
        /// </summary>
        /// <param name="paintEventArgs">
        /// The needed parameters for drawing.
        /// </param>
        /// <param name="wrapper">
        /// Your XrwComposite child's standard wrapper.
        /// </param>
        protected override void Redraw(
            X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper) {
            if (_assignedSize.Width < 1 || _assignedSize.Height < 1) {
                return;
            }
            // In large mode the lower 12 pixels hold the drop-down arrow. In medium mode the right
            // 12 pixels hold it.
            const int lower_part_size = 12;
            if (Focused) {
                // When focused in large mode, the upper part and the arrow strip are filled as two
                // separate areas.
                if (_currentSizeMode == RibbonPanelSizePolicy.Large) {

                    Rect major = paintEventArgs.ClipRectangle;
                    major.Height -= lower_part_size;
                    DrawBackground(paintEventArgs.Graphics, major,
                        TFrameTypeExt.None, 0, 0, FocusedBackgroundBrush);

                    Rect minor = paintEventArgs.ClipRectangle;
                    minor.Y += paintEventArgs.ClipRectangle.Height - lower_part_size;
                    minor.Height = lower_part_size;
                    // Make the lower end of the button
                    DrawBackground(paintEventArgs.Graphics, minor,
                        TFrameTypeExt.None, 0, 0, FocusedBackgroundBrush);

                }
                else {
                    DrawBackground(paintEventArgs.Graphics, paintEventArgs.ClipRectangle,
                        TFrameTypeExt.None, 0, 0, FocusedBackgroundBrush);
                }
            }
            if (_currentSizeMode == RibbonPanelSizePolicy.Large) {
                Size textSize = PreferredSize(SizeExtension.NanSize());
                const int bitmapOffset = 2;
                if (_largeBitmap != null) {
                    // Centers the large bitmap horizontally over the text width. For example, text
                    // 60 wide and bitmap 32 gives an offset of 14.
                    double offset = (textSize.Width - _largeBitmap.Width) / 2;
                    _largeBitmap.Draw(
                        _surface.Drawable, _gc,
                        (int)(_assignedPosition.X + offset),
                        (int)(_assignedPosition.Y + bitmapOffset));
                }
                // The text starts below the bitmap plus its offset on both sides, that is
                // LARGE_BITMAP_SIZE + 4 pixels down.
                Rect textRect = new Rect(
                    _assignedPosition.X,
                    _assignedPosition.Y + LARGE_BITMAP_SIZE + bitmapOffset * 2,
                    textSize.Width,
                    _assignedSize.Height - LARGE_BITMAP_SIZE - bitmapOffset * 2);
                paintEventArgs.Graphics.NativeSurface.SetForeground(_gc, TextColor);
                DrawTextLines(paintEventArgs.Graphics.NativeSurface, _gc, _styles, false,
                    _label, textRect, 0.5f, 0f);
            }
            else if (_currentSizeMode == RibbonPanelSizePolicy.Medium) {
                const int small_offset_x = 2;
                if (_smallBitmap != null) {
                    // Centers the small bitmap vertically in a 21 pixel row. A 16 pixel bitmap
                    // gives an offset of 2.
                    int small_offset_y = (21 - _smallBitmap.Height) / 2;
                    _smallBitmap.Draw(
                        paintEventArgs.Graphics.NativeSurface.Drawable, paintEventArgs.Graphics.NativeGC,
                        (int)(_assignedPosition.X + small_offset_x),
                        (int)(_assignedPosition.Y + small_offset_y));
                }
                // The text begins right after the 21 pixel icon column and is clipped to 83 - 2 =
                // 81 pixels wide.
                Rect textRect = new Rect(
                    _assignedPosition.X + 21 + small_offset_x,
                    _assignedPosition.Y,
                    83 - small_offset_x,
                    21);
                paintEventArgs.Graphics.NativeSurface.SetForeground(paintEventArgs.Graphics.NativeGC, TextColor);
                DrawTextLineCliped(paintEventArgs.Graphics.NativeSurface, paintEventArgs.Graphics.NativeGC, _styles, false,
                    _label, 0, textRect, 0f, 0.5f, false);
            }
            else if (_currentSizeMode == RibbonPanelSizePolicy.Small) {
                // In small mode only the icon is drawn, with no null check. This relies on the
                // factory's rule that the small bitmap is never null.
                _smallBitmap.Draw(
                    paintEventArgs.Graphics.NativeSurface.Drawable, paintEventArgs.Graphics.NativeGC,
                    (int)(_assignedPosition.X + 2),
                    (int)(_assignedPosition.Y + 2));
            }
            if (_currentSizeMode == RibbonPanelSizePolicy.Large) {
                // Separator line one pixel above the 12 pixel arrow strip.
                paintEventArgs.Graphics.NativeSurface.DrawLine(paintEventArgs.Graphics.NativeGC,
                    paintEventArgs.ClipRectangle.X,
                    paintEventArgs.ClipRectangle.Y + paintEventArgs.ClipRectangle.Height - lower_part_size - 1,
                    paintEventArgs.ClipRectangle.X + paintEventArgs.ClipRectangle.Width,
                    paintEventArgs.ClipRectangle.Y + paintEventArgs.ClipRectangle.Height - lower_part_size - 1,
                    InactiveTextColor);

                Rect arrowRect = paintEventArgs.ClipRectangle;
                arrowRect.Y += arrowRect.Height - lower_part_size;
                arrowRect.Height = lower_part_size;
                paintEventArgs.Graphics.NativeSurface.SetForeground(paintEventArgs.Graphics.NativeGC, TextColor);
                DrawArrow(paintEventArgs.Graphics.NativeSurface, paintEventArgs.Graphics.NativeGC, arrowRect, TArrowOrientation.Down);
            }
            else if (_currentSizeMode == RibbonPanelSizePolicy.Medium) {
                // Vertical separator one pixel left of the 12 pixel arrow column.
                paintEventArgs.Graphics.NativeSurface.DrawLine(paintEventArgs.Graphics.NativeGC,
                    paintEventArgs.ClipRectangle.X + paintEventArgs.ClipRectangle.Width - lower_part_size - 1,
                    paintEventArgs.ClipRectangle.Y,
                    paintEventArgs.ClipRectangle.X + paintEventArgs.ClipRectangle.Width - lower_part_size - 1,
                    paintEventArgs.ClipRectangle.Y + paintEventArgs.ClipRectangle.Height,
                    InactiveTextColor);

                Rect arrowRect = paintEventArgs.ClipRectangle;
                arrowRect.X += arrowRect.Width - lower_part_size;
                arrowRect.Width = lower_part_size;
                paintEventArgs.Graphics.NativeSurface.SetForeground(paintEventArgs.Graphics.NativeGC, TextColor);
                DrawArrow(paintEventArgs.Graphics.NativeSurface, paintEventArgs.Graphics.NativeGC, arrowRect, TArrowOrientation.Down);
            }
        }

        private void HandleButtonPressDefault(XrwRectObj source, XrwButtonEvent e) {
            bool show = true;
            if (_dropdown != null) {
                DateTime t = DateTime.Now;
                // Builds a millisecond count from day of month, hour, minute, second and
                // millisecond, for example day 3 at 10:00:00.500 gives 3*86400000 + 10*3600000 +
                // 500 = 295200500. This count is compared with the drop-down's unrealize time
                // stamp.
                ulong millis = (ulong)(t.Millisecond + (t.Second * 1000) + (t.Minute * 60000) + (t.Hour * 3600000)) + (ulong)t.Day * 86400000;
                // A press within 150 ms of the drop-down closing does not reopen it. So a click on
                // the button that closes an open menu does not open it again at once.
                if (millis - _dropdown.UnrealizeTimeStamp < 150) {
                    show = false;
                }
            }
            if (_dropdown != null && show != false) {
                Point xy = PreferredPopupPosition();
                // The menu opens 3 pixels below the lower edge of the button, starting from the
                // preferred popup position.
                xy.Y += _assignedSize.Height + 3;
                Size prefSize = _dropdown.PreferredSize(SizeExtension.NanSize());
                // The menu's children are laid out for the preferred size before it is moved and
                // realized, so it shows at its final size.
                _dropdown.CalculateChildLayout(new Point(0, 0), prefSize);
                _dropdown.MoveResize(xy, prefSize);
                _dropdown.Realize();
            }
            else if (_dropdown == null) {
                SimpleLog.LogLine(TraceEventType.Error, GetType().Name +
                    "::HandleButtonPress () No menu registered.");
            }
            // The press counts as handled even when no menu exists and only an error is logged.
            e.Result = true;
        }
    }
}

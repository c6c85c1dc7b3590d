/*
 * Implements a ribbon button that owns a drop-down XrwSimpleMenu on the application shell and
 * opens it below the button on a button press. InitializeMenuButtonRessources creates the menu and
 * hooks HandleButtonPressDefault. The press handler skips opening when the menu closed less than
 * 150 ms earlier, so the click that closed it does not reopen it. Redraw paints the icon, the text
 * and a separated arrow strip according to the current size mode. Disposal unrealizes and disposes
 * the menu before the base button.
 */
namespace Xrw
{
  using X11;
  using System;

  /// <summary>
  /// XrwRibbonSplitButton
  /// </summary>
  public partial class XrwRibbonSplitButton : XrwRibbonButton
  {

    private void InitializeMenuButtonRessources ()
    {
      // The menu is created at 20,20 but is moved to its real place before each opening.
      TPoint pos = new TPoint (20, 20);
      TSize size = new TSize (-1, -1);
      _dropdown = XrwSimpleMenu.NewSimpleMenu (_parent.ApplicationShell, ref pos, ref size);
      ButtonPress += new ButtonPressDelegate (HandleButtonPressDefault);
    }

    public static XrwRibbonSplitButton NewRibbonSplitButton (
      XrwCore parent,
      string text,
      X11Graphic largeBitmap,
      bool largeShared,
      X11Graphic smallBitmap,
      bool smallShared)
    {
      // A 16x16 small bitmap is required because Medium and Small modes draw it; the large bitmap
      // is optional but must be 32x32 if given. Any failed check returns null.
      if (smallBitmap == null)
      {
        Console.WriteLine ("ERROR: XrwRibbonSplitButton::NewXrwRibbonSplitButton() Paramerter 'smallBitmap' null.");
        return null;
      }
      if (smallBitmap.Width != 16 || smallBitmap.Height != 16)
      {
        Console.WriteLine ("ERROR: XrwRibbonSplitButton::NewXrwRibbonSplitButton() Paramerter 'smallBitmap' not of size 16x16.");
        return null;
      }
      if (largeBitmap != null)
      {
        if (largeBitmap.Width != 32 || largeBitmap.Height != 32)
        {
          Console.WriteLine ("ERROR: XrwRibbonSplitButton::NewXrwRibbonSplitButton() Paramerter 'bigBitmap' not of size 32x32.");
          return null;
        }
      }
      TPoint pos = new TPoint (0, 0);
      TSize size = new TSize (-1, -1);
      XrwRibbonSplitButton splitButton = new XrwRibbonSplitButton (parent, false, ref pos, ref size, text, largeBitmap, largeShared, smallBitmap, smallShared);

      return splitButton;
    }

    public override void Dispose ()
    {
      if (XrwApplicationSettings.VERBOSE_OUTPUT_TO_CONSOLE)
      {
        Console.WriteLine ("VERBOSE: XrwRibbonSplitButton::Dispose ()");
      }
      DisposeByParent (true);
      // Unregister this instance from the finalizer queue for GC to avoid double dispose
      GC.SuppressFinalize (this);
    }

    /// <summary>
    /// Disposes the specified by parent flag.
    /// </summary>
    /// <param name="disposing"></param>
    protected override void DisposeByParent (bool disposing)
    {
      if (!_disposed)
      {
        if (disposing)
        {
          // Clear all references to managed objects to let the platform GC collect them when ready
          if (_dropdown != null)
          {
            // The menu is unmapped before disposal when it is still shown.
            if (_dropdown.IsRealized)
            {
              _dropdown.Unrealize ();
            }
            _dropdown.Dispose ();
            _dropdown = null;
          }
        }
        // As in the grid, the base dispose always runs with true, and _disposed is set only
        // afterwards.
        base.DisposeByParent (true);
        _disposed = true;
      }
    }

    #region accessors

    public XrwSimpleMenu Menu
    {
      get
      {
        return _dropdown;
      }
    }

    #endregion // accessors

    #region private methods

    protected override void Redraw ()
    {
      if (_assignedSize.Width < 1 || _assignedSize.Height < 1)
      {
        return;
      }
      TRectangle rect = new TRectangle (_assignedPosition, _assignedSize);
      // The drop-down arrow strip is 12 pixels: the bottom strip in Large mode and the right strip
      // in Medium mode.
      int arrowSize = 12;
      if (Focused)
      {
        if (_currentSizeMode == RibbonPanelSizePolicy.Large)
        {
          // In Large mode the main part and the arrow strip each get their own gradient. Example:
          // height 66 gives a 54-pixel top part and a 12-pixel strip at Y+54.
          TRectangle part = rect;
          part.Height -= arrowSize;
          DrawBackgroundVGradient (_display, _window, _gc, part, _focusedBackgroundColorLight, _focusedBackgroundColorMedium, _focusedBackgroundColorDark);
          part.Y += rect.Height - arrowSize;
          part.Height = arrowSize;
          DrawBackgroundVGradient (_display, _window, _gc, part, _focusedBackgroundColorLight, _focusedBackgroundColorMedium, _focusedBackgroundColorDark);
        }
        else
        {
          DrawBackgroundVGradient (_display, _window, _gc, rect, _focusedBackgroundColorLight, _focusedBackgroundColorMedium, _focusedBackgroundColorDark);
        }
      }
      if (_currentSizeMode == RibbonPanelSizePolicy.Large)
      {
        int topSpacing = 2;
        int centerx;
        if (_largeBitmap != null)
        {
          // Centres the bitmap in a 64-pixel column; a 32-pixel bitmap gets an offset of (64 - 32)
          // / 2 = 16.
          centerx = (64 - _largeBitmap.Width) / 2;
          _largeBitmap.Draw (_window, _gc, (TInt)(_assignedPosition.X + centerx), (TInt)(_assignedPosition.Y + topSpacing));
        }
        X11lib.XSetForeground (_display, _gc, _textColor);
        // Text starts below the 32-pixel image plus two spacings, at Y+36, centred horizontally.
        TRectangle textRect = new TRectangle (_assignedPosition.X, _assignedPosition.Y + 32 + topSpacing * 2, 64, _assignedSize.Height - 32 - topSpacing * 2);
        DrawTextLines (_lines, textRect, 0.5f, 0f);
      }
      else if (_currentSizeMode == RibbonPanelSizePolicy.Medium)
      {
        int leftSpacing = 2;
        int centery;
        if (_smallBitmap != null)
        {
          // Centres the small bitmap in a 21-pixel row: (21 - 16) / 2 = 2 by integer division. The
          // text then starts at X+23 and is 81 pixels wide.
          centery = (21 - _smallBitmap.Height) / 2;
          _smallBitmap.Draw (_window, _gc, (TInt)(_assignedPosition.X + leftSpacing), (TInt)(_assignedPosition.Y + centery));
        }
        TRectangle textRect = new TRectangle (_assignedPosition.X + 21 + leftSpacing, _assignedPosition.Y, 83 - leftSpacing, 21);
        X11lib.XSetForeground (_display, _gc, _textColor);
        DrawTextLine (_display, _window, _gc, _sigleline, textRect, 0f, 0.5f);
      }
      else if (_currentSizeMode == RibbonPanelSizePolicy.Small)
      {
        // Drawn without a null check; the factory refuses a null small bitmap.
        _smallBitmap.Draw (_window, _gc, (TInt)(_assignedPosition.X + 2), (TInt)(_assignedPosition.Y + 2));
      }
      if (_currentSizeMode == RibbonPanelSizePolicy.Large)
      {
        X11lib.XSetForeground (_display, _gc, _inactiveTextColor);
        // One-pixel separator just above the arrow strip, at Y+H-13, in the inactive text colour.
        X11lib.XDrawLine (_display, _window, _gc, rect.X, rect.Y + rect.Height - arrowSize - 1, rect.X + rect.Width, rect.Y + rect.Height - arrowSize - 1);
        TRectangle part = rect;
        part.Y += part.Height - arrowSize;
        part.Height = arrowSize;
        X11lib.XSetForeground (_display, _gc, _textColor);
        DrawArrow (_display, _window, _gc, part, TArrowOrientation.Down);
      }
      else if (_currentSizeMode == RibbonPanelSizePolicy.Medium)
      {
        X11lib.XSetForeground (_display, _gc, _inactiveTextColor);
        // Vertical separator just left of the right-hand arrow strip, at X+W-13.
        X11lib.XDrawLine (_display, _window, _gc, rect.X + rect.Width - arrowSize - 1, rect.Y, rect.X + rect.Width - arrowSize - 1, rect.Y + rect.Height);
        TRectangle part = rect;
        part.X += part.Width - arrowSize;
        part.Width = arrowSize;
        X11lib.XSetForeground (_display, _gc, _textColor);
        DrawArrow (_display, _window, _gc, part, TArrowOrientation.Down);
      }
    }

    private void HandleButtonPressDefault (XrwRectObj source, XrwButtonEvent e)
    {
      bool showPopup = true;
      if (_dropdown != null)
      {
        // If the menu has just been unmapped, ignore the ButtonPress event.
        var currentTime = DateTime.Now;
        // Builds a millisecond count from day of month, hour, minute, second and millisecond to
        // compare with the menu's UnrealizeTimeStamp. Example: day 1 at 10:00:00.050 gives
        // 86400000 + 36000000 + 50 = 122400050.
        var currentTimeStamp = (ulong)(currentTime.Millisecond + currentTime.Second * 1000 + currentTime.Minute * 60000 + currentTime.Hour * 3600000) + (ulong)currentTime.Day * 86400000UL;
        if (currentTimeStamp - _dropdown.UnrealizeTimeStamp < 150UL)
        {
          showPopup = false;
        }
      }
      if (_dropdown != null && showPopup != false)
      {
        TPoint popdownPos = PreferredPopupPosition ();
        // The menu opens 3 pixels below the button's bottom edge.
        popdownPos.Y += _assignedSize.Height + 3;
        TSize popdownSize = _dropdown.PreferredSize ();
        // The menu is laid out at its preferred size and moved before Realize, so it appears with
        // its final geometry.
        _dropdown.CalculateChildLayout (new TPoint (0, 0), popdownSize);
        _dropdown.MoveResize (ref popdownPos, ref popdownSize);
        _dropdown.Realize ();
      }
      else
      {
        if (_dropdown == null)
        {
          Console.WriteLine ("ERROR: XrwRibbonSplitButton::HandleButtonPress () No menu registered.");
        }
      }
      // Result is set to 1 on every path, including when the popup is suppressed or no menu
      // exists.
      e.Result = 1;
    }

    #endregion //private methods
  }

}

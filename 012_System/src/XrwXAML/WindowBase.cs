/*
 * Turns raw X11 events for a window into the element framework's input and layout work. Button,
 * motion and crossing events are hit-tested against the element tree and raised again as mouse
 * events through the primary MouseDevice; configure and expose events rerun Measure, Arrange and
 * Render; and focus loss releases mouse capture. The protected ck flag links these handlers:
 * InvalidateShade sets it when mouse-over state changes, and at the end of the button, crossing
 * and motion handlers a set flag is cleared and one X11 Expose event is sent to the shell's
 * drawable.
 */
using System;


using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using Xrw;
using X11;

namespace XrwXAML
{
    /// <summary>
    /// Abstract content control holding the X11 handlers shared by window types; each handler is
    /// protected and takes its X11 event struct by reference.
    /// </summary>
    public abstract class WindowBase : ContentControl
    {
        /*---------------------------------------------------------------------
         |  Fields
        \--------------------------------------------------------------------*/

        protected bool ck = false;

        /*---------------------------------------------------------------------
         |  Constructor WindowBase
        \--------------------------------------------------------------------*/

        protected WindowBase()
        {
        }

        /*---------------------------------------------------------------------
         |  Method WindowBase.InvalidateShade
        \--------------------------------------------------------------------*/

        public void InvalidateShade()
        {
            // Only marks that a repaint is needed; the Expose request is sent at the end of the
            // next button, crossing or motion handler, so several mouse-over changes within one
            // event cost a single Expose.
            ck = true;
        }

        /*---------------------------------------------------------------------
         |  Method WindowBase.ProcessButtonEventBase
        \--------------------------------------------------------------------*/

        protected void ProcessButtonEventBase(ref XButtonEvent x11ButtonEvent)
        {
            // Without an input manager or a primary mouse device there is nowhere to route the
            // event, so the press or release is dropped.
            InputManager inputManager = InputManager.Current;
            if (inputManager == null)
                return;

            System.Windows.Input.MouseDevice mouseDevice =
                inputManager.PrimaryMouseDevice;
            if(mouseDevice == null)
                return;

            // The X11 event coordinates are used directly as the point for hit testing in this
            // window.
            Point point = new Point(x11ButtonEvent.x,x11ButtonEvent.y);
            IInputElement inputHitTest = InputHitTest(point);
            UIElement target = inputHitTest as UIElement;
            // A Decorator hit is replaced by its visual parent, so the event goes to the element
            // containing the decorator; the target can still be null when nothing is hit.
            if(target is Decorator)
                target = target.InternalVisualParent as UIElement;

            // Only ButtonPress and ButtonRelease become MouseDown and MouseUp; the X11 time and
            // button number are cast to int.
            if(x11ButtonEvent.type == XEventName.ButtonPress)
                RaiseMouseDown(target,mouseDevice,new Point(x11ButtonEvent.x,
                               x11ButtonEvent.y), (int)x11ButtonEvent.time,
                               (int)x11ButtonEvent.button); 
            else
            if(x11ButtonEvent.type == XEventName.ButtonRelease)
                RaiseMouseUp(target,mouseDevice,new Point(x11ButtonEvent.x,
                             x11ButtonEvent.y), (int)x11ButtonEvent.time,
                             (int)x11ButtonEvent.button);

	    // Sends one Expose to the shell surface's drawable when InvalidateShade ran during this
	    // event; the flag is cleared first, and nothing is sent when the underlying object is not
	    // an XrwShell.
	    if(ck)
	    {
                ck = false;

                XrwShell shell = UnderlayingObjectForXaml as XrwShell;
                if(shell != null)
                   XrwObject.SendExposeEvent(shell.Surface.Display,
                      shell.Surface.Drawable,shell.Surface.Drawable);
            }    
        }

        /*---------------------------------------------------------------------
         |  Method WindowBase.ProcessConfigureBase
        \--------------------------------------------------------------------*/

        protected void ProcessConfigureBase(ref XConfigureEvent x11ConfigureEvent)
        {
            // Skips relayout when the size matches the current RenderSize: a configure of 800x600
            // on a window rendered at 800x600 does nothing, while any other size is copied into
            // Width and Height.
            if(RenderSize.WidthAsInteger == x11ConfigureEvent.width &&
               RenderSize.HeightAsInteger == x11ConfigureEvent.height)
                return;

            Width = x11ConfigureEvent.width;
            Height = x11ConfigureEvent.height;

            // After invalidating, lays out at the new size with its origin at 0,0 and renders at
            // once, without waiting for an Expose.
            InvalidateVisual();

            Size size = new Size(Width,Height);
            Measure(size);

            Rect rect = new Rect(size);
            Arrange(rect);
            Render();
        }

        /*---------------------------------------------------------------------
         |  Method WindowBase.ProcessCrossingBase
        \--------------------------------------------------------------------*/

        protected void ProcessCrossingBase(ref XCrossingEvent
            x11CrossingEvent)
        {
            // EnterNotify is ignored; entering an element is raised from ProcessMotionNotifyBase
            // instead.
            if(x11CrossingEvent.type == XEventName.EnterNotify)
                return;

            InputManager inputManager = InputManager.Current;
            if(inputManager == null)
                return;

            System.Windows.Input.MouseDevice mouseDevice =
                inputManager.PrimaryMouseDevice;

            if(mouseDevice == null)
                return;

            // When the pointer leaves the window, the element last under it loses mouse-over state
            // and gets MouseLeave, and a repaint is flagged.
            UIElement source = mouseDevice.Target as UIElement;

            if(source != null && source.IsMouseOver)
            {
                source.UpdateIsMouseOver(false);
                InvalidateShade();
                RaiseMouseLeave(source,mouseDevice,(int)x11CrossingEvent.time);
            }

            // new DateTime() has Ticks 0, so the target is cleared with timestamp 0 instead of the
            // X11 time; LostFocus is raised whether or not an element was under the pointer.
            mouseDevice.SetTarget(null,(int) new DateTime().Ticks);
            RaiseLostFocus();

	    // Flushes any repaint flagged by the leave above with one Expose to the shell.
	    if(ck)
	    {
                ck = false;

                XrwShell shell = UnderlayingObjectForXaml as XrwShell;
                if(shell != null)
                   XrwObject.SendExposeEvent(shell.Surface.Display,
                      shell.Surface.Drawable,shell.Surface.Drawable);
            }
        }

        /*---------------------------------------------------------------------
         |  Method WindowBase.ProcessExposeBase
        \--------------------------------------------------------------------*/

        protected void ProcessExposeBase(ref XExposeEvent x11ExposeEvent)
        {
            // Lays out and renders the whole window at Width and Height; the exposed rectangle
            // carried by the event is not used.
            Size size = new Size(Width,Height);
            Measure(size);

            Rect rect = new Rect(size);
            Arrange(rect);
            Render();
        }

        /*---------------------------------------------------------------------
         |  Method WindowBase.ProcessFocusChangeBase
        \--------------------------------------------------------------------*/

        protected void ProcessFocusChangeBase(ref XFocusChangeEvent
            x11FocusChangeEvent)
        {
            // On FocusOut, any mouse capture is released so that capture does not outlast the
            // window's focus.
            if(x11FocusChangeEvent.type == XEventName.FocusOut)
            {
                if(Mouse.Captured != null)
                {
                    Mouse.Capture(null);
                }
            }
        }

        /*---------------------------------------------------------------------
         |  Method WindowBase.ProcessMotionNotifyBase
        \--------------------------------------------------------------------*/

        protected void ProcessMotionNotifyBase(ref XMotionEvent
            x11MotionEvent)
        {
            InputManager inputManager = InputManager.Current;
            if(inputManager == null)
                return;

            System.Windows.Input.MouseDevice mouseDevice =
                inputManager.PrimaryMouseDevice;

            if(mouseDevice == null)
                return;

            Point point = new Point(x11MotionEvent.x,x11MotionEvent.y);
            // The previous target is read before hit testing so that leave and enter are raised
            // only when the element under the pointer changes.
            UIElement oldTarget = mouseDevice.Target as UIElement;
            IInputElement inputHitTest = InputHitTest(point);
            UIElement target = inputHitTest as UIElement;

            // Motion within the same element raises only MouseMove.
            bool targetChanged = oldTarget != target;

            // Order matters: MouseLeave goes to the old element before SetTarget, and MouseEnter
            // to the new one after it; moving from element A to B raises Leave on A, retargets to
            // B, raises Enter on B, then MouseMove on B.
            if(targetChanged && oldTarget != null && oldTarget.IsMouseOver)
            {
                oldTarget.UpdateIsMouseOver(false);
                InvalidateShade();
                RaiseMouseLeave(oldTarget,mouseDevice,(int)x11MotionEvent.time);
            }

            if(targetChanged)
                mouseDevice.SetTarget(target,(int)x11MotionEvent.time);

            // The IsMouseOver check keeps MouseEnter from being raised for an element already
            // marked as under the pointer.
            if(targetChanged && target != null && !target.IsMouseOver)
            {
                target.UpdateIsMouseOver(true);
                InvalidateShade();
                RaiseMouseEnter(target,mouseDevice,(int)x11MotionEvent.time);
            }

            // MouseMove is raised for every motion event, with a null target when the pointer is
            // over no element.
            RaiseMouseMove(target,mouseDevice,new Point(x11MotionEvent.x,
                           x11MotionEvent.y), (int)x11MotionEvent.time);

	    // Flushes the repaint flagged by any leave or enter above with one Expose to the shell.
	    if(ck)
	    {
                ck = false;

                XrwShell shell = UnderlayingObjectForXaml as XrwShell;
                if(shell != null)
                   XrwObject.SendExposeEvent(shell.Surface.Display,
                      shell.Surface.Drawable,shell.Surface.Drawable);
            }
        }
    }
}

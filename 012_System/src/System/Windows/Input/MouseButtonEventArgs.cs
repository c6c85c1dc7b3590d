/*
 * Carries a mouse button event: which button changed and how many clicks it counts, on top of the
 * device and timestamp kept by the base MouseEventArgs. The pressed or released state is not
 * stored with the event; ButtonState looks it up on the MouseDevice each time it is read.
 * InvokeEventHandler passes the args to a MouseButtonEventHandler.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace System.Windows.Input
{
   public class MouseButtonEventArgs : MouseEventArgs
   {
      private MouseButton _mouseButton;
      private int _count;

      public MouseButtonEventArgs(MouseDevice mouse, int timestamp, MouseButton button) : base(mouse, timestamp)
      {
         _mouseButton = button;
         // Each new event counts one click; the internal ClickCount setter lets code in this
         // assembly raise it later.
         _count       = 1;
      }

      public MouseButtonEventArgs(MouseDevice mouse, int timestamp, MouseButton button, StylusDevice stylusDevice) : base(mouse, timestamp, stylusDevice)
      {
         _mouseButton = button;
         _count       = 1;
      }

      public MouseButtonState ButtonState
      {
         get
         {
            // Starts as Released, so a MouseButton value outside the five cases below reports
            // Released.
            MouseButtonState mouseButtonState = MouseButtonState.Released;
            switch (_mouseButton)
            {
               case MouseButton.Left:
                  mouseButtonState = this.MouseDevice.LeftButton;
                  break;
               
               case MouseButton.Right:
                  mouseButtonState = this.MouseDevice.RightButton;
                  break;

               case MouseButton.Middle:
                  mouseButtonState = this.MouseDevice.MiddleButton;
                  break;

               case MouseButton.XButton1:
                  mouseButtonState = this.MouseDevice.XButton1;
                  break;

               case MouseButton.XButton2:
                  mouseButtonState = this.MouseDevice.XButton2;
                  break;
            }

            return mouseButtonState;
         }
      }

      public MouseButton ChangedButton
      {
         get { return _mouseButton; }
      }

      public int ClickCount
      {
         get { return _count; }
         internal set { _count = value; }
      }

      protected override void InvokeEventHandler(Delegate genericHandler, object genericTarget)
      {
         // The cast throws InvalidCastException if the handler is of another delegate type.
         MouseButtonEventHandler target = (MouseButtonEventHandler)genericHandler;
         target(genericTarget, this);
      }
   }
}

using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace System.Windows.Input
{
   /// <summary>
   /// Provides data for the System.Windows.Input.MouseWheelDevice.MouseWheel event
   /// </summary>
   public class MouseWheelEventArgs : MouseEventArgs
   {
      private Int32   _delta;

      /// <summary>
      /// Initializes a new instance of the MouseWheelEventArgs class
      /// </summary>
      /// <param name="mouse">The System.Windows.Input.MouseDevice that acquired the mouse input.</param>
      /// <param name="timestamp">The time when the input occurred. This value is the number of milliseconds that have elapsed since the operating system was started.</param>
      /// <param name="delta">The number of notches that the wheel was rotated in an input event.</param>
      public MouseWheelEventArgs(MouseDevice mouse, Int32 timestamp, Int32 delta) : base(mouse, timestamp)
      {
         // Stored as given, with no range check or sign normalisation.
         _delta = delta;
      }

      /// <summary>
      /// The number of notches that the wheel was rotated in this event. 
      /// This amount is typically -WHEEL_DELTA or WHEEL_DELTA, 
      /// where WHEEL_DELTA = 120 = 0x78. -WHEEL_DELTA indicates a 
      /// downward movement to the user, and WHEEL_DELTA indicates 
      /// an upward movement to the user.
      /// </summary>
      public Int32 Delta
      {
         get { return _delta; }
      }

      /// <summary>
      /// Calls the handler of the provided Delegate passing appropriate 
      /// arguments to indicated event args handler.
      /// </summary>
      protected override void InvokeEventHandler(Delegate genericHandler, object genericTarget)
      {
         // The handler must be a MouseWheelEventHandler, otherwise the cast throws
         // InvalidCastException.
         MouseWheelEventHandler target = (MouseWheelEventHandler)genericHandler;
         target(genericTarget, this);
      }
   }
}

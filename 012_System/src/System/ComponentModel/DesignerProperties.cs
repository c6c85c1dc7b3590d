using System;
using System.ComponentModel;
using System.Windows;

using X11;

namespace System.ComponentModel
{
   /// <summary>
   /// Provides static members and attached properties intended to be used within a designer.
   /// </summary>
   public static class DesignerProperties
   {
      /// <summary>
      /// Identifies the attached IsInDesignMode property.
      /// </summary>
      public static readonly DependencyProperty IsInDesignModeProperty;

      static DesignerProperties()
      {
         // Defaults to false, so elements that have never been marked report no design mode.
         PropertyMetadata metadata = new PropertyMetadata(
         /* Value         */ false,
         /* PropertyChanged Callback */ null,
         /* CoerceValue Callback */ null);
         // Registered on DependencyObject itself, so lookups for any derived type find it by
         // walking base types.
         IsInDesignModeProperty = DependencyProperty.RegisterAttached(
         /* Name          */ "IsInDesignMode",
         /* Property Type */ typeof(bool),
         /* Owner Type    */ typeof(DependencyObject),
         /* Type Metadata */ metadata,
         /* Validate Callback */ null);
      }

      /// <summary>
      /// Retrieves a value that specifies whether the current execution environment is a designer.
      /// </summary>
      /// <param name="element">The object that is having its property value retrieved. The retrieved value represents this element's property value at the time it is passed to this method and might not represent the value at a later time in the program.</param>
      /// <returns>
      /// true if the current execution environment is a designer and the element is
      /// a member of the visual tree that is built for the designer at design time;
      /// otherwise, false.
      /// </returns>
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public static bool GetIsInDesignMode(DependencyObject element)
      {
         if (element == null)
         {
            // A null element throws InvalidOperationException rather than ArgumentNullException,
            // which callers need to catch.
            throw new InvalidOperationException();
         }

         object designMode = element.GetValue(IsInDesignModeProperty);
         // Compared by reference against the shared unset sentinel; any other stored value must be
         // a bool or the cast below throws.
         if (designMode == DependencyProperty.UnsetValue)
         {
            return false;
         }

         return (bool)designMode;
      }

      public static void SetIsInDesignMode(DependencyObject element, bool value)
      {
         if (element == null)
         {
            throw new InvalidOperationException();
         }
         element.SetValue(IsInDesignModeProperty, value);
      }
   }
}

using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;

namespace System.Windows.Media
{
   /// <summary>
   /// This class provides a set of static (shared in VB) methods for querying the properties of a Drawing Visual
   /// </summary>
   public static class VisualTreeHelper
   {
      /// <summary>
      /// Retrieves the parent of the visual
      /// </summary>
      /// <param name="reference"></param>
      /// <returns>null if it does not have a parent</returns>
      public static DependencyObject GetParent(DependencyObject reference)
      {
         // So, who is our parent?
         FrameworkElement fe = reference as FrameworkElement;
         // For a framework element the lookup order is items host or visual parent, then templated
         // parent, then logical parent; the first one that is not null wins.
         if (fe != null)
         {
            // Allow the framework element to override if it
            // is virtualized.
            DependencyObject parent = fe.InternalItemsHostOrVisualParent;
            if (parent != null)
               return parent;

            parent = fe.TemplatedParent;
            if (parent != null)
               return parent;
            
            parent = fe.Parent as DependencyObject;
            if (parent != null)
               return parent;
         }

         // This also handles a framework element with none of the three parents, whose visual
         // parent was already found to be null, so null comes back here.
         Visual visual = reference as Visual;
         if (visual != null)
         {
            return visual.InternalItemsHostOrVisualParent;
         }

         // Anything that is not a Visual, including null, ends up here.
         throw new ArgumentException("The 'reference' must be of type 'Visual' at least!", "reference");
      }

      /// <summary>
      /// Retrieves the root visual of the visual hierarchy containing this Visual
      /// </summary>
      /// <param name="reference"></param>
      /// <returns>The topmost visual, or null if reference is null.</returns>
      public static Visual GetRootVisual(Visual reference)
      {
         if (reference == null)
            return null;

         Visual root = reference;
         while (root != null)
         {
            // The walk stops at the first ancestor that is not a Visual, so a logical parent of
            // another type ends the climb.
            Visual parent = VisualTreeHelper.GetParent(root) as Visual;

            if (parent == null)
               break;

            root = parent;
         }

         return root;
      }

      /// <summary>
      /// Performs a hit test on visual, point and given filter-/result callbacks and test parameters.
      /// </summary>
      public static HitTestResult HitTest(Visual reference, Point point)
      {
         // Throws NullReferenceException when reference is null; the true flag is passed through
         // to the visual's own hit test.
         return reference.HitTest(point, true);
      }

      /// <summary>
      /// Performs a hit test on visual, point and given filter-/result callbacks and test parameters.
      /// </summary>
      public static void HitTest(Visual reference, HitTestFilterCallback filterCallback, HitTestResultCallback resultCallback, HitTestParameters hitTestParameters)
      {
         reference.HitTest(filterCallback, resultCallback, hitTestParameters);
      }
   }
}

using System;

namespace System.Windows.Markup
{
   /// <summary>
   /// Base class for all markup extensions.
   /// </summary>
   public abstract class MarkupExtension
   {
      /// <summary>
      /// Initializes a new instance of a class derived from MarkupExtension.
      /// </summary>
      protected MarkupExtension()
      {
      }

      /// <summary>
      /// Returns the value provided by this markup extension.
      /// </summary>
      public abstract object ProvideValue(IServiceProvider serviceProvider);
   }
}

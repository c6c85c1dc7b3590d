using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Markup;

using X11;

namespace System.Windows
{
   /// <summary>
   /// Only holds the targeted property; ProvideValue produces no value.
   /// </summary>
   public class TemplateBindingExtension : MarkupExtension
   {
      #region public Classes

      /// <summary>
      /// The Property identifier of type TemplateBindingExtension.Property.
      /// </summary>
      public DependencyProperty Property
      {
         get
         {
            return _property;
         }

         set
         {
            if (value == null)
            {
               // The property can never be set to null, although it stays null after the
               // parameterless constructor until it is assigned.
               throw new ArgumentNullException("value");
            }
            _property = value;
         }
      }
      #endregion

      #region public Constructors

      /// <summary>
      /// Initializes a new instance of the TemplateBindingExtension class.
      /// </summary>
      public TemplateBindingExtension()
      {
      }

      /// <summary>
      /// Initializes a new instance of the TemplateBindingExtension class
      /// having a specific DependencyProperty targeted by this binding.
      /// </summary>
      public TemplateBindingExtension(DependencyProperty property)
      {
         if (property == null)
         {
            throw new ArgumentNullException("property");
         }

         _property = property;

      }
      #endregion

      public override object ProvideValue(IServiceProvider serviceProvider)
      {
            // Always returns null whatever the provider and the property are.
            return null;
      }

      #region private fields

      private DependencyProperty	_property;

      #endregion
   }
}

/*
 * Declares the callback signature for coercing a dependency property's base value.
 */
using MS.Internal;

namespace System.Windows
{
   public delegate object CoerceValueCallback(DependencyObject d, object baseValue);
}

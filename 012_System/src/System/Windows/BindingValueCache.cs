/*
 * Immutable pair of a type and a value already expressed as that type; both readonly fields are
 * set once in the constructor.
 */
using System.Windows.Threading;
using Microsoft.Internal;
using System.Windows.Controls;

namespace System.Windows
{
    internal class BindingValueCache
    {
        internal readonly System.Type BindingValueType;
        internal readonly object ValueAsBindingValueType;

        internal BindingValueCache(System.Type bindingValueType, object valueAsBindingValueType)
        {
            BindingValueType = bindingValueType;
            ValueAsBindingValueType = valueAsBindingValueType;
        }
    }
}

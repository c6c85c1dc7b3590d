using System.Runtime.CompilerServices;
using MS.Internal;

namespace System.Windows
{
   /// <summary>
    /// Return type of the ClipboardGetSourceCallback defined in the public component
    /// class ClipboardManager
    /// </summary>
    public delegate void ClipboardGetResultDelegate(object result);
}

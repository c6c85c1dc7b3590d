using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Windows.Markup;

using MS.Internal;
using MS.Internal.KnownBoxes;

namespace System.Windows
{
    /// <summary>
    ///     Interface for elements that host content and hit test it.
    /// </summary>
    public interface IContentHost
    {
        /// <summary>
        ///     This method is a delegated call for calling InputHitTest on IInputElements.
        /// </summary>
        IInputElement InputHitTest(Point point);
    }
}

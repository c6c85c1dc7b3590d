using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows.Media.Animation;
using System.Windows.Media.Media3D;
using System.Windows.Media.Composition;
using System.Windows.Threading;
using System.Windows.Markup;
using System.Windows.Internal;

using SR = System.Windows.SR;
using SRID = System.Windows.SRID;
using MS.Internal;
using MS.Utility;
using MS.Internal.PresentationCore;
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

using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Threading;

using MS.Internal;

using MS.Internal.KnownBoxes;

namespace System.Windows.Controls
{
    /// <summary>
    /// This property determines when the event "Click" gets raised.
    /// </summary>
    /// <remarks>
    /// Press       - Click event gets raised at MouseDown.
    /// Release     - Click event gets raised at MouseUp.
    /// Hover       - Click event gets raised at MouseOver.
    /// </remarks>
    public enum ClickMode
    {
        /// <summary>
        /// Click event gets raised at MouseUp.
        /// </summary>
        Release  = 0,

        /// <summary>
        /// Click event gets raised at MouseDown.
        /// </summary>
        Press    = 1,

        /// <summary>
        /// Click event gets raised at MouseOver.
        /// </summary>
        Hover    = 2,
    }
}

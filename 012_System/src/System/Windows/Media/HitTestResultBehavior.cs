using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;

namespace System.Windows.Media
{
    /// <summary>
    /// A HitTestResultBehavior specifies whether hit testing should terminate or continue when finding
    /// a portion of a visual tree "hit" by a given geometry.
    /// <seealso cref="HitTestResultCallback"/>
    /// </summary>
    /// <remarks>
    /// This enum is the return value of the <see cref="HitTestResultCallback"/>.
    /// </remarks>
    public enum HitTestResultBehavior
    {
        /// <summary>
        /// A return value that indicates that hit testing should stop; the target has been found.
        /// </summary>
        Stop = 0,    // 00000

        /// <summary>
        /// A return value that indicates that hit testing should continue to look for other,
        /// possibly better hit test targets.
        /// </summary>
        Continue = 1 // 00001
    }
}

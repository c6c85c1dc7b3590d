using Rect = System.Windows.Rect;
using Transform = System.Windows.Media.Transform;

namespace System.Windows.Input
{
    /// <summary>
    /// Specifies a mode for capturing the mouse.
    /// </summary>
    public enum CaptureMode
    {
        /// <summary>
        /// No mouse capture.
        /// </summary>
        None,

        /// <summary>
        /// Capture the mouse such that input is sent only to the capturing element.
        /// </summary>
        Element,

        /// <summary>
        /// Capture the mouse such that input is sent to the capturing element and its descendents.
        /// </summary>
        Subtree
    }
}

using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;

namespace System.Windows.Media
{
    /// <summary>
    /// A HitTestResultCallback is called when a hit testing operation finds a portion of a visual tree
    /// that intersects with the given hit test point
    /// </summary>
    /// <remarks>
    /// This callback is called once for every visual that is found that intersects with the given hit testing parameters.
    ///
    /// HitTestResultCallbacks are synchronous. The HitTestResultBehavior return value provides an
    /// opportunity for hit test performance optimization by enabling hit testing algorithms to terminate
    /// early if the app developer finds the desired hit test target.
    /// </remarks>
    public delegate HitTestResultBehavior HitTestResultCallback(HitTestResult result);
}

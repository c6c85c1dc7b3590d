using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;

namespace System.Windows.Media
{
    /// <summary>
    /// A HitTestFilterCallback allows the caller to decide whether a certain object should be considered a potential
    /// hit test target.
    /// </summary>
    /// <remarks>
    /// The filter callback is called when a potential hit test target is encountered. This gives app developers
    /// the opportunity to determine whether that object should even be considered a potential hit test target.
    ///
    /// HitTestFilterCallbacks are synchronous. Also, HitTestFilterCallbacks provide an opportunity for performance
    /// optimization. A HitTestFilterCallback could return a value that indicates that the entire sub-graph
    /// being traversed by the parent visual should be skipped; effectively pruning the visual tree.
    /// </remarks>
    public delegate HitTestFilterBehavior HitTestFilterCallback(DependencyObject potentialHitTestTarget);
}

using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;

namespace System.Windows.Media
{
    /// <summary>
    /// A HitTestFilterBehavior specified the behavior to take when a potential hit test
    /// target is encountered during a hit testing operation.
    /// <seealso cref="HitTestFilterCallback"/>
    /// </summary>
    /// <remarks>
    /// The ability to control the behavior of a filter callback is an opportunity to control performance of
    /// hit testing operations. A ContinueSkipChildren return value could lead to much more efficient hit
    /// testing as it prunes portions of the visual tree that are certainly not going to intersect with the hit
    /// testing parameters.
    /// </remarks>
    public enum HitTestFilterBehavior
    {
        /// <summary>
        /// A return value that indicates that this node, and its nested sub-graph, should not
        /// be hit tested.
        /// </summary>
        ContinueSkipSelfAndChildren = 0,

        /// <summary>
        /// A return value that indicates that this node, but not its nested sub-graph, should be
        /// hit tested.
        /// </summary>
        ContinueSkipChildren = 2,

        /// <summary>
        /// A return value that indicates that this node should not be hit tested, but its nested sub-graph should.
        /// </summary>
        ContinueSkipSelf = 4,

        /// <summary>
        /// A return value that indicated that this node and its nested sub-graph should be hit tested.
        /// </summary>
        Continue = 6,

        /// <summary>
        /// A return value that indicated that this node, its nested sub-graph, and the entire
        /// hit testing operation be terminated.
        /// </summary>
        Stop = 8
    }
}

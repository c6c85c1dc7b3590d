using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

namespace Xrw
{
    /// <summary>
    /// Defines the state of the cursor.
    /// </summary>
    public enum CursorStateType : int
    {
        /// <summary>
        /// No special behavior.
        /// </summary>
        Normal = 0,

        /// <summary>
        /// Use sizing cursor.
        /// </summary>
        Resize = 1,

        /// <summary>
        /// Use dragging cursor.
        /// </summary>
        Drag = 2,
    }

    /// <summary>
    /// Defines how columns are affected when a column is dragged.
    /// </summary>
    public enum ColumnDragType
    {
        /// <summary>
        /// No columns will be affected, except that the one having the vertical grid line moved
        /// or column splitted.
        /// </summary>
        Never = 0,

        /// <summary>
        /// Only the header is animated.
        /// </summary>
        HeaderAninated = 1,

        /// <summary>
        /// The header and the column content are animated.
        /// </summary>
        FullAnimated = 2,
    }
}

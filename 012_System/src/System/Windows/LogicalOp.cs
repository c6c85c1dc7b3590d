using System.Windows;
using System.Windows.Markup;


namespace System.Windows
{
    /// <summary>
    /// Logical comparison operator.
    /// </summary>
    internal enum LogicalOp
    {
        /// <summary>
        /// Two things are equal.
        /// </summary>
        Equals,
        /// <summary>
        /// Two things are not equal.
        /// </summary>
        NotEquals
    }
}

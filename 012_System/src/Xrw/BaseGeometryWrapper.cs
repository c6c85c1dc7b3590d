namespace Xrw
{
    /// <summary>
    /// Base interface of geometry wrappers.
    /// </summary>
    public interface BaseGeometryWrapper
    {
        /// <summary>
        /// Gets the geometry as figure.
        /// </summary>
        XrwFigure AsXrwFigure { get; }

        /// <summary>
        /// Gets the bounds of the geometry.
        /// </summary>
        System.Windows.Rect GeometryBounds { get; }
    }
}

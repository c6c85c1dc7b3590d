using MS.Internal;

namespace System.Windows.Media 
{
    /// <summary>
    /// XamlGeometryWrapper
    /// helps Wrap Xaml's System.Windows.Media.Geometry
    /// </summary>
    public interface XamlGeometryWrapper : Xrw.BaseGeometryWrapper
    {
        /// <summary>
        /// gets the wrapped Geometry
        /// </summary>
        Geometry AsGeometry { get; }        
    }
}

namespace System.Windows.Input
{
    /// <summary>
    /// This class provides helper methods for the IInputElement interface.
    /// </summary>
    public static class InputElement
    {
        /// <summary>
        ///     Helper that returns a reference to the first IInputElement
        ///     up the parent chain from the given object.
        /// </summary>
        /// <param name="o">The origin of the search.</param>
        /// <param name="onlyTraverse2D">
        ///     This parameter controls whether the search should include 3D
        ///     parents when searching.
        /// </param>
        internal static System.Windows.IInputElement GetContainingInputElement(
            System.Windows.DependencyObject o, 
            bool onlyTraverse2D)
        {
            // A null start has no containing element.
            if (o == null)
            {
                return null;
            }

            // Most derived first.
            if (o is System.Windows.UIElement)
            {
                return o as System.Windows.UIElement; 
            }
            else if (o is System.Windows.ContentElement)
            {
                return o as System.Windows.ContentElement; 
            }
            else if (o is System.Windows.Media.Visual)
            {
                // Get the parent, which may be a 3D parent.
                System.Windows.DependencyObject parent
                    = System.Windows.Media.VisualTreeHelper.GetParent(
                        o as System.Windows.Media.Visual);

                // A Visual that is not an input element defers to its visual parent. The recursion
                // stops at the first UIElement or ContentElement.
                if (parent != null)
                {
                    return GetContainingInputElement(parent, onlyTraverse2D);
                }
            }

            // Reached for objects that are neither input elements nor Visuals, and for Visuals
            // without a parent.
            return null;
        }
    }
}

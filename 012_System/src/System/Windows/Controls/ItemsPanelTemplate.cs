using System.Diagnostics;

namespace System.Windows.Controls
{
    /// <summary>
    /// A FrameworkTemplate specialized for ItemsPanelTemplate.
    /// </summary>
    public class ItemsPanelTemplate : FrameworkTemplate
    {
            /// <summary>
            /// Constructor that sets the template's visual tree.  
            /// This tree usually acts as a description of the ItemsPanel's instance tree.
            /// </summary>
            public ItemsPanelTemplate(FrameworkElementFactory root)
                : base()
            {
                // Debug.Assert is compiled only into debug builds, so callers must pass a non-null
                // root themselves.
                Debug.Assert(root != null);
                
                // The root factory becomes this template's visual tree.
                this.VisualTree = root;
            }
    }
}

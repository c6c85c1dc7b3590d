using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace System.Windows.Controls
{
    /// <summary>
    /// MenuItemRole is used to determine how a MenuItem behaves in a Menu.
    /// A MenuItem in a Menu is treated different depending on not only
    /// whether or not it has a submenu, but where it is in the Menu tree.
    /// </summary>
    public enum MenuItemRole
    {
        /// <summary>
        /// Behaves like a Menu Item                                              
        /// </summary>
        TopLevelItem        = 0,
        /// <summary>
        /// Behaves like a Menu with a submenu                                    
        /// </summary>
        TopLevelHeader      = 1,
        /// <summary>
        /// Behaves like a menu item in a submenu
        /// </summary>
        SubmenuItem         = 2,
        /// <summary>
        /// Behaves like a menu item in a submenu with its own submenu
        /// </summary>
        SubmenuHeader       = 3, 
    }
}

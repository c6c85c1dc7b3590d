using System.Runtime;
using System.Security;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls.Primitives; 
using MS.Internal.KnownBoxes;
using System.Windows.Markup;

namespace System.Windows.Controls
{
    /// <summary>
    /// An interface to mark containers that own/host their own items.
    /// <see cref="ItemContainerGenerator"/>
    /// </summary>
    public interface IGeneratorHost
    {
        /// <summary>
        /// Determines whether the given item is its own container
        /// meaning it can be directly added to the visual tree.
        /// </summary>
        /// <param name="item">object to check for self containment.</param>
        /// <returns>true if the item is its own container</returns>
        bool IsItemItsOwnContainer(object item);
    }
}

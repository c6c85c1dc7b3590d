using System.Security;
using System.Windows;
using System.Windows.Controls;
using MS.Internal.KnownBoxes;

namespace Xrw
{
    /// <summary>
    /// The arrow directions used by the ribbon.
    /// </summary>
    public enum RibbonArrowDirection {
      /// <summary>
      /// No explicit values, so Up is 0 and therefore the default, then Down is 1, Right 2 and Left
      /// 3.
      /// </summary>
      Up,
      Down,
      Right,
      Left
    }
}

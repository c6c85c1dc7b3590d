using System.Windows;
using System.Windows.Markup;
using MS.Internal.KnownBoxes;
using System.Windows.Media.Animation; 

namespace Xrw
{
    /// <summary>
    /// This enumeration determines the types of buttons in a ribbon line.
    /// 
    /// * Normal: is a generic button.
    /// * DropDown: is a button with a dropdown arrow.
    /// * SplitDropDown: a button with a split in it, one part opens the dropdown.
    /// * DropDownListItem: an item of a dropdown list.
    /// </summary>
    public enum RibbonButtonStyle {
      /// <summary>
      /// Implicit values run from 0 to 3 in declaration order, so Normal is 0, the default of an
      /// unset field.
      /// </summary>
      Normal,
      DropDown,
      SplitDropDown,
      DropDownListItem
    }
}

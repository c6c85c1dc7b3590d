using System.Windows.Media;

using Matrix = System.Windows.Media.Matrix;

namespace Xrw {
  /// <summary>
  /// These are the various sizes that a ribbon panel can take on. Used
  /// when a panel does not fit on screen and it has to shrink on screen.
  /// </summary>
  public enum RibbonPanelSizePolicy {
    /// <summary>
    /// Values rise with size, so larger policies compare greater. None is 0, the default.
    /// </summary>
    Large = 4,
    Medium = 3,
    Small = 2,
    Dropdown = 1,
    None = 0
  }
}

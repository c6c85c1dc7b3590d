namespace Xrw {
  /// <summary>
  /// A popup menu whose entries scroll: the first two children are the back and forth navigators,
  /// the entries follow them; only the entries from the visibility start offset to the visibility
  /// end offset are shown, with the navigators above and below them when not all fit.
  /// </summary>
  public partial class XrwSpinMenu {
    /// <summary>
    /// Create a scrollable popup menu (hidden) with its two navigators.
    /// </summary>
    /// <param name="parent">The widget the menu belongs to.</param>
    /// <param name="assignedPosition">The position of the menu on the screen.</param>
    /// <param name="assignedSize">The size of the menu; (-1, -1) until it is assigned.</param>
    public XrwSpinMenu(XrwCore parent, ref System.Drawing.Point assignedPosition,
      ref System.Drawing.Size assignedSize)
      : base(parent, ref assignedPosition, ref assignedSize)
    {
      InitializeScrollableMenuResources();
    }
  }
}

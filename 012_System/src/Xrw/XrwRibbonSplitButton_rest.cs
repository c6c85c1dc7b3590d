using System;
using System.Drawing;

using X11;

namespace Xrw
{
	/// <summary>
	/// The constructor of the ribbon split button and the room of its drop-down part.
	/// </summary>
	public partial class XrwRibbonSplitButton
	{
		/// <summary>
		/// The height (large mode) or width (medium mode) of the drop-down part, with its separator
		/// line.
		/// </summary>
		protected const int DROPDOWN_INDICATOR_SIZE = 12 + 1;

		#region Constructor
		/// <summary>
		/// The drop-down menu is not created here: the factory creates the default menu, the XAML
		/// layer its own one.
		/// </summary>
		public XrwRibbonSplitButton (XrwCore parent, Boolean hasOwnWindow, ref Point assignedPosition, ref Size assignedSize,
		                             string label, X11Graphic largeBitmap, bool largeShared, X11Graphic smallBitmap, bool smallShared)
			: base (parent, hasOwnWindow, ref assignedPosition, ref assignedSize, label, largeBitmap, largeShared, smallBitmap, smallShared)
		{
			InitializeRibbonSplitButtonRessources ();
		}
		#endregion

		#region XrwObject
		/// <summary>
		/// The button's size plus the drop-down part: below it in large mode, right of it in medium
		/// mode. Small mode has no drop-down part.
		/// </summary>
		public override Size PreferredSize (System.Windows.Size availableSize)
		{
			Size size = base.PreferredSize (availableSize);
			if (_currentSizeMode == RibbonPanelSizePolicy.Large) {
				size.Height += DROPDOWN_INDICATOR_SIZE;
			} else if (_currentSizeMode == RibbonPanelSizePolicy.Medium) {
				size.Width += DROPDOWN_INDICATOR_SIZE;
			}
			return size;
		}
		#endregion
	}
}

using System;

using X11;

namespace Xrw
{
	/// <summary>
	/// The fields of the ribbon command base, the shared ribbon highlight brushes its constructor
	/// starts every ribbon command with, and the redraw of a command together with its parent.
	/// </summary>
	public abstract partial class XrwRibbonCommandBase
	{
		#region Fields
		/// <summary>
		/// The background brush of a selected part (for example a selected node of a control group).
		/// </summary>
		protected X11BrushInfo _selectedBackgroundBrush = null;

		/// <summary>
		/// The background brush of a part that is selected and under the pointer at once.
		/// </summary>
		protected X11BrushInfo _focusedSelectedBackgroundBrush = null;
		#endregion

		#region Ribbon brushes
		/// <summary>
		/// The highlight of a ribbon command under the pointer: the focused interactive gradient of
		/// the theme.
		/// </summary>
		protected X11BrushInfo RibbonFocusedBackgroundBrush {
			get {
				return InteractiveFocusedBackgroundBrush;
			}
		}

		/// <summary>
		/// The background of a selected part: the selected collection item colour of the theme.
		/// </summary>
		protected X11BrushInfo RibbonSelectedBackgroundBrush {
			get {
				return InteractiveCollectionItemSelectedBackgroundBrush;
			}
		}

		/// <summary>
		/// The background of a selected part under the pointer: the focused selected collection item
		/// colour of the theme.
		/// </summary>
		protected X11BrushInfo RibbonFocusedSelectedBackgroundBrush {
			get {
				return InteractiveCollectionItemFocusedSelectedBackgroundBrush;
			}
		}
		#endregion

		#region Redraw
		/// <summary>
		/// Redraw the command together with its parent: a ribbon command draws only the background
		/// of its highlighted parts, so a part that loses its highlight needs the parent's
		/// background drawn again under it.
		/// </summary>
		protected void RedrawWithParent ()
		{
			if (_parent != null && _parent.IsRealized) {
				_parent.InvokeRedraw ();
			} else {
				InvokeRedraw ();
			}
		}
		#endregion
	}
}

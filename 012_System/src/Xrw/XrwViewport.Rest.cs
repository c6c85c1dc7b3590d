using System;
using X11;

using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Xrw
{
	/// <summary>
	/// The constructor of the viewport.
	/// </summary>
	public partial class XrwViewport
	{
		/// <summary>The value range of the scrollbars (0 to SCROLL_RANGE), the scale the header reads the horizontal offset on.</summary>
		private const float SCROLL_RANGE = 1000000.0f;

		#region Construction

		/// <summary>
		/// Create a viewport with its fixed parts at their fixed indexes of the children: 0 the
		/// horizontal scrollbar, 1 the vertical scrollbar (both from 0 to SCROLL_RANGE), 2 the grid
		/// view header (collapsed until 'HeaderVisibility' shows it), 3 the clip, a window of its
		/// own that holds the window of the scrolled child. The bars are hidden until the layout
		/// finds the child too large.
		/// </summary>
		/// <param name="parent">The parent widget.</param>
		/// <param name="hasOwnWindow">True for a widget with a window of its own, false for a gadget.</param>
		/// <param name="assignedPosition">The initial position.</param>
		/// <param name="assignedSize">The initial size, (-1, -1) if the parent's layout assigns it.</param>
		public XrwViewport (XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Size assignedSize)
			: base (parent, hasOwnWindow, ref assignedPosition, ref assignedSize)
		{
			XrwScrollbar hScroll = XrwScrollbar.NewHScrollbarGadget (this);
			hScroll.ThumbMaxValue = SCROLL_RANGE;
			hScroll.ThumbMoved += HandleHScrollResponseDefault;
			_children.Add (hScroll);

			XrwScrollbar vScroll = XrwScrollbar.NewVScrollbarGadget (this);
			vScroll.ThumbMaxValue = SCROLL_RANGE;
			vScroll.ThumbMoved += HandleVScrollResponseDefault;
			_children.Add (vScroll);

			XrwViewportGridViewHeader header = XrwViewportGridViewHeader.NewViewportGridViewHeaderWidget (this);
			header.Visibility = Visibility.Collapsed;
			_children.Add (header);

			Point clipPosition = new Point (0, 0);
			Size clipSize = new Size (-1, -1);
			XrwSimple clip = new XrwSimple (this, true, ref clipPosition, ref clipSize);
			clip.FrameType = TFrameType.None;
			clip.FrameWidth = 0;
			_children.Add (clip);

			InternalShowHScroll = false;
			InternalShowVScroll = false;
		}

		#endregion
	}
}

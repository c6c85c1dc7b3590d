using System;
using System.Windows;
using X11;

using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using Size = System.Drawing.Size;

namespace Xrw
{
	/// <summary>
	/// The simple widget: a widget without children that draws content of its own (labels,
	/// buttons, menu entries, text fields, lists, ranges ...). It keeps the padding between its
	/// frame and its content, the alignment of its text, and whether its event delegates are
	/// ignored for a while (during a change of its content by program).
	/// </summary>
	public class XrwSimple : XrwCore
	{
		#region Fields

		/// <summary>The space between the frame and the content at the left, in pixels.</summary>
		protected int _leftPadding = 0;

		/// <summary>The space between the frame and the content at the top, in pixels.</summary>
		protected int _topPadding = 0;

		/// <summary>The space between the frame and the content at the right, in pixels.</summary>
		protected int _rightPadding = 0;

		/// <summary>The space between the frame and the content at the bottom, in pixels.</summary>
		protected int _bottomPadding = 0;

		/// <summary>The horizontal alignment of the text: 0.0 left, 0.5 centred, 1.0 right.</summary>
		protected float _horzTextAlign = 0.5f;

		/// <summary>The vertical alignment of the text: 0.0 top, 0.5 centred, 1.0 bottom.</summary>
		protected float _vertTextAlign = 0.5f;

		/// <summary>Whether the widget raises none of its own notifications (while its content is changed by program).</summary>
		protected bool _ignoreEventDelegates = false;

		#endregion

		#region Construction

		/// <summary>
		/// Create a simple widget.
		/// </summary>
		/// <param name="parent">The parent widget.</param>
		/// <param name="hasOwnWindow">True for a widget with a window of its own, false for a gadget drawn in its parent's window.</param>
		/// <param name="assignedPosition">The initial position, in the coordinates of the window the widget is drawn in.</param>
		/// <param name="assignedSize">The initial size, (-1, -1) if the parent's layout assigns it later.</param>
		public XrwSimple (XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Size assignedSize)
			: base (parent, hasOwnWindow, ref assignedPosition, ref assignedSize)
		{
		}

		#endregion

		#region Areas

		/// <summary>The area within the frame and the padding: the content itself is drawn here.</summary>
		protected Rectangle PaddedContentArea ()
		{
			return ContentArea ().Inflate (new Thickness (_leftPadding, _topPadding, _rightPadding, _bottomPadding));
		}

		#endregion

	}
}

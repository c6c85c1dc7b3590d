using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Media;
using X11;

using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using Size = System.Drawing.Size;

namespace Xrw
{
	/// <summary>
	/// A frame around one child: the child is laid out within margin, border and frame, sized as
	/// <see cref="Stretch"/> says. Adding a child replaces the one the frame holds.
	/// </summary>
	public class XrwFrame : XrwComposite
	{
		#region Fields

		/// <summary>How the child is sized within the frame.</summary>
		protected Stretch _stretch = Stretch.Fill;

		#endregion Fields

		#region Construction

		/// <summary>
		/// Create a frame (in the static frame style of the theme).
		/// </summary>
		/// <param name="parent">The parent widget.</param>
		/// <param name="hasOwnWindow">True for a widget with a window of its own, false for a gadget drawn in its parent's window.</param>
		/// <param name="assignedPosition">The initial position, in the coordinates of the window the widget is drawn in.</param>
		/// <param name="assignedSize">The initial size, (-1, -1) if the parent's layout assigns it later.</param>
		public XrwFrame (XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Size assignedSize)
			: base (parent, hasOwnWindow, ref assignedPosition, ref assignedSize)
		{
			_frameType = (TFrameTypeExt)XrwTheme.StaticFrameType;
			_frameWidth = XrwTheme.StaticFrameWidth;
		}

		#endregion Construction

		#region Child

		/// <summary>The child of the frame, null if it has none.</summary>
		public XrwICompositeChildWrapper Child
		{
			get { return (_children.Count > 0 ? _children[0] : null); }
		}

		/// <summary>
		/// How the child is sized within the frame: <c>Fill</c> and <c>UniformToFill</c> give it
		/// all the room (a child can not reach beyond the frame), <c>Uniform</c> its preferred size
		/// scaled to fit the room, <c>None</c> its preferred size (as far as it fits); the last two
		/// centre it.
		/// </summary>
		public Stretch Stretch
		{
			get { return _stretch; }
			set { _stretch = value; }
		}

		/// <summary>
		/// Insert a child: it replaces the child the frame holds.
		/// </summary>
		/// <param name="index">The index (a frame has one child, so it is always 0).</param>
		/// <param name="childWrapper">The child.</param>
		public override void InsertChild (int index, XrwICompositeChildWrapper childWrapper)
		{
			if (childWrapper == null || HasChild (childWrapper))
				return;

			if (_children.Count > 0)
			{
				SimpleLog.LogLine (TraceEventType.Warning, GetType ().Name + "::InsertChild () A frame holds one child; the new child replaces the old one.");
				ResetToOneChild (childWrapper);
				return;
			}
			base.InsertChild (0, childWrapper);
		}

		/// <summary>
		/// Make a child the only child: every other child is removed.
		/// </summary>
		/// <param name="childWrapper">The new child; null leaves the frame empty.</param>
		/// <returns>The child the frame held before, null if it had none.</returns>
		public XrwICompositeChildWrapper ResetToOneChild (XrwICompositeChildWrapper childWrapper)
		{
			XrwICompositeChildWrapper previousChild = Child;
			for (int index = _children.Count - 1; index >= 0; --index)
			{
				if (_children[index] != childWrapper)
					RemoveChild (_children[index]);
			}
			if (childWrapper != null && !HasChild (childWrapper))
				base.InsertChild (0, childWrapper);
			return previousChild;
		}

		#endregion Child

		#region Layout

		/// <summary>
		/// Lay out the child within margin, border and frame, sized as <see cref="Stretch"/> says.
		/// </summary>
		/// <param name="assignedPosition">The upper left corner of the area, in the coordinates of the window the child is drawn in.</param>
		/// <param name="availableSize">The size of the area.</param>
		public override void CalculateChildLayout (Point assignedPosition, Size availableSize)
		{
			XrwCore child = CoreOf (Child);
			XrwFigure figure = (Child != null ? Child.Unwrap () as XrwFigure : null);
			if ((child == null && figure == null) || (child != null && child.Visibility == Visibility.Collapsed))
				return;

			Rectangle inner = InnerArea (assignedPosition, availableSize);
			Point origin = inner.Location;
			Size room = inner.Size;

			// A figure child takes the room; it is drawn into the content area (see DefaultRedraw).
			if (figure != null)
			{
				figure.ResizeTo (new System.Windows.Size (room.Width, room.Height));
				return;
			}

			Size size = room;
			if (_stretch == Stretch.None || _stretch == Stretch.Uniform)
			{
				Size preferred = child.PreferredSize (new System.Windows.Size (room.Width, room.Height));
				if (_stretch == Stretch.Uniform && preferred.Width > 0 && preferred.Height > 0)
				{
					double scale = Math.Min ((double)room.Width / preferred.Width, (double)room.Height / preferred.Height);
					preferred = new Size ((int)(preferred.Width * scale), (int)(preferred.Height * scale));
				}
				size = new Size (Math.Min (preferred.Width, room.Width), Math.Min (preferred.Height, room.Height));
				origin.Offset ((room.Width - size.Width) / 2, (room.Height - size.Height) / 2);
			}
			GeometryManagerAccess.SetAssignedGeometry (child, origin, size);
		}

		#endregion Layout

		#region Redraw

		/// <summary>
		/// Draw the frame and its child: a figure child is drawn into the content area.
		/// </summary>
		/// <param name="paintEventArgs">The graphics and the area to draw.</param>
		/// <param name="wrapper">The wrapper the frame is drawn for.</param>
		protected override void DefaultRedraw (X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper)
		{
			base.DefaultRedraw (paintEventArgs, wrapper);

			XrwFigure figure = (Child != null ? Child.Unwrap () as XrwFigure : null);
			if (figure != null)
				figure.Redraw (new X11PaintEventArgs (paintEventArgs.Graphics, ContentArea ()), Child);
		}

		#endregion Redraw
	}
}

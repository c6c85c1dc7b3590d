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

		/// <summary>The factors the child is drawn scaled by (see <see cref="ChildScale"/>).</summary>
		protected System.Windows.Point _childScale = new System.Windows.Point (1, 1);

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
		/// How the child is sized within the frame: <c>Fill</c> gives it all the room, <c>Uniform</c>
		/// its preferred size scaled to fit the room, <c>UniformToFill</c> its preferred size scaled
		/// to cover the room (it reaches beyond the frame at the right or the bottom), <c>None</c> its
		/// preferred size (as far as it fits); a child smaller than the room is centred.
		/// </summary>
		public Stretch Stretch
		{
			get { return _stretch; }
			set { _stretch = value; }
		}

		/// <summary>Whether the frame draws its child scaled (a viewbox), not only sized.</summary>
		internal bool ScalesChild { get; set; }

		/// <summary>
		/// The factors the child's preferred size is scaled by to the size <see cref="Stretch"/> gives
		/// it, for a frame that draws its child scaled (the canvases within place their figures at
		/// them); (1, 1) for any other frame.
		/// </summary>
		public System.Windows.Point ChildScale
		{
			get { return _childScale; }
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
		/// The smallest size: that of margin, border and frame for a frame that draws its child
		/// scaled (it scales the child down to any room), else that of its child too.
		/// </summary>
		public override Size MinimumSize ()
		{
			return (ScalesChild ? ApplyFixedSize (DecorationSize (new Size (0, 0))) : base.MinimumSize ());
		}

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
			System.Windows.Point scale = new System.Windows.Point (1, 1);
			if (_stretch != Stretch.Fill || ScalesChild)
			{
				Size preferred = child.PreferredSize (new System.Windows.Size (room.Width, room.Height));
				if (_stretch != Stretch.None && preferred.Width > 0 && preferred.Height > 0)
				{
					scale = new System.Windows.Point ((double)room.Width / preferred.Width, (double)room.Height / preferred.Height);
					if (_stretch != Stretch.Fill)
						scale.X = scale.Y = (_stretch == Stretch.Uniform ? Math.Min (scale.X, scale.Y) : Math.Max (scale.X, scale.Y));
				}
				if (_stretch != Stretch.Fill)
				{
					size = new Size ((int)(preferred.Width * scale.X), (int)(preferred.Height * scale.Y));
					if (_stretch != Stretch.UniformToFill)
						size = new Size (Math.Min (size.Width, room.Width), Math.Min (size.Height, room.Height));
					origin.Offset (Math.Max (0, (room.Width - size.Width) / 2), Math.Max (0, (room.Height - size.Height) / 2));
				}
			}
			// Set before the child's layout: the canvases within read it there.
			_childScale = (ScalesChild ? scale : new System.Windows.Point (1, 1));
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

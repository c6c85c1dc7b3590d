using System;
using System.Collections.Generic;
using X11;

namespace System.Windows.Media
{
	/// <summary>
	/// Drawings drawn one after the other: later ones paint over earlier ones.
	/// </summary>
	public sealed class DrawingGroup : Drawing
	{
		/// <summary>
		/// The drawings of the group.
		/// </summary>
		private readonly List<Drawing> _children = new List<Drawing> ();

		/// <summary>
		/// Initializes a new empty instance of the <see cref="DrawingGroup"/> class.
		/// </summary>
		public DrawingGroup ()
		{
		}

		/// <summary>
		/// Gets the drawings of the group, in drawing order.
		/// </summary>
		public List<Drawing> Children
		{
			get { return _children; }
		}

		/// <summary>
		/// Gets the bounds of all drawings of the group.
		/// </summary>
		public override Rect GeometryBounds
		{
			get
			{
				Rect bounds = Rect.Empty;
				foreach (Drawing child in _children)
				{
					Rect childBounds = (child != null ? child.GeometryBounds : Rect.Empty);
					if (childBounds.IsEmpty)
						continue;
					bounds.ExpandToContain (childBounds.TopLeft);
					bounds.ExpandToContain (childBounds.BottomRight);
				}
				return bounds;
			}
		}

		/// <summary>
		/// Draw the drawings of the group in order.
		/// </summary>
		public override void XrwDrawToPixmap (X11PaintEventArgs pixmapPaintEventArgs, Point drawingOffset, Point drawingScale)
		{
			foreach (Drawing child in _children)
			{
				if (child != null)
					child.XrwDrawToPixmap (pixmapPaintEventArgs, drawingOffset, drawingScale);
			}
		}
	}
}

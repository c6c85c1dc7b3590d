using System;
using X11;

using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using Size = System.Drawing.Size;

namespace Xrw
{
	/// <summary>
	/// A widget that shows a picture (an <see cref="X11Graphic"/> or an <see cref="X11Image"/>),
	/// centred within margin, border and frame. A picture that is not shared belongs to the widget:
	/// it is disposed with the widget or when another picture replaces it.
	/// </summary>
	public class XrwImage : XrwSimple
	{
		#region Fields

		/// <summary>The picture, null if none is shown.</summary>
		protected X11IPicture _bitmap = null;

		/// <summary>Whether the picture is shared (its owner disposes it), not owned by the widget.</summary>
		protected bool _bitmapShared = false;

		#endregion Fields

		#region Construction

		/// <summary>
		/// Create an image widget.
		/// </summary>
		/// <param name="parent">The parent widget.</param>
		/// <param name="hasOwnWindow">True for a widget with a window of its own, false for a gadget drawn in its parent's window.</param>
		/// <param name="assignedPosition">The initial position, in the coordinates of the window the widget is drawn in.</param>
		/// <param name="assignedSize">The initial size, (-1, -1) if the parent's layout assigns it later.</param>
		/// <param name="bitmap">The picture to show, or null.</param>
		/// <param name="bitmapShared">True if the picture is shared (its owner disposes it), false if the widget owns it.</param>
		public XrwImage (XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Size assignedSize, X11IPicture bitmap, bool bitmapShared)
			: base (parent, hasOwnWindow, ref assignedPosition, ref assignedSize)
		{
			_bitmap = bitmap;
			_bitmapShared = bitmapShared;
		}

		/// <summary>Create an image widget (with a window of its own).</summary>
		/// <param name="parent">The parent widget.</param>
		/// <param name="bitmap">The picture to show, or null.</param>
		/// <param name="bitmapShared">True if the picture is shared (its owner disposes it), false if the widget owns it.</param>
		public static XrwImage NewImageWidget (XrwCore parent, X11IPicture bitmap, bool bitmapShared)
		{
			Point assignedPosition = new Point (0, 0);
			Size assignedSize = new Size (-1, -1);
			XrwImage image = new XrwImage (parent, true, ref assignedPosition, ref assignedSize, bitmap, bitmapShared);
			RegisterDefaultEvents (image);
			return image;
		}

		/// <summary>Register the default event handlers: the image shows focused while the pointer is on it.</summary>
		/// <param name="image">The image widget.</param>
		public static void RegisterDefaultEvents (XrwImage image)
		{
			image.Enter += image.HandleEnterDefault;
			image.Leave += image.HandleLeaveDefault;
		}

		/// <summary>Dispose the picture unless it is shared, then the widget.</summary>
		/// <param name="disposing">True to release the managed resources as well.</param>
		protected override void DisposeByParent (bool disposing)
		{
			if (!_disposed)
			{
				if (_bitmap != null && !_bitmapShared)
					_bitmap.Dispose ();
				_bitmap = null;
				base.DisposeByParent (true);
				_disposed = true;
			}
		}

		#endregion Construction

		#region Picture

		/// <summary>The picture shown, null if none.</summary>
		public X11IPicture Bitmap
		{
			get { return _bitmap; }
		}

		/// <summary>
		/// Show another picture; the picture shown so far is disposed unless it is shared. (The
		/// widget asks its parent's layout for a new size only on the next layout.)
		/// </summary>
		/// <param name="bitmap">The picture to show, or null.</param>
		/// <param name="bitmapShared">True if the picture is shared (its owner disposes it), false if the widget owns it.</param>
		public void SetBitmap (X11IPicture bitmap, bool bitmapShared)
		{
			if (_bitmap != null && _bitmap != bitmap && !_bitmapShared)
				_bitmap.Dispose ();
			_bitmap = bitmap;
			_bitmapShared = bitmapShared;
		}

		#endregion Picture

		#region Layout and redraw

		/// <summary>
		/// The smallest size: the picture plus margin, border and frame, or the fixed size if that
		/// is larger.
		/// </summary>
		public override Size MinimumSize ()
		{
			Size picture = (_bitmap != null ? new Size (_bitmap.Width, _bitmap.Height) : new Size (0, 0));
			return ApplyFixedSize (DecorationSize (picture));
		}

		/// <summary>Draw the background, border and frame, then the picture centred within the frame.</summary>
		/// <param name="paintEventArgs">The graphics and the area to draw.</param>
		/// <param name="wrapper">The wrapper the widget is drawn for.</param>
		protected override void Redraw (X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper)
		{
			DefaultRedraw (paintEventArgs, wrapper);
			if (_bitmap == null)
				return;

			Rectangle content = ContentArea ();
			_bitmap.Draw (_surface.Drawable, _gc,
			              content.X + Math.Max (0, (content.Width - _bitmap.Width) / 2),
			              content.Y + Math.Max (0, (content.Height - _bitmap.Height) / 2));
		}

		#endregion Layout and redraw
	}
}

using System;
using System.Diagnostics;
using System.Drawing;
using X11;
using X11.Text;

using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Xrw
{
	/// <summary>
	/// A rect object that is drawn: the surface (window) it draws on, its graphics context, whether
	/// the surface is its own window or the window of the parent it is drawn in, and whether it is
	/// realized (shown). It also has the text helpers the drawing code of the widgets uses.
	/// </summary>
	public class XrwVisibleRectObj : XrwRectObj, XrwIVisibleRectObj
	{
		#region Fields

		/// <summary>The surface the object draws on: its own window or the window it is drawn in.</summary>
		protected X11Surface _surface = null;

		/// <summary>The graphics context the object draws with (its own).</summary>
		protected IntPtr _gc = IntPtr.Zero;

		/// <summary>Whether the object has a window of its own (a widget) or draws in its parent's window (a gadget).</summary>
		protected bool _hasOwnWindow = false;

		/// <summary>Whether the object is realized (shown).</summary>
		protected bool _realized = false;

		#endregion

		#region Construction

		/// <summary>
		/// Create a visible rect object.
		/// </summary>
		/// <param name="parent">The parent widget, null for a top-level shell.</param>
		/// <param name="hasOwnWindow">True for an object with a window of its own, false for one drawn in its parent's window.</param>
		/// <param name="assignedPosition">The initial position (in the coordinates of the window it is drawn in).</param>
		/// <param name="assignedSize">The initial size, (-1, -1) if the parent's layout assigns it later.</param>
		public XrwVisibleRectObj (XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Size assignedSize)
			: base (parent, ref assignedPosition, ref assignedSize)
		{
			_hasOwnWindow = hasOwnWindow;
		}

		#endregion

		#region Properties

		/// <summary>The attribute store; a visible rect object keeps its attributes in an 'AttributeStoreForVisibleRectObj'.</summary>
		internal override InjectableAttributeStore AttributeStore
		{
			get
			{
				if (__attributeStore == null)
					__attributeStore = new AttributeStoreForVisibleRectObj ();
				return __attributeStore;
			}
			set { __attributeStore = value; }
		}

		/// <summary>The surface the object draws on.</summary>
		public X11Surface Surface
		{
			get { return _surface; }
		}

		/// <summary>
		/// The graphics context the object draws with. It is implemented explicitly, so the name
		/// 'GC' keeps meaning System.GC within the widget classes ('GC.SuppressFinalize (this)');
		/// 'widget.GC' reads it through <see cref="XrwVisibleRectObjExtension"/>.
		/// </summary>
		IntPtr XrwIVisibleRectObj.GC
		{
			get { return _gc; }
		}

		/// <summary>Whether the object has a window of its own.</summary>
		public bool HasOwnWindow
		{
			get { return _hasOwnWindow; }
		}

		/// <summary>Whether the object is realized (shown).</summary>
		public bool IsRealized
		{
			get { return _realized; }
		}

		#endregion

		#region Realization

		/// <summary>Show the object (the widgets map their windows and draw).</summary>
		public virtual void Realize ()
		{
			_realized = true;
		}

		/// <summary>Hide the object (the widgets unmap their windows).</summary>
		public virtual void Unrealize ()
		{
			_realized = false;
		}

		#endregion

		#region Text helpers

		/// <summary>
		/// Measure where one line of a text is drawn within an area, aligned as indicated: the
		/// rectangle of the whole line (it may reach beyond the area).
		/// </summary>
		/// <param name="surface">The surface the text is measured for.</param>
		/// <param name="gc">The graphics context.</param>
		/// <param name="styles">The styles; style 0 gives the font.</param>
		/// <param name="text">The text.</param>
		/// <param name="line">The index of the line.</param>
		/// <param name="area">The area the line is aligned in.</param>
		/// <param name="horzAlign">The horizontal alignment: 0.0 left, 0.5 centred, 1.0 right.</param>
		/// <param name="vertAlign">The vertical alignment: 0.0 top, 0.5 centred, 1.0 bottom.</param>
		public Rectangle MeasureTextLineBoundings (X11Surface surface, IntPtr gc, StyleList styles, StyleText text, int line,
		                                           Rectangle area, float horzAlign, float vertAlign)
		{
			if (surface == null || text == null)
				return new Rectangle (area.X, area.Y, 0, 0);

			Place start = new Place (0, line);
			Place end = new Place (text.Text (line).Length, line);
			Size[] lineSizes = null;
			Size size = surface.TextBoundings (gc, styles, text, start, end, ref lineSizes);

			int x = area.X + (int)((area.Width - size.Width) * horzAlign);
			int y = area.Y + (int)((area.Height - size.Height) * vertAlign);
			return new Rectangle (x, y, size.Width, size.Height);
		}

		/// <summary>
		/// Draw one line of a text within an area, aligned as indicated and clipped to the area.
		/// </summary>
		/// <param name="surface">The surface to draw on.</param>
		/// <param name="gc">The graphics context.</param>
		/// <param name="styles">The styles; style 0 gives the font and the colours.</param>
		/// <param name="fillBackground">True to fill the area with the back colour of style 0 first (false: the text is drawn on what is there).</param>
		/// <param name="text">The text.</param>
		/// <param name="line">The index of the line to draw.</param>
		/// <param name="area">The area the line is aligned and clipped in.</param>
		/// <param name="horzAlign">The horizontal alignment: 0.0 left, 0.5 centred, 1.0 right.</param>
		/// <param name="vertAlign">The vertical alignment: 0.0 top, 0.5 centred, 1.0 bottom.</param>
		/// <param name="ellipsis">True to end a line that is wider than the area with "..." (drawn left aligned then).</param>
		/// <returns>The rectangle of the drawn line (as <see cref="MeasureTextLineBoundings"/> gives it).</returns>
		public Rectangle DrawTextLineCliped (X11Surface surface, IntPtr gc, StyleList styles, bool fillBackground, StyleText text,
		                                    int line, Rectangle area, float horzAlign, float vertAlign, bool ellipsis)
		{
			if (surface == null || text == null || area.Width < 1 || area.Height < 1)
				return new Rectangle (area.X, area.Y, 0, 0);

			if (fillBackground && styles != null && styles.Count > 0)
				surface.FillRectangle (gc, area, styles[0].BackColor);

			StyleText lineText = text;
			int lineIndex = line;
			Rectangle bounds = MeasureTextLineBoundings (surface, gc, styles, text, line, area, horzAlign, vertAlign);
			if (ellipsis && bounds.Width > area.Width)
			{
				lineText = new StyleText (ShortenWithEllipsis (surface, gc, styles, text.Text (line), area.Width), styles, surface, false);
				lineIndex = 0;
				bounds = MeasureTextLineBoundings (surface, gc, styles, lineText, 0, area, 0.0f, vertAlign);
			}

			SetClipArea (surface, gc, area);
			surface.DrawTextLine (gc, styles, lineText, lineIndex, bounds.X, bounds.Y);
			ResetClipArea (surface, gc);
			return bounds;
		}

		/// <summary>
		/// Draw all lines of a text within an area: the block of lines is aligned as indicated,
		/// each line within the block horizontally as well; everything is clipped to the area.
		/// </summary>
		/// <param name="surface">The surface to draw on.</param>
		/// <param name="gc">The graphics context.</param>
		/// <param name="styles">The styles; style 0 gives the font and the colours.</param>
		/// <param name="fillBackground">True to fill the area with the back colour of style 0 first.</param>
		/// <param name="text">The text.</param>
		/// <param name="area">The area the text is aligned and clipped in.</param>
		/// <param name="horzAlign">The horizontal alignment: 0.0 left, 0.5 centred, 1.0 right.</param>
		/// <param name="vertAlign">The vertical alignment: 0.0 top, 0.5 centred, 1.0 bottom.</param>
		/// <returns>The rectangle of the drawn block of lines.</returns>
		public Rectangle DrawTextLines (X11Surface surface, IntPtr gc, StyleList styles, bool fillBackground, StyleText text,
		                                Rectangle area, float horzAlign, float vertAlign)
		{
			if (surface == null || text == null || area.Width < 1 || area.Height < 1)
				return new Rectangle (area.X, area.Y, 0, 0);

			if (fillBackground && styles != null && styles.Count > 0)
				surface.FillRectangle (gc, area, styles[0].BackColor);

			Size[] lineSizes = null;
			Size total = surface.TextBoundings (gc, styles, text, text.Start, text.End, ref lineSizes);
			int y = area.Y + (int)((area.Height - total.Height) * vertAlign);
			int blockX = area.X + (int)((area.Width - total.Width) * horzAlign);

			SetClipArea (surface, gc, area);
			for (int line = 0; line < text.LineCount && line < lineSizes.Length; line++)
			{
				int x = area.X + (int)((area.Width - lineSizes[line].Width) * horzAlign);
				surface.DrawTextLine (gc, styles, text, line, x, y);
				y += lineSizes[line].Height;
			}
			ResetClipArea (surface, gc);
			return new Rectangle (blockX, area.Y + (int)((area.Height - total.Height) * vertAlign), total.Width, total.Height);
		}

		/// <summary>The longest start of a text that fits into a width together with "...".</summary>
		private static string ShortenWithEllipsis (X11Surface surface, IntPtr gc, StyleList styles, string text, int width)
		{
			const string ELLIPSIS = "...";
			X11FontData font = (styles != null && styles.Count > 0) ? styles[0].FontData : null;
			for (int length = text.Length - 1; length > 0; length--)
			{
				string candidate = text.Substring (0, length) + ELLIPSIS;
				if (surface.TextBoundings (gc, font, new X11TextData (candidate)).Width <= width)
					return candidate;
			}
			return ELLIPSIS;
		}

		/// <summary>Restrict the drawing of a graphics context to an area.</summary>
		protected static void SetClipArea (X11Surface surface, IntPtr gc, Rectangle area)
		{
			X11lib.XRectangle[] clip = new X11lib.XRectangle[]
			{
				new X11lib.XRectangle ((short)area.X, (short)area.Y, (ushort)Math.Max (0, area.Width), (ushort)Math.Max (0, area.Height))
			};
			X11lib.XSetClipRectangles (surface.Display, gc, (TInt)0, (TInt)0, clip, (TInt)1, X11lib.XClipOrdering.Unsorted);
		}

		/// <summary>Let a graphics context draw everywhere again.</summary>
		protected static void ResetClipArea (X11Surface surface, IntPtr gc)
		{
			X11lib.XSetClipMask (surface.Display, gc, IntPtr.Zero);
		}

		#endregion
	}
}

using System;
using System.Drawing;
using X11;
using X11.Text;

using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Xrw
{
	/// <summary>
	/// The base of every widget that shows a label: a text of one or more lines, with an optional
	/// bitmap at its left and at its right. From left to right the content is: the left margin,
	/// the left bitmap and the space, the text, the space and the right bitmap, the right margin;
	/// the space also lies above and below. The text is aligned within its area, the bitmaps are
	/// aligned vertically. It also keeps the pressed state and the popup (drop down menu) of the
	/// buttons derived from it.
	/// </summary>
	public class XrwLabelBase : XrwSimple
	{
		#region Fields

		/// <summary>The label text, one line per line of the text.</summary>
		protected StyleText _label = null;

		/// <summary>The colour of the text.</summary>
		protected TColor _textColor;

		/// <summary>The light colour of the delimiter lines the derived widgets draw between their parts.</summary>
		protected TColor _delimiterColorLight;

		/// <summary>The dark colour of the delimiter lines the derived widgets draw between their parts.</summary>
		protected TColor _delimiterColorDark;

		/// <summary>The bitmap at the left of the text, null for none.</summary>
		protected X11IPicture _leftBitmap = null;

		/// <summary>The bitmap shown at the left of the text while the widget is insensitive, null to show the left bitmap.</summary>
		protected X11IPicture _leftInsensitiveBitmap = null;

		/// <summary>Whether the left bitmaps are shared with others (then the widget does not dispose them).</summary>
		protected bool _leftBitmapShared = false;

		/// <summary>The bitmap at the right of the text, null for none.</summary>
		protected X11IPicture _rightBitmap = null;

		/// <summary>Whether the right bitmap is shared with others (then the widget does not dispose it).</summary>
		protected bool _rightBitmapShared = false;

		/// <summary>The vertical alignment of the left bitmap: 0.0 top, 0.5 centred, 1.0 bottom.</summary>
		protected float _leftBitmapVertAlign = 0.5f;

		/// <summary>The vertical alignment of the right bitmap: 0.0 top, 0.5 centred, 1.0 bottom.</summary>
		protected float _rightBitmapVertAlign = 0.5f;

		/// <summary>The space before the left bitmap (or the text), in pixels.</summary>
		protected int _leftMargin = 2;

		/// <summary>The space after the right bitmap (or the text), in pixels.</summary>
		protected int _rightMargin = 2;

		/// <summary>The space between the bitmaps and the text, and above and below the content, in pixels.</summary>
		protected int _space = 2;

		/// <summary>Whether the widget is pressed (buttons) or switched on (toggles).</summary>
		protected bool _pressed = false;

		/// <summary>Whether the background is left as the parent draws it.</summary>
		protected bool _backgroundTransparent = false;

		/// <summary>The popup menu the widget opens (menu buttons, combo boxes), null for none.</summary>
		protected XrwSimpleMenu _dropdown = null;

		#endregion

		#region Construction

		/// <summary>
		/// Create a label widget without bitmaps.
		/// </summary>
		/// <param name="parent">The parent widget.</param>
		/// <param name="hasOwnWindow">True for a widget with a window of its own, false for a gadget drawn in its parent's window.</param>
		/// <param name="assignedPosition">The initial position, in the coordinates of the window the widget is drawn in.</param>
		/// <param name="assignedSize">The initial size, (-1, -1) if the parent's layout assigns it later.</param>
		/// <param name="label">The label text; line breaks ("\n") separate its lines.</param>
		public XrwLabelBase (XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Size assignedSize, string label)
			: this (parent, hasOwnWindow, ref assignedPosition, ref assignedSize, label, null, false, null, false)
		{
		}

		/// <summary>
		/// Create a label widget.
		/// </summary>
		/// <param name="parent">The parent widget.</param>
		/// <param name="hasOwnWindow">True for a widget with a window of its own, false for a gadget drawn in its parent's window.</param>
		/// <param name="assignedPosition">The initial position, in the coordinates of the window the widget is drawn in.</param>
		/// <param name="assignedSize">The initial size, (-1, -1) if the parent's layout assigns it later.</param>
		/// <param name="label">The label text; line breaks ("\n") separate its lines.</param>
		/// <param name="leftBitmap">The bitmap at the left of the text, null for none.</param>
		/// <param name="leftShared">True if the left bitmap is shared (the widget does not dispose it).</param>
		/// <param name="rightBitmap">The bitmap at the right of the text, null for none.</param>
		/// <param name="rightShared">True if the right bitmap is shared (the widget does not dispose it).</param>
		public XrwLabelBase (XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Size assignedSize, string label,
		                     X11Graphic leftBitmap, bool leftShared, X11Graphic rightBitmap, bool rightShared)
			: base (parent, hasOwnWindow, ref assignedPosition, ref assignedSize)
		{
			_leftBitmap = leftBitmap;
			_leftBitmapShared = leftShared;
			_rightBitmap = rightBitmap;
			_rightBitmapShared = rightShared;

			_textColor = AllocateClosestColor (XrwTheme.TextColor);
			_delimiterColorLight = AllocateClosestColor (XrwTheme.InverseTextColor);
			_delimiterColorDark = AllocateClosestColor (XrwTheme.TextColor);
			_label = new StyleText (label, Styles, _surface, true);
		}

		#endregion

		#region Destruction

		/// <summary>Dispose the bitmaps that are not shared, then the widget.</summary>
		/// <param name="disposing">True to release the managed resources as well.</param>
		protected override void DisposeByParent (bool disposing)
		{
			if (!_disposed)
			{
				if (disposing && !_leftBitmapShared)
				{
					if (_leftInsensitiveBitmap != null && _leftInsensitiveBitmap != _leftBitmap)
						_leftInsensitiveBitmap.Dispose ();
					if (_leftBitmap != null)
						_leftBitmap.Dispose ();
				}
				_leftBitmap = null;
				_leftInsensitiveBitmap = null;
				if (disposing && !_rightBitmapShared && _rightBitmap != null)
					_rightBitmap.Dispose ();
				_rightBitmap = null;

				base.DisposeByParent (true);
				_disposed = true;
			}
		}

		#endregion

		#region Properties

		/// <summary>The label text; line breaks ("\n") separate its lines.</summary>
		public string Label
		{
			get { return _label.TotalText (); }
			set
			{
				_label = new StyleText (value, Styles, _surface, true);
				// A transparent gadget can not erase its old text: its parent redraws the area.
				if (_backgroundTransparent && !_hasOwnWindow && _parent != null)
					_parent.InvokeRedraw ();
				else
					InvokeRedraw ();
			}
		}

		/// <summary>The label text.</summary>
		public string LabelText
		{
			get { return _label.TotalText (); }
		}

		/// <summary>
		/// The styles the label is drawn in: style 0 in the text colour (the insensitive text
		/// colour while the widget is insensitive) on a transparent background, in the default font.
		/// </summary>
		public StyleList Styles
		{
			get
			{
				StyleList styles = new StyleList ();
				TColor color = (_sensitive ? _textColor : AllocateClosestColor (XrwTheme.InsensitiveTextColor));
				styles.Add (new Style (color, TColor.FallbackTransparentWhite, false, false, DefaultFontData));
				return styles;
			}
		}

		/// <summary>The colour of the text.</summary>
		public TColor TextColor
		{
			get { return _textColor; }
		}

		/// <summary>The horizontal alignment of the text: 0.0 left, 0.5 centred, 1.0 right.</summary>
		public float HorzTextAlign
		{
			get { return _horzTextAlign; }
			set { _horzTextAlign = Math.Min (1.0f, Math.Max (0.0f, value)); }
		}

		/// <summary>The vertical alignment of the text: 0.0 top, 0.5 centred, 1.0 bottom.</summary>
		public float VertTextAlign
		{
			get { return _vertTextAlign; }
			set { _vertTextAlign = Math.Min (1.0f, Math.Max (0.0f, value)); }
		}

		/// <summary>The bitmap at the left of the text, null for none.</summary>
		public X11IPicture LeftBitmap
		{
			get { return _leftBitmap; }
		}

		/// <summary>The bitmap at the right of the text, null for none.</summary>
		public X11IPicture RightBitmap
		{
			get { return _rightBitmap; }
		}

		/// <summary>The vertical alignment of the left bitmap: 0.0 top, 0.5 centred, 1.0 bottom.</summary>
		public float LeftBitmapVertAlign
		{
			get { return _leftBitmapVertAlign; }
		}

		/// <summary>The vertical alignment of the right bitmap: 0.0 top, 0.5 centred, 1.0 bottom.</summary>
		public float RightBitmapVertAlign
		{
			get { return _rightBitmapVertAlign; }
		}

		/// <summary>The space before the left bitmap (or the text), in pixels.</summary>
		public int LeftMargin
		{
			get { return _leftMargin; }
			set { _leftMargin = Math.Max (0, value); }
		}

		/// <summary>The space after the right bitmap (or the text), in pixels.</summary>
		public int RightMargin
		{
			get { return _rightMargin; }
			set { _rightMargin = Math.Max (0, value); }
		}

		/// <summary>The space between the bitmaps and the text, and above and below the content, in pixels.</summary>
		public int Space
		{
			get { return _space; }
		}

		#endregion

		#region Bitmaps

		/// <summary>Set the bitmap at the left of the text (shown in every state).</summary>
		/// <param name="bitmap">The bitmap, null for none.</param>
		/// <param name="shared">True if the bitmap is shared (the widget does not dispose it).</param>
		public void SetLeftBitmap (X11IPicture bitmap, bool shared)
		{
			SetLeftBitmap (bitmap, null, shared);
		}

		/// <summary>
		/// Set the bitmap at the left of the text and the one shown instead while the widget is
		/// insensitive. The previous bitmaps are disposed unless they were shared or are kept.
		/// </summary>
		/// <param name="bitmap">The bitmap, null for none.</param>
		/// <param name="insensitiveBitmap">The bitmap while insensitive, null to show the bitmap.</param>
		/// <param name="shared">True if the bitmaps are shared (the widget does not dispose them).</param>
		public void SetLeftBitmap (X11IPicture bitmap, X11IPicture insensitiveBitmap, bool shared)
		{
			if (!_leftBitmapShared)
			{
				if (_leftBitmap != null && _leftBitmap != bitmap && _leftBitmap != insensitiveBitmap)
					_leftBitmap.Dispose ();
				if (_leftInsensitiveBitmap != null && _leftInsensitiveBitmap != _leftBitmap &&
				    _leftInsensitiveBitmap != bitmap && _leftInsensitiveBitmap != insensitiveBitmap)
					_leftInsensitiveBitmap.Dispose ();
			}
			_leftBitmap = bitmap;
			_leftInsensitiveBitmap = insensitiveBitmap;
			_leftBitmapShared = shared;
			InvokeRedraw ();
		}

		/// <summary>The left bitmap to show now: the insensitive one while insensitive, if there is one.</summary>
		protected X11IPicture CurrentLeftBitmap
		{
			get { return (!_sensitive && _leftInsensitiveBitmap != null) ? _leftInsensitiveBitmap : _leftBitmap; }
		}

		#endregion

		#region Fonts

		/// <summary>The colour of the text.</summary>
		public override TColor GetFontColor ()
		{
			return _textColor;
		}

		/// <summary>Set the colour of the text.</summary>
		/// <returns>True (the colour is taken).</returns>
		public override bool SetFontColor (TColor fontColor)
		{
			_textColor = AllocateClosestColor (fontColor);
			_fontColor = _textColor;
			InvokeRedraw ();
			return true;
		}

		#endregion

		#region Layout

		/// <summary>The size of the text in the current font (the widest line, the lines' heights summed).</summary>
		protected Size MeasureLabel ()
		{
			if (_surface == null || _label == null)
				return new Size (0, 0);
			Size[] lineSizes = null;
			return _surface.TextBoundings (_gc, Styles, _label, _label.Start, _label.End, ref lineSizes);
		}

		/// <summary>
		/// The size of the content for a text of the indicated size: margins, bitmaps, spaces and
		/// paddings around it.
		/// </summary>
		/// <param name="textSize">The size of the text.</param>
		protected Size ContentSize (Size textSize)
		{
			int width = _leftPadding + _leftMargin + textSize.Width + _rightMargin + _rightPadding;
			int height = textSize.Height;
			X11IPicture left = CurrentLeftBitmap;
			if (left != null)
			{
				width += left.Width + _space;
				height = Math.Max (height, left.Height);
			}
			if (_rightBitmap != null)
			{
				width += _rightBitmap.Width + _space;
				height = Math.Max (height, _rightBitmap.Height);
			}
			height += 2 * _space + _topPadding + _bottomPadding;
			return new Size (width, height);
		}

		/// <summary>
		/// The smallest size: margins, bitmaps and spaces, the height of the text (but none of its
		/// width), border and frame; or the fixed size if that is larger.
		/// </summary>
		public override Size MinimumSize ()
		{
			Size text = MeasureLabel ();
			return ApplyFixedSize (DecorationSize (ContentSize (new Size (0, text.Height))));
		}

		/// <summary>
		/// The preferred size: the whole text with margins, bitmaps and spaces, border and frame;
		/// or the fixed size if that is larger.
		/// </summary>
		/// <param name="availableSize">The available size (a label wants its content's size whatever is available).</param>
		public override Size PreferredSize (System.Windows.Size availableSize)
		{
			return ApplyFixedSize (DecorationSize (ContentSize (MeasureLabel ())));
		}

		#endregion

		#region Redraw

		/// <summary>The brush to fill the background with now: the focused one while focused and sensitive.</summary>
		protected virtual X11BrushInfo CurrentBackgroundBrush
		{
			get { return (_focused && _sensitive ? FocusedBackgroundBrush : BackgroundBrush); }
		}

		/// <summary>The frame style to draw now (the buttons invert it while pressed).</summary>
		internal virtual TFrameTypeExt CalculateFrameType ()
		{
			return _frameType;
		}

		/// <summary>
		/// Draw the widget: the background (the focused brush while focused and sensitive; none if
		/// transparent), the border, the frame and the content. The XAML triggers of the wrapper apply.
		/// </summary>
		/// <param name="paintEventArgs">The graphics and the area to draw.</param>
		/// <param name="wrapper">The wrapper the widget is drawn for.</param>
		protected override void Redraw (X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper)
		{
			if (_assignedSize.Width < 1 || _assignedSize.Height < 1)
				return;

			DrawLook (paintEventArgs, wrapper, CurrentBackgroundBrush, !_backgroundTransparent, CalculateFrameType (), _pressed);
			RedrawContent (paintEventArgs);
		}

		/// <summary>
		/// Draw the content: the left bitmap, the text and the right bitmap within the content
		/// area, as <see cref="ContentSize"/> arranges them.
		/// </summary>
		/// <param name="paintEventArgs">The graphics and the area to draw.</param>
		protected virtual void RedrawContent (X11PaintEventArgs paintEventArgs)
		{
			Rectangle area = PaddedContentArea ();
			if (area.Width < 1 || area.Height < 1)
				return;

			X11Surface surface = paintEventArgs.Graphics.Surface;
			IntPtr gc = paintEventArgs.Graphics.GC;
			X11IPicture left = CurrentLeftBitmap;

			int textLeft = area.X + _leftMargin;
			int textRight = area.Right - _rightMargin;
			if (left != null)
			{
				int y = area.Y + _space + (int)((area.Height - left.Height - 2 * _space) * _leftBitmapVertAlign);
				left.Draw (surface.Drawable, gc, textLeft, y);
				textLeft += left.Width + _space;
			}
			if (_rightBitmap != null)
			{
				int y = area.Y + _space + (int)((area.Height - _rightBitmap.Height - 2 * _space) * _rightBitmapVertAlign);
				_rightBitmap.Draw (surface.Drawable, gc, textRight - _rightBitmap.Width, y);
				textRight -= _rightBitmap.Width + _space;
			}

			Rectangle textArea = new Rectangle (textLeft, area.Y + _space, textRight - textLeft, area.Height - 2 * _space);
			DrawTextLines (surface, gc, Styles, false, _label, textArea, _horzTextAlign, _vertTextAlign);
		}

		#endregion
	}
}

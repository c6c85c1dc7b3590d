using System;
using System.ComponentModel;
using System.Globalization;

namespace System.Windows
{
	/// <summary>
	/// A rectangle in double precision: position (X, Y) and size (Width, Height).
	/// <see cref="Empty"/> is the rectangle without position (X and Y positive infinity, Width and
	/// Height negative infinity). Converts implicitly to and from
	/// <see cref="System.Drawing.Rectangle"/>, so the WPF layer meets the Xrw widgets.
	/// </summary>
	[TypeConverter (typeof (RectConverter))]
	public struct Rect : IFormattable
	{
		#region Fields

		internal double _x;
		internal double _y;
		internal double _width;
		internal double _height;

		private static readonly Rect s_empty = CreateEmpty ();

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new rectangle at x, y with width and height; a negative width or height
		/// (no room left, for example after subtracting a padding) becomes 0.
		/// </summary>
		public Rect (double x, double y, double width, double height)
		{
			_x = x;
			_y = y;
			_width = Math.Max (width, 0);
			_height = Math.Max (height, 0);
		}

		/// <summary>
		/// Initializes the smallest rectangle that contains both points.
		/// </summary>
		public Rect (Point point1, Point point2)
		{
			_x = Math.Min (point1._x, point2._x);
			_y = Math.Min (point1._y, point2._y);
			_width = Math.Max (Math.Max (point1._x, point2._x) - _x, 0);
			_height = Math.Max (Math.Max (point1._y, point2._y) - _y, 0);
		}

		/// <summary>
		/// Initializes a new rectangle at location with size; an empty size gives <see cref="Empty"/>.
		/// </summary>
		public Rect (Point location, Size size)
		{
			if (size._width < 0 || size._height < 0)
			{
				this = s_empty;
			}
			else
			{
				_x = location._x;
				_y = location._y;
				_width = size._width;
				_height = size._height;
			}
		}

		/// <summary>
		/// Initializes a new rectangle at (0,0) with size.
		/// </summary>
		public Rect (Size size) : this (new Point (0, 0), size)
		{
		}

		#endregion

		#region Static members

		private static Rect CreateEmpty ()
		{
			Rect empty = new Rect ();
			empty._x = double.PositiveInfinity;
			empty._y = double.PositiveInfinity;
			empty._width = double.NegativeInfinity;
			empty._height = double.NegativeInfinity;
			return empty;
		}

		/// <summary>
		/// Gets the rectangle without position and size.
		/// </summary>
		public static Rect Empty
		{
			get { return s_empty; }
		}

		/// <summary>
		/// Returns the smallest rectangle that contains all points. Without points the result is
		/// (NaN, NaN, 0, 0), the "no bounds" rectangle the figures use.
		/// </summary>
		public static Rect FromBounds (Point[] points)
		{
			if (points == null || points.Length == 0)
				return new Rect (double.NaN, double.NaN, 0.0, 0.0);

			Rect bounds = new Rect (points[0], points[0]);
			for (int i = 1; i < points.Length; i++)
				bounds.ExpandToContain (points[i]);
			return bounds;
		}

		/// <summary>
		/// Returns the area inside a thickness (for example a margin) within rect: each side moves
		/// inwards by the thickness of that side, width and height never become negative.
		/// </summary>
		public static Rect Inflate (Rect rect, Thickness thickness)
		{
			return rect.Inflate (thickness);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets whether this is the <see cref="Empty"/> rectangle.
		/// </summary>
		public bool IsEmpty
		{
			get { return _width < 0; }
		}

		/// <summary>
		/// Gets or sets the x-coordinate of the left side.
		/// </summary>
		public double X
		{
			get { return _x; }
			set { _x = value; }
		}

		/// <summary>
		/// Gets or sets the y-coordinate of the top side.
		/// </summary>
		public double Y
		{
			get { return _y; }
			set { _y = value; }
		}

		/// <summary>
		/// Gets or sets the width; a negative value becomes 0.
		/// </summary>
		public double Width
		{
			get { return _width; }
			set { _width = Math.Max (value, 0); }
		}

		/// <summary>
		/// Gets or sets the height; a negative value becomes 0.
		/// </summary>
		public double Height
		{
			get { return _height; }
			set { _height = Math.Max (value, 0); }
		}

		/// <summary>
		/// Gets or sets the x-coordinate of the left side; setting it moves only the left side,
		/// the right side stays (the width never becomes negative).
		/// </summary>
		public double Left
		{
			get { return _x; }
			set
			{
				double right = _x + _width;
				_x = value;
				_width = Math.Max (right - value, 0);
			}
		}

		/// <summary>
		/// Gets or sets the y-coordinate of the top side; setting it moves only the top side, the
		/// bottom side stays (the height never becomes negative).
		/// </summary>
		public double Top
		{
			get { return _y; }
			set
			{
				double bottom = _y + _height;
				_y = value;
				_height = Math.Max (bottom - value, 0);
			}
		}

		/// <summary>
		/// Gets or sets the x-coordinate of the right side (X + Width); setting it moves only the
		/// right side (the width never becomes negative).
		/// </summary>
		public double Right
		{
			get { return IsEmpty ? double.NegativeInfinity : _x + _width; }
			set { _width = Math.Max (value - _x, 0); }
		}

		/// <summary>
		/// Gets or sets the y-coordinate of the bottom side (Y + Height); setting it moves only the
		/// bottom side (the height never becomes negative).
		/// </summary>
		public double Bottom
		{
			get { return IsEmpty ? double.NegativeInfinity : _y + _height; }
			set { _height = Math.Max (value - _y, 0); }
		}

		/// <summary>
		/// Gets the top left corner.
		/// </summary>
		public Point Location
		{
			get { return new Point (_x, _y); }
		}

		/// <summary>
		/// Gets the width and height.
		/// </summary>
		public Size Size
		{
			get { return new Size (_width, _height); }
		}

		public Point TopLeft
		{
			get { return new Point (Left, Top); }
		}

		public Point TopRight
		{
			get { return new Point (Right, Top); }
		}

		public Point BottomLeft
		{
			get { return new Point (Left, Bottom); }
		}

		public Point BottomRight
		{
			get { return new Point (Right, Bottom); }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns whether the point lies inside or on the border of this rectangle.
		/// </summary>
		public bool Contains (Point point)
		{
			return Contains (point._x, point._y, 0.0);
		}

		/// <summary>
		/// Returns whether the point (x, y) lies inside or on the border of this rectangle grown by
		/// tolerance on every side (the hit test of the figures).
		/// </summary>
		public bool Contains (double x, double y, double tolerance)
		{
			if (IsEmpty)
				return false;

			return x >= _x - tolerance && x <= _x + _width + tolerance &&
			       y >= _y - tolerance && y <= _y + _height + tolerance;
		}

		/// <summary>
		/// Returns whether the pixel (x, y) belongs to this rectangle: the left and top border are
		/// inside, the right and bottom border are outside, so two rectangles side by side never
		/// claim the same pixel.
		/// </summary>
		public bool Contained (double x, double y)
		{
			if (IsEmpty)
				return false;

			return x >= _x && x < _x + _width && y >= _y && y < _y + _height;
		}

		/// <summary>
		/// Grows this rectangle (in place) so that it contains the point; the empty rectangle
		/// becomes the zero-size rectangle at the point.
		/// </summary>
		public void ExpandToContain (Point point)
		{
			if (IsEmpty)
			{
				this = new Rect (point, point);
				return;
			}

			double left = Math.Min (_x, point._x);
			double top = Math.Min (_y, point._y);
			_width = Math.Max (_x + _width, point._x) - left;
			_height = Math.Max (_y + _height, point._y) - top;
			_x = left;
			_y = top;
		}

		/// <summary>
		/// Grows this rectangle (in place) by width on the left and right side and by height on the
		/// top and bottom side; negative values shrink it down to <see cref="Empty"/>.
		/// </summary>
		public void Inflate (double width, double height)
		{
			if (IsEmpty)
				return;

			_x -= width;
			_y -= height;
			_width += width + width;
			_height += height + height;
			if (_width < 0 || _height < 0)
				this = s_empty;
		}

		/// <summary>
		/// Returns the area inside a thickness (for example a margin) within this rectangle: each
		/// side moves inwards by the thickness of that side, width and height never become negative.
		/// </summary>
		public Rect Inflate (Thickness thickness)
		{
			if (IsEmpty)
				return this;

			return new Rect (_x + thickness.Left, _y + thickness.Top,
			                 Math.Max (_width - thickness.Left - thickness.Right, 0),
			                 Math.Max (_height - thickness.Top - thickness.Bottom, 0));
		}

		public override bool Equals (object o)
		{
			return (o is Rect) && this == (Rect)o;
		}

		public override int GetHashCode ()
		{
			return _x.GetHashCode () ^ _y.GetHashCode () ^ _width.GetHashCode () ^ _height.GetHashCode ();
		}

		public override string ToString ()
		{
			return ToString (null, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Writes "x,y,width,height", the form <see cref="RectConverter"/> reads, or "Empty".
		/// </summary>
		public string ToString (string format, IFormatProvider provider)
		{
			if (IsEmpty)
				return "Empty";
			return _x.ToString (format, provider) + "," + _y.ToString (format, provider) + "," +
			       _width.ToString (format, provider) + "," + _height.ToString (format, provider);
		}

		#endregion

		#region Operators

		public static bool operator == (Rect rect1, Rect rect2)
		{
			return rect1._x == rect2._x && rect1._y == rect2._y &&
			       rect1._width == rect2._width && rect1._height == rect2._height;
		}

		public static bool operator != (Rect rect1, Rect rect2)
		{
			return !(rect1 == rect2);
		}

		/// <summary>
		/// Position and size are rounded to whole pixels; the empty rectangle becomes
		/// <see cref="System.Drawing.Rectangle.Empty"/>.
		/// </summary>
		public static implicit operator System.Drawing.Rectangle (Rect rect)
		{
			if (rect.IsEmpty)
				return System.Drawing.Rectangle.Empty;
			return new System.Drawing.Rectangle (DoubleUtil.ToPixel (rect._x, 0), DoubleUtil.ToPixel (rect._y, 0),
			                                     DoubleUtil.ToPixel (rect._width, 0), DoubleUtil.ToPixel (rect._height, 0));
		}

		public static implicit operator Rect (System.Drawing.Rectangle rectangle)
		{
			return new Rect (rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
		}

		#endregion
	}
}

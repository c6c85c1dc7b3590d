using System;
using System.Globalization;

namespace System.Windows
{
	/// <summary>
	/// A width and a height in double precision. Unlike WPF's Size, negative values are allowed:
	/// <c>new Size (-1, -1)</c> means "not set" (and <see cref="SizeExtension.NanSize"/> means
	/// "no size available"). Converts implicitly to and from <see cref="System.Drawing.Size"/>, so
	/// the WPF layer meets the Xrw widgets, which take System.Drawing geometry.
	/// </summary>
	public struct Size : IFormattable
	{
		#region Fields

		internal double _width;
		internal double _height;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new size; negative values are kept ("not set").
		/// </summary>
		public Size (double width, double height)
		{
			_width = width;
			_height = height;
		}

		/// <summary>
		/// Initializes a new size from a widget's pixel size.
		/// </summary>
		public Size (System.Drawing.Size size)
		{
			_width = size.Width;
			_height = size.Height;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the width.
		/// </summary>
		public double Width
		{
			get { return _width; }
			set { _width = value; }
		}

		/// <summary>
		/// Gets or sets the height.
		/// </summary>
		public double Height
		{
			get { return _height; }
			set { _height = value; }
		}

		/// <summary>
		/// Gets the width rounded to whole pixels (-1 if it is not a number).
		/// </summary>
		public int WidthAsInteger
		{
			get { return DoubleUtil.ToPixel (_width, -1); }
		}

		/// <summary>
		/// Gets the height rounded to whole pixels (-1 if it is not a number).
		/// </summary>
		public int HeightAsInteger
		{
			get { return DoubleUtil.ToPixel (_height, -1); }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Adds width and height to this size (in place).
		/// </summary>
		public void Add (double width, double height)
		{
			_width += width;
			_height += height;
		}

		public override bool Equals (object o)
		{
			return (o is Size) && this == (Size)o;
		}

		public override int GetHashCode ()
		{
			return _width.GetHashCode () ^ _height.GetHashCode ();
		}

		public override string ToString ()
		{
			return ToString (null, CultureInfo.InvariantCulture);
		}

		public string ToString (string format, IFormatProvider provider)
		{
			return _width.ToString (format, provider) + "," + _height.ToString (format, provider);
		}

		#endregion

		#region Operators

		public static bool operator == (Size size1, Size size2)
		{
			return size1._width == size2._width && size1._height == size2._height;
		}

		public static bool operator != (Size size1, Size size2)
		{
			return !(size1 == size2);
		}

		/// <summary>
		/// Width and height are rounded to whole pixels; a value that is not a number becomes -1
		/// ("not set"), negative values stay as they are.
		/// </summary>
		public static implicit operator System.Drawing.Size (Size size)
		{
			return new System.Drawing.Size (size.WidthAsInteger, size.HeightAsInteger);
		}

		public static implicit operator Size (System.Drawing.Size size)
		{
			return new Size (size.Width, size.Height);
		}

		#endregion
	}
}

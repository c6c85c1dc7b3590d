/*
 * Measures and stores multi-line text for X11 drawing, defines an ordered text position, and
 * supplies a value converter. A MultiPlainLine splits a string into lines and asks the surface of
 * a visible rectangle object to measure each line with its graphics context and font. Each result
 * becomes a PlainLine that keeps the text and its pixel size. UpdateMeasures measures the stored
 * lines again in place, and Measure and CompleteDrawableLines combine the per-line sizes for
 * layout. Place orders positions by line and then by character, and SystemConvertConverter builds
 * typed values from the string form of its input.
 */
using System;
using System.Windows;
using System.Diagnostics;
using System.Collections.Generic;
using System.Drawing;              // class Size
using Size = System.Drawing.Size;

namespace Xrw
{
    /// <summary>
    /// One line of text together with its measured pixel size; the size is only what the creator or
    /// UpdateMeasures passed in and is not recomputed when read.
    /// </summary>
    public class PlainLine
    {
        private X11.X11TextData _textData;   // Text8, Text16 or Text32
        /// <summary>
        /// Public and writable so MultiPlainLine.UpdateMeasures can overwrite it after measuring
        /// the line again.
        /// </summary>
        public int WidthInPixel;        // pixel width required for this text line
        public int HeightInPixel;       // pixel height required for this text line

        private PlainLine() { }

        /// <summary>
        /// Each constructor pair takes one text encoding and the size either as two ints or as a
        /// Size; all of them wrap the text in a new X11TextData.
        /// </summary>
        public PlainLine(string text, int widthInPixel, int heightInPixel)
        {
            _textData = new X11.X11TextData(text);

            WidthInPixel = widthInPixel;
            HeightInPixel = heightInPixel;
        }

        public PlainLine(string text, Size sizeInPixel)
        {
            _textData = new X11.X11TextData(text);

            WidthInPixel = sizeInPixel.Width;
            HeightInPixel = sizeInPixel.Height;
        }

        public PlainLine(X11.X11lib.XChar2b[] text, int widthInPixel, int heightInPixel)
        {
            _textData = new X11.X11TextData(text);

            WidthInPixel = widthInPixel;
            HeightInPixel = heightInPixel;
        }

        public PlainLine(X11.X11lib.XChar2b[] text, Size sizeInPixel)
        {
            _textData = new X11.X11TextData(text);

            WidthInPixel = sizeInPixel.Width;
            HeightInPixel = sizeInPixel.Height;
        }

        public PlainLine(X11.TWchar[] textW, int widthInPixel, int heightInPixel)
        {
            _textData = new X11.X11TextData(textW);

            WidthInPixel = widthInPixel;
            HeightInPixel = heightInPixel;
        }

        public PlainLine(X11.TWchar[] textW, Size sizeInPixel)
        {
            _textData = new X11.X11TextData(textW);

            WidthInPixel = sizeInPixel.Width;
            HeightInPixel = sizeInPixel.Height;
        }

        public X11.X11TextData TextData
        {
            get { return _textData; }
        }

        public string Text
        {
            get { return _textData.Text; }
        }

        /// <summary>
        /// Produced by a call on the wrapped text data each time the property is read.
        /// </summary>
        public X11.X11lib.XChar2b[] Text16
        {
            get { return _textData.Text16(); }
        }

        public X11.TWchar[] Text32
        {
            get { return _textData.Text32(); }
        }
    }

    /// <summary>
    /// Ordered list of measured lines; index 0 is the top line, and the size methods below rely on
    /// that order.
    /// </summary>
    public class MultiPlainLine : List<PlainLine>
    {
        public const string CLASS_NAME = "MultiPlainLine";

        private MultiPlainLine() { }

        /// <summary>
        /// Throws on a null object or font. The surface and GC are read from the object, so they
        /// must be ready before construction.
        /// </summary>
        public MultiPlainLine(XrwVisibleRectObj visibleRectObj, X11.X11FontData fontData, string text) : base()
        {
            if (visibleRectObj == null)
                throw new System.ArgumentNullException("visibleRectObj");

            if (fontData == null)
                throw new System.ArgumentNullException("fontData");

            // Null or empty text still yields one zero-sized empty line, so the list is never
            // empty after construction; IsEmpty treats that single line as empty.
            if (String.IsNullOrEmpty(text))
            {
                Add(new PlainLine("", 0, 0));
                return;
            }

            // In general, line breaks in Windows programs are represented by a carriage return 
            // character (ASCII 13) followed by linefeed command (ASCII 10) in sequence.
            // But, we only consider linefeed (ASCII 10) as this is the standard in Unix
            text = text.Replace("\r\n", "\n"); 
            // Split keeps empty entries, so "a\n" gives two lines, "a" and "", and a lone carriage
            // return stays inside its line.
            string[] lines = text.Split('\n');
            if (fontData != null && fontData.UseFontset)
            {
                for (int iLine = 0; iLine < lines.Length; iLine++)
                {
                    // Each line is measured on its own; the line's Size becomes its stored width
                    // and height.
                    Size size = visibleRectObj.Surface.TextBoundings(visibleRectObj.GC, fontData, new X11.X11TextData(lines[iLine]));
                    Add(new PlainLine(lines[iLine], size.Width, size.Height));
                }
            }
            else
            {
                for (int iLine = 0; iLine < lines.Length; iLine++)
                {
                    Size size = visibleRectObj.Surface.TextBoundings(visibleRectObj.GC, fontData, new X11.X11TextData(lines[iLine]));
                    Add(new PlainLine(lines[iLine], size.Width, size.Height));
                }
            }
        }

        /// <summary>
        /// True for zero lines or for one line with no characters, which is the state the
        /// constructor produces for empty text.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                if (Count == 0 ||
                    (Count == 1 && this[0].Text.Length == 0))
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Joins lines with "\r\n", not with the "\n" used when splitting; for example, lines "a"
        /// and "b" give "a\r\nb", and an empty list gives "".
        /// </summary>
        public string CombinedText()
        {
            string combinedText = "";
            for (int iLine = 0; iLine < Count; iLine++)
            {
                if (iLine > 0)
                    combinedText = combinedText + "\r\n" + this[iLine].Text;
                else
                    combinedText += this[iLine].Text;
            }
            return combinedText;
        }

        /// <summary>
        /// Measures every stored line again with the given font and overwrites its size in place.
        /// On a null object, surface or font it logs an error and returns with the old sizes
        /// unchanged.
        /// </summary>
        public void UpdateMeasures(XrwVisibleRectObj visibleRectObj, X11.X11FontData fontData)
        {
            if (visibleRectObj == null || visibleRectObj.Surface == null)
            {
                X11.SimpleLog.LogLine(TraceEventType.Error, "MultiPlainLine::UpdateMeasures () Argument null: visibleRectObj.Surface");
                return;
            }
            if (fontData == null)
            {
                X11.SimpleLog.LogLine(TraceEventType.Error, "MultiPlainLine::UpdateMeasures () Argument null: fontData");
                return;
            }
            foreach (PlainLine pl in this)
            {
                Size size = visibleRectObj.Surface.TextBoundings(visibleRectObj.GC, fontData, pl.TextData);
                pl.WidthInPixel = size.Width;
                pl.HeightInPixel = size.Height;
            }
        }

        /// <summary>
        /// Width is the widest line and height the sum of all line heights, plus the summand.
        /// Example: lines 40x12 and 25x12 with summand 4x2 give 44x26.
        /// </summary>
        public Size Measure(Size summand)
        {
            Size size = new Size(0, 0);
            for (int iLine = 0; iLine < Count; iLine++)
            {
                size.Width = Math.Max(size.Width, this[iLine].WidthInPixel);
                size.Height += this[iLine].HeightInPixel;
            }
            size.Add(ref size, summand);
            return size;
        }

        public Size Measure(int startLineIndex, int endLineIndex)
        {
            Size size = new Size(0, 0);
            // A start past the end or a reversed range gives 0x0 rather than an error.
            if (startLineIndex >= Count || endLineIndex < startLineIndex)
                return size;

            for (int iLine = startLineIndex; iLine <= endLineIndex && iLine < Count; iLine++)
            {
                size.Width = Math.Max(size.Width, this[iLine].WidthInPixel);
                size.Height += this[iLine].HeightInPixel;
            }
            return size;
        }

        /// <summary>
        /// Counts the leading lines that fit completely into availableHeight. For heights 12, 12
        /// and 12 with 30 pixels, the running sums are 12, 24 and 36; 36 exceeds 30, so the result
        /// is 2. If every line fits, the result is Count.
        /// </summary>
        public int CompleteDrawableLines(int availableHeight)
        {
            int sumOvedShownHeight = 0;
            for (int iLine = 0; iLine < Count; iLine++)
            {
                sumOvedShownHeight += this[iLine].HeightInPixel;
                // The comparison is strict, so a line that ends exactly at availableHeight still
                // counts as drawable.
                if (sumOvedShownHeight > availableHeight)
                    return iLine;
            }
            return Count;
        }
    }
}

namespace X11.Text
{
    // A place in the docu. Here: makeshift remake of TextPointer.
    public struct Place : IEquatable<Place>, IComparable<Place>
    {
        public int iChar;     // chars [0, ...]
        public int iLine;     // lines [0, ...]

		public Place(int iChar, int iLine)
		{
			this.iChar = iChar;
			this.iLine = iLine;
		}

        /// <summary>
        /// Default struct value, so Empty is position (0,0). The property returns a copy, and
        /// callers cannot change the shared value.
        /// </summary>
        private static Place _empty = new Place();
        public static Place Empty
        {
            get { return _empty; }
        }

        public bool Equals(Place other)
        {
            return iChar == other.iChar && iLine == other.iLine;
        }

        /// <summary>
        /// Orders by line first and by character only within the same line, so (9,0) sorts before
        /// (0,1).
        /// </summary>
        public int CompareTo(Place other)
        {
            if (iLine < other.iLine)
                return -1;
            else if (iLine == other.iLine && iChar < other.iChar)
                return -1;
            else if (iLine > other.iLine)
                return +1;
            else if (iLine == other.iLine && iChar > other.iChar)
                return +1;
            else    // equal
                return 0;
        }

        /// <summary>
        /// Mutates this struct; calling it on a copy, such as the value returned by Empty, changes
        /// only that copy.
        /// </summary>
        public void Offset(int dChar, int dLine)
        {
            iChar += dChar;
            iLine += dLine;
        }

        public override bool Equals(Object obj)
        {
            return (obj is Place) && Equals((Place)obj);
        }

        public override int GetHashCode()
        {
            // XOR of both coordinates, so positions with swapped values, such as (1,2) and (2,1),
            // get the same hash.
            return iChar.GetHashCode() ^ iLine.GetHashCode();
        }

        public override string ToString()
        {
            return "(" + iChar + "," + iLine + ")";
        }

        /// <summary>
        /// Adds the fields one by one without wrapping characters into lines; (3,1) + (5,2) gives
        /// (8,3) whatever the line lengths are.
        /// </summary>
        public static Place operator +(Place p1, Place p2)
        {
            return new Place(p1.iChar + p2.iChar, p1.iLine + p2.iLine);
        }

        public static bool operator <(Place left, Place right)
        {
            if (left.iLine < right.iLine)
                return true;
            else if (left.iLine > right.iLine)
                return false;
            else if (left.iChar < right.iChar)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Equality is checked first; after that the result matches operator &lt; on line, then
        /// character. Operator &gt;= below mirrors this with operator &gt;.
        /// </summary>
        public static bool operator <=(Place left, Place right)
        {
            if (left.Equals(right))
                return true;
            else if (left.iLine < right.iLine)
                return true;
            else if (left.iLine > right.iLine)
                return false;
            else if (left.iChar < right.iChar)
                return true;
            else
                return false;
        }
        public static bool operator >(Place left, Place right)
        {
            if (left.iLine > right.iLine)
                return true;
            else if (left.iLine < right.iLine)
                return false;
            else if (left.iChar > right.iChar)
                return true;
            else
                return false;
        }
        public static bool operator >=(Place left, Place right)
        {
            if (left.Equals(right))
                return true;
            else if (left.iLine > right.iLine)
                return true;
            else if (left.iLine < right.iLine)
                return false;
            else if (left.iChar > right.iChar)
                return true;
            else
                return false;
        }

        public static bool operator !=(Place left, Place right)
        {
            return !left.Equals(right);
        }
        public static bool operator ==(Place left, Place right)
        {
            return left.Equals(right);
        }
    }
}

namespace MS.Internal.Data
{
    /// <summary>
    /// Turns a value into a requested type by parsing value.ToString(). Convert and ConvertBack run
    /// the same conversion and differ only in their error text.
    /// </summary>
    public class SystemConvertConverter : System.Windows.Data.IValueConverter
    {
        public const string CLASS_NAME = "SystemConvertConverter";

        public SystemConvertConverter() { }

        /// <summary>
        /// Created lazily by the Converter getter on first read and reused afterwards.
        /// </summary>
        public static SystemConvertConverter _converter = null;
        public static SystemConvertConverter Converter
        {
            get
            {
                if (_converter == null)
                    _converter = new SystemConvertConverter();
                return _converter;
            }
        }

        /// <summary>
        /// Reports true for every pair of types, even though only a few targets are actually
        /// converted.
        /// </summary>
        public bool CanConvert(Type source, Type target)
        {
            return true;
        }

        /// <summary>
        /// Target types not listed here return the input object unchanged. double.Parse and
        /// float.Parse without a format provider use the thread's current culture, not the culture
        /// argument.
        /// </summary>
        private object InternalConvert(object value, Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            object convertValue = value; // by default

            if (type == typeof(double))
                convertValue = double.Parse(value.ToString());
            else if (type == typeof(float))
                convertValue = float.Parse(value.ToString());
            else if (type == typeof(System.BrushInfo))
                convertValue = new System.BrushInfo(value.ToString());
            else if (type == typeof(Thickness))
            {
                // A single number gives a uniform Thickness; "2" becomes 2 on all four sides.
                double val = double.Parse(value.ToString());
                convertValue = new Thickness(val);
            }
            else if (type == typeof(string))    
                convertValue = value.ToString();

            return convertValue;
        }

        public object Convert(object value, Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            object convertValue;

            try
            {
                convertValue = InternalConvert(value, type, parameter, culture);
            }
            catch (Exception e)
            {
                // Any parse or construction failure is rethrown as an InvalidCastException that
                // keeps the original exception as its inner exception.
                throw new InvalidCastException("Convert cannot convert value '" + value.ToString() + "' (type '" + value.GetType().FullName + "' to '" + type.FullName + "').", e);
            }

            return convertValue;
        }

        public object ConvertBack(object value, Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            object convertValue;

            try
            {
                convertValue = InternalConvert(value, type, parameter, culture);
            }
            catch (Exception e)
            {
                throw new InvalidCastException("ConvertBack cannot convert value '" + value.ToString() + "' (type '" + value.GetType().FullName + "' to '" + type.FullName + "').", e);
            }

            return convertValue;
        }
    }
}

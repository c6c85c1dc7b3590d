using System;
using X11;

namespace System.Windows.Media
{
    #region Color

    /// <summary>
    /// Describes an ARGB color.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(ColorConverter))]
    public struct Color : IEquatable<Color>, IFormattable
    {
        #region Color()

        /// <summary>
        /// Constructs a Color structure from DrawingColor.
        /// </summary>
        private Color(TColor color)
        {
            // The TColor is stored as given; no channel is checked or changed.
            _color = color;
        }

        /// <summary>
        /// Constructs a Color structure.
        /// </summary>
        private Color(byte a, byte r, byte g, byte b)
        {
            _color = TColor.FromARGB(a, r, g, b);
        }

        /// <summary>
        /// Constructs a Color structure.
        /// </summary>
        private Color(string colorName)
        {
            _color = TColor.FromName(colorName);
        }

        #endregion

        #region Fields

        /// <summary>
        /// Transparent (alpha = 0) structure (System.Windows.Media.Color).
        /// </summary>
        public static Color Transparent = FromArgb(0, 255, 255, 255);

        #region _color

        /// <summary>
        /// Contains the current color.
        /// </summary>
        private TColor _color;

        #endregion

        #endregion

        #region Properties

        #region A

        /// <summary>
        /// Gets or sets a value indicating the _alpha component of this structure.
        /// </summary>
        public byte A
        {
            get { return _color.A; }
            // Color is a struct, so this setter changes only the variable it is called on. Setting
            // A on a copy, such as a value returned by a property, leaves the source unchanged.
            set { _color.A = value; }
        }

        #endregion

        #region B

        /// <summary>
        /// Gets or sets a value indicating the blue component of this structure.
        /// </summary>
        public byte B
        {
            get { return _color.B; }
            set { _color.B = value; }
        }

        #endregion

        #region G

        /// <summary>
        /// Gets or sets a value indicating the green component of this structure.
        /// </summary>
        public byte G
        {
            get { return _color.G; }
            set { _color.G = value; }
        }

        #endregion

        #region R

        /// <summary>
        /// Gets or sets a value indicating the red component of this structure.
        /// </summary>
        public byte R
        {
            get { return _color.R; }
            set { _color.R = value; }
        }

        #endregion

        #region ScA

        /// <summary>
        /// Gets or sets a value indicating the Alpha component of this structure.
        /// </summary>
        public float ScA
        {
            // This gives the channel as a fraction of 255. A stored 128 reads back as about 0.502,
            // so a value written through ScA may not read back exactly.
            get { return _color.A / 255f; }
            // The input is clamped to [0, 1], scaled to 0..255, and rounded by adding 0.5 before
            // the byte cast truncates. For example, 0.5 gives 127.5 + 0.5 = 128. Anything above 1
            // gives 255 and anything below 0 gives 0.
            set { _color.A = (byte)((Math.Max(0.0, Math.Min(1.0, value)) * 255.0) + 0.5); }
        }

        #endregion

        #region ScB

        /// <summary>
        /// Gets or sets a value indicating the blue component of this structure.
        /// </summary>
        public float ScB
        {
            get { return _color.B / 255f; }
            // Uses the same clamp and rounding as ScA: 0.5 becomes 128, out-of-range values become
            // 0 or 255.
            set { _color.B = (byte)((Math.Max(0.0, Math.Min(1.0, value)) * 255.0) + 0.5); }
        }

        #endregion

        #region ScG

        /// <summary>
        /// Gets or sets a value indicating the green component of this structure.
        /// </summary>
        public float ScG
        {
            get { return _color.G / 255f; }
            // Uses the same clamp and rounding as ScA: 0.5 becomes 128, out-of-range values become
            // 0 or 255.
            set { _color.G = (byte)((Math.Max(0.0, Math.Min(1.0, value)) * 255.0) + 0.5); }
        }

        #endregion

        #region ScR

        /// <summary>
        /// Gets or sets a value indicating the red component of this structure.
        /// </summary>
        public float ScR
        {
            get { return _color.R / 255f; }
            // Uses the same clamp and rounding as ScA: 0.5 becomes 128, out-of-range values become
            // 0 or 255.
            set { _color.R = (byte)((Math.Max(0.0, Math.Min(1.0, value)) * 255.0) + 0.5); }
        }

        #endregion

        #region TColor

        /// <summary>
        /// Gets or sets a valude that identifies the color of this structure.
        /// </summary>
        internal TColor TColor
        {
            // This is internal, so the X11 layer can read and replace the wrapped colour directly,
            // bypassing the byte accessors.
            get { return _color; }
            set { _color = value; }
        }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Converts a TColor object to a Color object.
        /// </summary>
        /// <param name="color"> An TColor value. </param>
        /// <returns> The converted value. </returns>
        public static Color FromTColor(TColor color)
        {
            return new Color(color);
        }

        /// <summary>
        /// Creates a System.Windows.Media.Color from the specified 8-bit per channel alpha, red, green, and blue values.
        /// </summary>
        /// <param name="a"> The alpha. </param>
        /// <param name="r"> The red. </param>
        /// <param name="g"> The green. </param>
        /// <param name="b"> The blue. </param>
        /// <returns> The System.Windows.Media.Color create from the specified 8-bit per channel alpha, red, green, and blue values. </returns>
        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color(a, r, g, b);
        }

        /// <summary>
        /// Creates a System.Windows.Media.Color from the specified color value (RGB values in the range 0-255).
        /// </summary>
        /// <param name="argb"> The color. </param>
        /// <returns>Returns System.Windows.Media.Color. </returns>
        public static Color FromArgb(int argb)
        {
            // Each byte is masked out and shifted down. For example, 0x80FF4020 gives A=0x80,
            // R=0xFF, G=0x40, B=0x20. The int is widened before masking, so an argb with its top
            // bit set (a negative int) still yields its top byte as alpha.
            return new Color((byte)((argb & 0xFF000000) >> 24), (byte)((argb & 0x00FF0000) >> 16), (byte)((argb & 0x0000FF00) >> 8), (byte)(argb & 0x000000FF));
        }

        /// <summary>
        /// Creates a System.Windows.Media.Color from an unsigned ARGB value (0xAARRGGBB).
        /// </summary>
        /// <param name="argb"> The color. </param>
        /// <returns>Returns System.Windows.Media.Color. </returns>
        public static Color FromScUInt32(uint argb)
        {
            return FromArgb(unchecked((int)argb));
        }

        /// <summary>
        /// Creates a System.Windows.Media.Color from the specified name.
        /// </summary>
        /// <param name="colorName"> The color name. </param>
        /// <returns> The System.Windows.Media.Color create from the specified name. </returns>
        public static Color FromName(string colorName)
        {
            return new Color(colorName);
        }

        /// <summary>
        /// Creates a System.Windows.Media.Color from the specified 8-bit per channel red, green, and blue values.
        /// </summary>
        /// <param name="r"> The red. </param>
        /// <param name="g"> The green. </param>
        /// <param name="b"> The blue. </param>
        /// <returns> The System.Windows.Media.Color create from the specified 8-bit per channel red, green, and blue values. </returns>
        public static Color FromRgb(byte r, byte g, byte b)
        {
            // Alpha is always 255, so every colour built here is fully opaque.
            return new Color(255, r, g, b);
        }

        /// <summary>
        /// Converts floating-point color values (which must be in the range of 0 through 1) to a System.Windows.Media.Color structure.
        /// </summary>
        /// <param name="a"> The alpha level. </param>
        /// <param name="r"> The red. </param>
        /// <param name="g"> The green. </param>
        /// <param name="b"> The blue. </param>
        /// <returns> The System.Windows.Media.Color structure. </returns>
        public static Color FromScRgb(float a, float r, float g, float b)
        {
            // Each argument is clamped to [0, 1] and rounded to the nearest byte, the same way as
            // the ScX setters. For example, (1, 0.5, 0, 2) gives (255, 128, 0, 255).
            return new Color((byte)((Math.Max(0.0, Math.Min(1.0, a)) * 255.0) + 0.5),
                (byte)((Math.Max(0.0, Math.Min(1.0, r)) * 255.0) + 0.5),
                (byte)((Math.Max(0.0, Math.Min(1.0, g)) * 255.0) + 0.5),
                (byte)((Math.Max(0.0, Math.Min(1.0, b)) * 255.0) + 0.5));
        }

        /// <summary>
        /// Linearly subtract one System.Windows.Media.Color from another.
        /// </summary>
        /// <param name="color1"> The first color. </param>
        /// <param name="color2"> The second color. </param>
        /// <returns> The difference of the specified colors. </returns>
        public static Color Subtract(Color color1, Color color2)
        {
            // Each channel is subtracted as an int and floored at 0, so the result does not wrap.
            // For example, 10 - 30 gives 0, not 236.
            return FromArgb((byte)(Math.Max(0, color1.A - color2.A)), (byte)(Math.Max(0, color1.R - color2.R)), (byte)(Math.Max(0, color1.G - color2.G)), (byte)(Math.Max(0, color1.B - color2.B)));
        }

        /// <summary>
        /// Multiplies an System.Windows.Media.Color by a scalar value.
        /// </summary>
        /// <param name="color"> The color. </param>
        /// <param name="coefficient"> The scalar value. </param>
        /// <returns> The System.Windows.Media.Color produced by the multiplication. </returns>
        public static Color Multiply(Color color, float coefficient)
        {
            // Each channel is scaled, rounded by adding 0.5, and capped at 255. For example, 200 *
            // 1.5 = 300.5 gives 255, and 100 * 0.5 = 50.5 gives 50.
            return FromArgb((byte)(Math.Min(255f, (color.A * coefficient) + 0.5f)), (byte)(Math.Min(255f, (color.R * coefficient) + 0.5f)), (byte)(Math.Min(255f, (color.G * coefficient) + 0.5f)), (byte)(Math.Min(255f, (color.B * coefficient) + 0.5f)));
        }

        /// <summary>
        /// Linearly adds two System.Windows.Media.Color values together.
        /// </summary>
        /// <param name="color1"> The first color. </param>
        /// <param name="color2"> The second color. </param>
        /// <returns> The linear sum of color1 and color2. </returns>
        public static Color Add(Color color1, Color color2)
        {
            // byte + byte is computed as an int in C#, so a sum of up to 510 is capped at 255
            // before the cast. For example, 200 + 100 gives 255.
            return FromArgb((byte)(Math.Min(255, color1.A + color2.A)), (byte)(Math.Min(255, color1.R + color2.R)), (byte)(Math.Min(255, color1.G + color2.G)), (byte)(Math.Min(255, color1.B + color2.B)));
        }

        /// <summary>
        /// Determines whether two System.Windows.Media.Color values are close by comparing the values within 2 bits of 8-bit precision.
        /// </summary>
        /// <param name="color1"> The first color. </param>
        /// <param name="color2"> The second color. </param>
        /// <returns> True if the specified colors are within 2 bits of 8-bit precision of each other; otherwise, false. </returns>
        public static bool AreClose(Color color1, Color color2)
        {
            // Two colours are close when every channel differs by at most 3, inclusive. For
            // example, 100 and 103 are close; 100 and 104 are not.
            const int PreciseBits = 3;
            int num1 = color1.A - color2.A;
            int num2 = color1.R - color2.R;
            int num3 = color1.G - color2.G;
            int num4 = color1.B - color2.B;
            if (((((-PreciseBits <= num1) && (num1 <= PreciseBits)) && ((-PreciseBits <= num2) && (num2 <= PreciseBits))) && ((-PreciseBits <= num3) && (num3 <= PreciseBits))) && ((-PreciseBits <= num4) && (num4 <= PreciseBits)))
            {
                return true;
            }
            return false;
        }

        #region Comparators

        /// <summary>
        /// Determines whether a System.Windows.Media.Color value is close to an instance in the _alpha, red, green, and blue channels.
        /// </summary>
        /// <param name="color"> The color to test. </param>
        /// <returns> True if the color is close to RGBA Values; otherwise False. </returns>
        public bool Equals(Color color)
        {
            // All four channels must match exactly, alpha included; no tolerance is applied.
            if ((_color.A == color.A) && (_color.R == color.R) && (_color.G == color.G) && (_color.B == color.B))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Determines whether the specified object is a System.Windows.Media.Color value and whether it is close to an instance in the alpha, red, green, and blue channels.
        /// </summary>
        /// <param name="obj"> The object to test. </param>
        /// <returns> True if the System.Windows.Media.Color structure of obj is close to the RGBA Values; otherwise False. </returns>
        public override bool Equals(object obj)
        {
            // A boxed Color is unboxed and compared channel by channel. Any other type, or null,
            // gives false.
            return ((obj is Color) && this.Equals((Color)obj));
        }

        /// <summary>
        /// Determines whether the values of two System.Windows.Media.Color values are close to an instance in the alpha, red, green, and blue channels.
        /// </summary>
        /// <param name="color1"> The first color. </param>
        /// <param name="color2"> The second color. </param>
        /// <returns> True if the two colors are close to RGBA Values; otherwise, false. </returns>
        public static bool Equals(Color color1, Color color2)
        {
            // This static form compares exactly like the instance Equals and the == operator.
            if ((color1.A == color2.A) && (color1.R == color2.R) && (color1.G == color2.G) && (color1.B == color2.B))
            {
                return true;
            }
            return false;
        }

        #endregion

        #region Other

        /// <summary>
        /// Returns the hash code for the current instance.
        /// </summary>
        public override int GetHashCode()
        {
            // The four byte hashes are XORed together. Equal colours always get equal hashes, but
            // colours whose channel values are permuted also collide.
            return (((_color.A.GetHashCode() ^ _color.R.GetHashCode()) ^ _color.G.GetHashCode()) ^ _color.B.GetHashCode());
        }

        /// <summary>
        /// Returns the current System.Windows.Media.Color value in its native color space and as an array of normalized floating point color component values.
        /// </summary>
        public float[] GetNativeColorValues()
        {
            // The array is always four entries long, in A, R, G, B order, each in 0..1.
            float[] numArray = new float[4];
            numArray[0] = _color.A / 255f;
            numArray[1] = _color.R / 255f;
            numArray[2] = _color.G / 255f;
            numArray[3] = _color.B / 255f;
            return numArray;
        }

        /// <summary>
        /// Converts an instance of a System.Windows.Media.Color structure to string.
        /// </summary>
        public override string ToString()
        {
            // The result has the form "#AARRGGBB", with every channel padded to two upper-case hex
            // digits. For example, opaque red 16, green 0, blue 255 gives "#FF1000FF".
            return string.Format("#{0,2:X2}{1,2:X2}{2,2:X2}{3,2:X2}", this.A, this.R, this.G, this.B);
        }

        /// <summary>
        /// Converts an instance of a System.Windows.Media.Color structure to string.
        /// </summary>
        /// <param name="provider"> Provides culture-specific information to specify the format of value </param>
        /// <returns> A string representation of this object. </returns>
        public string ToString(IFormatProvider provider)
        {
            // This produces the same "#AARRGGBB" text, with number formatting taken from the
            // provider.
            return string.Format(provider, "#{0,2:X2}{1,2:X2}{2,2:X2}{3,2:X2}", this.A, this.R, this.G, this.B);
        }

        /// <summary>
        /// Returns format a string representation of the current System.Windows.Media.Color structure.
        /// </summary>
        /// <param name="format"> The format to use for the representation. </param>
        /// <param name="provider"> Provides culture-specific information to specify the format of value. </param>
        /// <returns> A string representation of this object. </returns>
        public string ToString(string format, IFormatProvider provider)
        {
            // A null or empty format falls back to the "#AARRGGBB" form.
            if (string.IsNullOrEmpty(format))
            {
                return this.ToString(provider);
            }
            // A custom format receives A, R, G, B as arguments {0} to {3}, in that order.
            return string.Format(provider, format, this.A, this.R, this.G, this.B);
        }

        #endregion

        #endregion

        #region Operators

        #region -

        /// <summary>
        /// Linearly subtracts one System.Windows.Media.Color from another.
        /// </summary>
        /// <param name="color1"> The first color. </param>
        /// <param name="color2"> The second color. </param>
        /// <returns> The difference of the specified colors. </returns>
        public static Color operator -(Color color1, Color color2)
        {
            // This gives the same result as Subtract: per-channel difference floored at 0.
            return FromArgb((byte)(Math.Max(0, color1.A - color2.A)), (byte)(Math.Max(0, color1.R - color2.R)), (byte)(Math.Max(0, color1.G - color2.G)), (byte)(Math.Max(0, color1.B - color2.B)));
        }

        #endregion

        #region +

        /// <summary>
        /// Linearly adds two System.Windows.Media.Color values together.
        /// </summary>
        /// <param name="color1"> The first color. </param>
        /// <param name="color2"> The second color. </param>
        /// <returns> The linear sum of color1 and color2. </returns>
        public static Color operator +(Color color1, Color color2)
        {
            // This gives the same result as Add: per-channel sum capped at 255.
            return FromArgb((byte)(Math.Min(255, color1.A + color2.A)), (byte)(Math.Min(255, color1.R + color2.R)), (byte)(Math.Min(255, color1.G + color2.G)), (byte)(Math.Min(255, color1.B + color2.B)));
        }

        #endregion

        #region *
        /// <summary>
        /// Multiplies an System.Windows.Media.Color by a scalar value.
        /// </summary>
        /// <param name="color"> The color. </param>
        /// <param name="coefficient"> The scalar value. </param>
        /// <returns> The System.Windows.Media.Color produced by the multiplication. </returns>
        public static Color operator *(Color color, float coefficient)
        {
            // This gives the same result as Multiply: per-channel rounded product capped at 255.
            return FromArgb((byte)(Math.Min(255f, (color.A * coefficient) + 0.5f)), (byte)(Math.Min(255f, (color.R * coefficient) + 0.5f)), (byte)(Math.Min(255f, (color.G * coefficient) + 0.5f)), (byte)(Math.Min(255f, (color.B * coefficient) + 0.5f)));
        }
        #endregion

        #region ==

        /// <summary>
        /// Determines whether the values of a System.Windows.Media.Color object are equal to the current System.Windows.Media.Color object in the _alpha, green, blue, and red channels.
        /// </summary>
        /// <param name="color1"> The color structure to compare. </param>
        /// <param name="color2"> The color structure to compare. </param>
        /// <returns> True if the color values are equal; otherwise, false. </returns>
        public static bool operator ==(Color color1, Color color2)
        {
            // Equality is exact on all four channels, matching Equals, so GetHashCode stays
            // consistent with it.
            if ((color1.A == color2.A) && (color1.R == color2.R) && (color1.G == color2.G) && (color1.B == color2.B))
            {
                return true;
            }
            return false;
        }

        #endregion

        #region !=

        /// <summary>
        /// Determines whether the values of a System.Windows.Media.Color object are unequal to the current System.Windows.Media.Color object in the _alpha, green, blue, and red channels.
        /// </summary>
        /// <param name="color1"> The color structure to compare. </param>
        /// <param name="color2"> The color structure to compare. </param>
        /// <returns> True if the color values are different; otherwise, false. </returns>
        public static bool operator !=(Color color1, Color color2)
        {
            // This always returns the negation of ==.
            if ((color1.A == color2.A) && (color1.R == color2.R) && (color1.G == color2.G) && (color1.B == color2.B))
            {
                return false;
            }
            return true;
        }

        #endregion

        #endregion
    }

    #endregion
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;

namespace X11
{
	/// <summary>
	/// An ARGB colour together with the X pixel value allocated for it on a colormap. The pixel is
	/// set by <see cref="X11Surface.AllocateClosestColor(TColor)"/> (or by assigning <see cref="P"/>);
	/// until then <see cref="IsPixelInitialized"/> is false and the drawing layer allocates it on
	/// first use.
	/// </summary>
	public struct TColor : IEquatable<TColor>
	{
		#region Static colours

		/// <summary>Opaque black.</summary>
		public static readonly TColor Black = FromARGB (255, 0, 0, 0);

		/// <summary>Fully transparent (white with alpha 0, like WPF's Colors.Transparent).</summary>
		public static readonly TColor Transparent = FromARGB (0, 255, 255, 255);

		/// <summary>
		/// The background of text styles that draw no background: <see cref="Transparent"/>, which
		/// is white where a drawing layer cannot draw transparency and has to fill anyway.
		/// </summary>
		public static readonly TColor FallbackTransparentWhite = Transparent;

		#endregion Static colours

		#region Fields

		private byte _a;
		private byte _r;
		private byte _g;
		private byte _b;
		private TPixel _pixel;
		private bool _pixelInitialized;

		#endregion Fields

		#region Construction

		/// <summary>Create a colour from its channels; values outside 0..255 are clamped.</summary>
		/// <param name="a">The alpha channel (0 transparent, 255 opaque).</param>
		/// <param name="r">The red channel.</param>
		/// <param name="g">The green channel.</param>
		/// <param name="b">The blue channel.</param>
		public TColor (int a, int r, int g, int b)
		{
			_a = Clamp (a);
			_r = Clamp (r);
			_g = Clamp (g);
			_b = Clamp (b);
			_pixel = (TPixel)0;
			_pixelInitialized = false;
		}

		/// <summary>Create a colour from its channels; values outside 0..255 are clamped.</summary>
		public static TColor FromARGB (int a, int r, int g, int b)
		{
			return new TColor (a, r, g, b);
		}

		/// <summary>Create an opaque colour from its channels; values outside 0..255 are clamped.</summary>
		public static TColor FromRGB (int r, int g, int b)
		{
			return new TColor (255, r, g, b);
		}

		/// <summary>
		/// Create a colour from a name: "#RGB", "#ARGB", "#RRGGBB", "#AARRGGBB", "#RRRGGGBBB",
		/// "#RRRRGGGGBBBB", "Transparent" or an X11 colour name (rgb.txt; case and blanks are
		/// ignored, e.g. "light sky blue", "LightSkyBlue", "gray94"). An unknown name is logged and
		/// gives opaque black.
		/// </summary>
		/// <param name="name">The colour name.</param>
		/// <returns>The colour, pixel not yet allocated.</returns>
		public static TColor FromName (string name)
		{
			TColor color;
			if (TryParse (name, out color))
				return color;

			SimpleLog.LogLine (TraceEventType.Warning, "TColor::FromName () Unknown color name '" + (name ?? "null") + "'. Fall back to black.");
			return Black;
		}

		/// <summary>Parse a colour name as <see cref="FromName"/> does.</summary>
		/// <param name="name">The colour name.</param>
		/// <param name="color">The colour, if the name is known.</param>
		/// <returns>True if the name is known.</returns>
		public static bool TryParse (string name, out TColor color)
		{
			color = Black;
			if (string.IsNullOrEmpty (name))
				return false;

			string spec = name.Trim ();
			if (spec.StartsWith ("#"))
			{
				string hex = spec.Substring (1);
				ulong value;
				if (hex.Length == 0 || !ulong.TryParse (hex, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value))
					return false;

				switch (hex.Length)
				{
				case 3:		// #RGB, each digit doubled
					color = FromARGB (255, Digit (hex, 0) * 17, Digit (hex, 1) * 17, Digit (hex, 2) * 17);
					return true;
				case 4:		// #ARGB, each digit doubled
					color = FromARGB (Digit (hex, 0) * 17, Digit (hex, 1) * 17, Digit (hex, 2) * 17, Digit (hex, 3) * 17);
					return true;
				case 6:		// #RRGGBB
					color = FromARGB (255, (int)(value >> 16) & 0xFF, (int)(value >> 8) & 0xFF, (int)value & 0xFF);
					return true;
				case 8:		// #AARRGGBB
					color = FromARGB ((int)(value >> 24) & 0xFF, (int)(value >> 16) & 0xFF, (int)(value >> 8) & 0xFF, (int)value & 0xFF);
					return true;
				case 9:		// #RRRGGGBBB (X11), the most significant 8 bits of each channel
					color = FromARGB (255, (int)(value >> 28) & 0xFF, (int)(value >> 16) & 0xFF, (int)(value >> 4) & 0xFF);
					return true;
				case 12:	// #RRRRGGGGBBBB (X11), the most significant 8 bits of each channel
					color = FromARGB (255, (int)(value >> 40) & 0xFF, (int)(value >> 24) & 0xFF, (int)(value >> 8) & 0xFF);
					return true;
				default:
					return false;
				}
			}

			if (string.Equals (spec, "Transparent", StringComparison.OrdinalIgnoreCase))
			{
				color = Transparent;
				return true;
			}

			int rgb;
			if (!X11ColorNames.TryGetRGB (spec, out rgb))
				return false;
			color = FromARGB (255, (rgb >> 16) & 0xFF, (rgb >> 8) & 0xFF, rgb & 0xFF);
			return true;
		}

		#endregion Construction

		#region Properties

		/// <summary>The alpha channel (0 transparent, 255 opaque).</summary>
		public byte A { get { return _a; } set { _a = value; } }

		/// <summary>The red channel.</summary>
		public byte R { get { return _r; } set { _r = value; _pixelInitialized = false; } }

		/// <summary>The green channel.</summary>
		public byte G { get { return _g; } set { _g = value; _pixelInitialized = false; } }

		/// <summary>The blue channel.</summary>
		public byte B { get { return _b; } set { _b = value; _pixelInitialized = false; } }

		/// <summary>The colour as 0xAARRGGBB.</summary>
		public uint ARGB
		{
			get { return ((uint)_a << 24) | ((uint)_r << 16) | ((uint)_g << 8) | _b; }
		}

		/// <summary>
		/// The X pixel value allocated for this colour. Setting it marks the pixel as initialized;
		/// changing a colour channel marks it as no longer initialized.
		/// </summary>
		public TPixel P
		{
			get { return _pixel; }
			set { _pixel = value; _pixelInitialized = true; }
		}

		/// <summary>Whether <see cref="P"/> holds a pixel allocated for this colour.</summary>
		public bool IsPixelInitialized { get { return _pixelInitialized; } }

		#endregion Properties

		#region Methods

		/// <summary>The colour as HTML name "#RRGGBB" (without alpha), which XParseColor understands.</summary>
		public string ColorHTMLNameRGB ()
		{
			return string.Format (CultureInfo.InvariantCulture, "#{0:X2}{1:X2}{2:X2}", _r, _g, _b);
		}

		public bool Equals (TColor other)
		{
			return ARGB == other.ARGB && _pixelInitialized == other._pixelInitialized && (!_pixelInitialized || _pixel == other._pixel);
		}

		public override bool Equals (object obj)
		{
			return obj is TColor && Equals ((TColor)obj);
		}

		public override int GetHashCode ()
		{
			return (int)ARGB;
		}

		public static bool operator == (TColor left, TColor right)
		{
			return left.Equals (right);
		}

		public static bool operator != (TColor left, TColor right)
		{
			return !left.Equals (right);
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "#{0:X8}", ARGB);
		}

		private static byte Clamp (int value)
		{
			return (byte)Math.Max (0, Math.Min (255, value));
		}

		private static int Digit (string hex, int index)
		{
			return int.Parse (hex.Substring (index, 1), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
		}

		#endregion Methods
	}

	/// <summary>An RGB colour without alpha and pixel (16 bit per channel, like XColor).</summary>
	public struct TColorRGB
	{
		public ushort Red;
		public ushort Green;
		public ushort Blue;

		public TColorRGB (ushort red, ushort green, ushort blue)
		{
			Red = red;
			Green = green;
			Blue = blue;
		}
	}

	/// <summary>
	/// The X11 colour names (the X server's rgb.txt). The constants are names that XParseColor
	/// and <see cref="TColor.FromName"/> understand.
	/// </summary>
	public static class X11ColorNames
	{
		public const string Gray94 = "gray94";
		public const string Gray96 = "gray96";
		public const string Gray98 = "gray98";

		private static Dictionary<string, int> _rgbByName;

		/// <summary>Look up an X11 colour name; case and blanks are ignored.</summary>
		/// <param name="name">The colour name, for example "alice blue" or "Gray94".</param>
		/// <param name="rgb">The colour as 0xRRGGBB, if the name is known.</param>
		/// <returns>True if the name is known.</returns>
		public static bool TryGetRGB (string name, out int rgb)
		{
			rgb = 0;
			if (name == null)
				return false;

			if (_rgbByName == null)
			{
				var table = new Dictionary<string, int> ();
				foreach (string entry in NAMES.Split (new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
				{
					int colon = entry.IndexOf (':');
					string key = entry.Substring (0, colon);
					int value = int.Parse (entry.Substring (colon + 1), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
					table[key] = value;
					// rgb.txt has every gray name also as grey, but for the numbered slate grays.
					if (key.Contains ("gray") && !(key.Contains ("slategray") && char.IsDigit (key[key.Length - 1])))
						table[key.Replace ("gray", "grey")] = value;
				}
				_rgbByName = table;
			}
			return _rgbByName.TryGetValue (name.Replace (" ", "").ToLowerInvariant (), out rgb);
		}

		/// <summary>The names of rgb.txt, lower case without blanks, each with its 0xRRGGBB value; <see cref="TryGetRGB"/> adds the grey spellings.</summary>
		private const string NAMES =
			"snow:FFFAFA ghostwhite:F8F8FF whitesmoke:F5F5F5 gainsboro:DCDCDC floralwhite:FFFAF0 oldlace:FDF5E6 " +
			"linen:FAF0E6 antiquewhite:FAEBD7 papayawhip:FFEFD5 blanchedalmond:FFEBCD bisque:FFE4C4 peachpuff:FFDAB9 " +
			"navajowhite:FFDEAD moccasin:FFE4B5 cornsilk:FFF8DC ivory:FFFFF0 lemonchiffon:FFFACD seashell:FFF5EE " +
			"honeydew:F0FFF0 mintcream:F5FFFA azure:F0FFFF aliceblue:F0F8FF lavender:E6E6FA lavenderblush:FFF0F5 " +
			"mistyrose:FFE4E1 white:FFFFFF black:000000 darkslategray:2F4F4F dimgray:696969 slategray:708090 " +
			"lightslategray:778899 gray:BEBEBE lightgray:D3D3D3 midnightblue:191970 navy:000080 navyblue:000080 " +
			"cornflowerblue:6495ED darkslateblue:483D8B slateblue:6A5ACD mediumslateblue:7B68EE lightslateblue:8470FF mediumblue:0000CD " +
			"royalblue:4169E1 blue:0000FF dodgerblue:1E90FF deepskyblue:00BFFF skyblue:87CEEB lightskyblue:87CEFA " +
			"steelblue:4682B4 lightsteelblue:B0C4DE lightblue:ADD8E6 powderblue:B0E0E6 paleturquoise:AFEEEE darkturquoise:00CED1 " +
			"mediumturquoise:48D1CC turquoise:40E0D0 cyan:00FFFF lightcyan:E0FFFF cadetblue:5F9EA0 mediumaquamarine:66CDAA " +
			"aquamarine:7FFFD4 darkgreen:006400 darkolivegreen:556B2F darkseagreen:8FBC8F seagreen:2E8B57 mediumseagreen:3CB371 " +
			"lightseagreen:20B2AA palegreen:98FB98 springgreen:00FF7F lawngreen:7CFC00 green:00FF00 chartreuse:7FFF00 " +
			"mediumspringgreen:00FA9A greenyellow:ADFF2F limegreen:32CD32 yellowgreen:9ACD32 forestgreen:228B22 olivedrab:6B8E23 " +
			"darkkhaki:BDB76B khaki:F0E68C palegoldenrod:EEE8AA lightgoldenrodyellow:FAFAD2 lightyellow:FFFFE0 yellow:FFFF00 " +
			"gold:FFD700 lightgoldenrod:EEDD82 goldenrod:DAA520 darkgoldenrod:B8860B rosybrown:BC8F8F indianred:CD5C5C " +
			"saddlebrown:8B4513 sienna:A0522D peru:CD853F burlywood:DEB887 beige:F5F5DC wheat:F5DEB3 " +
			"sandybrown:F4A460 tan:D2B48C chocolate:D2691E firebrick:B22222 brown:A52A2A darksalmon:E9967A " +
			"salmon:FA8072 lightsalmon:FFA07A orange:FFA500 darkorange:FF8C00 coral:FF7F50 lightcoral:F08080 " +
			"tomato:FF6347 orangered:FF4500 red:FF0000 hotpink:FF69B4 deeppink:FF1493 pink:FFC0CB " +
			"lightpink:FFB6C1 palevioletred:DB7093 maroon:B03060 mediumvioletred:C71585 violetred:D02090 magenta:FF00FF " +
			"violet:EE82EE plum:DDA0DD orchid:DA70D6 mediumorchid:BA55D3 darkorchid:9932CC darkviolet:9400D3 " +
			"blueviolet:8A2BE2 purple:A020F0 mediumpurple:9370DB thistle:D8BFD8 snow1:FFFAFA snow2:EEE9E9 " +
			"snow3:CDC9C9 snow4:8B8989 seashell1:FFF5EE seashell2:EEE5DE seashell3:CDC5BF seashell4:8B8682 " +
			"antiquewhite1:FFEFDB antiquewhite2:EEDFCC antiquewhite3:CDC0B0 antiquewhite4:8B8378 bisque1:FFE4C4 bisque2:EED5B7 " +
			"bisque3:CDB79E bisque4:8B7D6B peachpuff1:FFDAB9 peachpuff2:EECBAD peachpuff3:CDAF95 peachpuff4:8B7765 " +
			"navajowhite1:FFDEAD navajowhite2:EECFA1 navajowhite3:CDB38B navajowhite4:8B795E lemonchiffon1:FFFACD lemonchiffon2:EEE9BF " +
			"lemonchiffon3:CDC9A5 lemonchiffon4:8B8970 cornsilk1:FFF8DC cornsilk2:EEE8CD cornsilk3:CDC8B1 cornsilk4:8B8878 " +
			"ivory1:FFFFF0 ivory2:EEEEE0 ivory3:CDCDC1 ivory4:8B8B83 honeydew1:F0FFF0 honeydew2:E0EEE0 " +
			"honeydew3:C1CDC1 honeydew4:838B83 lavenderblush1:FFF0F5 lavenderblush2:EEE0E5 lavenderblush3:CDC1C5 lavenderblush4:8B8386 " +
			"mistyrose1:FFE4E1 mistyrose2:EED5D2 mistyrose3:CDB7B5 mistyrose4:8B7D7B azure1:F0FFFF azure2:E0EEEE " +
			"azure3:C1CDCD azure4:838B8B slateblue1:836FFF slateblue2:7A67EE slateblue3:6959CD slateblue4:473C8B " +
			"royalblue1:4876FF royalblue2:436EEE royalblue3:3A5FCD royalblue4:27408B blue1:0000FF blue2:0000EE " +
			"blue3:0000CD blue4:00008B dodgerblue1:1E90FF dodgerblue2:1C86EE dodgerblue3:1874CD dodgerblue4:104E8B " +
			"steelblue1:63B8FF steelblue2:5CACEE steelblue3:4F94CD steelblue4:36648B deepskyblue1:00BFFF deepskyblue2:00B2EE " +
			"deepskyblue3:009ACD deepskyblue4:00688B skyblue1:87CEFF skyblue2:7EC0EE skyblue3:6CA6CD skyblue4:4A708B " +
			"lightskyblue1:B0E2FF lightskyblue2:A4D3EE lightskyblue3:8DB6CD lightskyblue4:607B8B slategray1:C6E2FF slategray2:B9D3EE " +
			"slategray3:9FB6CD slategray4:6C7B8B lightsteelblue1:CAE1FF lightsteelblue2:BCD2EE lightsteelblue3:A2B5CD lightsteelblue4:6E7B8B " +
			"lightblue1:BFEFFF lightblue2:B2DFEE lightblue3:9AC0CD lightblue4:68838B lightcyan1:E0FFFF lightcyan2:D1EEEE " +
			"lightcyan3:B4CDCD lightcyan4:7A8B8B paleturquoise1:BBFFFF paleturquoise2:AEEEEE paleturquoise3:96CDCD paleturquoise4:668B8B " +
			"cadetblue1:98F5FF cadetblue2:8EE5EE cadetblue3:7AC5CD cadetblue4:53868B turquoise1:00F5FF turquoise2:00E5EE " +
			"turquoise3:00C5CD turquoise4:00868B cyan1:00FFFF cyan2:00EEEE cyan3:00CDCD cyan4:008B8B " +
			"darkslategray1:97FFFF darkslategray2:8DEEEE darkslategray3:79CDCD darkslategray4:528B8B aquamarine1:7FFFD4 aquamarine2:76EEC6 " +
			"aquamarine3:66CDAA aquamarine4:458B74 darkseagreen1:C1FFC1 darkseagreen2:B4EEB4 darkseagreen3:9BCD9B darkseagreen4:698B69 " +
			"seagreen1:54FF9F seagreen2:4EEE94 seagreen3:43CD80 seagreen4:2E8B57 palegreen1:9AFF9A palegreen2:90EE90 " +
			"palegreen3:7CCD7C palegreen4:548B54 springgreen1:00FF7F springgreen2:00EE76 springgreen3:00CD66 springgreen4:008B45 " +
			"green1:00FF00 green2:00EE00 green3:00CD00 green4:008B00 chartreuse1:7FFF00 chartreuse2:76EE00 " +
			"chartreuse3:66CD00 chartreuse4:458B00 olivedrab1:C0FF3E olivedrab2:B3EE3A olivedrab3:9ACD32 olivedrab4:698B22 " +
			"darkolivegreen1:CAFF70 darkolivegreen2:BCEE68 darkolivegreen3:A2CD5A darkolivegreen4:6E8B3D khaki1:FFF68F khaki2:EEE685 " +
			"khaki3:CDC673 khaki4:8B864E lightgoldenrod1:FFEC8B lightgoldenrod2:EEDC82 lightgoldenrod3:CDBE70 lightgoldenrod4:8B814C " +
			"lightyellow1:FFFFE0 lightyellow2:EEEED1 lightyellow3:CDCDB4 lightyellow4:8B8B7A yellow1:FFFF00 yellow2:EEEE00 " +
			"yellow3:CDCD00 yellow4:8B8B00 gold1:FFD700 gold2:EEC900 gold3:CDAD00 gold4:8B7500 " +
			"goldenrod1:FFC125 goldenrod2:EEB422 goldenrod3:CD9B1D goldenrod4:8B6914 darkgoldenrod1:FFB90F darkgoldenrod2:EEAD0E " +
			"darkgoldenrod3:CD950C darkgoldenrod4:8B6508 rosybrown1:FFC1C1 rosybrown2:EEB4B4 rosybrown3:CD9B9B rosybrown4:8B6969 " +
			"indianred1:FF6A6A indianred2:EE6363 indianred3:CD5555 indianred4:8B3A3A sienna1:FF8247 sienna2:EE7942 " +
			"sienna3:CD6839 sienna4:8B4726 burlywood1:FFD39B burlywood2:EEC591 burlywood3:CDAA7D burlywood4:8B7355 " +
			"wheat1:FFE7BA wheat2:EED8AE wheat3:CDBA96 wheat4:8B7E66 tan1:FFA54F tan2:EE9A49 " +
			"tan3:CD853F tan4:8B5A2B chocolate1:FF7F24 chocolate2:EE7621 chocolate3:CD661D chocolate4:8B4513 " +
			"firebrick1:FF3030 firebrick2:EE2C2C firebrick3:CD2626 firebrick4:8B1A1A brown1:FF4040 brown2:EE3B3B " +
			"brown3:CD3333 brown4:8B2323 salmon1:FF8C69 salmon2:EE8262 salmon3:CD7054 salmon4:8B4C39 " +
			"lightsalmon1:FFA07A lightsalmon2:EE9572 lightsalmon3:CD8162 lightsalmon4:8B5742 orange1:FFA500 orange2:EE9A00 " +
			"orange3:CD8500 orange4:8B5A00 darkorange1:FF7F00 darkorange2:EE7600 darkorange3:CD6600 darkorange4:8B4500 " +
			"coral1:FF7256 coral2:EE6A50 coral3:CD5B45 coral4:8B3E2F tomato1:FF6347 tomato2:EE5C42 " +
			"tomato3:CD4F39 tomato4:8B3626 orangered1:FF4500 orangered2:EE4000 orangered3:CD3700 orangered4:8B2500 " +
			"red1:FF0000 red2:EE0000 red3:CD0000 red4:8B0000 debianred:D70751 deeppink1:FF1493 " +
			"deeppink2:EE1289 deeppink3:CD1076 deeppink4:8B0A50 hotpink1:FF6EB4 hotpink2:EE6AA7 hotpink3:CD6090 " +
			"hotpink4:8B3A62 pink1:FFB5C5 pink2:EEA9B8 pink3:CD919E pink4:8B636C lightpink1:FFAEB9 " +
			"lightpink2:EEA2AD lightpink3:CD8C95 lightpink4:8B5F65 palevioletred1:FF82AB palevioletred2:EE799F palevioletred3:CD6889 " +
			"palevioletred4:8B475D maroon1:FF34B3 maroon2:EE30A7 maroon3:CD2990 maroon4:8B1C62 violetred1:FF3E96 " +
			"violetred2:EE3A8C violetred3:CD3278 violetred4:8B2252 magenta1:FF00FF magenta2:EE00EE magenta3:CD00CD " +
			"magenta4:8B008B orchid1:FF83FA orchid2:EE7AE9 orchid3:CD69C9 orchid4:8B4789 plum1:FFBBFF " +
			"plum2:EEAEEE plum3:CD96CD plum4:8B668B mediumorchid1:E066FF mediumorchid2:D15FEE mediumorchid3:B452CD " +
			"mediumorchid4:7A378B darkorchid1:BF3EFF darkorchid2:B23AEE darkorchid3:9A32CD darkorchid4:68228B purple1:9B30FF " +
			"purple2:912CEE purple3:7D26CD purple4:551A8B mediumpurple1:AB82FF mediumpurple2:9F79EE mediumpurple3:8968CD " +
			"mediumpurple4:5D478B thistle1:FFE1FF thistle2:EED2EE thistle3:CDB5CD thistle4:8B7B8B gray0:000000 " +
			"gray1:030303 gray2:050505 gray3:080808 gray4:0A0A0A gray5:0D0D0D gray6:0F0F0F " +
			"gray7:121212 gray8:141414 gray9:171717 gray10:1A1A1A gray11:1C1C1C gray12:1F1F1F " +
			"gray13:212121 gray14:242424 gray15:262626 gray16:292929 gray17:2B2B2B gray18:2E2E2E " +
			"gray19:303030 gray20:333333 gray21:363636 gray22:383838 gray23:3B3B3B gray24:3D3D3D " +
			"gray25:404040 gray26:424242 gray27:454545 gray28:474747 gray29:4A4A4A gray30:4D4D4D " +
			"gray31:4F4F4F gray32:525252 gray33:545454 gray34:575757 gray35:595959 gray36:5C5C5C " +
			"gray37:5E5E5E gray38:616161 gray39:636363 gray40:666666 gray41:696969 gray42:6B6B6B " +
			"gray43:6E6E6E gray44:707070 gray45:737373 gray46:757575 gray47:787878 gray48:7A7A7A " +
			"gray49:7D7D7D gray50:7F7F7F gray51:828282 gray52:858585 gray53:878787 gray54:8A8A8A " +
			"gray55:8C8C8C gray56:8F8F8F gray57:919191 gray58:949494 gray59:969696 gray60:999999 " +
			"gray61:9C9C9C gray62:9E9E9E gray63:A1A1A1 gray64:A3A3A3 gray65:A6A6A6 gray66:A8A8A8 " +
			"gray67:ABABAB gray68:ADADAD gray69:B0B0B0 gray70:B3B3B3 gray71:B5B5B5 gray72:B8B8B8 " +
			"gray73:BABABA gray74:BDBDBD gray75:BFBFBF gray76:C2C2C2 gray77:C4C4C4 gray78:C7C7C7 " +
			"gray79:C9C9C9 gray80:CCCCCC gray81:CFCFCF gray82:D1D1D1 gray83:D4D4D4 gray84:D6D6D6 " +
			"gray85:D9D9D9 gray86:DBDBDB gray87:DEDEDE gray88:E0E0E0 gray89:E3E3E3 gray90:E5E5E5 " +
			"gray91:E8E8E8 gray92:EBEBEB gray93:EDEDED gray94:F0F0F0 gray95:F2F2F2 gray96:F5F5F5 " +
			"gray97:F7F7F7 gray98:FAFAFA gray99:FCFCFC gray100:FFFFFF darkgray:A9A9A9 darkblue:00008B " +
			"darkcyan:008B8B darkmagenta:8B008B darkred:8B0000 lightgreen:90EE90 ";
	}
}

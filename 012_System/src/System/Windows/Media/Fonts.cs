using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using X11;

namespace System.Windows.Media
{
	/// <summary>
	/// The fonts of the system: those the X server offers.
	/// </summary>
	public static class Fonts
	{
		/// <summary>
		/// The most font names asked from the X server.
		/// </summary>
		private const int MAX_FONT_NAMES = 10000;

		/// <summary>
		/// The font families, read from the X server on first use.
		/// </summary>
		private static List<FontFamily> _systemFontFamilies;

		/// <summary>
		/// Gets the font families of the X server (of the display named by DISPLAY), ordered by
		/// source, e.g. "Misc-Fixed". Each family has a type face per weight, slant and width, which
		/// lists the XLFD names of its fonts.
		/// Baseline and line spacing are those of the family's first font.
		/// </summary>
		/// <exception cref="InvalidOperationException">The X server cannot be reached.</exception>
		public static ICollection<FontFamily> SystemFontFamilies
		{
			get
			{
				if (_systemFontFamilies == null)
				{
					IntPtr display = X11lib.XOpenDisplay (null);
					if (display == IntPtr.Zero)
						throw new InvalidOperationException ("Fonts::SystemFontFamilies Unable to open the X display.");
					try
					{
						_systemFontFamilies = ReadFontFamilies (display, ListFontNames (display));
					}
					finally
					{
						X11lib.XCloseDisplay (display);
					}
				}
				return _systemFontFamilies;
			}
		}

		/// <summary>
		/// The XLFD names of all fonts of the X server.
		/// </summary>
		private static List<string> ListFontNames (IntPtr display)
		{
			return X11.X11FontService.ListFonts (display, "-*-*-*-*-*-*-*-*-*-*-*-*-*-*", MAX_FONT_NAMES);
		}

		/// <summary>
		/// Group XLFD names ("-foundry-family-weight-slant-width-style-pixels-points-resx-resy-
		/// spacing-average-registry-encoding") by foundry and family into font families, and by
		/// weight, slant and width into type faces.
		/// </summary>
		private static List<FontFamily> ReadFontFamilies (IntPtr display, List<string> names)
		{
			SortedDictionary<string, FontFamily> families = new SortedDictionary<string, FontFamily> (StringComparer.Ordinal);
			foreach (string name in names)
			{
				string[] fields = name.Split ('-');
				if (fields.Length != 15 || fields[0].Length != 0 || fields[2].Length == 0)
					continue;

				string source = X11Utils.CapitalStartLetter (fields[1] + "-" + fields[2], true);
				FontFamily family;
				if (!families.TryGetValue (source, out family))
				{
					family = new FontFamily (source, display);
					families.Add (source, family);
				}

				FamilyTypeface typeface = null;
				foreach (FamilyTypeface candidate in family.FamilyTypefaces)
				{
					if (candidate.X11Weight == fields[3] && candidate.X11Slant == fields[4] && candidate.X11Width == fields[5])
					{
						typeface = candidate;
						break;
					}
				}
				if (typeface == null)
				{
					typeface = new FamilyTypeface (fields[3], fields[4], fields[5]);
					family.FamilyTypefaces.Add (typeface);
				}
				typeface.FontNames.Add (name);
			}
			foreach (FontFamily family in families.Values)
				ReadMetrics (display, family);
			return new List<FontFamily> (families.Values);
		}

		/// <summary>
		/// Set the baseline and the line spacing of a font family, in em sizes (pixel sizes), from
		/// its first font; a scalable font is loaded at 100 pixels.
		/// </summary>
		private static void ReadMetrics (IntPtr display, FontFamily family)
		{
			string[] fields = family.FamilyTypefaces[0].FontNames[0].Split ('-');
			int pixelSize;
			if (!int.TryParse (fields[7], out pixelSize) || pixelSize == 0)
			{
				pixelSize = 100;
				fields[7] = "100";
				fields[8] = fields[9] = fields[10] = fields[12] = "*";
			}
			IntPtr fontStructure = X11lib.XLoadQueryFont (display, string.Join ("-", fields));
			if (fontStructure == IntPtr.Zero)
				return;

			X11lib.XFontStruct font = (X11lib.XFontStruct)Marshal.PtrToStructure (fontStructure, typeof (X11lib.XFontStruct));
			family.Baseline = (float)Math.Round ((double)font.ascent / pixelSize, 3);
			family.LineSpacing = (float)Math.Round ((double)(font.ascent + font.descent) / pixelSize, 3);
			X11lib.XFreeFont (display, fontStructure);
		}
	}
}

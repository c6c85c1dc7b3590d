using System;
using System.Runtime.InteropServices;

namespace X11
{
	// The font, font set and text calls of libX11 (Xlib.h) and the structures they fill.
	public static partial class X11lib
	{
		#region Structures

		/// <summary>The metrics of one character or the bounds of a font (XCharStruct, 12 bytes).</summary>
		[StructLayout (LayoutKind.Sequential)]
		public struct XCharStruct
		{
			public short lbearing;
			public short rbearing;
			public short width;
			public short ascent;
			public short descent;
			public ushort attributes;
		}

		/// <summary>A loaded core font (XFontStruct, 96 bytes); freed with XFreeFont.</summary>
		[StructLayout (LayoutKind.Sequential)]
		public struct XFontStruct
		{
			public IntPtr ext_data;
			public IntPtr fid;
			public uint direction;
			public uint min_char_or_byte2;
			public uint max_char_or_byte2;
			public uint min_byte1;
			public uint max_byte1;
			public TBoolean all_chars_exist;
			public uint default_char;
			public int n_properties;
			public IntPtr properties;
			public XCharStruct min_bounds;
			public XCharStruct max_bounds;
			public IntPtr per_char;
			public int ascent;
			public int descent;
		}

		#endregion Structures

		#region Core fonts

		/// <summary>List the names of the fonts that match a pattern; the list is freed with XFreeFontNames.</summary>
		[DllImport (LIBRARY)]
		public static extern IntPtr XListFonts (IntPtr display, string pattern, TInt maxNames, out TInt actualCount);

		[DllImport (LIBRARY)]
		public static extern TInt XFreeFontNames (IntPtr list);

		/// <summary>Load a font and query its metrics; returns the XFontStruct* or IntPtr.Zero.</summary>
		[DllImport (LIBRARY)]
		public static extern IntPtr XLoadQueryFont (IntPtr display, string name);

		/// <summary>Unload a font and free its XFontStruct.</summary>
		[DllImport (LIBRARY)]
		public static extern TInt XFreeFont (IntPtr display, IntPtr fontStruct);

		[DllImport (LIBRARY)]
		public static extern TInt XSetFont (IntPtr display, IntPtr gc, IntPtr font);

		#endregion Core fonts

		#region Font sets

		/// <summary>Create a font set for the current locale from a comma separated list of patterns.</summary>
		[DllImport (LIBRARY)]
		public static extern IntPtr XCreateFontSet (IntPtr display, string baseFontNameList, out IntPtr missingCharsetList,
		                                            out TInt missingCharsetCount, out IntPtr defaultString);

		[DllImport (LIBRARY)]
		public static extern void XFreeFontSet (IntPtr display, IntPtr fontSet);

		/// <summary>Free a list of strings (e.g. the missing charsets of XCreateFontSet).</summary>
		[DllImport (LIBRARY)]
		public static extern void XFreeStringList (IntPtr list);

		/// <summary>The fonts of a font set: returns their number; the XFontStruct* and name lists are owned by the font set.</summary>
		[DllImport (LIBRARY)]
		public static extern TInt XFontsOfFontSet (IntPtr fontSet, out IntPtr fontStructList, out IntPtr fontNameList);

		#endregion Font sets

		#region Text measuring

		[DllImport (LIBRARY)]
		public static extern TInt XTextExtents (IntPtr fontStruct, byte[] text, TInt length, out TInt direction,
		                                        out TInt fontAscent, out TInt fontDescent, out XCharStruct overall);

		[DllImport (LIBRARY)]
		public static extern TInt XTextExtents16 (IntPtr fontStruct, XChar2b[] text, TInt length, out TInt direction,
		                                          out TInt fontAscent, out TInt fontDescent, out XCharStruct overall);

		/// <summary>Measure wide character text of a font set; returns the escapement.</summary>
		[DllImport (LIBRARY)]
		public static extern TInt XwcTextExtents (IntPtr fontSet, TWchar[] text, TInt length, out XRectangle overallInk,
		                                          out XRectangle overallLogical);

		#endregion Text measuring

		#region Text drawing

		/// <summary>Draw 8 bit text with the GC's font; y is the baseline.</summary>
		[DllImport (LIBRARY)]
		public static extern TInt XDrawString (IntPtr display, IntPtr drawable, IntPtr gc, TInt x, TInt y, byte[] text, TInt length);

		/// <summary>Draw 16 bit text with the GC's font; y is the baseline.</summary>
		[DllImport (LIBRARY)]
		public static extern TInt XDrawString16 (IntPtr display, IntPtr drawable, IntPtr gc, TInt x, TInt y, XChar2b[] text, TInt length);

		/// <summary>Draw wide character text with a font set; y is the baseline.</summary>
		[DllImport (LIBRARY)]
		public static extern void XwcDrawString (IntPtr display, IntPtr drawable, IntPtr fontSet, IntPtr gc, TInt x, TInt y,
		                                         TWchar[] text, TInt length);

		#endregion Text drawing
	}
}

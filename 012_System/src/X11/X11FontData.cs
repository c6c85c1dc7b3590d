using System;
using System.Runtime.InteropServices;

namespace X11
{
	/// <summary>
	/// A font prepared by <see cref="X11FontService"/>: either a core font (loaded with
	/// XLoadQueryFont, drawn with XDrawString/XDrawString16) or a font set (created with
	/// XCreateFontSet, drawn with XwcDrawString), together with the metrics text layout needs.
	/// The font service keeps every prepared font loaded while the program runs.
	/// </summary>
	public class X11FontData
	{
		#region Construction

		private X11FontData ()
		{
		}

		/// <summary>Create the data of a loaded core font.</summary>
		/// <param name="name">The font name (XLFD) the font was loaded with.</param>
		/// <param name="fontStructure">The XFontStruct* of the loaded font.</param>
		internal static X11FontData FromCoreFont (string name, IntPtr fontStructure)
		{
			X11lib.XFontStruct fs = (X11lib.XFontStruct)Marshal.PtrToStructure (fontStructure, typeof (X11lib.XFontStruct));

			X11FontData data = new X11FontData ();
			data.Name = name;
			data.FontStructure = fontStructure;
			data.FontResourceId = (XID)(ulong)fs.fid.ToInt64 ();
			data.Ascent = fs.ascent;
			data.Descent = fs.descent;
			data.IsTwoByteFont = fs.max_byte1 > 0;
			return data;
		}

		/// <summary>Create the data of a font set.</summary>
		/// <param name="name">The base font name list the font set was created with.</param>
		/// <param name="fontSet">The XFontSet.</param>
		internal static X11FontData FromFontSet (string name, IntPtr fontSet)
		{
			X11FontData data = new X11FontData ();
			data.Name = name;
			data.UseFontset = true;
			data.FontSet = fontSet;
			// A font set has no font id; its handle tells it apart from the other prepared fonts.
			data.FontResourceId = (XID)(ulong)fontSet.ToInt64 ();
			// The line height of its fonts, as for a core font (the font set's logical extents take
			// the largest glyph instead).
			IntPtr fonts, names;
			int count = (int)X11lib.XFontsOfFontSet (fontSet, out fonts, out names);
			for (int i = 0; i < count; i++)
			{
				X11lib.XFontStruct fs = (X11lib.XFontStruct)Marshal.PtrToStructure (Marshal.ReadIntPtr (fonts, i * IntPtr.Size), typeof (X11lib.XFontStruct));
				data.Ascent = Math.Max (data.Ascent, fs.ascent);
				data.Descent = Math.Max (data.Descent, fs.descent);
			}
			return data;
		}

		#endregion Construction

		#region Properties

		/// <summary>The font name (XLFD) or, for a font set, the base font name list.</summary>
		public string Name { get; private set; }

		/// <summary>True for a font set (drawn with XwcDrawString), false for a core font.</summary>
		public bool UseFontset { get; private set; }

		/// <summary>The font id of a core font, the handle of a font set: equal ids mean the same font.</summary>
		public XID FontResourceId { get; private set; }

		/// <summary>The XFontStruct* of a core font; IntPtr.Zero for a font set.</summary>
		public IntPtr FontStructure { get; private set; }

		/// <summary>The XFontSet of a font set; IntPtr.Zero for a core font.</summary>
		public IntPtr FontSet { get; private set; }

		/// <summary>Whether the core font is indexed by two bytes (e.g. ISO 10646), so its text is drawn as XChar2b.</summary>
		public bool IsTwoByteFont { get; private set; }

		/// <summary>The logical extent above the baseline in pixels.</summary>
		public int Ascent { get; private set; }

		/// <summary>The logical extent below the baseline in pixels.</summary>
		public int Descent { get; private set; }

		/// <summary>The height of a text line in pixels: <see cref="Ascent"/> plus <see cref="Descent"/>.</summary>
		public int LogicalHeight { get { return Ascent + Descent; } }

		#endregion Properties
	}
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;

namespace X11
{
	/// <summary>
	/// Finds and loads fonts. A font specification is an XLFD pattern such as
	/// "-misc-fixed-medium-r-normal--13-*" (missing trailing fields count as "*") or a font alias
	/// such as "fixed". Where nothing matches the specification, the search gives up its fields
	/// one by one, in the order the <see cref="FuzzyficationPreference"/> says, and ends with the
	/// font "fixed" that every X server has. Prepared fonts stay loaded and are shared.
	/// </summary>
	public static class X11FontService
	{
		#region Types

		/// <summary>How far a font may differ from its specification.</summary>
		public enum FuzzyficationPreference
		{
			/// <summary>Exactly the font the user's data specify, no other.</summary>
			UseUserData = 0,
			/// <summary>The best visual match: keep the letters (family, weight, slant) and give up the size first.</summary>
			LettersFirst = 25,
			/// <summary>The best available match: keep the size and give up the letters first.</summary>
			Fuzzyfy = 75
		}

		#endregion Types

		#region Constants

		/// <summary>The font every X server provides, the last fallback.</summary>
		internal const string FALLBACK_FONT = "fixed";

		// The fields of an XLFD name "-foundry-family-weight-slant-setwidth-addstyle-pixelsize-
		// pointsize-resx-resy-spacing-avgwidth-registry-encoding", counted from 1.
		private const int XLFD_FIELDS = 14;
		private const int PIXEL_SIZE = 7;

		/// <summary>The order in which <see cref="FuzzyficationPreference.LettersFirst"/> gives up fields: size first.</summary>
		private static readonly int[] LETTERS_FIRST_ORDER = new int[] { 12, 9, 10, 8, 7, 6, 5, 11, 13, 14, 1, 4, 3, 2 };

		/// <summary>The order in which <see cref="FuzzyficationPreference.Fuzzyfy"/> gives up fields: letters first.</summary>
		private static readonly int[] FUZZYFY_ORDER = new int[] { 1, 6, 13, 14, 5, 3, 4, 2, 11, 12, 9, 10, 8, 7 };

		#endregion Constants

		#region Fields

		/// <summary>The fonts loaded so far, per display, font name and kind (core font or font set).</summary>
		private static readonly Dictionary<Tuple<IntPtr, string, bool>, X11FontData> _loaded =
			new Dictionary<Tuple<IntPtr, string, bool>, X11FontData> ();

		/// <summary>The answers so far (null: no font), per display, specification, preference and kind.</summary>
		private static readonly Dictionary<Tuple<IntPtr, string, FuzzyficationPreference, bool>, X11FontData> _prepared =
			new Dictionary<Tuple<IntPtr, string, FuzzyficationPreference, bool>, X11FontData> ();

		#endregion Fields

		#region Methods

		/// <summary>
		/// Find the font that matches a specification best, as far as the preference allows, and
		/// load it (once per display; later calls share it).
		/// </summary>
		/// <param name="fontSpecification">An XLFD pattern or a font alias.</param>
		/// <param name="preference">How far the font may differ from the specification.</param>
		/// <param name="display">The display to load the font on.</param>
		/// <param name="useFontset">True to create a font set (for text in any script of the locale), false for a core font.</param>
		/// <param name="fontData">Receives the prepared font; left unchanged if no font is found.</param>
		/// <returns>True if a font was found.</returns>
		public static bool PrepareFont (string fontSpecification, FuzzyficationPreference preference, IntPtr display, bool useFontset,
		                                ref X11FontData fontData)
		{
			if (display == IntPtr.Zero)
			{
				SimpleLog.LogLine (TraceEventType.Error, "X11FontService::PrepareFont () Argument null: display");
				return false;
			}

			var key = Tuple.Create (display, fontSpecification ?? "", preference, useFontset);
			X11FontData found;
			lock (_prepared)
			{
				if (!_prepared.TryGetValue (key, out found))
				{
					int pixelSize = RequestedPixelSize (fontSpecification);
					found = CandidatePatterns (fontSpecification, preference)
						.Select (pattern => LoadFirstMatch (display, pattern, pixelSize, useFontset))
						.FirstOrDefault (font => font != null);
					_prepared[key] = found;
					if (found == null)
						SimpleLog.LogLine (TraceEventType.Warning, "X11FontService::PrepareFont () No font matches '" + fontSpecification + "' (" + preference + ").");
					else if (SimpleLog.IsLogged (TraceEventType.Verbose))
						SimpleLog.LogLine (TraceEventType.Verbose, "X11FontService::PrepareFont () '" + fontSpecification + "' gives '" + found.Name + "'.");
				}
			}
			if (found == null)
				return false;
			fontData = found;
			return true;
		}

		/// <summary>
		/// Free the fonts prepared on a display. Call it before the display is closed: a later
		/// connection may get the same Display* and must not share the fonts of this one.
		/// </summary>
		/// <param name="display">The display.</param>
		public static void ReleaseFonts (IntPtr display)
		{
			lock (_prepared)
			{
				foreach (var key in _prepared.Keys.Where (key => key.Item1 == display).ToList ())
					_prepared.Remove (key);
			}
			lock (_loaded)
			{
				foreach (var entry in _loaded.Where (entry => entry.Key.Item1 == display).ToList ())
				{
					if (entry.Value.UseFontset)
						X11lib.XFreeFontSet (display, entry.Value.FontSet);
					else
						X11lib.XFreeFont (display, entry.Value.FontStructure);
					_loaded.Remove (entry.Key);
				}
			}
		}

		/// <summary>
		/// The patterns to try in turn: the specification itself, then (unless the preference is
		/// <see cref="FuzzyficationPreference.UseUserData"/>) the specification with one more field
		/// given up each time, and finally <see cref="FALLBACK_FONT"/>.
		/// </summary>
		private static List<string> CandidatePatterns (string fontSpecification, FuzzyficationPreference preference)
		{
			List<string> patterns = new List<string> ();
			string[] fields = SplitXlfd (fontSpecification);
			patterns.Add (fields != null ? JoinXlfd (fields) : (fontSpecification ?? "").Trim ());

			if (preference == FuzzyficationPreference.UseUserData)
				return patterns;

			if (fields != null)
			{
				foreach (int field in (preference == FuzzyficationPreference.LettersFirst ? LETTERS_FIRST_ORDER : FUZZYFY_ORDER))
				{
					if (fields[field] == "*")
						continue;
					fields[field] = "*";
					patterns.Add (JoinXlfd (fields));
				}
			}
			patterns.Add (FALLBACK_FONT);
			return patterns;
		}

		/// <summary>
		/// Split an XLFD pattern into its 14 fields (index 1 to 14; missing trailing fields are
		/// "*", empty fields stay empty).
		/// </summary>
		/// <returns>The fields, or null if the specification is no XLFD name (e.g. an alias).</returns>
		private static string[] SplitXlfd (string fontSpecification)
		{
			if (string.IsNullOrEmpty (fontSpecification) || !fontSpecification.StartsWith ("-"))
				return null;

			string[] parts = fontSpecification.Trim ().Split ('-');
			string[] fields = new string[XLFD_FIELDS + 1];
			for (int i = 1; i <= XLFD_FIELDS; i++)
				fields[i] = (i < parts.Length) ? parts[i] : "*";
			return fields;
		}

		private static string JoinXlfd (string[] fields)
		{
			return "-" + string.Join ("-", fields, 1, XLFD_FIELDS);
		}

		/// <summary>The pixel size the specification asks for, or 0 if it names none.</summary>
		private static int RequestedPixelSize (string fontSpecification)
		{
			string[] fields = SplitXlfd (fontSpecification);
			int size;
			if (fields != null && int.TryParse (fields[PIXEL_SIZE], out size))
				return size;
			return 0;
		}

		/// <summary>
		/// Load the font that matches a pattern; among several matches the one whose pixel size is
		/// nearest to the requested size wins (among equally near ones the first the server lists).
		/// </summary>
		/// <returns>The prepared font, or null if nothing matches or nothing can be loaded.</returns>
		private static X11FontData LoadFirstMatch (IntPtr display, string pattern, int requestedPixelSize, bool useFontset)
		{
			IEnumerable<string> names = ListFonts (display, pattern, 500);
			if (requestedPixelSize > 0)
				names = names.OrderBy (name => PixelSizeDistance (name, requestedPixelSize));

			foreach (string name in names)
			{
				X11FontData data = Load (display, name, useFontset);
				if (data != null)
					return data;
			}
			return null;
		}

		/// <summary>How far the pixel size of a font name is from the requested size (scalable and unparsable names last).</summary>
		private static int PixelSizeDistance (string name, int requestedPixelSize)
		{
			string[] fields = SplitXlfd (name);
			int size;
			if (fields == null || !int.TryParse (fields[PIXEL_SIZE], out size) || size == 0)
				return int.MaxValue;
			return Math.Abs (size - requestedPixelSize);
		}

		/// <summary>The names of the fonts that match a pattern (XListFonts), at most the indicated number.</summary>
		internal static List<string> ListFonts (IntPtr display, string pattern, int maxNames)
		{
			List<string> names = new List<string> ();
			TInt count;
			IntPtr list = X11lib.XListFonts (display, pattern, (TInt)maxNames, out count);
			if (list == IntPtr.Zero)
				return names;

			for (int i = 0; i < (int)count; i++)
				names.Add (Marshal.PtrToStringAnsi (Marshal.ReadIntPtr (list, i * IntPtr.Size)));
			X11lib.XFreeFontNames (list);
			return names;
		}

		/// <summary>Load a font by its name, or share it if it is loaded already.</summary>
		private static X11FontData Load (IntPtr display, string name, bool useFontset)
		{
			var key = Tuple.Create (display, name, useFontset);
			X11FontData data;
			lock (_loaded)
			{
				if (_loaded.TryGetValue (key, out data))
					return data;

				if (useFontset)
					data = CreateFontSet (display, name);
				else
				{
					IntPtr fontStructure = X11lib.XLoadQueryFont (display, name);
					if (fontStructure != IntPtr.Zero)
						data = X11FontData.FromCoreFont (name, fontStructure);
				}
				if (data != null)
					_loaded[key] = data;
			}
			return data;
		}

		/// <summary>
		/// Create a font set from a font: for the charsets of the locale (e.g. ISO 10646 in a UTF-8
		/// locale) the same font in other encodings is allowed, so the charset fields are left open.
		/// </summary>
		private static X11FontData CreateFontSet (IntPtr display, string name)
		{
			string[] fields = SplitXlfd (name);
			if (fields != null)
			{
				fields[13] = "*";
				fields[14] = "*";
			}
			string baseNames = (fields != null ? JoinXlfd (fields) + "," : "") + name;

			IntPtr missingList;
			TInt missingCount;
			IntPtr defaultString;
			IntPtr fontSet = X11lib.XCreateFontSet (display, baseNames, out missingList, out missingCount, out defaultString);
			if (missingList != IntPtr.Zero)
			{
				for (int i = 0; i < (int)missingCount; i++)
					SimpleLog.LogLine (TraceEventType.Information, "X11FontService::CreateFontSet () '" + name + "' lacks the charset " +
					                   Marshal.PtrToStringAnsi (Marshal.ReadIntPtr (missingList, i * IntPtr.Size)) + ".");
				X11lib.XFreeStringList (missingList);
			}
			return fontSet != IntPtr.Zero ? X11FontData.FromFontSet (baseNames, fontSet) : null;
		}

		#endregion Methods
	}
}

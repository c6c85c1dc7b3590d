using System;
using System.Collections.Generic;
using X11;

namespace System.Windows.Media
{
	//
	// Summary:
	//     Represents a family of related fonts.
	public class FontFamily
	{
		public const string CLASS_NAME = "FontFamily";
        private string _foundryName;
        private string _fontName;
        private string _source;
        private float _baseline = 0;
        private float _lineSpacing = 0;
        private FamilyTypefaceCollection _familyTypefaces = new FamilyTypefaceCollection();

        /// <summary>
        /// The display argument is accepted but not used by this constructor.
        /// </summary>
        public FontFamily(string source, IntPtr display) {
            // Only the first two dash-separated parts are kept: "adobe-courier-bold" gives foundry
            // "adobe" and name "courier"; without a dash the whole source is the name and the
            // foundry is empty.
            String[] strs = source.Split(new Char[] { '-' });
            if (strs.Length > 1) {
                _foundryName = strs[0];
                _fontName =  strs[1];
            }
            else {
                _foundryName = "";
                _fontName = source;
            }
            _source = source;
        }

		public string FoundryName { get { return _foundryName; } }
		// Summary:
		//     Gets the family name.
		//
		// Returns:
		//     A string that contains the primary family name.
		
		public string FontName { get { return _fontName; } }
		
		//
		// Summary:
		//     Gets the key to be used in the serialized form of a System.Windows.Media.FontFamily.
		//
		// Returns:
		//     A string that contains a path that identifies the location of the concrete
		//     font family. Serialization of a font family is not supported. The System.Windows.Media.FontFamily.Source
		//     string pattern is not a public format.
        public string Source { get { return _source; } }

        //
        // Summary:
        //		A collection of text faces for the current font family, providing specificity
        //    about the weight, stretch, and style of the current generic font family.
        public FamilyTypefaceCollection FamilyTypefaces {
            get {
                return _familyTypefaces;
            }
		}

        //
        // Summary:
        //		baseline of font family
        public float Baseline {
            get {
                return _baseline;
            }
            set {
                _baseline = value;
            }
		}

        public float LineSpacing {
            get {
                return _lineSpacing;
            }
            set {
                _lineSpacing = value;
            }
		}

        /// <summary>
        /// Exact, case-sensitive match on Source; returns null when nothing matches or the
        /// collection is empty.
        /// </summary>
        public static FontFamily FindFontFamily(ICollection<FontFamily> ffc, string source) {
            foreach (FontFamily fontFamily in ffc) {
                if (fontFamily.Source.Equals(source))
                    return fontFamily;
            }
            return null;
        }
        
        public static int FindFontFamilyIndex(ICollection<FontFamily> ffc, string source) {
            // The search string is recapitalised before comparing, so stored Source values must
            // use that same capitalisation to be found.
            source = X11Utils.CapitalStartLetter(source, true);
            int index = 0;
            foreach (FontFamily fontFamily in ffc) {
                if (fontFamily.Source.Equals(source))
                    return index;
                
                // Also matches a source written with spaces instead of dashes, so "adobe courier"
                // finds "adobe-courier".
                if (fontFamily.Source.Replace("-", " ").Equals(source))
                    return index;
                index++;
            }
            // -1 means not found; callers must check before indexing.
            return -1;
        }

        public override string ToString() {
            return _source;
        }

        public bool FontFamilyHasTypeFace(FontWeight wight, FontStyle style) {
            foreach (FamilyTypeface ft in this.FamilyTypefaces) {
                if (ft.Weight == wight && ft.Style == style)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// An exact weight and style match wins, but an oblique face of the right weight is also
        /// accepted for italic; the first face in collection order that fits either rule is
        /// returned.
        /// </summary>
        public FamilyTypeface TypeFace(FontWeight wight, FontStyle style) {
            foreach (FamilyTypeface ft in this.FamilyTypefaces) {
                if (ft.Weight == wight && ft.Style == style)
                    return ft;
                if (ft.Weight == wight && ft.Style == FontStyle.Oblique && style == FontStyle.Italic)
                    return ft;
            }
            return null;
        }
	}
}

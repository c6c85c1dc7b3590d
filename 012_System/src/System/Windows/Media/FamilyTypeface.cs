using System;
using System.Collections.Generic;
namespace System.Windows.Media
{
	// 
	// Summary:
	//     Describes the properties that define a specific type face within a font family.
	public class FamilyTypeface {
		public const string CLASS_NAME = "FamilyTypeface";
        private string _weight;
        private string _slant;
        private string _width;
        private List<string> _fontNames = new List<string>();
		/// <summary>
		/// All three values are stored as given and parsed only when Weight, Style or Stretch is
		/// read, so a null value throws there rather than here.
		/// </summary>
		public FamilyTypeface(string weight, string slant, string width) {
            _weight = weight;
            _slant = slant;
            _width = width;
		}

		public string X11Weight { get { return _weight; } }
		public string X11Slant { get { return _slant; } }
        public string X11Width { get { return _width; } }

		//
		// Summary:
		//     Gets the weight of the type face as a System.Windows.FontWeight value.
		//
		// Returns:
		//     A System.Windows.FontWeight value that represents the weight of the type face.
		public FontWeight Weight { get {
            // Case and surrounding blanks are ignored; any weight other than light, bold or
            // medium, including "demibold" or "black", reads as Regular.
            switch (_weight.ToLower().Trim()) {
                case "light": return FontWeight.Light;
                case "bold": return FontWeight.Bold;
                case "medium": return FontWeight.Medium;
                default: return FontWeight.Regular;
            }
		} }
		
		//
		// Summary:
		//     Gets the style of the type face.
		//
		// Returns:
		//     A System.Windows.FontStyle enumeration value that specifies the style of the
		//     type face.
		public FontStyle Style { get {
            // Only the single letters "i" and "o" are recognised; a spelled-out "italic" falls
            // through to Normal.
            switch (_slant.ToLower().Trim()) {
                case "i": return FontStyle.Italic;
                case "o": return FontStyle.Oblique;
                default: return FontStyle.Normal;
            }
		} }
		
        public FontStretch Stretch { get {
            switch (_width.ToLower().Trim()) {
                case "ultracondensed": return FontStretch.UltraCondensed;
                case "extracondensed": return FontStretch.ExtraCondensed;
                case "condensed": return FontStretch.Condensed;
                case "semicondensed": return FontStretch.SemiCondensed;
                // The X11 width "normal" maps to Medium, which is also the fallback for unknown
                // widths, so an unknown width cannot be told apart from a normal one.
                case "normal": return FontStretch.Medium;
                case "semiexpanded": return FontStretch.SemiExpanded;
                case "expanded": return FontStretch.Expanded;
                case "extraexpanded": return FontStretch.ExtraExpanded;
                case "ultraexpanded": return FontStretch.UltraExpanded;
                default: return FontStretch.Medium;
            }
        } }
        
        /// <summary>
        /// The live list is returned, so callers add names directly and nothing guards against
        /// duplicates.
        /// </summary>
        public List<string> FontNames { get { return _fontNames; } }
	}
}

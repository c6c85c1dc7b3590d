using System;
using System.Text;

namespace X11
{
	/// <summary>String helpers of the X11 layer.</summary>
	public static class X11Utils
	{
		/// <summary>
		/// Convert a string to the 8 bit characters of the core font calls (ISO 8859-1, no
		/// terminating zero). Characters outside ISO 8859-1 become '?'.
		/// </summary>
		/// <param name="text">The text; null gives an empty array.</param>
		/// <returns>One C char per character.</returns>
		public static TChar[] StringToSByteArray (string text)
		{
			return Array.ConvertAll (new X11TextData (text).Text8 (), c => (TChar)(sbyte)c);
		}

		/// <summary>
		/// Make the start letter upper case: of the text, or of every word of it (words are
		/// separated by blanks or dashes). The other letters are kept.
		/// </summary>
		/// <param name="text">The text; null or empty is returned unchanged.</param>
		/// <param name="everyWord">True to capitalize the start letter of every word.</param>
		/// <returns>The capitalized text.</returns>
		public static string CapitalStartLetter (string text, bool everyWord)
		{
			if (string.IsNullOrEmpty (text))
				return text;

			StringBuilder result = new StringBuilder (text);
			bool wordStart = true;
			for (int i = 0; i < result.Length; i++)
			{
				char c = result[i];
				if (c == ' ' || c == '-')
				{
					wordStart = wordStart || everyWord;
					continue;
				}
				if (wordStart)
					result[i] = char.ToUpperInvariant (c);
				wordStart = false;
			}
			return result.ToString ();
		}
	}
}

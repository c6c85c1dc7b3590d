using System;
using System.Text;

namespace X11
{
	/// <summary>
	/// A text in the three encodings of the X text calls: a string (8 bit text of the core
	/// fonts, ISO 8859-1), 16 bit characters (XChar2b, the two byte core fonts such as ISO 10646)
	/// and 32 bit wide characters (wchar_t, the font sets). It keeps the encoding it was made from
	/// and converts to the others on request.
	/// </summary>
	public class X11TextData
	{
		#region Fields

		private readonly string _text;

		#endregion Fields

		#region Construction

		/// <summary>Create the text data of a string.</summary>
		/// <param name="text">The text; null counts as empty.</param>
		public X11TextData (string text)
		{
			_text = text ?? "";
		}

		/// <summary>Create the text data of 16 bit characters (byte1 is the high byte).</summary>
		/// <param name="text">The characters; null counts as empty.</param>
		public X11TextData (X11lib.XChar2b[] text)
		{
			StringBuilder sb = new StringBuilder ();
			if (text != null)
			{
				foreach (X11lib.XChar2b c in text)
					sb.Append ((char)((c.byte1 << 8) | c.byte2));
			}
			_text = sb.ToString ();
		}

		/// <summary>Create the text data of wide characters (Unicode code points).</summary>
		/// <param name="text">The characters; null counts as empty.</param>
		public X11TextData (TWchar[] text)
		{
			StringBuilder sb = new StringBuilder ();
			if (text != null)
			{
				foreach (TWchar c in text)
				{
					uint cp = (uint)c;
					// Surrogate values and values beyond Unicode are no characters.
					sb.Append ((cp <= 0x10FFFF && (cp < 0xD800 || cp > 0xDFFF)) ? char.ConvertFromUtf32 ((int)cp) : "?");
				}
			}
			_text = sb.ToString ();
		}

		#endregion Construction

		#region Properties and methods

		/// <summary>The text as string.</summary>
		public string Text { get { return _text; } }

		/// <summary>The text as 16 bit characters (byte1 is the high byte); characters beyond 0xFFFF are taken in halves.</summary>
		public X11lib.XChar2b[] Text16 ()
		{
			X11lib.XChar2b[] result = new X11lib.XChar2b[_text.Length];
			for (int i = 0; i < _text.Length; i++)
				result[i] = new X11lib.XChar2b ((byte)(_text[i] >> 8), (byte)(_text[i] & 0xFF));
			return result;
		}

		/// <summary>The text as wide characters (one Unicode code point each).</summary>
		public TWchar[] Text32 ()
		{
			TWchar[] result = new TWchar[_text.Length];
			int count = 0;
			for (int i = 0; i < _text.Length; i++)
			{
				if (char.IsHighSurrogate (_text[i]) && i + 1 < _text.Length && char.IsLowSurrogate (_text[i + 1]))
				{
					result[count++] = (TWchar)(uint)char.ConvertToUtf32 (_text[i], _text[i + 1]);
					i++;
				}
				else
					result[count++] = (TWchar)(uint)_text[i];
			}
			Array.Resize (ref result, count);
			return result;
		}

		/// <summary>The text as 8 bit characters (ISO 8859-1); other characters become '?'.</summary>
		internal byte[] Text8 ()
		{
			byte[] result = new byte[_text.Length];
			for (int i = 0; i < _text.Length; i++)
				result[i] = (byte)(_text[i] <= '\u00FF' ? _text[i] : '?');
			return result;
		}

		#endregion Properties and methods
	}
}

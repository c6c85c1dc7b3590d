using System;
using System.Collections.Generic;

namespace X11.Text
{
	/// <summary>
	/// A text of one or more lines, as a widget measures and draws it with
	/// <see cref="X11Surface.TextBoundings(IntPtr, StyleList, StyleText, Place, Place, ref System.Drawing.Size[])"/>
	/// and <see cref="X11Surface.DrawTextLine"/> in the default (first) style of its style list.
	/// Places in the text count characters within a line and lines from the first.
	/// </summary>
	public class StyleText
	{
		#region Fields

		private readonly List<string> _lines = new List<string> ();

		#endregion Fields

		#region Construction

		/// <summary>Create a text.</summary>
		/// <param name="text">The text; null counts as empty.</param>
		/// <param name="styles">The styles the text is drawn in (the first one is used).</param>
		/// <param name="surface">The surface the text is drawn on.</param>
		/// <param name="multiLine">
		/// True to split the text into lines at its line breaks ("\n" or "\r\n"); false to keep it
		/// one line.
		/// </param>
		public StyleText (string text, StyleList styles, X11Surface surface, bool multiLine)
		{
			text = text ?? "";
			if (multiLine)
				_lines.AddRange (text.Replace ("\r\n", "\n").Split ('\n'));
			else
				_lines.Add (text);
		}

		#endregion Construction

		#region Properties and methods

		/// <summary>The number of lines; at least 1.</summary>
		public int LineCount { get { return _lines.Count; } }

		/// <summary>The place before the first character.</summary>
		public Place Start { get { return new Place (0, 0); } }

		/// <summary>The place after the last character.</summary>
		public Place End { get { return new Place (_lines[_lines.Count - 1].Length, _lines.Count - 1); } }

		/// <summary>The text of one line.</summary>
		/// <param name="line">The line index.</param>
		/// <returns>The text of the line; empty for an index outside the text.</returns>
		public string Text (int line)
		{
			return (line >= 0 && line < _lines.Count) ? _lines[line] : "";
		}

		/// <summary>The text of all lines, joined by "\n".</summary>
		public string TotalText ()
		{
			return string.Join ("\n", _lines);
		}

		/// <summary>
		/// The part of a line that lies between two places: the whole line if the line lies
		/// between them, otherwise the characters after the start and before the end.
		/// </summary>
		/// <param name="line">The line index.</param>
		/// <param name="start">The first place.</param>
		/// <param name="end">The place after the last character.</param>
		internal string TextBetween (int line, Place start, Place end)
		{
			string text = Text (line);
			int from = (line == start.iLine) ? Math.Max (0, Math.Min (text.Length, start.iChar)) : 0;
			int to = (line == end.iLine) ? Math.Max (from, Math.Min (text.Length, end.iChar)) : text.Length;
			return text.Substring (from, to - from);
		}

		#endregion Properties and methods
	}
}

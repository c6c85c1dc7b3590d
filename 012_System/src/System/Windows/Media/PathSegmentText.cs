using System;
using System.Diagnostics;
using X11;

namespace System.Windows.Media
{
	/// <summary>
	/// Reads the text of the curve segments, "TypeName:{Name1:{x,y} Name2:{x,y} ...}".
	/// </summary>
	internal static class PathSegmentText
	{
		/// <summary>
		/// Read named points from the text of a segment.
		/// </summary>
		/// <param name="segmentType">The type of the segment (its full name may wrap the text).</param>
		/// <param name="text">The text.</param>
		/// <param name="names">The names of the points, in the order they are returned.</param>
		/// <param name="points">The points, a missing one at the origin; null for "Empty" or no text.</param>
		/// <returns>True if the text has no unknown part and every point given could be read.</returns>
		internal static bool TryParsePoints (Type segmentType, string text, string[] names, out Point[] points)
		{
			points = null;
			if (string.IsNullOrEmpty (text))
				return false;

			text = text.Trim ();
			string prefix = segmentType.FullName + ":{";
			if (text.StartsWith (prefix) && text.EndsWith ("}"))
				text = text.Substring (prefix.Length, text.Length - prefix.Length - 1).Trim ();
			if (text == "Empty")
				return true;

			bool parsed = true;
			points = new Point[names.Length];
			foreach (string part in text.Split (new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
			{
				int colon = part.IndexOf (':');
				int index = (colon > 0 ? Array.IndexOf (names, part.Substring (0, colon)) : -1);
				Point point;
				if (index < 0 || !Point.TryParse (part.Substring (colon + 1).Trim ('{', '}'), out point))
				{
					SimpleLog.LogLine (TraceEventType.Warning, segmentType.Name + "::TryParse () Unable to parse tag '" + part.ReplaceCurlyBrackets () + "'.");
					parsed = false;
					continue;
				}
				points[index] = point;
			}
			return parsed;
		}
	}
}

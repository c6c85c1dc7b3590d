using System;
using X11;

namespace System.Windows.Media
{
	/// <summary>
	/// Converts between the line joins of WPF (<see cref="PenLineJoin"/>), of X11
	/// (<see cref="X11lib.XGCJoinStyle"/>) and of markup ("Miter", "Bevel", "Round").
	/// </summary>
	public static class LineJoinConverter
	{
		/// <summary>
		/// Reads a line join from markup text (case is ignored).
		/// </summary>
		/// <param name="text">The text.</param>
		/// <returns>The line join.</returns>
		/// <exception cref="FormatException">The text is no line join.</exception>
		public static PenLineJoin FromString (string text)
		{
			PenLineJoin join;
			if (text == null || !Enum.TryParse<PenLineJoin> (text.Trim (), true, out join) || !Enum.IsDefined (typeof (PenLineJoin), join))
				throw new FormatException ("'" + text + "' is not a valid line join.");
			return join;
		}

		/// <summary>
		/// Converts an X11 line join into a WPF line join.
		/// </summary>
		public static PenLineJoin PenLineJoin (X11lib.XGCJoinStyle joinStyle)
		{
			switch (joinStyle)
			{
			case X11lib.XGCJoinStyle.JoinRound:
				return System.Windows.Media.PenLineJoin.Round;
			case X11lib.XGCJoinStyle.JoinBevel:
				return System.Windows.Media.PenLineJoin.Bevel;
			default:
				return System.Windows.Media.PenLineJoin.Miter;
			}
		}

		/// <summary>
		/// Converts a WPF line join into an X11 line join.
		/// </summary>
		public static X11lib.XGCJoinStyle XCGJoinStyle (PenLineJoin lineJoin)
		{
			switch (lineJoin)
			{
			case System.Windows.Media.PenLineJoin.Round:
				return X11lib.XGCJoinStyle.JoinRound;
			case System.Windows.Media.PenLineJoin.Bevel:
				return X11lib.XGCJoinStyle.JoinBevel;
			default:
				return X11lib.XGCJoinStyle.JoinMiter;
			}
		}
	}
}

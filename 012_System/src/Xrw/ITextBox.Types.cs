using System.Drawing;
using X11.Text;

namespace Xrw
{
	/// <summary>
	/// One line of the content of a text box (<see cref="ITextBox"/>).
	/// </summary>
	public class Line
	{
		/// <summary>Create a line.</summary>
		/// <param name="text">The characters of the line.</param>
		public Line (string text)
		{
			Text = text ?? "";
		}

		/// <summary>The characters of the line.</summary>
		public string Text { get; private set; }
	}

	/// <summary>
	/// A part of the content of a text box, from one place to another (<see cref="ITextBox.Selection"/>).
	/// </summary>
	public class Range
	{
		/// <summary>Create a range.</summary>
		/// <param name="start">The place where the range starts.</param>
		/// <param name="end">The place where the range ends.</param>
		public Range (Place start, Place end)
		{
			Start = start;
			End = end;
		}

		/// <summary>The place where the range starts.</summary>
		public Place Start { get; private set; }

		/// <summary>The place where the range ends.</summary>
		public Place End { get; private set; }
	}

	/// <summary>
	/// An area of a text box that is marked visually (<see cref="ITextBox.AddVisualMarker"/>).
	/// </summary>
	public class VisualMarker
	{
		/// <summary>Create a marker.</summary>
		/// <param name="rectangle">The area, in the pixels of the text box.</param>
		public VisualMarker (Rectangle rectangle)
		{
			Rectangle = rectangle;
		}

		/// <summary>The area, in the pixels of the text box.</summary>
		public Rectangle Rectangle { get; private set; }
	}

	/// <summary>
	/// The space in pixels between the edges of a text box and its text (<see cref="ITextBox.Paddings"/>).
	/// </summary>
	public struct Padding
	{
		/// <summary>Create a padding.</summary>
		public Padding (int left, int top, int right, int bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		/// <summary>The space on the left.</summary>
		public int Left;

		/// <summary>The space at the top.</summary>
		public int Top;

		/// <summary>The space on the right.</summary>
		public int Right;

		/// <summary>The space at the bottom.</summary>
		public int Bottom;
	}
}

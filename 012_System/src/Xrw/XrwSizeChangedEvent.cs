using System.Drawing;

namespace Xrw
{
	/// <summary>
	/// The argument of the SizeChanged event of an Xrw widget: the size before the change and which
	/// of the two dimensions changed.
	/// </summary>
	public class XrwSizeChangedEvent
	{
		private readonly Size _previousSize;
		private readonly bool _widthChanged;
		private readonly bool _heightChanged;

		/// <summary>
		/// Set by a handler that has processed the event: non-zero means processed.
		/// </summary>
		public int Result = 0;

		/// <summary>
		/// Create the arguments of a size change.
		/// </summary>
		/// <param name="previousSize">The size before the change.</param>
		/// <param name="newSize">The size after the change.</param>
		public XrwSizeChangedEvent (Size previousSize, Size newSize)
		{
			_previousSize = previousSize;
			_widthChanged = previousSize.Width != newSize.Width;
			_heightChanged = previousSize.Height != newSize.Height;
		}

		/// <summary>The size before the change.</summary>
		public Size PreviousSize { get { return _previousSize; } }

		/// <summary>Whether the width changed.</summary>
		public bool WidthChanged { get { return _widthChanged; } }

		/// <summary>Whether the height changed.</summary>
		public bool HeightChanged { get { return _heightChanged; } }
	}
}

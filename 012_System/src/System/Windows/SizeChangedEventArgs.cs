using System;

namespace System.Windows
{
	/// <summary>
	/// The data of the SizeChanged event of an element: its size before and after the change.
	/// </summary>
	public class SizeChangedEventArgs : RoutedEventArgs
	{
		private readonly Size _previousSize;
		private readonly Size _newSize;
		private readonly bool _widthChanged;
		private readonly bool _heightChanged;

		/// <summary>
		/// Initializes the data with both sizes and which dimensions changed.
		/// </summary>
		public SizeChangedEventArgs (Size previousSize, Size newSize, bool widthChanged, bool heightChanged)
		{
			_previousSize = previousSize;
			_newSize = newSize;
			_widthChanged = widthChanged;
			_heightChanged = heightChanged;
		}

		/// <summary>
		/// Gets the size before the change.
		/// </summary>
		public Size PreviousSize
		{
			get { return _previousSize; }
		}

		/// <summary>
		/// Gets the size after the change.
		/// </summary>
		public Size NewSize
		{
			get { return _newSize; }
		}

		/// <summary>
		/// Gets whether the width changed.
		/// </summary>
		public bool WidthChanged
		{
			get { return _widthChanged; }
		}

		/// <summary>
		/// Gets whether the height changed.
		/// </summary>
		public bool HeightChanged
		{
			get { return _heightChanged; }
		}

	}
}

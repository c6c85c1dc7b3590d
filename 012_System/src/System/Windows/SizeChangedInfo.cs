namespace System.Windows
{
	/// <summary>
	/// What an element hands to <see cref="UIElement.OnRenderSizeChanged"/>: its render size before
	/// the change, the size now and which dimensions changed.
	/// </summary>
	public class SizeChangedInfo
	{
		private UIElement _element;
		private Size _previousSize;
		private bool _widthChanged;
		private bool _heightChanged;

		/// <summary>
		/// Initializes the information.
		/// </summary>
		/// <param name="element">The element whose size changed; its render size is the new size.</param>
		/// <param name="previousSize">The size before the change.</param>
		/// <param name="widthChanged">Whether the width changed.</param>
		/// <param name="heightChanged">Whether the height changed.</param>
		public SizeChangedInfo (UIElement element, Size previousSize, bool widthChanged, bool heightChanged)
		{
			_element = element;
			_previousSize = previousSize;
			_widthChanged = widthChanged;
			_heightChanged = heightChanged;
		}

		/// <summary>
		/// Gets the size before the change.
		/// </summary>
		public Size PreviousSize {
			get { return _previousSize; }
		}

		/// <summary>
		/// Gets the size after the change, the render size of the element.
		/// </summary>
		public Size NewSize {
			get { return _element.RenderSize; }
		}

		/// <summary>
		/// Gets whether the width changed.
		/// </summary>
		public bool WidthChanged {
			get { return _widthChanged; }
		}

		/// <summary>
		/// Gets whether the height changed.
		/// </summary>
		public bool HeightChanged {
			get { return _heightChanged; }
		}
	}
}

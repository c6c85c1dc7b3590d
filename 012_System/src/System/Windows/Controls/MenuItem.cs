using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

using X11;
using Xrw;
using XrwXAML;

namespace System.Windows.Controls
{
	/// <summary>
	/// An item of a menu: its header (or a line, for a separator), and its sub-items. In a menu
	/// bar on an Xrw box it is a menu button that drops its sub-items down, each an entry of the
	/// button's menu; otherwise the window draws it. A click with the left mouse button raises
	/// Click and executes the item's command.
	/// </summary>
	public class MenuItem : HeaderedItemsControl, ICommandSource
	{
		private static DependencyObjectType _dType;

		/// <summary>Identifies the Click routed event.</summary>
		public static readonly RoutedEvent ClickEvent;

		/// <summary>Identifies the Icon dependency property.</summary>
		public static readonly DependencyProperty IconProperty;

		/// <summary>The space between the border and the header, in pixels.</summary>
		private const double HEADER_PADDING = 4.0;

		/// <summary>The height of a separator, in pixels.</summary>
		private const double SEPARATOR_HEIGHT = 5.0;

		/// <summary>The command and its parameter.</summary>
		private CommandData _commandData;

		/// <summary>Whether the item is a separator line instead of an item with a header.</summary>
		private bool _isSeparator = false;

		static MenuItem ()
		{
			_dType = DependencyObjectType.FromClrType (typeof (MenuItem));
			ClickEvent = EventManager.RegisterRoutedEvent ("Click", RoutingStrategy.Bubble, typeof (RoutedEventHandler), typeof (MenuItem));
			IconProperty = DependencyProperty.Register ("Icon", typeof (object), typeof (MenuItem),
				new FrameworkPropertyMetadata (null, FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback (OnIconChanged)));
		}

		/// <summary>
		/// Initializes a new instance of the MenuItem class.
		/// </summary>
		public MenuItem ()
		{
			AddHandler (UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler (HandleMouseLeftButtonUp), false);
		}

		internal override DependencyObjectType ThemeStyleKey
		{
			get { return _dType; }
		}

		/// <summary>Gets a new separator item, to add between two groups of items.</summary>
		public static FrameworkElement SEPARATOR
		{
			get {
				MenuItem separator = new MenuItem ();
				separator._isSeparator = true;
				return separator;
			}
		}

		/// <summary>Occurs when the item is clicked.</summary>
		public event RoutedEventHandler Click
		{
			add { AddHandler (ClickEvent, value, false); }
			remove { RemoveHandler (ClickEvent, value); }
		}

		/// <summary>Gets or sets the icon shown beside the header (e.g. an image).</summary>
		[Bindable (true), Category ("Appearance")]
		public object Icon
		{
			get { return GetValue (IconProperty); }
			set { SetValue (IconProperty, value); }
		}

		/// <summary>Gets the command the item executes when it is clicked.</summary>
		public ICommand Command
		{
			get { return _commandData.Command; }
		}

		/// <summary>Gets the parameter the command is executed with.</summary>
		public object CommandParameter
		{
			get { return _commandData.Parameter; }
		}

		/// <summary>
		/// Sets the command of this menu item.
		/// </summary>
		/// <param name="instance">The object that holds the command property; must not be null.</param>
		/// <param name="commandName">The name of the command property; must not be null or empty.</param>
		/// <param name="parameter">The parameter the command is executed with.</param>
		public void SetCommand (object instance, string commandName, object parameter)
		{
			Primitives.ButtonBase.SetCommand (ref _commandData, GetType ().Name, instance, commandName, parameter);
		}

		/// <summary>
		/// Sets a command of this item that is looked up when it is executed (see <see cref="DeferredCommand"/>).
		/// </summary>
		/// <param name="instance">The object that holds the command property, or whose data context holds it.</param>
		/// <param name="commandName">The name of the command property.</param>
		/// <param name="parameter">The parameter the command is executed with.</param>
		public void SetDeferredCommand (object instance, string commandName, object parameter)
		{
			_commandData.Command = new DeferredCommand (instance, commandName, parameter);
			_commandData.Parameter = parameter;
		}

		/// <summary>
		/// Gives the item its widget when it is added to a menu bar on an Xrw box (a menu button) or
		/// to an item of such a bar (an entry of that item's drop-down menu); a release on the widget
		/// is a click on the item.
		/// </summary>
		/// <param name="parent">The menu or menu item the item is added to.</param>
		internal void XrwAddTo (FrameworkElement parent)
		{
			XrwMenuButton button = parent.UnderlayingObjectForXaml as XrwMenuButton;
			XrwCore widget = null;
			if (parent.UnderlayingObjectForXaml is XrwBox) {
				widget = XrwMenuButtonForXaml.NewMenuButtonForXaml (parent, this, HeaderText);
				(parent.UnderlayingObjectForXaml as XrwBox).AddChild (widget);
			} else if (button != null && button.Menu != null) {
				widget = XrwSmeForXaml.NewSmeGadgetForXaml (parent, this, HeaderText);
				// The menu closes on the release before the item acts on it.
				button.Menu.AddChild (widget);
			}
			if (widget == null)
				return;
			SetUnderlayingObject (widget as XrwIObjectForXaml);
			OnIconChanged (this, new DependencyPropertyChangedEventArgs (IconProperty, null, Icon));
		}

		/// <summary>A sub-item joins the drop-down menu of this item's menu button.</summary>
		protected override void InternalAddChild (FrameworkElement element)
		{
			base.InternalAddChild (element);
			if (element is MenuItem)
				(element as MenuItem).XrwAddTo (this);
		}

		/// <summary>The header is the label of the item's widget, too.</summary>
		protected override bool InternalSetHeader (object text)
		{
			base.InternalSetHeader (text);
			if (UnderlayingObjectForXaml is XrwLabelBase)
				(UnderlayingObjectForXaml as XrwLabelBase).Label = HeaderText;
			return true;
		}

		/// <summary>The picture of an image icon is shown left of the label of the item's widget.</summary>
		private static void OnIconChanged (DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			MenuItem item = d as MenuItem;
			Image image = e.NewValue as Image;
			XrwImage picture = (image != null ? image.UnderlayingObjectForXaml as XrwImage : null);
			if (item.UnderlayingObjectForXaml is XrwLabelBase && picture != null && picture.Bitmap != null)
				(item.UnderlayingObjectForXaml as XrwLabelBase).SetLeftBitmap (picture.Bitmap, true);
			FrameworkElement.InvalidateVisualAfterPropertyChanged (d, e);
		}

		/// <summary>The header as it is shown: without the underscore that marks the access key.</summary>
		private string HeaderText
		{
			get {
				string text = (Header != null) ? Header.ToString () : "";
				int accessKey = text.IndexOf ('_');

				return (accessKey >= 0) ? text.Remove (accessKey, 1) : text;
			}
		}

		private void HandleMouseLeftButtonUp (object sender, MouseButtonEventArgs e)
		{
			// An item on its own widget is clicked by the widget's release: FrameworkElement
			// raises Click and executes the command then.
			if (_isSeparator || !IsEnabled || UnderlayingObjectForXaml != null)
				return;

			e.Handled = true;
			OnClick ();
		}

		/// <summary>
		/// Raises Click and then executes the command.
		/// </summary>
		protected virtual void OnClick ()
		{
			RaiseEvent (new RoutedEventArgs (ClickEvent, this));

			ICommand command = _commandData.Command;
			if (command != null)
				command.Execute (_commandData.Parameter);
		}

		/// <summary>
		/// The size of the header text (with padding), or the height of a separator line.
		/// </summary>
		protected override Size MeasureOverride (Size availableSize)
		{
			Thickness border = BorderThickness;

			if (_isSeparator)
				return new Size (border.Width, SEPARATOR_HEIGHT + border.Height);

			IntPtr surface = CairoLib.cairo_recording_surface_create (CairoLib.CairoContent.ColorAlpha, IntPtr.Zero);
			IntPtr cr = CairoLib.cairo_create (surface);
			CairoLib.CairoFontExtents font;
			CairoLib.CairoTextExtents text;

			CairoLib.cairo_select_font_face (cr, FontFamily,
				FontStyle == FontStyle.Italic ? CairoLib.CairoFontSlant.Italic :
				FontStyle == FontStyle.Oblique ? CairoLib.CairoFontSlant.Oblique : CairoLib.CairoFontSlant.Normal,
				FontWeight == FontWeight.Bold ? CairoLib.CairoFontWeight.Bold : CairoLib.CairoFontWeight.Normal);
			CairoLib.cairo_set_font_size (cr, FontSize);
			CairoLib.cairo_font_extents (cr, out font);
			CairoLib.cairo_text_extents (cr, HeaderText, out text);
			CairoLib.cairo_destroy (cr);
			CairoLib.cairo_surface_destroy (surface);

			return new Size (Math.Ceiling (text.x_advance) + 2 * HEADER_PADDING + border.Width,
				Math.Ceiling (font.ascent + font.descent) + 2 * HEADER_PADDING + border.Height);
		}

		/// <summary>
		/// Draws background and border, then the header (or the separator line) in the foreground
		/// brush.
		/// </summary>
		protected override void OnRender (DrawingContext drawingContext)
		{
			base.OnRender (drawingContext);

			Brush foreground = Foreground;
			if (foreground == null || foreground.X11BrushInfo == null)
				return;

			Rect bounds = new Rect (0, 0, RenderSize.Width, RenderSize.Height);
			drawingContext.Instructions.Add (new ShaderBrush (foreground.X11BrushInfo, bounds));
			drawingContext.Instructions.Add (new ShaderLineWidth (1));

			if (_isSeparator) {
				drawingContext.Instructions.Add (new ShaderMoveTo (HEADER_PADDING, RenderSize.Height / 2));
				drawingContext.Instructions.Add (new ShaderLineTo (RenderSize.Width - HEADER_PADDING, RenderSize.Height / 2));
				drawingContext.Instructions.Add (new ShaderStroke ());
				return;
			}

			drawingContext.Instructions.Add (new ShaderSimpleTextAligned (HeaderText, bounds, FontFamily, FontStyle, FontWeight,
				FontSize, HorizontalAlignment.Left, VerticalAlignment.Center,
				(int)HEADER_PADDING, (int)HEADER_PADDING, (int)HEADER_PADDING, (int)HEADER_PADDING));
		}
	}
}

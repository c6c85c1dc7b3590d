using System;
using System.Windows;
using System.Windows.Controls.Primitives;

using XrwXAML;

namespace System.Windows.Controls
{
	/// <summary>
	/// A push button on an Xrw command widget. A string content is the button's label; the button
	/// raises Click and executes its command when it is clicked.
	/// </summary>
	public class Button : ButtonBase
	{
		private static DependencyObjectType _dType;

		static Button ()
		{
			_dType = DependencyObjectType.FromClrType (typeof (Button));
			// The content of a button goes to the label of its widget.
			ContentProperty.OverrideMetadata (typeof (Button), new FrameworkPropertyMetadata ((object)"",
				FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback (OnButtonContentChanged)));
		}

		/// <summary>
		/// Initializes a new instance of the Button class; at least one window must exist, the
		/// button's widget is created in the most recently created one.
		/// </summary>
		public Button ()
		{
			WindowBase window = RecentlyCreatedWindow;
			if (window == null)
				throw new NullReferenceException ("The current application must have at least one 'Window'!");

			SetUnderlayingObject (XrwCommandForXaml.NewCommandWidgetForXaml (window, this, ""));
		}

		internal override DependencyObjectType ThemeStyleKey
		{
			get { return _dType; }
		}

		private XrwCommandForXaml UnderlayingCommand
		{
			get { return UnderlayingObjectForXaml as XrwCommandForXaml; }
		}

		private static void OnButtonContentChanged (DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			Button button = d as Button;
			if (button == null)
				return;

			button.RemoveLogicalChild (e.OldValue);
			if (e.NewValue is FrameworkElement)
				button.AddLogicalChild (e.NewValue);
			else if (button.UnderlayingCommand != null)
				button.UnderlayingCommand.Label = (e.NewValue != null) ? e.NewValue.ToString () : "";
			button.InvalidateVisual ();
		}

		/// <summary>An element added as child becomes the content.</summary>
		protected override void InternalAddChild (FrameworkElement element)
		{
			Content = element;
		}

		/// <summary>A text added as child becomes the content.</summary>
		protected override void InternalAddText (string text)
		{
			Content = text;
		}
	}
}

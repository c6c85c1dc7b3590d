using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

using XrwXAML;

namespace System.Windows.Controls
{
	/// <summary>
	/// A line of text on an Xrw label gadget.
	/// </summary>
	public class TextBlock : FrameworkElement
	{
		private static DependencyObjectType _dType;

		/// <summary>Identifies the Text dependency property.</summary>
		public static readonly DependencyProperty TextProperty;

		/// <summary>Identifies the Background dependency property.</summary>
		public static readonly DependencyProperty BackgroundProperty;

		static TextBlock ()
		{
			_dType = DependencyObjectType.FromClrType (typeof (TextBlock));
			TextProperty = DependencyProperty.Register ("Text", typeof (string), typeof (TextBlock),
				new FrameworkPropertyMetadata ("", FrameworkPropertyMetadataOptions.AffectsMeasure, new PropertyChangedCallback (OnTextChanged)));
			BackgroundProperty = DependencyProperty.Register ("Background", typeof (Brush), typeof (TextBlock),
				new FrameworkPropertyMetadata (null, FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback (OnBackgroundChanged)));
		}

		/// <summary>
		/// Initializes a new instance of the TextBlock class; at least one window must exist, the
		/// text's gadget is created in the most recently created one.
		/// </summary>
		public TextBlock ()
		{
			WindowBase window = RecentlyCreatedWindow;
			if (window == null)
				throw new NullReferenceException ("The current application must have at least one 'Window'!");

			XrwLabelForXaml label = XrwLabelForXaml.NewLabelGadgetForXaml (window, this, "");
			// As in WPF, the text starts at the left.
			label.HorzTextAlign = 0.0f;
			SetUnderlayingObject (label);
		}

		internal override DependencyObjectType ThemeStyleKey
		{
			get { return _dType; }
		}

		private XrwLabelForXaml UnderlayingLabel
		{
			get { return UnderlayingObjectForXaml as XrwLabelForXaml; }
		}

		/// <summary>Gets or sets the text.</summary>
		[Bindable (true), Category ("Content")]
		public string Text
		{
			get { return (string)GetValue (TextProperty); }
			set { SetValue (TextProperty, value); }
		}

		/// <summary>Gets or sets the brush the background is filled with.</summary>
		[Bindable (true), Category ("Appearance")]
		public Brush Background
		{
			get { return (Brush)GetValue (BackgroundProperty); }
			set { SetValue (BackgroundProperty, value); }
		}

		/// <summary>Gets or sets the font family: a family name ("Arial") or the source of an X server font family ("Misc-Fixed").</summary>
		public string FontFamily
		{
			get { return UnderlayingLabel.GetFontFamily (); }
			set { UnderlayingLabel.SetFontFamily (value); InvalidateVisual (); }
		}

		/// <summary>Gets or sets the font size in pixels.</summary>
		public double FontSize
		{
			get { return UnderlayingLabel.GetFontSize (); }
			set { UnderlayingLabel.SetFontSize ((float)value); InvalidateVisual (); }
		}

		/// <summary>Gets or sets the font stretch.</summary>
		public FontStretch FontStretch
		{
			get { return UnderlayingLabel.GetFontStretch (); }
			set { UnderlayingLabel.SetFontStretch (value); InvalidateVisual (); }
		}

		/// <summary>Gets or sets the font style.</summary>
		public FontStyle FontStyle
		{
			get { return UnderlayingLabel.GetFontStyle (); }
			set { UnderlayingLabel.SetFontStyle (value); InvalidateVisual (); }
		}

		/// <summary>Gets or sets the font weight.</summary>
		public FontWeight FontWeight
		{
			get { return UnderlayingLabel.GetFontWeight (); }
			set { UnderlayingLabel.SetFontWeight (value); InvalidateVisual (); }
		}

		/// <summary>Gets or sets whether a content presenter created the text block to show its string content.</summary>
		internal bool IsContentPresenterContainer
		{
			get;
			set;
		}

		private static void OnTextChanged (DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			TextBlock textBlock = d as TextBlock;

			if (textBlock != null && textBlock.UnderlayingLabel != null) {
				textBlock.UnderlayingLabel.Label = (e.NewValue != null) ? e.NewValue.ToString () : "";
				textBlock.InvalidateVisual ();
			}
		}

		private static void OnBackgroundChanged (DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			TextBlock textBlock = d as TextBlock;
			Brush brush = e.NewValue as Brush;

			if (textBlock != null && textBlock.UnderlayingLabel != null) {
				((XrwICoreForXaml)textBlock.UnderlayingLabel).BackgroundBrush = (brush != null) ? brush.X11BrushInfo : null;
				textBlock.InvalidateVisual ();
			}
		}
	}
}

using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Markup;
using X11;

namespace System.Windows.Controls {
	/// <summary>
	/// Control showing a single content element; Content takes precedence over the first visual
	/// child in measure, arrange, render and shade.
	/// </summary>
	public class ContentControl : Control, IAddChild {
		
		#region Private/Internal Fields

		private static DependencyObjectType _dType;
		
        /// <summary>
        ///     The DependencyProperty for the Content property.
        ///     Flags:              Can be used in styles
        ///                         Default Value: ""
        /// </summary>
        public static readonly DependencyProperty ContentProperty;

		/// <summary>
		/// Make it possible to define a format string for the displayed content to create localize-able applications.
		/// </summary>
		public static readonly DependencyProperty ContentStringFormatProperty;
		private string _contentStringFormat = null;
		#endregion

		#region Construction

		public ContentControl() {
		}
		
		static ContentControl() {
			// The type key is computed once and returned as ThemeStyleKey for every instance.
			ContentControl._dType = DependencyObjectType.FromClrType(typeof (ContentControl));
			ContentProperty = 
				DependencyProperty.Register(	"Content", 
												typeof(object), 
												typeof(ContentControl),
												new FrameworkPropertyMetadata((object) "",
																	          FrameworkPropertyMetadataOptions.AffectsRender,
																	          new PropertyChangedCallback(OnContentChanged)));
			ContentStringFormatProperty = 
				DependencyProperty.Register(	"ContentStringFormat", 
												typeof(string), 
												typeof(ContentControl),
												new FrameworkPropertyMetadata(null, 
																			  FrameworkPropertyMetadataOptions.None, 
																			  new PropertyChangedCallback(OnContentStringFormatChanged)));
		}
		#endregion
		
		#region Nested Interface 'IAddChild'
		/// <summary>
		/// The element is added both through the overridable hook and as visual child; the base
		/// hook throws NotSupportedException, so subclasses must override it.
		/// </summary>
		void IAddChild.AddChild(FrameworkElement element) {
			InternalAddChild(element);
			// HACK Only works for Button because InternalAddChild is overwritten in Button.
			AddVisualChild (element);
		}
		
		void IAddChild.AddText(string text) {
			InternalAddText (text);
		}
		#endregion
		
		#region Virtual Properties
		
		internal override DependencyObjectType ThemeStyleKey { get { return _dType; } }

		public bool HasContent { 
			get {
				return InternalContent != null;
			} 
		}
		
		/// <summary>
        ///     An object for the content of the ContentControl.
        ///     This is a property that can be set either for:
        ///       <ul>
        ///       <li>Non-composite scenarios (scenarios where UIElements cannot
        ///       be displayed in the content)</li>
        ///       <li>In XAML, where the content is specified as a child tag.</li>
        ///       </ul>
        /// </summary>
        [Bindable(true)]
        public Object Content {
            // Reads through the virtual InternalContent, so a subclass override changes what
            // Content returns.
            get { return InternalContent; }
            set { SetValue(ContentProperty, value); }
        }

		/// <summary>
		/// Virtual accessor counterpart of 'Content' property.
		/// </summary>
        public override Object InternalContent {
			get {
				return GetValue (ContentProperty);
			}
		}
		
		/// <summary>Get or set the content format string.</summary>
		[
				Bindable(true),
				Browsable(true),
				Category("Appearance"),
				Description("Get or set the content format string."),
				BindsTwoWayByDefault(true)
		]
		public string ContentStringFormat {
			get { return (string) GetValue(ContentStringFormatProperty); }
			set {
				SetValue(ContentStringFormatProperty, value);
				// Redrawn immediately as well as by the property-changed callback.
				InvalidateVisual ();
			}
		}
		#endregion
		
        ///  Called when ContentProperty is invalidated on "d."
        private static void OnContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            ContentControl ctrl = d as ContentControl;
            if (ctrl != null) {
                // Old content is detached before the new one is attached, so replacing content
                // never leaves both as logical children.
                ctrl.RemoveLogicalChild(e.OldValue);
            }

            if (ctrl != null) {
                ctrl.AddLogicalChild(e.NewValue);
            }
            FrameworkElement.InvalidateVisualAfterPropertyChanged(d, e);
        }
		
        ///  Called when ContentStringFormatProperty is invalidated on "d."
        private static void OnContentStringFormatChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			FrameworkElement.InvalidateVisualAfterPropertyChanged(d, e);
        }
		
		#region Virtual Methods
		
		protected virtual void InternalAddChild (FrameworkElement element) {
			throw new NotSupportedException();
		}
		
		protected virtual void InternalAddText (string text) {
			throw new NotSupportedException();
		}
		#endregion
		
		#region Overriden Methods 
		
		#region Shading
		/// <summary>
		/// Plays this control's own shader pipe first, then shades the first visual child and the
		/// content; the result is true only if every shaded child returned true.
		/// </summary>
		public override bool Shade(IGraphics g) {
			ShaderPipe SPipe = ShaderTree.CurrentTree.FindPipe (this);
			if (SPipe != null) {
				SPipe.Play (g);
			}
			bool res = true;
			if (VisualChildrenCount > 0) {
				FrameworkElement FChild = GetVisualChild (0) as FrameworkElement;
				if (FChild != null) {
					res &= FChild.Shade(g);
				}
			}
			// If the content is also the first visual child it is shaded twice.
			if (Content is FrameworkElement) {
				res &= ((FrameworkElement)Content).Shade(g);
			}
			return res;
		}
		#endregion
		
		#region Event Handlers
		protected override Size ArrangeOverride(Size arrangeSize) {
			// The base result is ignored; the full arrange size is always reported.
			base.ArrangeOverride(arrangeSize);
			
			if( Content is FrameworkElement ) 
			{
				Thickness tPadding = Padding;
				// Offset is the padding (the visual offset already holds the margin) and size
				// subtracts only padding; e.g. padding 3 each side in 100 wide gives x 3, width 94.
				Rect rChild = new Rect( tPadding.Left, tPadding.Top, arrangeSize.Width - tPadding.Width, arrangeSize.Height - tPadding.Height);
				((FrameworkElement)Content).Arrange( rChild );
			} 
			else if( InternalVisualChildrenCount > 0 ) 
			{
				UIElement uChild = InternalGetVisualChild(0) as UIElement;
				if( uChild != null ) 
				{
					Thickness tPadding = Padding;
					Rect rChild = new Rect( tPadding.Left, tPadding.Top, arrangeSize.Width - tPadding.Width, arrangeSize.Height - tPadding.Height);
					uChild.Arrange( rChild );
				}
			}
			return arrangeSize;
		}
		
		protected override Size MeasureOverride(Size availableSize) {
			Thickness tPadding = Padding;
			Size sDesired = new Size(0, 0);
			if( Content is FrameworkElement ) {
				// Available space minus padding, clamped at zero; e.g. width 10 with padding 6+6
				// measures the child at 0 and desires 12.
				Size sChild = new Size(Math.Max(0, availableSize.Width - tPadding.Width), Math.Max(0, availableSize.Height - tPadding.Height));
				FrameworkElement fe = (FrameworkElement) Content;
				fe.Measure(sChild);
				sDesired = fe.DesiredSize;
			}
			else if( VisualChildrenCount > 0 ) {
				UIElement uChild = GetVisualChild(0) as UIElement;
				if( uChild != null ) {
					Size sChild = new Size(Math.Max(0, availableSize.Width - tPadding.Width), Math.Max(0, availableSize.Height - tPadding.Height));
					uChild.Measure(sChild);
					sDesired = uChild.DesiredSize;
				}
			}
			// Padding is added back so the child's desired size plus padding is reported, even
			// with no child (padding alone).
			return new Size( sDesired.Width + tPadding.Width, sDesired.Height + tPadding.Height);
		}

		protected override void RenderOverride () {
			base.RenderOverride();
			if( Content is FrameworkElement ) {
				((FrameworkElement)Content).Render();
			}
			else if( InternalVisualChildrenCount > 0 ) {
				UIElement uChild = InternalGetVisualChild(0) as UIElement;
				if( uChild != null ) {
					uChild.Render();
				}
			}
		}
		#endregion
		#endregion
	}// class ContentControl
}// namespace System.Windows.Controls

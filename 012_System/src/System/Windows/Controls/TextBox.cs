using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Forms;
using XrwXAML;
using Xrw;
using X11; // PixelFormat
using Drawing=System.Drawing;
using SizeDouble=System.Windows.Size;
using PointDouble=System.Windows.Point;
using RectangleDouble=System.Windows.Rect;
using ColorSet=Xrw.XrwTheme.XrwGeneralColorSet;
using ColorIndex=Xrw.XrwTheme.XrwGeneralColorSet.IndexOfElements;

using XrwColorRGB=X11.TColorRGB;
using XrwColor=X11.TColor;

namespace System.Windows.Controls
{
    /// <summary>
    /// Text input backed by an Xrw text widget. Text and TextAlignment are read from and written to
    /// the widget through the metadata callbacks, not from the dependency-property store.
    /// </summary>
    public class TextBox : ContentControl
    {
        static TextBox()
        {
            // Force read Type information.
            _dType = DependencyObjectType.FromClrType (typeof(TextBox));
			// In XAML I need callbacks, because the old XAML implementation asked me to.
			// The Callbacks call the Property of the underlying control. 
            XrwObjectPropertyMetadata meta = new XrwObjectPropertyMetadata(
                "",
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault | FrameworkPropertyMetadataOptions.AffectsRender,
                new PropertyChangedCallback (FrameworkElement.InvalidateVisualAfterPropertyChanged),
                null, // No coerce value callback.
                null, // No validation callback.
                GetText, // GetText callback instead of old GetValue callback.
                SetText ); // SetText callback instead of old SetValue callback.
            // Binds two ways by default, so a binding writes edits from the widget back to its
            // source. This relies on the ValueChanged handler in the constructor.
            TextBox.TextProperty = DependencyProperty.Register (
                "Text",
                typeof(string),
                typeof(TextBox),
                meta);
            // TextAlignment with callbacks.
            XrwObjectPropertyMetadata metaTextAlignment = new XrwObjectPropertyMetadata(
                TextAlignment.Left,
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault | FrameworkPropertyMetadataOptions.AffectsRender,
                new PropertyChangedCallback (FrameworkElement.InvalidateVisualAfterPropertyChanged),
                null, // No coerce value callback.
                null, // No validation callback.
                GetTextAlignment, // GetTextAlignment callback instead of old GetValue callback.
                SetTextAlignment ); // SetTextAlignment callback instead of old SetValue callback.
            TextBox.TextAlignmentProperty = DependencyProperty.Register (
                "TextAlignment",
                typeof(TextAlignment),
                typeof(TextBox),
                metaTextAlignment );
        }
        /// <summary>
        ///     Default constructor.
        /// </summary>
        public TextBox ()
        {
			// Cleared first, because Style updates that run during construction check this field
			// for null before applying the default border style.
			_defaultBorderStyle = null;
			// Query the last created X-Window in which I want to present myself:
			WindowBase XmlWindow = FrameworkElement.RecentlyCreatedWindow;
			if (XmlWindow == null) {
				// Each TextBox is tied to the most recently created window. Creating one before
				// any Window exists throws.
				throw new System.NullReferenceException("The current application must have at least one 'Window'!");
			}
			// Create a Xrw Text In- and Output.
			XrwTextForXaml newText = XrwTextForXaml.NewTextForXaml (XmlWindow, this);
            // Both shadow colors are set equal, so the frame draws in a single color instead of a
            // 3D bevel.
            newText.ShadowColorLight = newText.ShadowColorDark; // This should be close to the parents background color, so the filled parents background area is visible.
			// Standard border.
			newText.FrameType = X11.TFrameType.Flat;
			newText.FrameWidth = 0;
			// A bit special: When XrwText has an enter, leave or value changed-event,
			// I have to instruct the correspondent DependencyObject to call backs with:
			newText.RegisterDefaultEvents();
			newText.Enter += (source,e)=>{ this.RaiseGotFocus(); };
			newText.Leave += (source,e)=>{ this.RaiseLostFocus(); };
			newText.ValueChanged += (source,newValue)=>{ // This is a standard, which informs XAML's DataBinding mechanism:
			    // The old value is given the same value as the new one. Listeners should not use
			    // the old value to find out what changed.
			    DependencyPropertyChangedEventArgs args = new DependencyPropertyChangedEventArgs(TextBox.TextProperty, newValue, newValue);
			    this.NotifyPropertyValueChanged(args);
			};
			// Finished creation, set and configurate the new underlaying object:
			this.SetUnderlayingObject(newText);
			// Used only when UpdateStyle receives a null style: it gives a 2-pixel gray border.
			this._defaultBorderStyle =
			    new Style(
			    typeof(TextBox),
			    null, // No base style information.
			    new Setter[] {
				  new Setter( Control.BorderThicknessProperty, new Thickness(2) ),
				  new Setter( Control.BorderBrushProperty, new System.Windows.Media.SolidColorBrush(Media.Color.FromScUInt32(0xFFCCCCCC)) ) } );
			// Pushes the default Left alignment into the widget, so the widget and the property
			// agree from the start.
			TextBox.SetTextAlignment (this, this.TextAlignment);
        }

        /// <summary>
        ///     Gets the theme style key corresponding to this object's Type
        ///     for use as a lookup into themes.  If one is not found,
        ///     the Theme Style key will be used instead.
        /// </summary>
        internal override DependencyObjectType ThemeStyleKey
        {
            get { return _dType; }
        }

        public bool Sensitive
        {
            get { return UnderlayingText.Sensitive; }
            set { UnderlayingText.Sensitive = value; this.InvalidateVisual();}
        }

        // ------------------------------ Properties  - static constructors used ------------------------------
        private static DependencyObjectType _dType;
        /// <summary>
        /// DependencyProperty for <see cref="Text" /> property.
        /// </summary>
        public static readonly DependencyProperty TextProperty;
        public static readonly DependencyProperty TextAlignmentProperty;
        // ------------------------------ End Properties  - static constructors used ------------------------------
		
        /// <summary>
        /// <para>TextProperty is an Attached property. Text property returns the value of this property for this object .</para>
        /// <para>Use this property when binding data to the Text.</para>
        /// </summary>
        [Bindable (true), Browsable(true), BindsTwoWayByDefault(true), CategoryAttribute ("Data"), DescriptionAttribute("Get or set the text to display.")]
		public string Text
		{
			get
			{
				// ToString means a null value would throw here instead of returning null.
				return GetValue(TextProperty).ToString();
			}
			set
			{
				SetValue(TextProperty, value);
			}
		}
		
        [Bindable (true), Browsable (true), BindsTwoWayByDefault(true), CategoryAttribute ("Appearance"), DescriptionAttribute ("Get or set the text to display.")]
		public TextAlignment TextAlignment
		{
			get
			{
				return (TextAlignment)GetValue(TextAlignmentProperty);
			}
			set
			{
				SetValue(TextAlignmentProperty, value);
				this.InvalidateVisual();
			}
		}
		

		#region Self-Defined Methods and Properties
        private XrwTextForXaml UnderlayingText
		{
            get { return this.UnderlayingObjectForXaml as XrwTextForXaml; }
		}
        public virtual X11.TFrameType FrameType {
			get {
				return UnderlayingText.FrameType;
			}
			set {
				UnderlayingText.FrameType = value;
			}
		}
		/// <summary>
		/// Falls back in this order: buffered parent, then _parent, then the most recent window. As
		/// a result it never returns null while any window exists.
		/// </summary>
		public override object Parent {
			get {
				if (this.ParentBuffer != null) {
					return this.ParentBuffer;
				}
				else if (this._parent != null) {
					return _parent;
				}
				else {
					return System.Windows.FrameworkElement.RecentlyCreatedWindow;
				}
			}
		}
		// Defines a getter instead of a Get-,SetValue trick, which would make it inflexible.
		private static Object GetText( System.Windows.DependencyObject d ) {
			if (!(d is TextBox))
				throw new System.ArgumentException("The DependencyObject 'd' must be of type 'TextBox'.");
            return ((TextBox)d).UnderlayingText.Text;
		}
		// Defines a setter instead of a Get-,SetValue trick, which would make it inflexible.
		private static void SetText( System.Windows.DependencyObject d, Object value ) {
			if (!(d is TextBox))
				throw new System.ArgumentException("The DependencyObject 'd' must be of type 'TextBox'.");
            ((TextBox)d).UnderlayingText.Text = (value == null ? String.Empty : value.ToString());
		}
		// Defines a getter instead of a Get-,SetValue trick, which would make it inflexible.
		private static Object GetTextAlignment( System.Windows.DependencyObject d ) {
			if (!(d is TextBox))
				throw new System.ArgumentException("The DependencyObject 'd' must be of type 'TextBox'.");
            // The widget stores alignment as a fraction from 0 to 1. Values below 0.25 map to
            // Left, values above 0.75 map to Right, and everything in between maps to Center.
            // Example: 0.5 maps to Center.
            if (((TextBox)d).UnderlayingText.HorzTextAlign < ((float)0.25)) {
                return TextAlignment.Left;
            } else if (((TextBox)d).UnderlayingText.HorzTextAlign > ((float)0.75)) {
                return TextAlignment.Right;
            } else {
                return TextAlignment.Center;
            }
		}
		// Defines a setter instead of a Get-,SetValue trick, which would make it inflexible.
		private static void SetTextAlignment( System.Windows.DependencyObject d, Object value ) {
			if (!(d is TextBox))
				throw new System.ArgumentException("The DependencyObject 'd' must be of type 'TextBox'.");
			// The exact type must match. A boxed integer with the same numeric value is rejected.
			if (typeof(TextAlignment) != value.GetType())
				throw new System.ArgumentException("The object 'value' must be of type 'Xrw.TextAlignment'.");
			if ((TextAlignment)value == TextAlignment.Left) {
			    ((TextBox)d).UnderlayingText.HorzTextAlign = 0.0f;
			} else if ((TextAlignment)value == TextAlignment.Right) {
			    ((TextBox)d).UnderlayingText.HorzTextAlign = 1.0f;
			} else {
			    ((TextBox)d).UnderlayingText.HorzTextAlign = 0.5f;
			}
		}

		protected override System.Windows.Media.Brush InternalGetBorderBrush ()
		{
            return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromTColor(this.UnderlayingText.ShadowColorLight));
		}

		protected override bool InternalSetBorderBrush (System.Windows.Media.Brush background)
		{
		    // Only the lowest color of the brush is used, so gradients collapse to one color. The
		    // return value is true only when the color actually changed.
		    if (this.UnderlayingText.ShadowColorLight.ARGB != background.X11BrushInfo.LowestColor.ARGB) {
				this.UnderlayingText.ShadowColorDark = background.X11BrushInfo.LowestColor;
				this.UnderlayingText.ShadowColorLight = this.UnderlayingText.ShadowColorDark;
				return true;
			}
			return false;
		}
		#endregion
		
		#region XAML Internal Methods and Members -- Kind of Inheritance
		protected System.Windows.Style _defaultBorderStyle;

		/// <summary>
		/// A non-null style has its setters forwarded to the widget's wrapper. Only a null style
		/// falls back to the default border setters.
		/// </summary>
		protected override void UpdateStyle (Style oldValue, Style newValue)
		{
			base.UpdateStyle (oldValue, newValue);
			if (newValue != null) {
				foreach (Setter setter in newValue.Setters) {
					this.UnderlayingText.XamlWrapper.SetValue(setter.Property, setter.Value);
				}
			}
			else if (this._defaultBorderStyle != null) {
				foreach (Setter setter in this._defaultBorderStyle.Setters) {
					this.UnderlayingText.XamlWrapper.SetValue(setter.Property, setter.Value);
				}
			}
			this.InvalidateVisual();
		}
        #endregion
    }
}

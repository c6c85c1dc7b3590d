/*
 * Shows a control's content, either as text or as a child element. When a window already exists at
 * construction, the text goes to an Xrw label gadget of that window, and OnRender also draws
 * string content itself through text shader instructions. The static constructor hooks the content
 * property to OnLabelContentChanged, which keeps the logical child and the gadget text in step.
 * Foreground and font settings live in the first cairo style of a lazily created
 * AttributeStoreForStylableText. At render time a templated parent that is a Control overrides
 * them, and so can an IsEnabled trigger.
 */
using X11;
using Xrw;
using System.Windows.Media;

namespace System.Windows.Controls
{
    public class Label : ContentControl
    {
        #region Constructors

        /// <summary>
        /// Delegates to the string constructor with empty text, so a window gadget is still created
        /// when a window exists.
        /// </summary>
        public Label() : this("")
        {
        }

        /// <summary>
        /// Stays null until ContentPresenterAttributeStore is first read.
        /// </summary>
        private AttributeStoreForStylableText _contentPresenterAttributeStore = null;

        /// <summary>
        /// A label made while a window exists shows its content on an Xrw label gadget of the most
        /// recently created window, so it can be a child of a panel on an Xrw widget.
        /// </summary>
        public Label(string label)
        {
            XrwXAML.WindowBase window = RecentlyCreatedWindow;
            if (window != null)
                SetUnderlayingObject(XrwXAML.XrwLabelForXaml.NewLabelGadgetForXaml(window, this, label));
            // Assigned after the gadget is set, so that the content-changed callback finds the
            // gadget and can pass the text on to it.
            Content = label;
        }
        static Label()
        {
            // Computed once for the Label type and returned by ThemeStyleKey, so a derived class
            // gets the Label key unless it overrides that property.
            _dType = DependencyObjectType.FromClrType(typeof(Label));
            // The default of "" matches what the parameterless constructor passes; the registered
            // callback routes content changes through OnLabelContentChanged.
            ContentProperty.OverrideMetadata(typeof(Label), new FrameworkPropertyMetadata((object)"",
                FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback(OnLabelContentChanged)));
        }

        /// <summary>
        /// The content becomes the logical child; a content that is no element is the text of the gadget.
        /// </summary>
        private static void OnLabelContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Label label = d as Label;
            // The old content is detached before the new one is attached, so after a replacement
            // only the new value is the logical child.
            label.RemoveLogicalChild(e.OldValue);
            label.AddLogicalChild(e.NewValue);
            // Element content is left to the logical tree and its own rendering; any other value
            // reaches the gadget as text, e.g. 42 becomes "42" and null becomes an empty string.
            if (label.UnderlayingObjectForXaml is XrwXAML.XrwLabelForXaml && !(e.NewValue is FrameworkElement))
                (label.UnderlayingObjectForXaml as XrwXAML.XrwLabelForXaml).Label = (e.NewValue != null ? e.NewValue.ToString() : "");
            FrameworkElement.InvalidateVisualAfterPropertyChanged(d, e);
        }

        #endregion Constructors

        static DependencyObjectType _dType;

        internal override DependencyObjectType ThemeStyleKey
        {
            get
            {
                return _dType;
            }
        }

        public AttributeStoreForStylableText ContentPresenterAttributeStore
        {
            get
            {
                // Created on the first read; later reads return the same instance.
                if (this._contentPresenterAttributeStore == null)
                {
                    this._contentPresenterAttributeStore = new AttributeStoreForStylableText();
                }

                return this._contentPresenterAttributeStore;
            }
        }
        public Double FrameWidth
        {
            get
            {
                return this.AttributeStore.FrameWidth;
            }
            set
            {
                // The store holds whole numbers, so the fraction is cut off: 2.7 is stored and
                // read back as 2.
                this.AttributeStore.FrameWidth = (int)value;
            }
        }
        public override object Parent
        {
            get
            {
                return this.ParentBuffer;
            }
        }

        /// <summary>
        /// Fixed margins of 5 that are passed to the aligned-text shader as left and right indents
        /// and as spacing before and after.
        /// </summary>
        static int StandardLeftLineIndent = 5;
        static int StandardRightLineIndent = 5;
        static int StandardLineSpacingBefore = 5;
        static int StandardLineSpacingAfter = 5;

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            // The brush is chosen in order: the templated parent's Foreground when that parent is
            // a Control and has one, else this label's Foreground, else null, which later
            // suppresses text drawing.
            X11BrushInfo x11FgBrush = (this.TemplatedParent is Control &&
                ((this.TemplatedParent as Control).Foreground != null)) ? (this.TemplatedParent as Control).Foreground.X11BrushInfo :
                    (this.Foreground != null) ? this.Foreground.X11BrushInfo : null;
            // Font settings come from the templated parent only when it is a Control; otherwise
            // they come from this label.
            string fontFamily = this.TemplatedParent is Control ? (this.TemplatedParent as Control).FontFamily : this.FontFamily;
            double fontSize = this.TemplatedParent is Control ? (this.TemplatedParent as Control).FontSize : this.FontSize;
            FontStyle fontStyle = this.TemplatedParent is Control ? (this.TemplatedParent as Control).FontStyle : this.FontStyle;
            FontStretch fontStretch = this.TemplatedParent is Control ? (this.TemplatedParent as Control).FontStretch : this.FontStretch;
            FontWeight fontWeight = this.TemplatedParent is Control ? (this.TemplatedParent as Control).FontWeight : this.FontWeight;
            // These start at the enums' zero values; only the trigger helper below can change them
            // before they reach the text shader.
            HorizontalAlignment horzAlignment = 0;
            VerticalAlignment vertAlignment = 0;
            FrameworkElement tpFe = this.TemplatedParent as FrameworkElement;
            bool isEnabled = false;
            // With a templated parent, the label counts as enabled only if both the parent and the
            // label are enabled.
            if (tpFe != null)
            {
                isEnabled = tpFe.IsEnabled && this.IsEnabled;
            }
            else
            {
                isEnabled = this.IsEnabled;
            }
            Trigger trigger = null;
            // The IsEnabled trigger is looked up on the templated parent when there is one,
            // otherwise on this label.
            if (tpFe != null)
            {
                trigger = (tpFe.FindTrigger("IsEnabled") as Trigger);
            }
            else
            {
                trigger = (this.FindTrigger("IsEnabled") as Trigger);
            }
            // The trigger applies only when its value equals the current enabled state, e.g. a
            // trigger for false takes effect on a disabled label. The helper may then replace the
            // brush, font and alignment through the ref arguments.
            if (trigger != null &&
                ((bool)trigger.Value == isEnabled))
            {
                this.OnRenderForegroundHelper(trigger, ref x11FgBrush, ref fontFamily, ref fontSize,
                    ref fontStyle, ref fontStretch, ref fontWeight, ref horzAlignment, ref vertAlignment);
            }
            // Element content renders itself and string content is drawn here; content of any
            // other type draws nothing in this method.
            if (this.Content is FrameworkElement)
            {
                (this.Content as FrameworkElement).Render();
            }
            else if (this.Content is string)
            {
                // Drawing needs the chosen brush, which may come from the templated parent or a
                // trigger.
                X11BrushInfo x11Brush = x11FgBrush;
                // Without a brush no instructions are added, so the text is not drawn.
                if (x11Brush is X11BrushInfo)
                {
                    // The text is laid out in the full render size, inset by the standard indents
                    // and spacings.
                    Rect bounds = new Rect(0, 0, this.RenderSize.Width, this.RenderSize.Height);
                    drawingContext.Instructions.Add(new ShaderBrush(x11FgBrush, bounds));
                    drawingContext.Instructions.Add(new ShaderLineWidth(1));
                    drawingContext.Instructions.Add(new ShaderSimpleTextAligned(this.Content.ToString(), bounds, fontFamily, fontStyle, fontWeight,
                        fontSize, horzAlignment, vertAlignment,
                        StandardLeftLineIndent, StandardRightLineIndent, StandardLineSpacingBefore, StandardLineSpacingAfter));
                }
            }
        }

        protected override Size ArrangeOverride(Size arrangeSize)
        {
            return base.ArrangeOverride(arrangeSize);
        }

        /// <summary>
        /// The stylable text store is created on first read; the foreground and font overrides
        /// below cast it back to that type.
        /// </summary>
        public override AttributeStoreForRectObjAndFigure AttributeStore
        {
            get
            {
                if (_attributeStore == null)
                {
                    _attributeStore = new AttributeStoreForStylableText();
                }
                return this._attributeStore as AttributeStoreForRectObjAndFigure;
            }
            set
            {
                // A store of any other type is ignored, so the field keeps its previous value.
                if (value is AttributeStoreForStylableText)
                {
                    this._attributeStore = value;
                }
            }
        }

        #region Overrides from Control

        protected override Brush InternalGetBorderBrush()
        {
            // Only the light shadow color is read back, so a gradient set through
            // InternalSetBorderBrush comes back as a solid brush of its highest color.
            return new SolidColorBrush(System.Windows.Media.Color.FromTColor(this.AttributeStore.ShadowColorLight));
        }
        protected override bool InternalSetBorderBrush(Brush background)
        {
            this.AttributeStore.ShadowColorDark = background.X11BrushInfo.LowestColor;
            this.AttributeStore.ShadowColorLight = background.X11BrushInfo.HighestColor;
            // Unlike the foreground and font setters, this setter reports false after storing the
            // colors.
            return false;
        }
        protected override Brush InternalGetForeground()
        {
            AttributeStoreForStylableText attributeStore = this.AttributeStore as AttributeStoreForStylableText;
            // Makes sure CairoStyles[0] exists before it is indexed; each foreground and font
            // accessor below does the same.
            attributeStore.EnsureFirstCairoStyle();
            if (attributeStore.CairoStyles[0].Brush.Type == X11BrushInfo.BrushType.SolidColor)
            {
                return new SolidColorBrush(attributeStore.CairoStyles[0].Brush as X11SolidColorBrushInfo);
            }
            else if (attributeStore.CairoStyles[0].Brush.Type == X11BrushInfo.BrushType.LinearGradient)
            {
                return new LinearGradientBrush(attributeStore.CairoStyles[0].Brush as X11LinearGradientBrushInfo);
            }
            else if (attributeStore.CairoStyles[0].Brush.Type == X11BrushInfo.BrushType.RadialGradient)
            {
                return new RadialGradientBrush(attributeStore.CairoStyles[0].Brush as X11RadialGradientBrushInfo);
            }
            // Brush types other than solid color, linear gradient and radial gradient throw.
            throw new NotImplementedException();
        }
        protected override bool InternalSetForeground(Brush brush)
        {
            AttributeStoreForStylableText attributeStore = this.AttributeStore as AttributeStoreForStylableText;
            attributeStore.EnsureFirstCairoStyle();
            // Only the first cairo style changes, and the brush is stored as its X11 description.
            attributeStore.CairoStyles[0].Brush = brush.X11BrushInfo;
            return true;
        }
        protected override FontStretch InternalGetFontStretch()
        {
            AttributeStoreForStylableText attributeStore = this.AttributeStore as AttributeStoreForStylableText;
            attributeStore.EnsureFirstCairoStyle();
            return attributeStore.CairoStyles[0].FontStretch;
        }
        protected override bool InternalSetFontStretch(FontStretch fontStretch)
        {
            AttributeStoreForStylableText attributeStore = this.AttributeStore as AttributeStoreForStylableText;
            attributeStore.EnsureFirstCairoStyle();
            attributeStore.CairoStyles[0].FontStretch = fontStretch;
            return true;
        }
        protected override FontStyle InternalGetFontStyle()
        {
            AttributeStoreForStylableText attributeStore = this.AttributeStore as AttributeStoreForStylableText;
            attributeStore.EnsureFirstCairoStyle();
            return attributeStore.CairoStyles[0].FontStyle;
        }
        protected override bool InternalSetFontStyle(FontStyle fontStyle)
        {
            AttributeStoreForStylableText attributeStore = this.AttributeStore as AttributeStoreForStylableText;
            attributeStore.EnsureFirstCairoStyle();
            attributeStore.CairoStyles[0].FontStyle = fontStyle;
            return true;
        }
        protected override FontWeight InternalGetFontWeight()
        {
            AttributeStoreForStylableText attributeStore = this.AttributeStore as AttributeStoreForStylableText;
            attributeStore.EnsureFirstCairoStyle();
            return attributeStore.CairoStyles[0].FontWeight;
        }
        protected override bool InternalSetFontWeight(FontWeight fontWeight)
        {
            AttributeStoreForStylableText attributeStore = this.AttributeStore as AttributeStoreForStylableText;
            attributeStore.EnsureFirstCairoStyle();
            attributeStore.CairoStyles[0].FontWeight = fontWeight;
            // The gadget of a label in a window draws the text in that weight, too.
            if (this.UnderlayingCore != null)
                this.UnderlayingCore.SetFontWeight(fontWeight);
            return true;
        }
        
        #endregion Overrides from Control
    }
}

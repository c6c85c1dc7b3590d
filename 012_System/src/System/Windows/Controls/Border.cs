/*
 * Decorates one child with a background fill, up to four straight border edges and padding,
 * drawing through shader instructions collected in the DrawingContext. The static constructor
 * registers the dependency properties. Every one of them is registered with AffectsRender, and
 * BorderThickness, CornerRadius and Padding also with AffectsMeasure. MeasureOverride and
 * ArrangeOverride shrink the child's space by padding and border thickness. OnRender takes brushes
 * from the templated parent Control when it has them. It then lets the setters of matching
 * IsEnabled, IsMouseOver and IsPressed triggers override brushes and thickness, in that order,
 * before emitting the fill and the edge strokes.
 */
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

// Den Namespace von Xrw stelle ich hintendran, da einige Xrw und .NET Namen sonst in Konflikt geraten wuerden.
namespace System.Windows.Controls
{
    /// <summary>
    ///     Draws custom border.
    /// </summary>
    public class Border : Decorator
    {
        #region Static Area
             
        /// <summary>
        /// Runs once before Border is first used. The static readonly property fields below get
        /// their values only here, so any new property of this class must be registered in this
        /// constructor.
        /// </summary>
        static Border()
        {
            // Force read Type information.
            _dType = DependencyObjectType.FromClrType(typeof(Border));
            // Background joins Panel's property through AddOwner with a null default, so nothing
            // is filled until a brush comes from this property, a templated parent or a trigger
            // setter.
            FrameworkPropertyMetadata meta = new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender);
            Border.BackgroundProperty = Panel.BackgroundProperty.AddOwner(
                typeof(Border), meta);
            // Unlike Background, the border brush default is a brush object (Transparent), not
            // null, so the BorderBrush getter only returns null when null is set explicitly.
            FrameworkPropertyMetadata StandardBorderBrush = new FrameworkPropertyMetadata(Brushes.Transparent, FrameworkPropertyMetadataOptions.AffectsRender);
            BorderBrushProperty = DependencyProperty.Register("BorderBrush", typeof(Brush), typeof(Border), StandardBorderBrush);
            // Thickness values pass through IsThicknessValid before being stored, so a value it
            // rejects never reaches layout or rendering.
            FrameworkPropertyMetadata metadata =
                new FrameworkPropertyMetadata(new Thickness(0),
                    FrameworkPropertyMetadataOptions.AffectsRender |
                    FrameworkPropertyMetadataOptions.AffectsMeasure,
                    new PropertyChangedCallback(
                        FrameworkElement.InvalidateVisualAfterPropertyChanged),
                    null, // No coerce value callback.
                    new ValidateValueCallback(IsThicknessValid),
                    false);
            Border.BorderThicknessProperty =
                DependencyProperty.Register(
                    "BorderThickness",
                    typeof(Thickness),
                    typeof(Border),
                    metadata);
            // CornerRadius gets the same change callback and flags as BorderThickness, with
            // IsCornerRadiusValid as its check.
            FrameworkPropertyMetadata metadata2 =
                new FrameworkPropertyMetadata(new CornerRadius(0),
                    FrameworkPropertyMetadataOptions.AffectsRender |
                    FrameworkPropertyMetadataOptions.AffectsMeasure,
                    new PropertyChangedCallback(
                        FrameworkElement.InvalidateVisualAfterPropertyChanged),
                    null, // No coerce value callback.
                    new ValidateValueCallback(IsCornerRadiusValid),
                    false);
            Border.CornerRadiusProperty =
                DependencyProperty.Register(
                    "CornerRadius",
                    typeof(CornerRadius),
                    typeof(Border),
                    metadata2);
            // Padding shares the zero default and validator of BorderThickness; both are
            // subtracted from the child's space in MeasureOverride and ArrangeOverride.
            FrameworkPropertyMetadata metadata3 =
                new FrameworkPropertyMetadata(new Thickness(0),
                    FrameworkPropertyMetadataOptions.AffectsRender |
                    FrameworkPropertyMetadataOptions.AffectsMeasure,
                    new PropertyChangedCallback(
                        FrameworkElement.InvalidateVisualAfterPropertyChanged),
                    null, // No coerce value callback.
                    new ValidateValueCallback(IsThicknessValid),
                    false);
            Border.PaddingProperty =
                DependencyProperty.Register(
                    "Padding",
                    typeof(Thickness),
                    typeof(Border),
                    metadata3);
        }

        /// <summary>
        ///     The DepependencyProperty for the BackgroundProperty.
        /// </summary>
        public static readonly DependencyProperty BackgroundProperty;

        /// <summary>
        ///     The DependencyProperty for the BorderBrush property.
        /// </summary>
        public static readonly DependencyProperty BorderBrushProperty;

        /// <summary>
        ///     The Bordersize thickness added to the measured size.
        /// </summary>
        public static readonly DependencyProperty BorderThicknessProperty;

        /// <summary>
        ///     Radius for the border rounded corners.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty;

        /// <summary>
        ///     The amount to pad the child inside the Border in addition to any space from border and margin.
        /// </summary>
        public static readonly DependencyProperty PaddingProperty;



        #endregion Static Area

        /// <summary>
        /// Initializes a new instance of the Border class: made while a window exists, it is a frame
        /// of the most recently created window that its child goes into; otherwise the XAML layer
        /// draws it.
        /// </summary>
        public Border ()
        {
            // RecentlyCreatedWindow is read at construction time, so a Border belongs to whichever
            // window was created last before it; with no window, this constructor sets no
            // underlying object.
            WindowBase window = RecentlyCreatedWindow;
            if (window != null)
                SetUnderlayingObject (new XrwFrameForXaml (window, this, false, new Drawing.Point (0, 0), new Drawing.Size (-1, -1)));
        }

        /// <summary>
        /// Returns the DependencyObjectType captured in the static constructor, used as this type's
        /// theme style key.
        /// </summary>
        internal override DependencyObjectType ThemeStyleKey
        {
            get { return _dType; }
        }
        
        private static DependencyObjectType _dType;

        #region Dependency Property Definition
        /// <summary>
        ///     CLR Property Wrapper for BackgroundProperty.
        /// </summary>
        [Bindable(true), Browsable(true),CategoryAttribute ("Layout"), DescriptionAttribute("Get or set brush that describes the background of a control.")]
        public Brush Background
        {
            get
            {
                return (Brush)GetValue(BackgroundProperty);
            }
            set
            {
                SetValue(BackgroundProperty, value);
                this.InvalidateVisual();
            }
        }

        /// <summary>
        ///     Get/Set the BorderBrush property
        /// </summary>
        [Bindable(true), Browsable(true), CategoryAttribute("Layout"), DescriptionAttribute("Get or set border brush.")]
        public Brush BorderBrush
        {
            get
            {
                return (Brush)GetValue(BorderBrushProperty);
            }
            set
            {
                SetValue(BorderBrushProperty, value);
                // When the underlying object is an XrwCore, its light and dark shadow colors are
                // both set to the brush's LowestColor; a null brush or one without X11 brush info
                // leaves those colors as they were.
                XrwCore frame = UnderlayingObjectForXaml as XrwCore;
                if (frame != null && value != null && value.X11BrushInfo != null)
                    frame.ShadowColorLight = frame.ShadowColorDark = value.X11BrushInfo.LowestColor;
                this.InvalidateVisual();
            }
        }

        /// <summary>
        ///     Get/Set the BorderThickness property.
        /// </summary>
        [Bindable(true), Browsable(true), CategoryAttribute("Layout"), DescriptionAttribute("Get or set border thickness.")]
        public Thickness BorderThickness
        {
            get
            {
                return (Thickness)GetValue(BorderThicknessProperty);
            }
            set
            {
                SetValue(BorderThicknessProperty, value);
                this.InvalidateVisual();
            }
        }

        /// <summary>
        ///     CLR Property Wrapper for CornerRadiusProperty.
        /// </summary>
        public CornerRadius CornerRadius
        {
            get
            {
                return (CornerRadius)GetValue(CornerRadiusProperty);
            }
            set
            {
                SetValue(CornerRadiusProperty, value);
            }
        }

        /// <summary>
        ///     Padding around child inside this Border - default 0!
        /// </summary>
        [Bindable(true), Browsable(true), CategoryAttribute("Layout"), DescriptionAttribute("Get or set a System.Windows.Thickness value that describes the amount of space between a System.Windows.Controls.Border and its child element.")]
        public Thickness Padding
        {
            get
            {
                return (Thickness)GetValue(PaddingProperty);
            }
            set
            {
                SetValue(PaddingProperty, value);
                this.InvalidateVisual();
            }
        }
        #endregion Dependency Property Definition

        #region Methods

        /// <summary>
        ///     Validates input before setting values.
        /// </summary>
        private static bool IsCornerRadiusValid(object value)
        {
            // Unboxes without a type check, so the property system must only pass CornerRadius
            // values here; IsValid decides acceptance.
            CornerRadius cr = (CornerRadius)value;
            return cr.IsValid(false, false, false, false);
        }
        /// <summary>
        ///     Validates input before setting values.
        /// </summary>
        private static bool IsThicknessValid(object value)
        {
            Thickness t = (Thickness)value;
            return t.IsValid(false, false, false, false);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // OnRender rebuilds the whole instruction list on each call, so it is cleared first;
            // otherwise fills and strokes from earlier renders would pile up.
            drawingContext.Instructions.Clear();
            
            // Get the background and border brush.
            // It considers the followings parent active/not active status.
            // It evaluate first the templated parents brushes/trigger, and later his own ones.
            X11.X11BrushInfo backgroundBrushInfo =
                (TemplatedParent is Control) && ( (TemplatedParent as Control).Background != null ) ?
                    (TemplatedParent as Control).Background.X11BrushInfo :
                    (Background != null ? this.Background.X11BrushInfo : null);
            // Same precedence as the background: a templated parent Control's non-null BorderBrush
            // wins over this Border's own, and a Border outside a control template uses its own
            // BorderBrush.
            X11.X11BrushInfo borderBrushInfo =
                (TemplatedParent is Control) && ((TemplatedParent as Control).BorderBrush != null) ?
                    (TemplatedParent as Control).BorderBrush.X11BrushInfo :
                    (BorderBrush != null ? this.BorderBrush.X11BrushInfo : null);
            Thickness borderThickness = this.BorderThickness;
            FrameworkElement templatedParentUIElement = TemplatedParent as FrameworkElement;
            // Counts as active only when both the templated parent and this Border are enabled;
            // e.g. a disabled templated parent makes its template's Border inactive even though
            // the Border itself is enabled.
            bool isIEnabledActive = false;
            if (templatedParentUIElement != null)
            {
                isIEnabledActive = templatedParentUIElement.IsEnabled && this.IsEnabled;
            }
            else
            {
                isIEnabledActive = this.IsEnabled;
            }
            // Triggers are searched on the templated parent when there is one, otherwise on this
            // Border, so a template's triggers take over for a templated Border.
            Trigger ienabledTrigger = null;
            if (templatedParentUIElement != null)
            {
                ienabledTrigger = templatedParentUIElement.FindTrigger("IsEnabled") as Trigger;
            }
            else
            {
                ienabledTrigger = this.FindTrigger("IsEnabled") as Trigger;
            }
            if (ienabledTrigger != null)
            {
                // A trigger applies when its Value matches the current state, so a trigger with
                // Value false acts on an inactive element. Value must be a bool, or the cast
                // throws.
                if ((bool)ienabledTrigger.Value == isIEnabledActive)
                {
                    OnRenderBackgroundHelper(ienabledTrigger, ref backgroundBrushInfo, ref borderBrushInfo,
                        ref borderThickness);
                }
            }
            // Mouse-over and pressed triggers are evaluated only while active. Each later helper
            // call overwrites the earlier results, so IsPressed setters win over IsMouseOver
            // setters, which win over IsEnabled setters.
            if (isIEnabledActive)
            {
                Trigger mouseOverTrigger = null;
                if (templatedParentUIElement != null)
                {
                    mouseOverTrigger = templatedParentUIElement.FindTrigger("IsMouseOver") as Trigger;
                }
                else
                {
                    mouseOverTrigger = this.FindTrigger("IsMouseOver") as Trigger;
                }
                if (mouseOverTrigger != null)
                {
                    if ((bool)mouseOverTrigger.Value == this.IsMouseOver)
                    {
                        OnRenderBackgroundHelper(mouseOverTrigger, ref backgroundBrushInfo, ref borderBrushInfo,
                                                    ref borderThickness);
                    }
                }
            }
            if ( isIEnabledActive )
            {
                // IsPressed is read through reflection on the runtime type. When that type has no
                // IsPressed property, isPressed is false; when it has one, it must return a bool.
                System.Reflection.PropertyInfo pinfoIsPressed = this.GetType().GetProperty("IsPressed");
                bool isPressed = pinfoIsPressed != null ? (bool)pinfoIsPressed.GetValue(this, null) : false;
                Trigger mouseOverTrigger = null;
                // The IsPressed trigger is looked up only while pressed, so the Value comparison
                // below can only succeed for a trigger whose Value is true.
                if (isPressed && templatedParentUIElement != null)
                {
                    mouseOverTrigger = templatedParentUIElement.FindTrigger("IsPressed") as Trigger;
                }
                else if (isPressed)
                {
                    mouseOverTrigger = this.FindTrigger("IsPressed") as Trigger;
                }
                if (mouseOverTrigger != null)
                {
                    if ((bool)mouseOverTrigger.Value == isPressed)
                    {
                        OnRenderBackgroundHelper(mouseOverTrigger, ref backgroundBrushInfo, ref borderBrushInfo,
                                                    ref borderThickness);
                    }
                }
            }
            
            // Draw background first
            if (backgroundBrushInfo != null)
            {
                // The fill covers the full RenderSize from the origin. The rectangle path is added
                // first, then the brush bound to the same rectangle, then the fill that paints it.
                RectangleDouble rctg = new RectangleDouble(0, 0, this.RenderSize.Width, this.RenderSize.Height);
                drawingContext.Instructions.Add(new ShaderRectangle(rctg) );
                drawingContext.Instructions.Add(new ShaderBrush(backgroundBrushInfo, rctg) );
                drawingContext.Instructions.Add(new ShaderFill() );
            }
            if (borderBrushInfo != null)
            {
                // Strokes are emitted only when at least one side is thicker than zero; with all
                // four sides at zero, even a non-null border brush draws nothing.
                if (borderThickness.Top > 0.0 || borderThickness.Right > 0.0 || borderThickness.Bottom > 0.0 || borderThickness.Left > 0.0)
                {
                    RectangleDouble rctg = new RectangleDouble(0, 0, this.RenderSize.Width, this.RenderSize.Height);
                    // The brush is set once and is shared by every edge stroke that follows.
                    drawingContext.Instructions.Add(new ShaderBrush(borderBrushInfo, rctg));
                    if (borderThickness.Top > 0.0)
                    {
                        // Each edge is stroked along a line set in by half its side's thickness,
                        // with a stroke as wide as that thickness. The 0.5 floor keeps lines for
                        // thin or zero sides half a unit inside the render area.
                        drawingContext.Instructions.Add(new ShaderMoveTo(Math.Max(1 / 2.0, borderThickness.Left/2), Math.Max(1 / 2.0, borderThickness.Top/2) ));
                        drawingContext.Instructions.Add(new ShaderLineTo(
                            (RenderSize.Width - Math.Max(1 / 2.0, borderThickness.Right)),
                            Math.Max(1 / 2.0, borderThickness.Top/2)));
                        drawingContext.Instructions.Add(new ShaderLineWidth(borderThickness.Top) );
                        drawingContext.Instructions.Add(new ShaderStroke());
                    };
                    if (borderThickness.Right > 0.0)
                    {
                        // Right edge, e.g. RenderSize 100x40 and thickness 2 on every side: x =
                        // 100 - max(0.5, 1) = 99, running from y = 1 down to y = 40 - 1 = 39,
                        // stroked 2 wide.
                        drawingContext.Instructions.Add(new ShaderMoveTo(
                            (RenderSize.Width - Math.Max(1 / 2.0, borderThickness.Right/2)),
                            Math.Max(1 / 2.0, borderThickness.Top/2)));
                        drawingContext.Instructions.Add(new ShaderLineTo(
                            (RenderSize.Width - Math.Max(1 / 2.0, borderThickness.Right/2)),
                            (RenderSize.Height - Math.Max(1 / 2.0, borderThickness.Bottom/2))));
                        drawingContext.Instructions.Add(new ShaderLineWidth(borderThickness.Right));
                        drawingContext.Instructions.Add(new ShaderStroke() );
                    }
                    if (borderThickness.Bottom > 0.0)
                    {
                        // The bottom edge runs right to left from the lower right corner,
                        // continuing the clockwise order started with the top and right edges.
                        drawingContext.Instructions.Add(new ShaderMoveTo(
                            (RenderSize.Width - Math.Max(1 / 2.0, borderThickness.Right/2)),
                            (RenderSize.Height - Math.Max(1 / 2.0, borderThickness.Bottom/2))));
                        drawingContext.Instructions.Add(new ShaderLineTo(Math.Max(1 / 2.0, borderThickness.Left/2),
                            (RenderSize.Height - Math.Max(1 / 2.0, borderThickness.Bottom/2))));
                        drawingContext.Instructions.Add(new ShaderLineWidth(borderThickness.Bottom));
                        drawingContext.Instructions.Add(new ShaderStroke() );
                    }
                    if (borderThickness.Left > 0.0)
                    {
                        // The left edge goes up from the bottom left corner to the top left; each
                        // edge is its own stroke, so the sides can have different widths.
                        drawingContext.Instructions.Add(new ShaderMoveTo(Math.Max(1 / 2.0, borderThickness.Left/2),
                            RenderSize.Height - Math.Max(1 / 2.0, borderThickness.Bottom/2)));
                        drawingContext.Instructions.Add(new ShaderLineTo(Math.Max(1 / 2.0, borderThickness.Left/2),
                            Math.Max(1 / 2.0, borderThickness.Top/2)));
                        drawingContext.Instructions.Add(new ShaderLineWidth(borderThickness.Left));
                        drawingContext.Instructions.Add(new ShaderStroke());
                    }
                }
            }
        }
        protected void OnRenderBackgroundHelper(Trigger trigger, ref X11.X11BrushInfo backgroundBrushInfo, ref X11.X11BrushInfo borderBrushInfo, ref Thickness borderThickness)
        {
            // A null trigger leaves all three values untouched.
            if (trigger == null) return;
            // Has it a new background color in case of enter?
            Setter backgroundSetter = this.FindSetter(trigger, BackgroundProperty.Name);
            // Setters are found by property name, e.g. "Background"; a setter whose value is not a
            // Brush is ignored, keeping the brush chosen so far.
            if (backgroundSetter != null && backgroundSetter.Value is Brush)
            {
                backgroundBrushInfo = (backgroundSetter.Value as Brush).X11BrushInfo;
            }
            // Has it a new border color in case of enter?
            Setter borderBrushSetter = this.FindSetter(trigger, BorderBrushProperty.Name);
            // The border brush info is replaced only when the setter's value is a Brush.
            if (borderBrushSetter != null && borderBrushSetter.Value is Brush)
            {
                borderBrushInfo = (borderBrushSetter.Value as Brush).X11BrushInfo;
            }
            // Has it a new border thichness in case of enter?
            Setter borderThicknessSetter = this.FindSetter(trigger, BorderThicknessProperty.Name);
            // A trigger's thickness applies to this render only; the BorderThickness property is
            // not changed, so MeasureOverride and ArrangeOverride still use the property value.
            if (borderThicknessSetter != null && borderThicknessSetter.Value is Thickness)
            {
                borderThickness = (Thickness)borderThicknessSetter.Value;
            }
        }

        protected override System.Windows.Size ArrangeOverride(System.Windows.Size arrangeSize)
        {
            // Only the first visual child is arranged; with no children the method just reports
            // the offered size.
            if (this.VisualChildrenCount > 0)
            {
                // The child's offset adds margin, padding and border, e.g. a left margin of 5,
                // padding 2 and border 1 give x = 8, while its size subtracts only the padding and
                // border widths from arrangeSize, not the margin.
                Thickness marginThickness = this.Margin;
                Thickness paddingThickness = this.Padding;
                Thickness borderThickness = this.BorderThickness;
                // Not override child size, instead decrease the available size.
                Rect finalRect =
                    new Rect(
                        marginThickness.Left + paddingThickness.Left + borderThickness.Left,
                        marginThickness.Top + paddingThickness.Top + borderThickness.Top,
                        arrangeSize.Width - paddingThickness.Width - borderThickness.Width,
                        arrangeSize.Height - paddingThickness.Height - borderThickness.Height );
                UIElement child = this.GetVisualChild(0) as UIElement;
                if (child != null)
                {
                    child.Arrange(finalRect);
                }
            }
            // The full arrangeSize is returned whatever the child was given, so the Border reports
            // that it takes all the space offered.
            return arrangeSize;
        }

        /// <summary>
        /// Asks the first child for its size within the room left after padding and border, then
        /// reports that size plus padding and border as the Border's own desired size; with no
        /// child it desires just padding plus border.
        /// </summary>
        protected override System.Windows.Size MeasureOverride(System.Windows.Size availableSize)
        {
            Thickness padding = this.Padding;
            Thickness border = this.BorderThickness;
            Size childSize = new Size(0,0);
            if ( this.VisualChildrenCount > 0 )
            {
                // Negative remaining space is clamped to zero, e.g. an available width smaller
                // than padding plus border still measures the child against width 0 rather than a
                // negative width.
                Size borderPaddingBoundSize = new System.Windows.Size( Math.Max(0, availableSize.Width - padding.Width - border.Width), Math.Max(0, availableSize.Height - padding.Height - border.Height) );
                UIElement child = this.GetVisualChild(0) as UIElement;
                if (child != null)
                {
                    child.Measure(borderPaddingBoundSize);
                    childSize = child.DesiredSize;
                }
            }
            // Only padding and border are added around the child's DesiredSize; the margin is not
            // included here.
            return new Size( childSize.Width + padding.Width + border.Width, childSize.Height + padding.Height + border.Height );
        }
        #endregion Methods
    }
}

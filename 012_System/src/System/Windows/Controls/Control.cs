/*
 * Implements a WPF-style Control on top of X11 wrapper types. It registers dependency properties
 * for brushes, border, fonts, padding, template and content alignment, and sends most reads and
 * writes of the brush, border and font properties through Xrw get/set callbacks to the underlying
 * X11 core or attribute store. Each static callback checks that the object is a Control and hands
 * off to a protected virtual Internal* method. That method updates the core where one exists and
 * then stores the value without re-entering the callback. OnRender turns the effective background,
 * border brush and border thickness, adjusted by style triggers for IsEnabled, IsMouseOver and
 * IsPressed, into shader instructions. MeasureOverride and ArrangeOverride lay out only the first
 * visual child; a ushort flag field holds per-control state bits, and FontBuffer builds one text
 * style per instance on first use.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Xrw;
using X11;
using X11.Text;
using MS.Internal.KnownBoxes;

namespace System.Windows.Controls
{
    /// <summary>
    /// Derived controls change where property values live by overriding the protected virtual
    /// Internal* getters and setters further down. The static Xrw callbacks reach those overrides,
    /// because each one calls the virtual on the instance it is given.
    /// </summary>
    public class Control : FrameworkElement, INotifyFocusChanged
    {
        #region *** Constructor ***

        /// <summary>
        /// The only instance constructor is internal, so only types in this assembly can derive
        /// from Control directly.
        /// </summary>
        internal Control() { }

        /// <summary>
        /// Runs once, before Control is first used. Every static DependencyProperty and RoutedEvent
        /// field is assigned here, so all of them are null until the type has been initialized.
        /// </summary>
        static Control()
        {
            Type controlType = typeof(Control);
            // _dType backs ThemeStyleKey. It is looked up from typeof(Control), not from the
            // runtime type, so derived classes return the Control key unless they override
            // ThemeStyleKey.
            _dType = DependencyObjectType.FromClrType(typeof(Control));

            // The Xrw metadata carries the default value, the AffectsRender and two-way binding
            // options, and a change callback that invalidates the visual. It also names the
            // GetBackground/SetBackground pair, which reads and writes the brush in an X11
            // attribute store. The border and font properties below follow the same pattern with
            // their own callback pairs.
            XrwObjectPropertyMetadata metaBack = new XrwObjectPropertyMetadata(Brushes.Transparent, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(InvalidateVisualAfterPropertyChanged), null, null, GetBackground, SetBackground);
            BackgroundProperty = DependencyProperty.Register("Background", typeof(Brush), controlType, metaBack);

            XrwObjectPropertyMetadata metaBorderBrush = new XrwObjectPropertyMetadata(Brushes.Transparent, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(InvalidateVisualAfterPropertyChanged), null, null, GetBorderBrush, SetBorderBrush);
            BorderBrushProperty = DependencyProperty.Register("BorderBrush", typeof(Brush), controlType, metaBorderBrush);

            XrwObjectPropertyMetadata metaBorderThickness = new XrwObjectPropertyMetadata(new Thickness(0), FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(InvalidateVisualAfterPropertyChanged), null, null, GetBorderThickness, SetBorderThickness);
            BorderThicknessProperty = DependencyProperty.Register("BorderThickness", typeof(Thickness), controlType, metaBorderThickness);

            XrwObjectPropertyMetadata metaFontFamily = new XrwObjectPropertyMetadata(SystemFonts.MessageFontFamily, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(InvalidateVisualAfterPropertyChanged), null, null, GetFontFamily, SetFontFamily);
            // FontFamily is registered as a plain string, not as a FontFamily object, so setters
            // and triggers must supply text.
            FontFamilyProperty = DependencyProperty.Register("FontFamily", typeof(string), controlType, metaFontFamily);

            XrwObjectPropertyMetadata metaFontSize = new XrwObjectPropertyMetadata(SystemFonts.MessageFontSize, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(InvalidateVisualAfterPropertyChanged), null, null, GetFontSize, SetFontSize);
            FontSizeProperty = DependencyProperty.Register("FontSize", typeof(double), controlType, metaFontSize);

            XrwObjectPropertyMetadata metaFontStretch = new XrwObjectPropertyMetadata(SystemFonts.MessageFontStretch, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(InvalidateVisualAfterPropertyChanged), null, null, GetFontStretch, SetFontStretch);
            FontStretchProperty = DependencyProperty.Register("FontStretch", typeof(FontStretch), controlType, metaFontStretch);

            XrwObjectPropertyMetadata metaFontStyle = new XrwObjectPropertyMetadata(SystemFonts.MessageFontStyle, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(InvalidateVisualAfterPropertyChanged), null, null, GetFontStyle, SetFontStyle);
            FontStyleProperty = DependencyProperty.Register("FontStyle", typeof(FontStyle), controlType, metaFontStyle);

            XrwObjectPropertyMetadata metaFontWeight = new XrwObjectPropertyMetadata(SystemFonts.MessageFontWeight, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(InvalidateVisualAfterPropertyChanged), null, null, GetFontWeight, SetFontWeight);
            FontWeightProperty = DependencyProperty.Register("FontWeight", typeof(FontWeight), controlType, metaFontWeight);

            XrwObjectPropertyMetadata metaForeground = new XrwObjectPropertyMetadata(SystemColors.ControlTextBrush, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(InvalidateVisualAfterPropertyChanged), null, null, GetForeground, SetForeground);
            ForegroundProperty = DependencyProperty.Register("Foreground", typeof(Brush), controlType, metaForeground);

            // Padding, Template and the two content alignments use plain FrameworkPropertyMetadata
            // with no Xrw callbacks. Their values therefore live only in the property system. A
            // Padding change marks the parent's measure invalid, not this control's own.
            PaddingProperty = DependencyProperty.Register("Padding", typeof(Thickness), controlType, new FrameworkPropertyMetadata(new Thickness(0, 0, 0, 0), FrameworkPropertyMetadataOptions.AffectsParentMeasure));
            // Template starts as null and affects measure. A change also runs OnTemplateChanged,
            // which calls InvalidateMeasure directly.
            TemplateProperty = DependencyProperty.Register("Template", typeof(ControlTemplate), controlType, new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure, new PropertyChangedCallback(OnTemplateChanged), null, null, false));
            // Validation goes to the FrameworkElement callbacks, not to the same-named static
            // methods defined later in this class.
            HorizontalContentAlignmentProperty = DependencyProperty.Register("HorizontalContentAlignment", typeof(HorizontalAlignment), controlType, new FrameworkPropertyMetadata(HorizontalAlignment.Left), new ValidateValueCallback(FrameworkElement.ValidateHorizontalAlignmentValue));
            VerticalContentAlignmentProperty = DependencyProperty.Register("VerticalContentAlignment", typeof(VerticalAlignment), controlType, new FrameworkPropertyMetadata(VerticalAlignment.Top), new ValidateValueCallback(FrameworkElement.ValidateVerticalAlignmentValue));
            // Both double-click events are registered as Direct, so they are raised only on the
            // source element and are not routed through its ancestors.
            MouseDoubleClickEvent = EventManager.RegisterRoutedEvent("MouseDoubleClick", RoutingStrategy.Direct, typeof(MouseButtonEventHandler), controlType);
            PreviewMouseDoubleClickEvent = EventManager.RegisterRoutedEvent("PreviewMouseDoubleClick", RoutingStrategy.Direct, typeof(MouseButtonEventHandler), controlType);
            // Changes only the default for Control and its subclasses. Every Control is focusable
            // unless a subclass or an instance sets otherwise. BooleanBoxes.TrueBox is a shared
            // boxed true.
            FocusableProperty.OverrideMetadata(controlType, new FrameworkPropertyMetadata(BooleanBoxes.TrueBox));
        }

        #endregion

        #region *** Events ***

        /// <summary>
        /// Occurs when the mouse button is pressed and released twice on the same control.
        /// </summary>
        public event MouseButtonEventHandler MouseDoubleClick
        {
            // Passing false for handledEventsToo means this handler is skipped once an earlier
            // handler has marked the event handled. The Preview accessor below registers its
            // handler the same way.
            add { AddHandler(MouseDoubleClickEvent, value, false); }
            remove { RemoveHandler(MouseDoubleClickEvent, value); }
        }

        /// <summary>
        /// Occurs when the mouse button is pressed and released twice on the same control before MouseDoubleClick occurs.
        /// </summary>
        public event MouseButtonEventHandler PreviewMouseDoubleClick
        {
            add { AddHandler(PreviewMouseDoubleClickEvent, value, false); }
            remove { RemoveHandler(PreviewMouseDoubleClickEvent, value); }
        }

        #endregion

        // ------------------------------------------------------
        //
        //
        //  Internal/Protected methods
        //
        //
        // ------------------------------------------------------

        #region Internal / Protected methods

        internal override DependencyObjectType ThemeStyleKey 
        { 
            // Every derived type returns the same Control key unless it overrides this property.
            get { return _dType; }
        }

        /// <summary>
        /// Returns true if any bit of field is set. Given a combined mask, this is an "any" test,
        /// unlike CheckFlagsAnd, which needs every bit.
        /// </summary>
        internal bool ReadFlag(ControlFlags field)
        {
            return ((_controlFlags & field) != 0);
        }

        /// <summary>
        /// Sets or clears every bit in field at once and leaves the other bits in _controlFlags as
        /// they were.
        /// </summary>
        internal void WriteFlag(ControlFlags field, bool value)
        {
            if (value)
            {
                _controlFlags |= field;
            }
            else
            {
                // Example: with _controlFlags at 0x0041, clearing ScrollHostValid (0x0040) leaves
                // 0x0001, so ContentIsNotLogical is still set.
                _controlFlags &= ~field;
            }
        }

        /// <summary>
        /// Returns true only when all bits in flags are set. For None it always returns true, since
        /// any value ANDed with 0 equals 0.
        /// </summary>
        internal bool CheckFlagsAnd(ControlFlags flags)
        {
            return ((_controlFlags & flags) == flags);
        }

        /// <summary>
        /// This and the properties below are each a bool view over a single bit of _controlFlags,
        /// read through ReadFlag and written through WriteFlag.
        /// </summary>
        internal bool ContentIsNotLogical
        {
            get { return ReadFlag(ControlFlags.ContentIsNotLogical); }
            set { WriteFlag(ControlFlags.ContentIsNotLogical, value); }
        }

        internal bool IsSpaceKeyDown
        {
            get { return ReadFlag(ControlFlags.IsSpaceKeyDown); }
            set { WriteFlag(ControlFlags.IsSpaceKeyDown, value); }
        }

        internal bool HeaderIsNotLogical
        {
            get { return ReadFlag(ControlFlags.HeaderIsNotLogical); }
            set { WriteFlag(ControlFlags.HeaderIsNotLogical, value); }
        }

        internal bool CommandDisabled
        {
            get { return ReadFlag(ControlFlags.CommandDisabled); }
            set { WriteFlag(ControlFlags.CommandDisabled, value); }
        }

        internal bool ContentIsItem
        {
            get { return ReadFlag(ControlFlags.ContentIsItem); }
            set { WriteFlag(ControlFlags.ContentIsItem, value); }
        }

        internal bool HeaderIsItem
        {
            get { return ReadFlag(ControlFlags.HeaderIsItem); }
            set { WriteFlag(ControlFlags.HeaderIsItem, value); }
        }

        internal bool ScrollHostValid
        {
            get { return ReadFlag(ControlFlags.ScrollHostValid); }
            set { WriteFlag(ControlFlags.ScrollHostValid, value); }
        }

        internal bool ContainsSelection
        {
            get { return ReadFlag(ControlFlags.ContainsSelection); }
            set { WriteFlag(ControlFlags.ContainsSelection, value); }
        }

        internal bool VisualStateChangeSuspended
        {
            get { return ReadFlag(ControlFlags.VisualStateChangeSuspended); }
            set { WriteFlag(ControlFlags.VisualStateChangeSuspended, value); }
        }

        /// <summary>
        /// Backed by ushort, so at most 16 flags fit. Bits 0x0001 through 0x0100 are in use.
        /// </summary>
        [Flags] 
        internal enum ControlFlags : ushort
        {
            None                         = 0x0000,    // set if:
            ContentIsNotLogical          = 0x0001,    // content has not been made logical yet.
            IsSpaceKeyDown               = 0x0002,    // Space key was pressed down last.
            HeaderIsNotLogical           = 0x0004,    // header has not been made logical yet.
            CommandDisabled              = 0x0008,    // command is disabled
            ContentIsItem                = 0x0010,    // content is one of its own items
            HeaderIsItem                 = 0x0020,    // header is one of its own items
            ScrollHostValid              = 0x0040,    // scroll host is valid
            ContainsSelection            = 0x0080,    // either this is a selectable item with IsSelected true, or it has a descendant in this state.
            VisualStateChangeSuspended   = 0x0100,    // visual state changes are suspended
        };

        /// <summary>
        /// This method puts the flags in "control" and its visual ancestors,
        /// or the templated parent of any control without a visual parent,
        /// until a control already carries all the flags.
        /// </summary>
        internal static void PropagateFlags(Control control, ControlFlags flags)
        {
            // c starts at the given control and moves one ancestor per loop turn.
            Control c = control;

            // The walk stops at null, at an ancestor that is not a Control (the as cast yields
            // null), or at the first control that already carries every requested flag. Example:
            // ContainsSelection is requested on an item whose parent control lacks it and whose
            // grandparent has it. The item and the parent are marked, and the walk ends at the
            // grandparent.
            while (c != null && !c.CheckFlagsAnd(flags))
            {
                c.WriteFlag(flags, true);

                // A visual parent that is not a Control ends the walk, even if a Control sits
                // higher up the tree.
                if (c.VisualParent != null)
                {
                    c = c.VisualParent as Control;
                }
                else if (c != null)
                {
                    // With no visual parent, the walk moves to the templated parent. Flags can
                    // therefore pass from a template part to the control that owns the template.
                    c = c.TemplatedParent as Control;
                }
                else
                {
                    c = null;
                }
            }
        }

        #endregion

        // ------------------------------------------------------
        //
        //
        //  Protected and ProtectedInternal Properties
        //
        //
        // ------------------------------------------------------

        #region Protected and ProtectedInternal Properties

        /// <summary>
        /// The X11 core of this control.
        /// </summary>
        internal XrwCore UnderlayingCore
        {
            // Returns null when UnderlayingObjectForXaml is null or is not an XrwCore. Every
            // Internal* setter below checks this before touching the core.
            get { return UnderlayingObjectForXaml as XrwCore; }
        }

        /// <summary>
        /// The font buffer. This is a per-object reference to a font style.
        /// This sets up a private buffer "_fontBuffer" if it has not been initialized yet and returns the "_fontBuffer" reference.
        /// </summary>
        /// <remarks>
        /// If the underlaying core provides text styles, the first one is used.
        /// Otherwise the style is prepared from the default font metadata of this control type,
        /// which requires a window with a connection to a display.
        /// </remarks> 
        protected ITextStyle FontBuffer
        {
            // Resolution order: first the cached buffer, then the first style of a stylable-text
            // core, then a new X11 font built from this type's default font metadata. The result
            // is cached and never rebuilt, so later changes to FontFamily, FontSize and the other
            // font properties do not reach it.
            get
            {
                // Optimize
                if (_fontBuffer != null)
                {
                    // Once set, the same style object is returned on every later read.
                    return this._fontBuffer;
                }

                // Core with stylable text
                if (UnderlayingCore != null && UnderlayingCore is XrwIStylableText && (UnderlayingCore as XrwIStylableText).Styles.Count > 0)
                {
                    // Only the first style of the core is taken; any further styles are ignored.
                    _fontBuffer = (UnderlayingCore as XrwIStylableText).Styles[0];
                }

                if (_fontBuffer != null)
                    return this._fontBuffer;

                // Default font metadata of this control type
                PropertyMetadata metaF = FontFamilyProperty.OverriddenMetadata(this.GetType());
                if (metaF == null) metaF = FontFamilyProperty.DefaultMetadata;
                string fontFamily = metaF.DefaultValue.ToString();
                PropertyMetadata metaFS = FontSizeProperty.OverriddenMetadata(this.GetType());
                if (metaFS == null) metaFS = FontSizeProperty.DefaultMetadata;
                // The casts assume the defaults hold exactly these types. A subclass override with
                // a default of another type makes this cast throw InvalidCastException.
                double fontSize = (double)metaFS.DefaultValue;
                PropertyMetadata metaFStr = FontStretchProperty.OverriddenMetadata(this.GetType());
                if (metaFStr == null) metaFStr = FontStretchProperty.DefaultMetadata;
                FontStretch fontStretch = (FontStretch)metaFStr.DefaultValue;
                PropertyMetadata metaFSty = FontStyleProperty.OverriddenMetadata(this.GetType());
                if (metaFSty == null) metaFSty = FontStyleProperty.DefaultMetadata;
                FontStyle fontStyle = (FontStyle)metaFSty.DefaultValue;
                PropertyMetadata metaFW = FontWeightProperty.OverriddenMetadata(this.GetType());
                if (metaFW == null) metaFW = FontWeightProperty.DefaultMetadata;
                FontWeight fontWeight = (FontWeight)metaFW.DefaultValue;

                // The application main window is preferred, and the most recently created window
                // is the fallback. Only its display connection is used to load the font.
                XrwXAML.WindowBase activeWin = (FrameworkElement.ApplicationMainWindow != null ? FrameworkElement.ApplicationMainWindow : FrameworkElement.RecentlyCreatedWindow);

                // Throws when no window exists yet or the window has no core, for example when
                // FontBuffer is first read before any window is created.
                if (activeWin == null || activeWin.UnderlayingCore == null)
                    throw new InvalidOperationException("Unable to create font data without connection to a display.");

                X11FontData tx11FontData = null;

                // The X11 font specification composed of the default font information.
                string str = "-*-" + fontFamily + "-" + (fontWeight == FontWeight.Regular ? "medium" : fontWeight.ToString().ToLower()) + "-" + (fontStyle == FontStyle.Normal ? "r" : "o") + "-" + (fontStretch == FontStretch.Medium ? "normal" : fontStretch.ToString().ToLower()) + "--" + Math2.ToInteger(fontSize).ToString();
                // The font name has the form "-*-family-weight-slant-stretch--size". Example:
                // family "courier", Regular, Normal, Medium and size 12 give
                // "-*-courier-medium-r-normal--12". Any style other than Normal maps to slant "o",
                // and other weights and stretches use their lower-cased names. PrepareFont fills
                // tx11FontData through its ref argument.
                X11FontService.PrepareFont(str, X11FontService.FuzzyficationPreference.UseUserData, activeWin.UnderlayingCore.ApplicationShell.Surface.Display,true,ref tx11FontData);
                // The new style always uses black text on the fallback transparent white, whatever
                // Foreground and Background hold.
                _fontBuffer = new X11.Text.Style(TColor.Black, TColor.FallbackTransparentWhite, false, false, tx11FontData);
                
                return this._fontBuffer;
            }
        }
        /// <summary>
        ///     Brush to paint the background of the Control.
        /// </summary>
        [
            Browsable(true),
            Bindable(true),
            BindsTwoWayByDefault(true),
            Category("Layout"),
            Description("Get or set brush that describes the background of a control.")
        ]
        public Brush Background
        {
            get { return (Brush)GetValue(BackgroundProperty); }
            set { SetValue(BackgroundProperty, value); }
        }

        /// <summary>
        ///     Border brush to paint around the control.
        /// </summary>
        [
            Browsable(true),
            Bindable(true),
            BindsTwoWayByDefault(true),
            Category("Layout"),
            Description("Get or set border brush.")
        ]
        public Brush BorderBrush
        {
            get { return (Brush)GetValue(BorderBrushProperty); }
            set { SetValue(BorderBrushProperty, value); }
        }

        /// <summary>
        ///     Thickness of control's border.
        /// </summary>
        [
            Browsable(true),
            Bindable(true),
            BindsTwoWayByDefault(true),
            Category("Layout"),
            Description("Get or set border thickness.")
        ]
        public Thickness BorderThickness
        {
            get { return (Thickness)GetValue(BorderThicknessProperty); }
            set { SetValue(BorderThicknessProperty, value); }
        }

        /// <summary>
        ///     Font family.
        /// </summary>
        [
            Browsable(true),
            Bindable(true),
            BindsTwoWayByDefault(true),
            Category("Appearance"),
            Description("Get or set the font family of the control.")
        ]
        public string FontFamily
        {
            // The stored value is turned into text with ToString, so this getter throws
            // NullReferenceException if GetValue returns null.
            get { return GetValue(FontFamilyProperty).ToString(); }
            set { SetValue(FontFamilyProperty, value); }
        }

        /// <summary>
        ///     Font size.
        /// </summary>
        [
            Browsable(true),
            Bindable(true),
            BindsTwoWayByDefault(true),
            Category("Appearance"),
            Description("Get or set the font size.")
        ]
        public double FontSize
        {
            get { return (double)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }

        /// <summary>
        ///     Font stretch.
        /// </summary>
        [
            Browsable(true),
            Bindable(true),
            BindsTwoWayByDefault(true),
            Category("Appearance"),
            Description("Get or set the degree to which a font is condensed or expanded on the screen.")
        ]
        public FontStretch FontStretch
        {
            get { return (FontStretch)GetValue(FontStretchProperty); }
            set { SetValue(FontStretchProperty, value); }
        }

        /// <summary>
        ///     Font style.
        /// </summary>
        [
            Browsable(true),
            Bindable(true),
            BindsTwoWayByDefault(true),
            Category("Appearance"),
            Description("Get or set the font style.")
        ]
        public FontStyle FontStyle
        {
            get { return (FontStyle)GetValue(FontStyleProperty); }
            set { SetValue(FontStyleProperty, value); }
        }

        /// <summary>
        ///     Font weight.
        /// </summary>
        [
            Browsable(true),
            Bindable(true),
            BindsTwoWayByDefault(true),
            Category("Appearance"),
            Description("Get or set the weight or thickness of the specified font.")
        ]
        public FontWeight FontWeight
        {
            get { return (FontWeight)GetValue(FontWeightProperty); }
            set { SetValue(FontWeightProperty, value); }
        }

        /// <summary>
        ///     Brush to paint to the foreground of the Control.
        /// </summary>
        [
            Browsable(true),
            Bindable(true),
            BindsTwoWayByDefault(true),
            Category("Layout"),
            Description("Get or set brush that describes the foreground of a control.")
        ]
        public Brush Foreground
        {
            get { return (Brush)GetValue(ForegroundProperty); }
            set { SetValue(ForegroundProperty, value); }
        }

        /// <summary>
        ///     Amount of space between the control and the child element it contains.
        /// </summary>
        [
            Browsable(true),
            Bindable(true),
            Category("Layout"),
            Description("Get or set the horizontal alignment of the control's content.")
        ]
        public Thickness Padding
        {
            // Padding is used by MeasureOverride and ArrangeOverride to shrink the space given to
            // the first visual child.
            get { return (Thickness)GetValue(PaddingProperty); }
            set { SetValue(PaddingProperty, value); }
        }

        /// <summary>
        ///     Template which is used to layout a control.
        /// </summary>
        public ControlTemplate Template
        {
            get { return (ControlTemplate)GetValue(TemplateProperty); }
            set { SetValue(TemplateProperty, value); }
        }

        /// <summary>
        /// Exposes Template to the base class's template handling as a FrameworkTemplate.
        /// </summary>
        internal override FrameworkTemplate TemplateInternal { get { return Template; } }

        /// <summary>
        ///     Horizontal alignment of the control's content.
        /// </summary>
        [
            Browsable(true),
            Bindable(true), 
            Category("Layout"),
            Description("Get or set the horizontal alignment of the control's content.")
        ]
        public HorizontalAlignment HorizontalContentAlignment
        {
            get { return (HorizontalAlignment)GetValue(HorizontalContentAlignmentProperty); }
            set { SetValue(HorizontalContentAlignmentProperty, value); }
        }

        /// <summary>
        ///     Vertical alignment of the control's content.
        /// </summary>
        [
            Browsable(true),
            Bindable(true),
            Category("Layout"),
            Description("Get or set the vertical alignment of the control's content.")
        ]
        public VerticalAlignment VerticalContentAlignment
        {
            get { return (VerticalAlignment)GetValue(VerticalContentAlignmentProperty); }
            set { SetValue(VerticalContentAlignmentProperty, value); }
        }

        #endregion

        // ------------------------------------------------------
        //
        //
        //  Internal Methods
        //
        //
        // ------------------------------------------------------

        #region Internal Methods

        internal static bool ValidateHorizontalAlignmentValue(object value)
        {
            // Returns true only for the four named members; a numeric value outside them returns
            // false. An argument that is not a boxed HorizontalAlignment throws
            // InvalidCastException instead of returning false.
            HorizontalAlignment a = (HorizontalAlignment)value;
            return a == HorizontalAlignment.Left
                || a == HorizontalAlignment.Center
                || a == HorizontalAlignment.Right
                || a == HorizontalAlignment.Stretch;
        }

        /// <summary>
        /// Same check for vertical alignment: only Top, Center, Bottom and Stretch pass, and a
        /// value that is not a boxed VerticalAlignment throws on the cast.
        /// </summary>
        internal static bool ValidateVerticalAlignmentValue(object value)
        {
            VerticalAlignment a = (VerticalAlignment)value;
            return a == VerticalAlignment.Top
                || a == VerticalAlignment.Center
                || a == VerticalAlignment.Bottom
                || a == VerticalAlignment.Stretch;
        }

        #endregion

        // ------------------------------------------------------
        //
        //
        //  Private GET/SET XrwObjectCallback methods
        //
        // ------------------------------------------------------

        #region Private GET/SET XrwObjectCallback methods

        private static object GetBackground(DependencyObject d)
        {
            // The property system passes only a DependencyObject, so this Control check and its
            // exception are repeated in every static callback below.
            Control c = d as Control;
            if (c == null)
                throw new ArgumentException("The DependencyObject 'd' must be of type 'Control' or any derived class.");

            // brInfo stays null when the chosen store holds no background brush.
            X11BrushInfo brInfo = null;
            XrwXAML.XrwICoreForXaml core = c.UnderlayingObjectForXaml as XrwXAML.XrwICoreForXaml;
            if (core != null)
            {
                // A XAML core's attribute store takes priority over the control's own store.
                brInfo = core.UnderlayingAttributeStore.BackgroundBrush;
            }
            else
            {
                brInfo = c.AttributeStore.BackgroundBrush;
            }

            // When no brush is stored, the caller gets null rather than a default brush.
            if (brInfo == null)
                return null;

            // Solid and linear brushes are matched by their Type field, while radial brushes are
            // matched by runtime type. Any other brush info reaches the exception below.
            if(brInfo.Type == X11BrushInfo.BrushType.Solid)
                return new SolidColorBrush(brInfo as X11SolidColorBrushInfo);
            else if(brInfo.Type == X11BrushInfo.BrushType.Linear)
                return new LinearGradientBrush(brInfo as X11LinearGradientBrushInfo);
            else if(brInfo is X11RadialGradientBrushInfo)
                return new RadialGradientBrush(brInfo as X11RadialGradientBrushInfo);

            throw new ArgumentException("The value to return can not be provided as a type 'System.Windows.Media.SolidColorBrush/LinearGradientBrush/RadialGradientBrush'.");
        }

        private static void SetBackground(DependencyObject d, object value)
        {
            Control c = d as Control;
            if (c == null)
                throw new ArgumentException("The DependencyObject 'd' must be of type 'Control' or any derived class.");
            // A null value is rejected before any store is touched.
            if ((Brush)value == null)
                throw new ArgumentException("The value to set must be of type 'System.Windows.Media.Brush'.");

            // Only these three brush types have an X11 form here, and any other Brush throws. The
            // store keeps the brush's X11BrushInfo, not the Brush object itself.
            if (value is SolidColorBrush || value is LinearGradientBrush || value is RadialGradientBrush)
            {
                XrwXAML.XrwICoreForXaml core = c.UnderlayingObjectForXaml as XrwXAML.XrwICoreForXaml;
                if (core != null)
                {
                    core.UnderlayingAttributeStore.BackgroundBrush = (value as Brush).X11BrushInfo;
                }
                else
                {
                    c.AttributeStore.BackgroundBrush = (value as Brush).X11BrushInfo;
                }
            }
            else
            {
                throw new ArgumentException("The value to set must be of type 'System.Windows.Media.SolidColorBrush/LinearGradientBrush/RadialGradientBrush'.");
            }
        }

        private static object GetBorderBrush(DependencyObject d)
        {
            Control c = d as Control;
            if (c == null)
                throw new ArgumentException("The DependencyObject 'd' must be of type 'Control' or any derived class.");

            // Delegates to the virtual so that a subclass can keep the border brush somewhere
            // else.
            return c.InternalGetBorderBrush();
        }

        private static void SetBorderBrush(DependencyObject d, object value)
        {
            Control c = d as Control;
            if (c == null)
                throw new ArgumentException("The DependencyObject 'd' must be of type 'Control' or any derived class.");
            if ((SolidColorBrush)value == null)
                throw new ArgumentException("The value to set must be of type 'System.Windows.Media.SolidColorBrush'.");

            // InvalidateVisual runs only when the virtual returns true. The base version always
            // does.
            if (c.InternalSetBorderBrush((Brush)value))
                c.InvalidateVisual();
        }

        private static object GetBorderThickness(DependencyObject d)
        {
            Control c = d as Control;
            if (c == null)
                throw new ArgumentException("The DependencyObject 'd' must be of type 'Control' or any derived class.");

            return c.InternalGetThickness();
        }

        private static void SetBorderThickness(DependencyObject d, object value)
        {
            Control c = d as Control;
            if (c == null)
                throw new ArgumentException("The DependencyObject 'd' must be of type 'Control' or any derived class.");
            if ((Thickness)value == null)
                throw new ArgumentException("The value to set must be of type 'System.Windows.Thickness'.");

            // Same pattern as the border brush: the virtual stores the thickness, and a true
            // result triggers a redraw.
            if (c.InternalSetThickness((Thickness)value))
                c.InvalidateVisual();
        }

        private static object GetFontFamily(DependencyObject d)
        {
            Control c = d as Control;
            if (c == null)
                throw new ArgumentException("The DependencyObject 'd' must be of type 'Control' or any derived class.");

            return c.InternalGetFontFamily();
        }

        private static void SetFontFamily(DependencyObject d, object value)
        {
            Control c = d as Control;
            if (c == null)
                throw new ArgumentException("The DependencyObject 'd' must be of type 'Control' or any derived class.");

            // The value is stored as its ToString text, so non-string values are accepted in text
            // form. A null value throws NullReferenceException.
            c.InternalSetFontFamily(value.ToString());
        }

        private static object GetFontSize(DependencyObject d)
        {
            Control c = d as Control;
            if (c == null)
                throw new ArgumentException("The DependencyObject 'd' must be of type 'Control' or any derived class.");

            return c.InternalGetFontSize();
        }

        private static void SetFontSize(DependencyObject d, object value)
        {
            Control c = d as Control;
            if (c == null)
                throw new ArgumentException("The DependencyObject 'd' must be of type 'Control' or any derived class.");

            // Unboxing needs a boxed double; a boxed int would throw InvalidCastException here.
            c.InternalSetFontSize((double)value);
        }

        private static object GetFontStretch(DependencyObject d)
        {
            Control c = d as Control;
            if (c == null)
                throw new ArgumentException("The DependencyObject 'd' must be of type 'Control' or any derived class.");

            return c.InternalGetFontStretch();
        }

        private static void SetFontStretch(DependencyObject d, object value)
        {
            Control c = d as Control;
            if (c == null)
                throw new ArgumentException("The DependencyObject 'd' must be of type 'Control' or any derived class.");

            c.InternalSetFontStretch((FontStretch)value);
        }

        private static object GetFontStyle(DependencyObject d)
        {
            Control c = d as Control;
            if (c == null)
                throw new ArgumentException("The DependencyObject 'd' must be of type 'Control' or any derived class.");

            return c.InternalGetFontStyle();
        }

        private static void SetFontStyle(DependencyObject d, object value)
        {
            Control c = d as Control;
            if (c == null)
                throw new ArgumentException("The DependencyObject 'd' must be of type 'Control' or any derived class.");

            c.InternalSetFontStyle((FontStyle)value);
        }

        private static object GetFontWeight(DependencyObject d)
        {
            Control c = d as Control;
            if (c == null)
                throw new ArgumentException("The DependencyObject 'd' must be of type 'Control' or any derived class.");

            return c.InternalGetFontWeight();
        }

        private static void SetFontWeight(DependencyObject d, object value)
        {
            Control c = d as Control;
            if (c == null)
                throw new ArgumentException("The DependencyObject 'd' must be of type 'Control' or any derived class.");

            c.InternalSetFontWeight((FontWeight)value);
        }

        private static object GetForeground(DependencyObject d)
        {
            Control c = d as Control;
            if (c == null)
                throw new ArgumentException("The DependencyObject 'd' must be of type 'Control' or any derived class.");

            return c.InternalGetForeground();
        }

        private static void SetForeground(DependencyObject d, object value)
        {
            Control c = d as Control;
            if (c == null)
                throw new ArgumentException("The DependencyObject 'd' must be of type 'Control' or any derived class.");
            if ((Brush)value == null)
                throw new ArgumentException("The value to set must be of type 'System.Windows.Media.Brush'.");

            // Unlike the font setters, foreground can go to the first text style of a stylable
            // attribute store; InternalSetForeground decides which.
            c.InternalSetForeground(value as Brush);
        }

        #endregion

        // ------------------------------------------------------
        //
        //
        //  Private/Internal (DependencyPropertyChangedCallback/Validate Value) methods
        //
        // ------------------------------------------------------

        #region Private/Internal (DependencyPropertyChangedCallback/Validate Value) methods

        private static void OnTemplateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The explicit cast throws if d is not a Control. The property also carries
            // AffectsMeasure, and this callback additionally calls InvalidateMeasure directly.
            Control control = (Control)d;
            if (control != null)
            {
                control.InvalidateMeasure();
            }
        }

        #endregion

        // ------------------------------------------------------
        //
        //
        //  X11 draw routines
        //
        // ------------------------------------------------------

        #region X11 draw routines

        /// <summary>
        /// Receive invalidation requests for the entire rendering size.
        /// </summary>
        /// <param name="drawingContext">
        /// The drawing instructions for a shape.
        /// </param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            // Instructions are rebuilt from scratch on every render pass, so nothing from the
            // previous pass survives.
            drawingContext.Instructions.Clear();

            // When the templated parent is a Control with a non-null brush, its brush is used, so
            // template parts paint with their owner's colors. Otherwise this control's own brush
            // is used, or null, which skips painting that layer.
            X11BrushInfo backgroundBrushInfo = (TemplatedParent is Control && (TemplatedParent as Control).Background != null ? (TemplatedParent as Control).Background.X11BrushInfo : (Background != null ? Background.X11BrushInfo : null));
            X11BrushInfo borderBrushInfo = (TemplatedParent is Control && (TemplatedParent as Control).BorderBrush != null ? (TemplatedParent as Control).BorderBrush.X11BrushInfo : (BorderBrush != null ? BorderBrush.X11BrushInfo : null));
            // Border thickness always comes from this control, never from the templated parent.
            Thickness borderThickness = BorderThickness;
            FrameworkElement feTemP = (TemplatedParent as FrameworkElement);
            // Inside a template, a part counts as enabled only if both it and its templated parent
            // are enabled.
            bool en = false;
            if (feTemP != null)
                en = feTemP.IsEnabled && IsEnabled;
            else
                en = IsEnabled;

            // Checking if default style has a Trigger for IsEnabled
            Trigger tiE = null;
            // Triggers are looked up on the templated parent when there is one, so the owner's
            // style decides how the part looks.
            if (feTemP != null)
                tiE = feTemP.FindTrigger("IsEnabled") as Trigger;
            else
                tiE = FindTrigger("IsEnabled") as Trigger;

            // A trigger applies when its Value equals the current state. An IsEnabled trigger with
            // Value false therefore takes effect on disabled controls, and one with Value true
            // takes effect on enabled controls.
            if (tiE != null && (bool)tiE.Value == en)
                OnRenderBackgroundHelper(tiE, ref backgroundBrushInfo, ref borderBrushInfo, ref borderThickness);

            // Each helper call overwrites the same ref variables, so call order sets precedence:
            // IsPressed overrides IsMouseOver, which overrides IsEnabled.
            if (en) // Only if the Control is enabled
            {
                // Checking if default style has a Trigger
                Trigger tiMO = null;
                if (feTemP != null)
                    tiMO = feTemP.FindTrigger("IsMouseOver") as Trigger;
                else
                    tiMO = FindTrigger("IsMouseOver") as Trigger;

                if (tiMO != null && (bool)tiMO.Value == IsMouseOver)
                    OnRenderBackgroundHelper(tiMO, ref backgroundBrushInfo, ref borderBrushInfo, ref borderThickness);
            }

            if (en) // Only if the Control is enabled
            {
                // If a derived Control has a IsPressed property
                PropertyInfo piMP = this.GetType().GetProperty("IsPressed");
                // IsPressed is read by reflection on the runtime type. Any derived class with a
                // public bool IsPressed property takes part; without such a property the value is
                // false. A property of another type would fail the bool cast.
                bool sIsMouseOver = (piMP != null ? (bool)piMP.GetValue(this, null) : false);

                // Checking if default style has a Trigger
                Trigger tiMP = null;
                // The IsPressed trigger is looked up only while sIsMouseOver is true, so a trigger
                // whose Value is false is never applied.
                if (sIsMouseOver && feTemP != null)
                    tiMP = feTemP.FindTrigger("IsPressed") as Trigger;
                else if (sIsMouseOver)
                    tiMP = FindTrigger("IsPressed") as Trigger;

                if (tiMP != null && (bool)tiMP.Value == sIsMouseOver)
                    OnRenderBackgroundHelper(tiMP, ref backgroundBrushInfo, ref borderBrushInfo, ref borderThickness);
            }

            // Shade background
            if (backgroundBrushInfo != null)
            {
                // The background fills the whole render size and is drawn first, so the border
                // strokes paint over it.
                Rect rct = new Rect(0, 0, RenderSize.Width, RenderSize.Height);
                drawingContext.Instructions.Add(new ShaderRectangle(rct));
                drawingContext.Instructions.Add(new ShaderBrush(backgroundBrushInfo, rct));
                drawingContext.Instructions.Add(new ShaderFill());
            }
            // Shade border
            if (borderBrushInfo != null)
            {
                // A border is drawn only when at least one side is positive. Each side is a
                // separate stroke with its own line width, so sides may differ in thickness.
                if (borderThickness.Top > 0 || borderThickness.Right > 0 || borderThickness.Bottom > 0 || borderThickness.Left > 0)
                {
                    Rect rct = new Rect(0, 0, RenderSize.Width, RenderSize.Height);
                    drawingContext.Instructions.Add(new ShaderBrush(borderBrushInfo, rct));
                    if (borderThickness.Top > 0)
                    {
                        // Line ends sit half a thickness in from the edges, but never less than
                        // 0.5, so a zero or very thin side still keeps its line start inside the
                        // bounds.
                        drawingContext.Instructions.Add(new ShaderMoveTo(Math.Max(0.5, borderThickness.Left / 2), Math.Max(0.5, borderThickness.Top / 2)));
                        drawingContext.Instructions.Add(new ShaderLineTo(RenderSize.Width - Math.Max(0.5, borderThickness.Right), Math.Max(0.5, borderThickness.Top / 2)));
                        drawingContext.Instructions.Add(new ShaderLineWidth(borderThickness.Top));
                        drawingContext.Instructions.Add(new ShaderStroke());
                    }
                    if (borderThickness.Right > 0)
                    {
                        // Example: at a render size of 100x50 with thickness 2 on all sides, the
                        // right side runs from (99, 1) to (99, 49) with line width 2.
                        drawingContext.Instructions.Add(new ShaderMoveTo(RenderSize.Width - Math.Max(0.5, borderThickness.Right / 2), Math.Max(0.5, borderThickness.Top / 2)));
                        drawingContext.Instructions.Add(new ShaderLineTo(RenderSize.Width - Math.Max(0.5, borderThickness.Right / 2), RenderSize.Height - Math.Max(0.5, borderThickness.Bottom / 2)));
                        drawingContext.Instructions.Add(new ShaderLineWidth(borderThickness.Right));
                        drawingContext.Instructions.Add(new ShaderStroke());
                    }
                    if (borderThickness.Bottom > 0)
                    {
                        // The bottom side runs right to left and the left side bottom to top, so
                        // the four strokes go around the rectangle clockwise.
                        drawingContext.Instructions.Add(new ShaderMoveTo(RenderSize.Width - Math.Max(0.5, borderThickness.Right / 2), RenderSize.Height - Math.Max(0.5, borderThickness.Bottom / 2)));
                        drawingContext.Instructions.Add(new ShaderLineTo(Math.Max(0.5, borderThickness.Left / 2), RenderSize.Height - Math.Max(0.5, borderThickness.Bottom / 2)));
                        drawingContext.Instructions.Add(new ShaderLineWidth(borderThickness.Bottom));
                        drawingContext.Instructions.Add(new ShaderStroke());
                    }
                    if (borderThickness.Left > 0)
                    {
                        drawingContext.Instructions.Add(new ShaderMoveTo(Math.Max(0.5, borderThickness.Left / 2), RenderSize.Height - Math.Max(0.5, borderThickness.Bottom / 2)));
                        drawingContext.Instructions.Add(new ShaderLineTo(Math.Max(0.5, borderThickness.Left / 2), Math.Max(0.5, borderThickness.Top / 2)));
                        drawingContext.Instructions.Add(new ShaderLineWidth(borderThickness.Left));
                        drawingContext.Instructions.Add(new ShaderStroke());
                    }
                }
            }
        }

        /// <summary>
        /// Copies Background, BorderBrush and BorderThickness from the trigger's setters into the
        /// ref arguments. A missing setter, or a setter whose value has the wrong type, leaves that
        /// argument unchanged, and a null trigger changes nothing.
        /// </summary>
        protected void OnRenderBackgroundHelper(Trigger trigger, ref X11BrushInfo backgroundBrushInfo, ref X11BrushInfo borderBrushInfo, ref Thickness borderThickness)
        {
            if (trigger == null)
                return;

            // Setters are matched by property name, not by DependencyProperty identity.
            Setter sBgB = FindSetter(trigger, BackgroundProperty.Name);
            if (sBgB != null && (sBgB.Value as Brush != null))
                backgroundBrushInfo = (sBgB.Value as Brush).X11BrushInfo;

            Setter sBoB = FindSetter(trigger, BorderBrushProperty.Name);
            if (sBoB != null && (sBoB.Value as Brush != null))
                borderBrushInfo = (sBoB.Value as Brush).X11BrushInfo;

            Setter sBoTh = FindSetter(trigger, BorderThicknessProperty.Name);
            if (sBoTh != null && (sBoTh.Value is Thickness))
                borderThickness = (Thickness)sBoTh.Value;
        }

        /// <summary>
        /// Follows the same pattern for the foreground brush, the font settings and the content
        /// alignments. Each ref argument is replaced only when the trigger holds a setter of the
        /// matching type.
        /// </summary>
        protected void OnRenderForegroundHelper(Trigger trigger, ref X11BrushInfo foregroundBrushInfo, ref string fontFamily, ref double fontSize, ref FontStyle fontStyle, ref FontStretch fontStretch, ref FontWeight fontWeight, ref HorizontalAlignment horzAlign, ref VerticalAlignment vertAlign)
        {
            if (trigger == null)
                return;

            Setter sFoB = FindSetter(trigger, ForegroundProperty.Name);
            if (sFoB != null && (sFoB.Value is Brush))
                foregroundBrushInfo = (sFoB.Value as Brush).X11BrushInfo;

            Setter sFF = FindSetter(trigger, FontFamilyProperty.Name);
            // The family is taken only when the setter value is a string, matching the
            // string-typed FontFamily property.
            if (sFF != null && (sFF.Value is string))
                fontFamily = sFF.Value as string;

            Setter sFS = FindSetter(trigger, FontSizeProperty.Name);
            if (sFS != null && (sFS.Value is double))
                fontSize = (double)sFS.Value;

            Setter sFSty = FindSetter(trigger, FontStyleProperty.Name);
            if (sFSty != null && (sFSty.Value is FontStyle))
                fontStyle = (FontStyle)sFSty.Value;

            Setter sFStr = FindSetter(trigger, FontStretchProperty.Name);
            if (sFStr != null && (sFStr.Value is FontStretch))
                fontStretch = (FontStretch)sFStr.Value;

            Setter sFW = FindSetter(trigger, FontWeightProperty.Name);
            if (sFW != null && (sFW.Value is FontWeight))
                fontWeight = (FontWeight)sFW.Value;

            Setter sHA = FindSetter(trigger, HorizontalContentAlignmentProperty.Name);
            if (sHA != null && (sHA.Value is HorizontalAlignment))
                horzAlign = (HorizontalAlignment)sHA.Value;

            Setter sVA = FindSetter(trigger, VerticalContentAlignmentProperty.Name);
            if (sVA != null && (sVA.Value is VerticalAlignment))
                vertAlign = (VerticalAlignment)sVA.Value;
        }

        /// <summary>
        /// Plays the ShaderPipe that the current ShaderTree holds for this control, if any.
        /// </summary>
        /// <param name="g">
        /// The graphics to draw to.
        /// </param>
        /// <returns>
        /// Always true.
        /// </returns>
        public override bool Shade(IGraphics g)
        {
            // Looks up this control's pipe in the current shader tree. If there is none, nothing
            // is drawn, but true is still returned.
            ShaderPipe pipe = ShaderTree.CurrentTree.FindPipe(this);
            if (pipe != null)
                pipe.Play(g);

            return true;
        }
        #endregion

        // ------------------------------------------------------
        //
        //
        //  WPF Draw routines
        //
        // ------------------------------------------------------

        protected override Size ArrangeOverride(Size arrangeSize)
        {
            // Only the first visual child is arranged; any further children get no Arrange call
            // here.
            int count = VisualChildrenCount;

            if (count > 0)
            {
                Thickness padding = Padding;
                // The first visual child is placed at the padding from the origin (its visual
                // offset already holds the margin). Its size shrinks by the padding only; border
                // thickness and margin are not subtracted. For example, arranging at 100x50 with Margin=0 and Padding=4 on all
                // sides gives the rect (4, 4, 92, 42).
                Rect rct = new Rect(padding.Left, padding.Top, arrangeSize.Width - padding.Width, arrangeSize.Height - padding.Height);
                UIElement uie = GetVisualChild(0) as UIElement;
                if (uie != null)
                    uie.Arrange(rct);
            }

            // The full arrange size is returned whatever the child's size.
            return arrangeSize;
        }

        /// <summary>
        /// Measures the first visual child in the space left after border and padding, then adds
        /// both back onto the child's desired size.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            Thickness borderThickness = BorderThickness;
            Thickness padding = Padding;
            Size desSize = new Size(0, 0);

            if (VisualChildrenCount > 0)
            {
                // Math.Max keeps the child's available size at zero or more when border and
                // padding are larger than the space offered.
                Size measSize = new Size(Math.Max(0.0, availableSize.Width - borderThickness.Width - padding.Width), Math.Max(0.0, availableSize.Height - borderThickness.Height - padding.Height));
                UIElement uie = GetVisualChild(0) as UIElement;
                if (uie != null)
                {
                    uie.Measure(measSize);
                    // With no UIElement child, desSize stays 0x0 and the result is just border
                    // plus padding.
                    desSize = uie.DesiredSize;
                }
            }

            // Example: available size 100x50, with borderThickness.Width 2, padding.Width 8 and
            // the heights alike. The child is measured at 90x40; if it desires 30x20, this returns
            // 40x30.
            return new Size(desSize.Width + borderThickness.Width + padding.Width, desSize.Height + borderThickness.Height + padding.Height);
        }
        
        #region *** Protected Virtual Copyable Members ***

        #region /// Brush Members ///
        
        /// <summary>
        /// Gets the pen/border brush of the border.
        /// </summary>
        /// <return>
        ///     Border brush to paint around the control.
        /// </return>
        protected virtual Brush InternalGetBorderBrush()
        {
            // Reads the stored value while bypassing the Xrw get callback, because that callback
            // is what calls this method.
            return (Brush)this.GetValueWithoutXrwObjectGetValueCallback(BorderBrushProperty);
        }

        /// <summary>
        /// Sets the pen/border brush of the border.
        /// </summary>
        protected virtual bool InternalSetBorderBrush(Brush border)
        {
            // Without a core, only the property value is stored.
            if (this.UnderlayingCore != null)
            {
                // When the core's light shadow color differs from the brush's lowest color, both
                // shadow colors are set to that color. When they already match, the core is left
                // as it is.
                if (this.UnderlayingCore.ShadowColorLight.ARGB != border.X11BrushInfo.LowestColor.ARGB)
                {
                    this.UnderlayingCore.ShadowColorDark = border.X11BrushInfo.LowestColor;
                    this.UnderlayingCore.ShadowColorLight = this.UnderlayingCore.ShadowColorDark;
                }
            }

            // Stores without the Xrw set callback, because SetBorderBrush, which calls this
            // method, is that callback.
            this.SetValueWithoutXrwObjectSetValueCallback(BorderBrushProperty, border);

            // Always true in the base, so SetBorderBrush always follows with InvalidateVisual.
            return true;
        }

        /// <summary>
        /// Gets the line width of the border.
        /// </summary>
        /// <return>
        ///     Thickness of control's border.
        /// </return>
        protected virtual Thickness InternalGetThickness()
        {
            return (Thickness)this.GetValueWithoutXrwObjectGetValueCallback(BorderThicknessProperty);
        }

        /// <summary>
        /// Sets the line width of the border.
        /// </summary>
        protected virtual bool InternalSetThickness(Thickness thickness)
        {
            // Whenever a core exists, the control's AttributeStore.FrameWidth takes the thickness
            // reduced to one int by ToAverageInt. The full Thickness is still kept in the
            // property.
            if (this.UnderlayingCore != null)
            {
                this.AttributeStore.FrameWidth = thickness.ToAverageInt();
            }

            // Stores the thickness without the set callback, for the same reason as the border
            // brush.
            this.SetValueWithoutXrwObjectSetValueCallback(BorderThicknessProperty, thickness);

            return true;
        }

        /// <summary>
        /// Gets the font-family to use.
        /// </summary>
        /// <return>
        ///     Font family.
        /// </return>
        protected virtual string InternalGetFontFamily()
        {
            return (string)this.GetValueWithoutXrwObjectGetValueCallback(FontFamilyProperty);
        }

        /// <summary>
        /// Sets the font-family to use.
        /// </summary>
        protected virtual bool InternalSetFontFamily(string fontFamily)
        {
            // The core receives the new family first, and the stored property value is updated
            // after it. The font size, stretch, style and weight setters below follow the same
            // order.
            if (this.UnderlayingCore != null)
            {
                this.UnderlayingCore.SetFontFamily(fontFamily);
            }

            this.SetValueWithoutXrwObjectSetValueCallback(FontFamilyProperty, fontFamily);

            return true;
        }

        /// <summary>
        /// Gets the font size.
        /// </summary>
        /// <return>
        ///     Font size.
        /// </return>
        protected virtual double InternalGetFontSize()
        {
            return (double)this.GetValueWithoutXrwObjectGetValueCallback(FontSizeProperty);
        }

        /// <summary>
        /// Sets the font size.
        /// </summary>
        protected virtual bool InternalSetFontSize(double fontSize)
        {
            if (this.UnderlayingCore != null)
            {
                // The size is narrowed to float for the core; the property keeps the full double.
                this.UnderlayingCore.SetFontSize((float)fontSize);
            }

            this.SetValueWithoutXrwObjectSetValueCallback(FontSizeProperty, fontSize);

            return true;
        }

        /// <summary>
        /// Gets the font stretch.
        /// </summary>
        /// <return>
        ///     Font stretch.
        /// </return>
        protected virtual FontStretch InternalGetFontStretch()
        {
            return (FontStretch)this.GetValueWithoutXrwObjectGetValueCallback(FontStretchProperty);
        }

        /// <summary>
        /// Sets the font stretch.
        /// </summary>
        protected virtual bool InternalSetFontStretch(FontStretch fontStretch)
        {
            if (this.UnderlayingCore != null)
            {
                this.UnderlayingCore.SetFontStretch(fontStretch);
            }

            this.SetValueWithoutXrwObjectSetValueCallback(FontStretchProperty, fontStretch);

            return true;
        }

        /// <summary>
        /// Gets the font style.
        /// </summary>
        /// <return>
        ///     Font style.
        /// </return>
        protected virtual FontStyle InternalGetFontStyle()
        {
            return (FontStyle)this.GetValueWithoutXrwObjectGetValueCallback(FontStyleProperty);
        }

        /// <summary>
        /// Sets the font style.
        /// </summary>
        protected virtual bool InternalSetFontStyle(FontStyle fontStyle)
        {
            if (this.UnderlayingCore != null)
            {
                this.UnderlayingCore.SetFontStyle(fontStyle);
            }

            this.SetValueWithoutXrwObjectSetValueCallback(FontStyleProperty, fontStyle);

            return true;
        }

        /// <summary>
        /// Gets the font weight.
        /// </summary>
        /// <return>
        ///     Font weight.
        /// </return>
        protected virtual FontWeight InternalGetFontWeight()
        {
            return (FontWeight)this.GetValueWithoutXrwObjectGetValueCallback(FontWeightProperty);
        }

        /// <summary>
        /// Sets the font weight.
        /// </summary>
        protected virtual bool InternalSetFontWeight(FontWeight fontWeight)
        {
            if (this.UnderlayingCore != null)
            {
                this.UnderlayingCore.SetFontWeight(fontWeight);
            }

            this.SetValueWithoutXrwObjectSetValueCallback(FontWeightProperty, fontWeight);

            return true;
        }

        /// <summary>
        /// Gets the font foreground.
        /// </summary>
        /// <return>
        ///     Font foreground.
        /// </return>
        protected virtual Brush InternalGetForeground()
        {
            // Attribute store with stylable text
            if (this.AttributeStore is AttributeStoreForStylableText && (this.AttributeStore as AttributeStoreForStylableText).Styles != null && (this.AttributeStore as AttributeStoreForStylableText).Styles.Count > 0)
            {
                // Builds a SolidColorBrush from the first style's ARGB. A gradient set earlier
                // therefore reads back as a solid brush of its lowest color.
                Color color = Color.FromArgb((int)((this.AttributeStore as AttributeStoreForStylableText).Styles[0].ForeColor.ARGB));
                return new SolidColorBrush(color);
            }
            return (Brush)this.GetValueWithoutXrwObjectGetValueCallback(ForegroundProperty);
        }

        /// <summary>
        /// Sets the font foreground.
        /// </summary>
        protected virtual bool InternalSetForeground(Brush brush)
        {
            // With a stylable store that holds styles, the property value is not written. Instead,
            // the first style's ForeColor takes the brush's lowest color.
            if (this.AttributeStore is AttributeStoreForStylableText && (this.AttributeStore as AttributeStoreForStylableText).Styles != null && (this.AttributeStore as AttributeStoreForStylableText).Styles.Count > 0)
            {
                if (brush is SolidColorBrush || brush is LinearGradientBrush || brush is RadialGradientBrush)
                {
                    (this.AttributeStore as AttributeStoreForStylableText).Styles[0].ForeColor = brush.X11BrushInfo.LowestColor;
                    // Returns before the property store is written, so
                    // GetValueWithoutXrwObjectGetValueCallback still holds the older brush.
                    return true;
                }
                else
                {
                    throw new ArgumentException("The value to set must be of type 'System.Windows.Media.SolidColorBrush/LinearGradientBrush/RadialGradientBrush'.");
                }
            }

            // Without such a store, the brush is kept in the property store only.
            this.SetValueWithoutXrwObjectSetValueCallback(ForegroundProperty, brush);

            return true;
        }

        #endregion /// Brush Members ///

        #endregion /// Copyable Members ///

        // Internal info
        internal ControlFlags _controlFlags = ControlFlags.None;

        // The font buffer, set up once by FontBuffer.
        private ITextStyle _fontBuffer = null;
        /// <summary>
        /// Set once in the static constructor and returned by ThemeStyleKey.
        /// </summary>
        private static DependencyObjectType _dType;

        /// <summary>
        /// Like every DependencyProperty field below, this is assigned in the static constructor;
        /// its Xrw callbacks are named in its metadata there.
        /// </summary>
        public static readonly DependencyProperty BackgroundProperty;

        public static readonly DependencyProperty BorderBrushProperty;

        public static readonly DependencyProperty BorderThicknessProperty;

        public static readonly DependencyProperty FontFamilyProperty;

        public static readonly DependencyProperty FontSizeProperty;

        public static readonly DependencyProperty FontStretchProperty;

        public static readonly DependencyProperty FontStyleProperty;

        public static readonly DependencyProperty FontWeightProperty;

        public static readonly DependencyProperty ForegroundProperty;

        /// <summary>
        /// Padding, Template and the alignment fields are registered without Xrw callbacks, so
        /// their values stay in the property system.
        /// </summary>
        public static readonly DependencyProperty PaddingProperty;

        public static readonly DependencyProperty TemplateProperty;

        public static readonly DependencyProperty HorizontalContentAlignmentProperty;

        public static readonly DependencyProperty VerticalContentAlignmentProperty;

        /// <summary>
        /// Used by the MouseDoubleClick and PreviewMouseDoubleClick accessors for AddHandler and
        /// RemoveHandler.
        /// </summary>
        public static readonly RoutedEvent MouseDoubleClickEvent;

        public static readonly RoutedEvent PreviewMouseDoubleClickEvent;
    }
}

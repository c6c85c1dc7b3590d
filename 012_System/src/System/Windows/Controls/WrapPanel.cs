using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

using Matrix = System.Windows.Media.Matrix;

namespace System.Windows.Controls
{
    /// <summary>
    /// A WrapPanel positions child elements in sequential position from left to right, 
    ///breaking content to the next line at the edge of the containing box.  
    /// Subsequent ordering happens sequentially from top to bottom or from right to left, 
    ///depending on the value of the Orientation property.
    /// </summary>
    public class WrapPanel : Panel
    {
        /// <summary>
        /// Set once in the static constructor and returned by ThemeStyleKey, so every WrapPanel
        /// shares the same style key.
        /// </summary>
        private static DependencyObjectType _dType;

        /// <summary>
        /// The DependencyProperty for the Orientation property.
        /// </summary>
        public static DependencyProperty OrientationProperty;

        /// <summary>
        /// The DependencyProperty for the ItemWidth property.
        /// </summary>
        public static readonly DependencyProperty ItemWidthProperty;

        /// <summary>
        /// The DependencyProperty for the ItemHeight property.
        /// </summary>
        public static readonly DependencyProperty ItemHeightProperty;

        /// <summary>
        /// Cache of OrientationProperty, read by the Orientation getter and by layout.
        /// OnOrientationChanged is what keeps it in step with the property.
        /// </summary>
        private Orientation _orientation = Orientation.Horizontal;

        ///<summary>
        /// Constructor
        ///</summary>
        public WrapPanel()
          : base()
        {
            // Seeds the cache from the property value so the field and the property start out
            // equal.
            _orientation = (Orientation)GetValue(WrapPanel.OrientationProperty);
            _uiElementCollection = new UIElementCollection(
              new System.Collections.ObjectModel.ObservableCollection<Xrw.XrwICompositeChildWrapper>());
        }


        /// <summary>
        /// StaticConstructor, initializes default Style information.
        /// </summary>
        static WrapPanel()
        {
            _dType = DependencyObjectType.FromClrType(typeof(WrapPanel));

            #region Panel Dependency Properties
        
            Type ownerType = typeof(WrapPanel);

            // AffectsMeasure is needed because changing orientation swaps the axis that lines
            // fill. Arranging again alone would not be enough.
            FrameworkPropertyMetadata orientationMetadata = 
                new FrameworkPropertyMetadata(
                        Orientation.Horizontal,
                        FrameworkPropertyMetadataOptions.AffectsMeasure,
                        new PropertyChangedCallback(OnOrientationChanged));
            // Shares StackPanel's Orientation property identity and gives WrapPanel its own
            // default, flags and change callback.
            OrientationProperty = StackPanel.OrientationProperty.AddOwner(
                ownerType, orientationMetadata );
	     

            // NaN is the default and means the width is not fixed, so each child keeps its own
            // desired width. Any other value forces every child to that width in both measure and
            // arrange.
            FrameworkPropertyMetadata itemWidthMetadata = 
                new FrameworkPropertyMetadata(
                    double.NaN,
                    FrameworkPropertyMetadataOptions.AffectsMeasure);
            // IsWidthHeightValid rejects negatives and positive infinity, so only NaN or a finite,
            // non-negative width can be stored.
            ItemWidthProperty = DependencyProperty.Register(
                "ItemWidth",
                typeof(double),
                ownerType,
                itemWidthMetadata,
                new ValidateValueCallback(IsWidthHeightValid));

            FrameworkPropertyMetadata itemHeightMetadata = 
                new FrameworkPropertyMetadata(
                    double.NaN,
                    FrameworkPropertyMetadataOptions.AffectsMeasure);
            ItemHeightProperty = DependencyProperty.Register(
                "ItemHeight",
                typeof(double),
                ownerType,
                itemHeightMetadata,
                new ValidateValueCallback(IsWidthHeightValid));        

            #endregion
        }

        /// <summary>
        /// Returns the DependencyObjectType used as theme style key.
        /// </summary>
        internal override DependencyObjectType ThemeStyleKey
        {
            get
            {
                return _dType;
            }
        }

        ///<summary>
        /// Gets or sets the orientation in which the children are wrapped.
        ///</summary>
        public Orientation Orientation
        {
            get
            {
                return _orientation;
            }
            set
            {
                // Goes through SetValue so that OnOrientationChanged updates _orientation, which
                // is what the getter returns, and measure is invalidated.
                SetValue(OrientationProperty, value);
            }
        }
    

        /// <summary>
        /// Specifies the width of all items that are hosted by this panel.
        /// </summary>
        /// <remarks>
        /// This a dependency property that specifies the width in virtual pixels of all the items 
        /// that are hosted by the <see cref="WrapPanel">WrapPanel</see> element. The default is NaN,
        /// which specifies that all items in the WrapPanel are sized automatically.
        /// </remarks>
        [TypeConverter(typeof(LengthConverter))]
        public double ItemWidth
        {
            get
            {
                return (double)GetValue(ItemWidthProperty);
            }

            set
            {
                SetValue(ItemWidthProperty, value);
            }
        }

        /// <summary>
        /// Specifies the height of all items that hosted by this panel.
        /// </summary>
        /// <remarks>
        /// This a dependency property that specifies the height in virtual pixels of all the items 
        /// that are hosted by the <see cref="WrapPanel">WrapPanel</see>. The default is NaN,
        /// which specifies that all items in the WrapPanel are sized automatically.
        /// </remarks>
        [TypeConverter(typeof(LengthConverter))]
        public double ItemHeight
        {
            get
            {
                return (double)GetValue(ItemHeightProperty);
            }

            set
            {
                SetValue(ItemHeightProperty, value);
            }
        }

        #region Panel Dependency Properties


        /// <summary>
        /// PropertyChanged callback for the Orientation property.
        /// </summary>
        /// <param name="d" type="DependencyObject">
        /// WrapPanel whose Orientation property has changed value.
        /// </param>
        /// <param name="e" type="DependencyPropertyChangedEventArgs">Event arguments</param>
        private static void OnOrientationChanged( 
            DependencyObject d, 
            DependencyPropertyChangedEventArgs e)
        {
            WrapPanel wp = (WrapPanel)d;
            if(wp != null)
                wp._orientation = (Orientation)e.NewValue;
        }

        /// <summary>
        /// Accepts NaN (automatic size) and any finite value from 0 up. NaN, 0 and 120 pass; -1 and
        /// +Infinity fail. NaN is tested first because every comparison with NaN is false.
        /// </summary>
        private static bool IsWidthHeightValid(object value)
        {
            double v = (double)value;
            return (Double.IsNaN(v) || ((v >= 0.0d) && !Double.IsPositiveInfinity(v))); 
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Content arrangement.
        /// </summary>
        /// <param name="arrangeSize">Size that Panel should use to arrange its children.</param>
        /// <returns>Actual size that is used after the element is arranged in layout.</returns>
        protected override Size ArrangeOverride(Size arrangeSize)
        {
            // currentLine starts at 0 x 0 and collects the summed primary length and the largest
            // secondary length of the line being built. parentSize expresses the final size in the
            // same primary/secondary terms.
            ElementData currentLine = new ElementData(this, this.Orientation);
            ElementData parentSize = new ElementData(this, this.Orientation, arrangeSize.Width, arrangeSize.Height);

            double itemWidth = ItemWidth;
            double itemHeight = ItemHeight;
            bool hasFixedWidth = !double.IsNaN(itemWidth);
            bool hasFixedHeight = !double.IsNaN(itemHeight);

            UIElementCollection children = InternalChildren;
            int firstElementInLine = 0;
            double accumulatedV = 0;

            // itemV is the fixed length along the line: ItemWidth when horizontal, ItemHeight when
            // vertical. The cross dimension always comes from the lane thickness.
            double itemV = (this.Orientation == Orientation.Horizontal) ? itemWidth : itemHeight;
            bool useItemV = (this.Orientation == Orientation.Horizontal) ? hasFixedWidth : hasFixedHeight;

            // Arrange and Position Children.
            for (int i = 0; i < children.Count; i++)
            {
                UIElement child = children[i];
                // Null entries add nothing to any line; ArrangeLane skips them as well.
                if (child == null)
                {
                    continue;
                }

                // Uses the desired size from the last measure pass unless ItemWidth or ItemHeight
                // fixes that dimension.
                ElementData elementData = new ElementData(child, this.Orientation,
                    hasFixedWidth ? itemWidth : child.DesiredSize.Width,    /* preferredWidth */
                    hasFixedHeight ? itemHeight : child.DesiredSize.Height  /* preferredHeight */
                    );

                // Wrap when adding this child would exceed the available primary length; equality
                // still fits. For example, horizontal at width 100 with the line at 70 and a child
                // of 40: 110 > 100, so the line is arranged and the child starts a new one.
                if (DoubleUtil.GreaterThan(currentLine.PrimaryDimension + elementData.PrimaryDimension, parentSize.PrimaryDimension))
                {
                    // Current line is full, arrange the line and create a new line.
                    ArrangeLane(
                        children,
                        accumulatedV,                   /* position */
                        currentLine.SecondaryDimension, /* laneSecondaryDimension */
                        firstElementInLine,
                        i,
                        useItemV,
                        itemV );

                    // The next line is offset by this line's thickness, which is its largest
                    // secondary size.
                    accumulatedV += currentLine.SecondaryDimension;

                    // currentLine now refers to this child's ElementData. Later additions mutate
                    // that object, which works because each child gets a fresh ElementData.
                    currentLine = elementData;

                    // A child longer than the whole available length is arranged alone on its own
                    // line, and the line is then reset to empty.
                    if (DoubleUtil.GreaterThan(elementData.PrimaryDimension, parentSize.PrimaryDimension))
                    {
                        // Handle the case when only one item fits on the line.
                        ArrangeLane(
                            children,
                            accumulatedV,                       /* position */
                            elementData.SecondaryDimension,     /* laneSecondaryDimension */ 
                            i,
                            i + 1,
                            useItemV,
                            itemV);

                        accumulatedV += elementData.SecondaryDimension;
                        currentLine = new ElementData(this, this.Orientation);
                        firstElementInLine = i + 1;
                        continue;
                    }

                    firstElementInLine = i;
                }
                else
                {
                    // Element fits on the current line.
                    // Calculate the first/last element, primarySize and secondarySize for the current line.
                    currentLine.PrimaryDimension += elementData.PrimaryDimension;
                    // Line thickness is the tallest child when horizontal, or the widest child
                    // when vertical.
                    currentLine.SecondaryDimension = Math.Max(elementData.SecondaryDimension, currentLine.SecondaryDimension);
                }
            }

            // The wrap test inside the loop never closes the last line, so it is arranged here.
            // With no children both values are 0 and nothing is arranged.
            if (firstElementInLine < children.Count)
            {
                ArrangeLane(
                    children,
                    accumulatedV,
                    currentLine.SecondaryDimension,
                    firstElementInLine,
                    children.Count,
                    useItemV,
                    itemV);
            }

            // Reports the full arrange size, whatever the lines actually used.
            return arrangeSize;
        }
       
        /// <summary>
        /// This method is used in by ArrangeOverride
        /// to arrange a line of children
        /// </summary>
        private void ArrangeLane(
            UIElementCollection children,
            double accumulatedSecondaryPosition,
            double laneSecondaryDimension,
            int startChildIndex,
            int endChildIndex,
            bool usePredeterminedPrimaryDimension,
            double predeterminedPrimaryDimension)
        {
            // Lays out children from startChildIndex up to, but not including, endChildIndex, end
            // to end from primary offset 0. Each child gets the full lane thickness across the
            // line, so shorter children are stretched to it.
            bool isHorizontal = (this.Orientation == Orientation.Horizontal);

            double accumulatedPrimaryPosition = 0;

            // Arrange and Position Children.
            for (int i = startChildIndex; i < endChildIndex; i++)
            {
                UIElement child = children[i];
                if (child != null)
                {
                    double currentPrimaryDimension = usePredeterminedPrimaryDimension ? 
                                                     predeterminedPrimaryDimension : 
                                                     (isHorizontal ? child.DesiredSize.Width : child.DesiredSize.Height);

                    // Swaps x/y and width/height for vertical panels. For example, vertical, with
                    // the lane at x=50 and thickness 30, a 20-high child after a 15-high one gets
                    // Rect(50, 15, 30, 20).
                    child.Arrange(new Rect(
                        isHorizontal ? accumulatedPrimaryPosition : accumulatedSecondaryPosition,
                        isHorizontal ? accumulatedSecondaryPosition : accumulatedPrimaryPosition,
                        isHorizontal ? currentPrimaryDimension : laneSecondaryDimension,
                        isHorizontal ? laneSecondaryDimension : currentPrimaryDimension
                        ));

                    accumulatedPrimaryPosition += currentPrimaryDimension;
                }
            }
        }

        /// <summary>
        /// Measurement override. Measures the children and wraps them into
        /// lines that fit into the available size in the direction of the orientation.
        /// </summary>
        /// <param name="availableSize">
        /// Available size that parent can give to the child. This is soft constraint.
        /// </param>
        /// <returns>The Panel's desired size.</returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            // currentSize becomes the desired size: the longest line in the primary direction and
            // the sum of line thicknesses in the secondary direction.
            ElementData currentLine = new ElementData(this, this.Orientation);
            ElementData currentSize = new ElementData(this, this.Orientation);
            ElementData parentSize = new ElementData(this, this.Orientation, availableSize.Width, availableSize.Height);

            double itemWidth = ItemWidth;
            double itemHeight = ItemHeight;
            bool hasFixedWidth = !double.IsNaN(itemWidth);
            bool hasFixedHeight = !double.IsNaN(itemHeight);

            UIElementCollection children = InternalChildren;
            // Children are measured against ItemWidth/ItemHeight when set, otherwise against the
            // whole available size. A child can therefore ask for more than one line holds.
            Size itemsConstraint = new Size(
                hasFixedWidth ? itemWidth : availableSize.Width,
                hasFixedHeight ? itemHeight : availableSize.Height);

            // Measure children.
            for (int i = 0; i < children.Count; i++)
            {
                UIElement child = children[i];
                if (child == null)
                {
                    continue;
                }

                // Get the child's desired size
                child.Measure(itemsConstraint);

                ElementData elementData = new ElementData(child, this.Orientation,
                    hasFixedWidth ? itemWidth : child.DesiredSize.Width,    /* preferredWidth */
                    hasFixedHeight ? itemHeight : child.DesiredSize.Height  /* preferredHeight */
                    );

                // This is the same wrap rule as ArrangeOverride. The two must stay in step, or the
                // arranged lines will not match the measured size.
                if (DoubleUtil.GreaterThan(currentLine.PrimaryDimension + elementData.PrimaryDimension, parentSize.PrimaryDimension))
                {
                    // Move to the next line and insert new cell.
                    currentSize.PrimaryDimension = Math.Max(currentLine.PrimaryDimension, currentSize.PrimaryDimension);
                    currentSize.SecondaryDimension += currentLine.SecondaryDimension;

                    currentLine = elementData;

                    // An oversize child counts as a line of its own and can push the desired
                    // primary size past the available length.
                    if (DoubleUtil.GreaterThan(elementData.PrimaryDimension, parentSize.PrimaryDimension))
                    {
                        currentSize.PrimaryDimension = Math.Max(elementData.PrimaryDimension, currentSize.PrimaryDimension);
                        currentSize.SecondaryDimension += elementData.SecondaryDimension;
                        currentLine = new ElementData(this, this.Orientation);
                    }
                }
                else
                {
                    // Fit element on the current line.
                    currentLine.PrimaryDimension += elementData.PrimaryDimension;
                    currentLine.SecondaryDimension = Math.Max(elementData.SecondaryDimension, currentLine.SecondaryDimension);
                }
            }

            // Adds the last, still open line. Horizontal at width 100 with children 60x10, 30x20
            // and 50x15 gives lines of 90x20 and 50x15, so the desired size is 90x35.
            currentSize.PrimaryDimension = Math.Max(currentLine.PrimaryDimension, currentSize.PrimaryDimension);
            currentSize.SecondaryDimension += currentLine.SecondaryDimension;

            // Width and Height read PreferredSize directly, so the result is in physical axes
            // whatever the orientation.
            return new Size(currentSize.Width, currentSize.Height);
        }

        #endregion
        #region Private Fields

        // This packs the panel into a wrapped line
        private class ElementData
        {

            /// <summary>
            /// Stores a width/height size but exposes it as primary (along the line) and secondary
            /// (across lines). For example, when vertical, 40x25 gives primary 25 and secondary 40.
            /// </summary>
            public UIElement Element;
            public Size PreferredSize;
            private Orientation _orientation;
            
            /// <summary>
            /// Initializes an instance of PanelElementData
            /// </summary>
            internal ElementData(UIElement element, Orientation orientation, double preferredWidth, double preferredHeight)
            {
                Element = element;
                _orientation = orientation;
                PreferredSize.Width = preferredWidth;
                PreferredSize.Height = preferredHeight;
            }

            /// <summary>
            /// Initializes an instance of PanelElementData
            /// </summary>
            internal ElementData(UIElement child, Orientation orientation)
            {
                // This form starts at 0 x 0 and is used for an empty line or a running total.
                Element = child;
                _orientation = orientation;
                PreferredSize.Width = 0;
                PreferredSize.Height = 0;
            }


            /// <summary>
            /// Gets or sets primary size of the wrapped line
            /// </summary>
            internal double PrimaryDimension
            {
                get { return (_orientation == Orientation.Horizontal) ? PreferredSize.Width : PreferredSize.Height; }
                set
                {
                    if (_orientation == Orientation.Horizontal)
                        PreferredSize.Width = value;
                    else
                        PreferredSize.Height = value;
                }
            }

            /// <summary>
            /// Gets or sets secondary size of the wrapped line
            /// </summary>
            internal double SecondaryDimension
            {
                get { return (_orientation == Orientation.Horizontal) ? PreferredSize.Height : PreferredSize.Width; }
                set
                {
                    if (_orientation == Orientation.Horizontal)
                        PreferredSize.Height = value;
                    else
                        PreferredSize.Width = value;
                }
            }

            /// <summary>
            /// Gets or sets width of the wrapped line
            /// </summary>
            internal double Width { get { return PreferredSize.Width; } set { PreferredSize.Width = value; } }

            /// <summary>
            /// Gets or sets height of the wrapped line
            /// </summary>
            internal double Height { get { return PreferredSize.Height; } set { PreferredSize.Height = value; } }
        }
        #endregion
    }
}

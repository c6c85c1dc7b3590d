/*
 * Gives controls a double-valued range made of Minimum, Maximum, Value, SmallChange and
 * LargeChange. Each of these dependency properties is wired through get and set callbacks on
 * XrwObjectPropertyMetadata to an underlying Xrw range object that stores its numbers as float.
 * The static constructor registers the five properties and the bubbling ValueChanged routed event.
 * The public CLR properties skip writes equal to the current value and otherwise go through
 * SetValue, where coercion keeps Maximum at or above Minimum and Value inside [Minimum, Maximum].
 * Each static change callback forwards to a protected virtual hook, and the Value hook raises
 * ValueChanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Reflection;

using XrwXAML;

namespace System.Windows.Controls.Primitives
{
    /// <summary>
    /// Base class for controls that have a value in a specific range.
    /// </summary>
    [DefaultEvent("ValueChanged")]
    [DefaultProperty("Value")]
    public abstract class RangeBase : Control
    {
        /// <summary>
        /// Identifiers for the five range properties; each is assigned once in the static
        /// constructor, and all five are registered with BindsTwoWayByDefault and AffectsRender.
        /// </summary>
        public static readonly DependencyProperty LargeChangeProperty;
        public static readonly DependencyProperty MaximumProperty;
        public static readonly DependencyProperty MinimumProperty;
        public static readonly DependencyProperty SmallChangeProperty;
        public static readonly DependencyProperty ValueProperty;

        /// <summary>
        /// Bubbling routed event behind the ValueChanged CLR event; OnValueChanged(object, object)
        /// sends it through RaiseEvent.
        /// </summary>
        public static readonly RoutedEvent ValueChangedEvent;

        /// <summary>
        /// DependencyObjectType of RangeBase itself, built once in the static constructor and
        /// returned as ThemeStyleKey, so a derived control gets this key unless it overrides
        /// ThemeStyleKey.
        /// </summary>
        private static DependencyObjectType _dType;

        static RangeBase()
        {
            Type typeofThis = typeof(RangeBase);

            _dType = DependencyObjectType.FromClrType(typeofThis);

            // LargeChange defaults to 1.0 and is registered with no coercion and no
            // ValidateValueCallback, so NaN and infinity are not filtered at registration; its get
            // and set callbacks use ThumbStepWidth.
            LargeChangeProperty =
                DependencyProperty.Register(
                    "LargeChange",
                    typeof(double),
                    typeofThis,
                    new XrwObjectPropertyMetadata(
                        (object)1.0,
                        (FrameworkPropertyMetadataOptions)
                        (FrameworkPropertyMetadataOptions.BindsTwoWayByDefault|
                         FrameworkPropertyMetadataOptions.AffectsRender),
                        new PropertyChangedCallback(OnLargeChangeChanged),
                        null,
                        null,
                        new XrwObjectGetValueCallback(GetLargeChange),
                        new XrwObjectSetValueCallback(SetLargeChange)));

            // Maximum defaults to 100.0; CoerceMaximum lifts any value below Minimum up to
            // Minimum, and IsValidDoubleValue rejects NaN and infinity.
            MaximumProperty =
                DependencyProperty.Register(
                    "Maximum",
                    typeof(double),
                    typeofThis,
                    new XrwObjectPropertyMetadata(
                        (object)100.0,
                        (FrameworkPropertyMetadataOptions)
                        (FrameworkPropertyMetadataOptions.BindsTwoWayByDefault|
                         FrameworkPropertyMetadataOptions.AffectsRender),
                        new PropertyChangedCallback(OnMaximumChanged),
                        new CoerceValueCallback(CoerceMaximum),
                        null,
                        new XrwObjectGetValueCallback(GetMaximum),
                        new XrwObjectSetValueCallback(SetMaximum)),
                    new ValidateValueCallback(IsValidDoubleValue));

            // Minimum defaults to 0.0 and is validated but not coerced, so nothing in this class
            // holds it at or below Maximum.
            MinimumProperty =
                DependencyProperty.Register(
                    "Minimum",
                    typeof(double),
                    typeofThis,
                    new XrwObjectPropertyMetadata(
                        (object)0.0,
                        (FrameworkPropertyMetadataOptions)
                        (FrameworkPropertyMetadataOptions.BindsTwoWayByDefault|
                         FrameworkPropertyMetadataOptions.AffectsRender),
                        new PropertyChangedCallback(OnMinimumChanged),
                        null,
                        null,
                        new XrwObjectGetValueCallback(GetMinimum),
                        new XrwObjectSetValueCallback(SetMinimum)),
                    new ValidateValueCallback(IsValidDoubleValue));

            // SmallChange defaults to 1.0 and, like LargeChange, reads and writes ThumbStepWidth,
            // so the two properties share one stored step width on the underlying range.
            SmallChangeProperty =
                DependencyProperty.Register(
                    "SmallChange",
                    typeof(double),
                    typeofThis,
                    new XrwObjectPropertyMetadata(
                        (object)1.0,
                        (FrameworkPropertyMetadataOptions)
                        (FrameworkPropertyMetadataOptions.BindsTwoWayByDefault|
                         FrameworkPropertyMetadataOptions.AffectsRender),
                        new PropertyChangedCallback(OnSmallChangeChanged),
                        null,
                        null,
                        new XrwObjectGetValueCallback(GetSmallChange),
                        new XrwObjectSetValueCallback(SetSmallChange)));

            // Value defaults to 0.0 and is clamped by ConstrainToRange; its static change callback
            // is the one here that also invalidates the visual.
            ValueProperty =
                DependencyProperty.Register(
                    "Value",
                    typeof(double),
                    typeofThis,
                    new XrwObjectPropertyMetadata(
                        (object)0.0,
                        (FrameworkPropertyMetadataOptions)
                        (FrameworkPropertyMetadataOptions.BindsTwoWayByDefault|
                         FrameworkPropertyMetadataOptions.AffectsRender),
                        new PropertyChangedCallback(OnValueChanged),
                        new CoerceValueCallback(ConstrainToRange),
                        null,
                        new XrwObjectGetValueCallback(GetValue),
                        new XrwObjectSetValueCallback(SetValue)),
                    new ValidateValueCallback(IsValidDoubleValue));

            // Bubble routing lets an element above the control handle ValueChanged raised by any
            // RangeBase below it.
            ValueChangedEvent =
                EventManager.RegisterRoutedEvent(
                    "ValueChanged",
                    RoutingStrategy.Bubble,
                    typeof(RoutedPropertyChangedEventHandler<double>),
                    typeofThis);
        }

        /// <summary>
        /// Initializes a new instance of the System.Windows.Controls.Primitives.RangeBase
        /// class.
        /// </summary>
        public RangeBase()
        {
        }

        /// <summary>
        /// Occurs when the Value property changes.
        /// </summary>
        [Category("Behavior")]
        public event RoutedPropertyChangedEventHandler<double>
            ValueChanged
        {
            // Handlers go into the routed-event store, not a delegate field, so they run when
            // RaiseEvent sends ValueChangedEvent through this element.
            add
            {
                AddHandler(ValueChangedEvent, value);
            }
            remove
            {
                RemoveHandler(ValueChangedEvent, value);
            }
        }

        /// <summary>
        /// Returns the RangeBase key from _dType for every instance, whatever its runtime type.
        /// </summary>
        internal override DependencyObjectType ThemeStyleKey
        {
            get
            {
                return _dType;
            }
        }

        /// <summary>
        /// Indicates how much the Value property is incremented or decremented
        /// when scrolled or dragged between the Minimum and Maximum thumb.
        /// </summary>
        [Bindable(true)]
        [Category("Behavior")]
        public double LargeChange
        {
            get
            {
                return (double)GetValue(RangeBase.LargeChangeProperty);
            }
            // Writing a value equal to the current one returns before SetValue, so no coercion,
            // change callback or event follows; NaN never equals itself, so a NaN write always
            // reaches SetValue.
            set
            {
                double oldValue = (double)GetValue(
                    RangeBase.LargeChangeProperty);
                if (oldValue == value)
                    return;
                SetValue(RangeBase.LargeChangeProperty, value);
            }
        }

        /// <summary>
        /// The Xrw object behind this control viewed as a range, or null when it does not implement
        /// XrwIRangeForXaml; the Get and Set callbacks below dereference it directly, so they need
        /// that interface to be present.
        /// </summary>
        private XrwIRangeForXaml UnderlayingRange
        {
            get
            {
                return UnderlayingObjectForXaml as XrwIRangeForXaml;
            }
        }

        /// <summary>
        /// Gets or sets the limits of a range.
        /// </summary>
        [Bindable(true)]
        [Category("Behavior")]
        public double Maximum
        {
            get
            {
                return (double)GetValue(RangeBase.MaximumProperty);
            }
            set
            {
                double oldValue = (double)GetValue(
                    RangeBase.MaximumProperty);
                if (oldValue == value)
                    return;
                // Any new Maximum, including one lower than Minimum, reaches SetValue;
                // CoerceMaximum then decides the stored value.
                SetValue(RangeBase.MaximumProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the limits of a range.
        /// </summary>
        [Bindable(true)]
        [Category("Behavior")]
        public double Minimum
        {
            get
            {
                return (double)GetValue(RangeBase.MinimumProperty);
            }
            set
            {
                double oldValue = (double)GetValue(
                    RangeBase.MinimumProperty);
                if (oldValue == value)
                    return;
                // A new Minimum does not re-coerce Value or Maximum in this class.
                SetValue(RangeBase.MinimumProperty, value);
            }
        }

        /// <summary>
        /// Indicates how much the Value property is incremented or decremented
        /// when scrolled or dragged between the Minimum and Maximum thumb.
        /// </summary>
        [Bindable(true)]
        [Category("Behavior")]
        public double SmallChange
        {
            get
            {
                return (double)GetValue(RangeBase.SmallChangeProperty);
            }
            set
            {
                double oldValue = (double)GetValue(
                    RangeBase.SmallChangeProperty);
                if (oldValue == value)
                    return;
                SetValue(RangeBase.SmallChangeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value between the specified Minimum and Maximum values.
        /// </summary>
        [Bindable(true)]
        [Category("Behavior")]
        public double Value
        {
            get
            {
                return (double)GetValue(RangeBase.ValueProperty);
            }
            // Equal writes are skipped as in the other setters; a differing one goes through
            // ConstrainToRange, so with Minimum 0 and Maximum 100 writing 150 yields 100.
            set
            {
                double oldValue = (double)GetValue(
                    RangeBase.ValueProperty);
                if (oldValue == value)
                    return;
                SetValue(RangeBase.ValueProperty, value);
            }
        }

        /// <summary>
        /// Coerces a requested Maximum against the current Minimum: with Minimum 10, a requested 5
        /// becomes 10 while 50 passes unchanged. Only this lower bound is enforced.
        /// </summary>
        private static object CoerceMaximum(DependencyObject d, object value)
        {
            RangeBase rangeBase = (RangeBase)d;
            double min = rangeBase.Minimum;

            if ((double)value < min)
                return min;

            return value;
        }

        /// <summary>
        /// Clamps a requested Value into [Minimum, Maximum]: with Minimum 0 and Maximum 100, -5
        /// becomes 0, 150 becomes 100, and 42 is returned as passed. Minimum is tested first and
        /// Maximum is read only when the value is not below it, so if Minimum exceeds Maximum a
        /// value below Minimum still comes back as Minimum.
        /// </summary>
        internal static object ConstrainToRange(
            DependencyObject d,
            object value)
        {
            RangeBase rangeBase = (RangeBase)d;
            double min = rangeBase.Minimum;
            double val = (double)value;

            if (val < min)
                return min;
            else
            {
                double max = rangeBase.Maximum;

                if (val > max)
                    return max;
            }

            return value;
        }

        /// <summary>
        /// Checks whether the double value is valid, i.e., not a NaN nor
        /// Infinity.
        /// </summary>
        /// <param name="value">The double to check.</param>
        /// <returns>True if the double is valid.</returns>
        private static bool IsValidDoubleValue(object value)
        {
            // Unboxing needs a boxed double; a boxed int or float throws InvalidCastException here
            // instead of returning false.
            double d = (double)value;

            return !(double.IsNaN(d) || double.IsInfinity(d));
        }

        /// <summary>
        /// Read callback for LargeChange: widens the underlying ThumbStepWidth float to double, so
        /// it returns the same number GetSmallChange does.
        /// </summary>
        private static object GetLargeChange(DependencyObject d)
        {
            RangeBase rangeBase = d as RangeBase;
            if (rangeBase == null)
            {
                throw new ArgumentException(
                    "The DependencyObject 'd' must be of type " +
                    "'RangeBase'.");
            }

            return (double)rangeBase.UnderlayingRange.ThumbStepWidth;
        }

        /// <summary>
        /// Write callback for LargeChange; the sender must be a RangeBase, or ArgumentException is
        /// thrown.
        /// </summary>
        private static void SetLargeChange(DependencyObject d, object value)
        {
            RangeBase rangeBase = d as RangeBase;
            if (rangeBase == null)
            {
                throw new ArgumentException(
                    "The DependencyObject 'd' must be of type " +
                    "'RangeBase'.");
            }

            // The value must be exactly System.Double, so a boxed int throws ArgumentException; it
            // is then narrowed to float, so 0.1 reads back as 0.100000001490116.
            if (typeof(double) != value.GetType())
            {
                throw new ArgumentException(
                    "The object 'value' must be of type 'System.Double'.");
            }

            rangeBase.UnderlayingRange.ThumbStepWidth = (float)(double)value;
        }

        /// <summary>
        /// Static change callback: checks the sender type and hands the old and new values to the
        /// virtual instance hook of the same name, where derived controls react.
        /// </summary>
        private static void OnLargeChangeChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            RangeBase rangeBase = d as RangeBase;
            if (rangeBase == null)
            {
                throw new ArgumentException(
                    "The DependencyObject 'd' must be of type " +
                    "'RangeBase'.");
            }

            rangeBase.OnLargeChangeChanged(e.OldValue, e.NewValue);
        }

        /// <summary>
        /// Reads ThumbMaxValue from the underlying range, widened from float to double.
        /// </summary>
        private static object GetMaximum(DependencyObject d)
        {
            RangeBase rangeBase = d as RangeBase;
            if (rangeBase == null)
            {
                throw new ArgumentException(
                    "The DependencyObject 'd' must be of type " +
                    "'RangeBase'.");
            }

            return (double)rangeBase.UnderlayingRange.ThumbMaxValue;
        }

        /// <summary>
        /// Same sender check, exact-double check and float narrowing as SetLargeChange, applied to
        /// ThumbMaxValue.
        /// </summary>
        private static void SetMaximum(DependencyObject d, object value)
        {
            RangeBase rangeBase = d as RangeBase;
            if (rangeBase == null)
            {
                throw new ArgumentException(
                    "The DependencyObject 'd' must be of type " +
                    "'RangeBase'.");
            }

            if (typeof(double) != value.GetType())
            {
                throw new ArgumentException(
                    "The object 'value' must be of type 'System.Double'.");
            }

            rangeBase.UnderlayingRange.ThumbMaxValue = (float)(double)value;
        }

        private static void OnMaximumChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            RangeBase rangeBase = d as RangeBase;
            if (rangeBase == null)
            {
                throw new ArgumentException(
                    "The DependencyObject 'd' must be of type " +
                    "'RangeBase'.");
            }

            rangeBase.OnMaximumChanged(e.OldValue, e.NewValue);
        }

        /// <summary>
        /// Reads ThumbMinValue from the underlying range, widened from float to double.
        /// </summary>
        private static object GetMinimum(DependencyObject d)
        {
            RangeBase rangeBase = d as RangeBase;
            if (rangeBase == null)
            {
                throw new ArgumentException(
                    "The DependencyObject 'd' must be of type " +
                    "'RangeBase'.");
            }

            return (double)rangeBase.UnderlayingRange.ThumbMinValue;
        }

        /// <summary>
        /// Same checks and float narrowing as SetMaximum, applied to ThumbMinValue.
        /// </summary>
        private static void SetMinimum(DependencyObject d, object value)
        {
            RangeBase rangeBase = d as RangeBase;
            if (rangeBase == null)
            {
                throw new ArgumentException(
                    "The DependencyObject 'd' must be of type " +
                    "'RangeBase'.");
            }

            if (typeof(double) != value.GetType())
            {
                throw new ArgumentException(
                    "The object 'value' must be of type 'System.Double'.");
            }

            rangeBase.UnderlayingRange.ThumbMinValue = (float)(double)value;
        }

        private static void OnMinimumChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            RangeBase rangeBase = d as RangeBase;
            if (rangeBase == null)
            {
                throw new ArgumentException(
                    "The DependencyObject 'd' must be of type " +
                    "'RangeBase'.");
            }

            rangeBase.OnMinimumChanged(e.OldValue, e.NewValue);
        }

        /// <summary>
        /// Reads the same ThumbStepWidth as GetLargeChange.
        /// </summary>
        private static object GetSmallChange(DependencyObject d)
        {
            RangeBase rangeBase = d as RangeBase;
            if (rangeBase == null)
            {
                throw new ArgumentException(
                    "The DependencyObject 'd' must be of type " +
                    "'RangeBase'.");
            }

            return (double)rangeBase.UnderlayingRange.ThumbStepWidth;
        }

        /// <summary>
        /// Writes the same ThumbStepWidth as SetLargeChange, so setting SmallChange also changes
        /// what LargeChange reads back, and the reverse.
        /// </summary>
        private static void SetSmallChange(DependencyObject d, object value)
        {
            RangeBase rangeBase = d as RangeBase;
            if (rangeBase == null)
            {
                throw new ArgumentException(
                    "The DependencyObject 'd' must be of type " +
                    "'RangeBase'.");
            }

            if (typeof(double) != value.GetType())
            {
                throw new ArgumentException(
                    "The object 'value' must be of type 'System.Double'.");
            }

            rangeBase.UnderlayingRange.ThumbStepWidth = (float)(double)value;
        }

        private static void OnSmallChangeChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            RangeBase rangeBase = d as RangeBase;
            if (rangeBase == null)
            {
                throw new ArgumentException(
                    "The DependencyObject 'd' must be of type " +
                    "'RangeBase'.");
            }

            rangeBase.OnSmallChangeChanged(e.OldValue, e.NewValue);
        }

        /// <summary>
        /// Reads ThumbValue from the underlying range, widened from float to double.
        /// </summary>
        private static object GetValue(DependencyObject d)
        {
            RangeBase rangeBase = d as RangeBase;
            if (rangeBase == null)
            {
                throw new ArgumentException(
                    "The DependencyObject 'd' must be of type " +
                    "'RangeBase'.");
            }

            return (double)rangeBase.UnderlayingRange.ThumbValue;
        }

        /// <summary>
        /// Same checks and float narrowing as the other setters, applied to ThumbValue.
        /// </summary>
        private static void SetValue(DependencyObject d, object value)
        {
            RangeBase rangeBase = d as RangeBase;
            if (rangeBase == null)
            {
                throw new ArgumentException(
                    "The DependencyObject 'd' must be of type " +
                    "'RangeBase'.");
            }

            if (typeof(double) != value.GetType())
            {
                throw new ArgumentException(
                    "The object 'value' must be of type 'System.Double'.");
            }

            rangeBase.UnderlayingRange.ThumbValue = (float)(double)value;
        }

        /// <summary>
        /// After the virtual hook raises ValueChanged, it calls
        /// InvalidateVisualAfterPropertyChanged, so handlers run before the redraw is requested,
        /// and a handler that throws stops the invalidation.
        /// </summary>
        private static void OnValueChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            RangeBase rangeBase = d as RangeBase;
            if (rangeBase == null)
            {
                throw new ArgumentException(
                    "The DependencyObject 'd' must be of type " +
                    "'RangeBase'.");
            }

            rangeBase.OnValueChanged(e.OldValue, e.NewValue);
            InvalidateVisualAfterPropertyChanged(d, e);
        }

        /// <summary>
        /// Pushes a new Value to each entry of ValueChangedTargetsForBinding, skipping entries that
        /// lack a target object or target property. When an entry names a value property, that
        /// public property is read from the new value by reflection and its result is written
        /// instead; if the type has no such property, the raw double is written.
        /// </summary>
        private void HandleValueChanged(object sender,
            RoutedPropertyChangedEventArgs<double> e)
        {
            for (int i = 0; i < ValueChangedTargetsForBinding.Count; i++)
            {
                DependencyObject targetObject =
                    ValueChangedTargetsForBinding[i].TargetObject;
                DependencyProperty targetProperty =
                    ValueChangedTargetsForBinding[i].TargetProperty;
                string valuePropertyName =
                    ValueChangedTargetsForBinding[i].ValuePropertyName;

                if (targetObject != null && targetProperty != null)
                {
                    object val = e.NewValue;
                    if ((!string.IsNullOrEmpty(valuePropertyName)) &&
                        val != null)
                    {
                        PropertyInfo pi = val.GetType().GetProperty(
                            valuePropertyName);
                        if (pi != null)
                        {
                            val = pi.GetValue(val, null);
                        }
                    }
                    targetObject.SetValue(targetProperty, val);
                }
            }
        }

        /// <summary>
        /// Raises ValueChanged with the current Value as both old and new value, so handlers
        /// receive the current value without the property changing.
        /// </summary>
        private void TestValueChangedForBinding()
        {
            double newValue = Value;
            OnValueChanged(newValue, newValue);
        }

        /// <summary>
        /// Called when the LargeChange property changes.
        /// </summary>
        /// <param name="oldLargeChange">Old value</param>
        /// <param name="newLargeChange">New value</param>
        protected virtual void OnLargeChangeChanged(
            object oldLargeChange,
            object newLargeChange)
        {
        }

        /// <summary>
        /// Called when the Maximum property changes.
        /// </summary>
        /// <param name="oldMaximum">Old value</param>
        /// <param name="newMaximum">New value</param>
        protected virtual void OnMaximumChanged(
            object oldMaximum,
            object newMaximum)
        {
        }

        /// <summary>
        /// Called when the Minimum property changes.
        /// </summary>
        /// <param name="oldMinimum">Old value</param>
        /// <param name="newMinimum">New value</param>
        protected virtual void OnMinimumChanged(
            object oldMinimum,
            object newMinimum)
        {
        }

        /// <summary>
        /// Called when the SmallChange property changes.
        /// </summary>
        /// <param name="oldSmallChange">Old value</param>
        /// <param name="newSmallChange">New value</param>
        protected virtual void OnSmallChangeChanged(
            object oldSmallChange,
            object newSmallChange)
        {
        }

        /// <summary>
        /// Called when the Value property changes.
        /// </summary>
        /// <param name="oldValue">Old value</param>
        /// <param name="newValue">New value</param>
        protected virtual void OnValueChanged(
            object oldValue,
            object newValue)
        {
            // Both arguments must be boxed doubles; a null argument makes GetType throw
            // NullReferenceException before either ArgumentException check.
            if (typeof(double) != oldValue.GetType())
            {
                throw new ArgumentException(
                    "The object 'oldValue' must be of type 'System.Double'.");
            }

            if (typeof(double) != newValue.GetType())
            {
                throw new ArgumentException(
                    "The object 'newValue' must be of type 'System.Double'.");
            }

            // ValueChanged for Value changes is raised here, so an override that does not call
            // this base method raises none on that path.
            RaiseEvent(
                new RoutedPropertyChangedEventArgs<double>(
                    (double)oldValue,
                    (double)newValue,
                    ValueChangedEvent));
        }
   }
}

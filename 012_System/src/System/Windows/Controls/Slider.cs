/*
 * Slider whose behaviour comes from a horizontal scale widget created against the most recently
 * created window. The constructor builds the scale and forwards its range changes to
 * RangeBase.OnValueChanged. It then attaches the scale as the underlying object, which
 * UnderlayingScale and Parent later read back.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace System.Windows.Controls
{
    public class Slider : System.Windows.Controls.Primitives.RangeBase
    {
        /// <summary>
        /// Delegates with the range 0 to 100.
        /// </summary>
        public Slider()
            : this(0, 100)
        {

        }

        /// <summary>
        /// The bounds are narrowed to float for the scale, so values that float cannot hold exactly
        /// are rounded.
        /// </summary>
        public Slider(double thumbMinValue, double thumbMaxValue)
        {
            var ww = System.Windows.FrameworkElement.RecentlyCreatedWindow;
            // Throws NullReferenceException before anything else is created if no window exists
            // yet, because the scale is built against that window.
            if (ww == null)
                throw new NullReferenceException("The current application must have at least one 'Window'!");

            XrwXAML.XrwScaleForXaml xs = XrwXAML.XrwScaleForXaml.NewHScaleForXaml(ww, this, (float)thumbMinValue, (float)thumbMaxValue);
            xs.RegisterDefaultEvents();
            // Converts the float old and new values to double and passes them boxed as object to
            // OnValueChanged.
            xs.RangeValueChanged += (Xrw.XrwCore source, float oldValue, float newValue) => 
            { 
                double a = oldValue;
                double b = newValue;
                this.OnValueChanged((object)a, (object)b);
            };

            // Stores the scale so that UnderlayingObjectForXaml, UnderlayingScale and Parent can
            // reach it.
            this.SetUnderlayingObject(xs);
        }

        private static System.Windows.DependencyObjectType _dType;

        static Slider()
        {
            // We register DependencyObjectType with the name of this class
            _dType = DependencyObjectType.FromClrType(typeof(Slider));
        }

        internal override DependencyObjectType ThemeStyleKey
        {
            get
            {
                return _dType;
            }
        }

        private XrwXAML.XrwScaleForXaml UnderlayingScale
        {
            get
            {
                // Yields null if the underlying object is not an XrwScaleForXaml.
                return this.UnderlayingObjectForXaml as XrwXAML.XrwScaleForXaml;
            }
        }

        /// <summary>
        /// Resolves the parent in this order: an explicitly buffered parent, then the XAML parent
        /// of the underlying object, then the most recently created window.
        /// </summary>
        public override Object Parent
        {
            get
            {
                if (base.ParentBuffer != null) return base.ParentBuffer;
                if (this.UnderlayingObjectForXaml != null) return this.UnderlayingObjectForXaml.XamlParent;
                return System.Windows.FrameworkElement.RecentlyCreatedWindow;
            }
        }
    }
}

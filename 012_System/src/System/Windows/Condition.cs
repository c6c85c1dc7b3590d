/*
 * Holds one trigger condition: a source, given either as a dependency property or as a binding,
 * plus the value to compare against. The setters keep the two sources exclusive: once one is
 * non-null, setting the other throws, even when setting it to null. Every setter first checks
 * _sealed, so a sealed condition refuses any change.
 */
using System;
using System.ComponentModel;
using System.Windows.Data;
using System.Windows.Markup;

namespace System.Windows
{
    /// <summary>
    /// A condition primitive.
    /// </summary>
    public sealed class Condition
    {
        #region Fields

        private DependencyProperty _property;
        private BindingBase _binding;
        private bool _sealed = false;
        /// <summary>
        /// Starts as DependencyProperty.UnsetValue rather than null, so an explicit null Value
        /// stays distinguishable from one never assigned.
        /// </summary>
        private object _value = DependencyProperty.UnsetValue;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initialize a new instance of the <see cref="Condition"/> class.
        /// </summary>
        public Condition()
        {
            _property = null;
            _binding = null;
        }


        #endregion Constructors

        #region Function

        /// <summary>
        /// Gets or sets the <see cref="DependencyProperty"/>.
        /// </summary>
        [DefaultValue((string)null)]
        public DependencyProperty Property
        {
            get
            {
                return _property;
            }
            set
            {
                if (_sealed)
                {
                    throw new InvalidOperationException(String.Format("Can not change {0} after sealed.", typeof(Condition).Name));
                }
                // Only the binding is checked here, so Property can be reassigned while it is
                // already set; example: Property = A then Property = B succeeds, but Binding = b
                // then Property = A throws.
                if (_binding != null)
                {
                    throw new InvalidOperationException("Condition can not use both - property and binding.");
                }

                _property = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="BindingBase"/>.
        /// </summary>
        [DefaultValue((string)null)]
        public BindingBase Binding
        {
            get
            {
                return _binding;
            }
            set
            {
                if (_sealed)
                {
                    throw new InvalidOperationException(String.Format("Can not change {0} after sealed.", typeof(Condition).Name));
                }
                if (_property != null)
                {
                    throw new InvalidOperationException("Condition can not use both - property and binding.");
                }

                _binding = value;
            }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public object Value
        {
            get
            {
                return _value;
            }
            set
            {
                if (_sealed)
                {
                    throw new InvalidOperationException(String.Format("Can not change {0} after sealed.", typeof(Condition).Name));
                }
                // Markup extensions are refused because Value stores the object as given and never
                // evaluates it; any other object, including null, is accepted.
                if (value is MarkupExtension)
                {
                    throw new ArgumentException(String.Format("Condition value of markup extension '{0}' not supported.", value.GetType().Name));
                }

                _value = value;
            }
        }

        #endregion Function
    }
}

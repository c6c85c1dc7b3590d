/*
 * Control template that records the type it targets and creates its trigger collection on demand.
 * The constructor that takes a type validates it. The TargetType setter does not validate; it only
 * calls the inherited CheckSealed. A trigger collection created after the template is sealed is
 * sealed at once.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.Internal;

namespace System.Windows.Controls
{
    public class ControlTemplate : System.Windows.FrameworkTemplate
    {
        public ControlTemplate()
            : base()
        {
        }

        /// <summary>
        /// Throws ArgumentNullException for null, or ArgumentException unless the type derives from
        /// Control or ItemsPresenter.
        /// </summary>
        public ControlTemplate(System.Type targetType)
            : base()
        {
            this.ValidateTargetType(targetType, "targetType");
            this._targetType = targetType;
        }

        public System.Type TargetType
        {
            get
            {
                return this._targetType;
            }

            set
            {
                // Unlike the constructor, the setter does no type validation; it only calls the
                // inherited CheckSealed before storing the value.
                CheckSealed();
                this._targetType = value;
            }
        }

        public TriggerCollection Triggers
        {
            get
            {
                // The collection is created on first access. If the template is already sealed,
                // the new collection is sealed immediately, so its Add, Insert and other mutators
                // throw InvalidOperationException.
                if (this._triggers == null)
                {
                    this._triggers = new TriggerCollection();
                    if (IsSealed)
                    {
                        this._triggers.Seal();
                    }
                }
                return this._triggers;
            }
        }

        private void ValidateTargetType(System.Type targetType, string argName)
        {
            if (targetType == null)
            {
                throw new ArgumentNullException(argName);
            }

            // Either base type is enough; the ArgumentException is raised only when the type
            // derives from neither.
            if (typeof(System.Windows.Controls.Control).IsAssignableFrom(targetType) == false &&
                typeof(System.Windows.Controls.ItemsPresenter).IsAssignableFrom(targetType) == false)
            {
                throw new ArgumentException("Invalid control template target type '" + targetType.Name
                    + "'. The target type must provide a static sttribute 'TemplateProperty'.");
            }
        }

        private TriggerCollection _triggers;
        private Type _targetType = null;
    }
}

/*
 * Describes an element to be created: a FrameworkElement-derived type, a name, links to its
 * parent, first child and next sibling, and a list of property entries. The Name and Type setters
 * validate input and throw once the sealed flag is set. The constructor assigns through these
 * setters, so the same checks apply at construction.
 */
using System.Collections.Generic;
using Microsoft.Internal;

namespace System.Windows
{
    /// <summary>
    /// Because this is a value type, reading PropertyValues[i] yields a copy; assigning a field on
    /// that copy leaves the list entry unchanged.
    /// </summary>
    internal struct PropertyValue // must not be internal class.
    {
        internal PropertyValueType ValueType;
        internal TriggerCondition[] Conditions;
        internal string ChildName;
        internal DependencyProperty Property;
        internal object ValueInternal;

        internal object Value
        {
            get
            {
                return ValueInternal;
            }
        }
    }

    public class FrameworkElementFactory
    {
        private FrameworkElementFactory() { }

        /// <summary>
        /// Assigns through the Type and Name setters, so an unsuitable type or an empty name throws
        /// here.
        /// </summary>
        public FrameworkElementFactory(System.Type type, string name)
        {
            this.Type = type;
            this.Name = name;
        }

        public FrameworkElementFactory FirstChild
        {
            get
            {
                return _child;
            }
        }

        public bool IsSealed
        {
            get { return _sealed; }
        }

        /// <summary>
        /// Entries are kept in insertion order and searched linearly by IsValueDefined.
        /// </summary>
        internal List<PropertyValue> PropertyValues = new List<PropertyValue>();

        /// <summary>
        /// Only entries whose value type is Set, Resource or TemplateBinding count. An entry for
        /// the same property with any other value type is ignored, so the result is false unless a
        /// qualifying entry also exists.
        /// </summary>
        private bool IsValueDefined(DependencyProperty dp)
        {
            for (int i = 0; i < PropertyValues.Count; i++)
            {
                if (PropertyValues[i].Property == dp &&
                   (PropertyValues[i].ValueType == PropertyValueType.Set ||
                       PropertyValues[i].ValueType == PropertyValueType.Resource ||
                       PropertyValues[i].ValueType == PropertyValueType.TemplateBinding))
                {
                    return true;
                }
            }
            return false;
        }

        public string Name
        {
            get { return _targetName; }
            // Throws once sealed. Rejects string.Empty but accepts null, which leaves the factory
            // without a name.
            set
            {
                if (_sealed)
                    throw new System.InvalidOperationException("FrameworkElementFactory: Cannot change after sealed.");

                if (value == string.Empty)
                    throw new System.ArgumentException("FrameworkElementFactory: Name must not be an empty string.");

                _targetName = value;
            }
        }

        public FrameworkElementFactory Parent
        {
            get { return _parent; }
        }

        public FrameworkElementFactory NextSibling
        {
            get { return _sibling; }
        }
        
        public System.Type Type
        {
            get
            {
                return _targetType;
            }

            set
            {
                if (_sealed) throw new System.InvalidOperationException("FrameworkElementFactory: Cannot change after sealed.");

                // Null is accepted. Any other type must be FrameworkElement or a subclass; for
                // example, typeof(string) throws ArgumentException.
                if (value != null && (typeof(FrameworkElement).IsAssignableFrom(value) == false))
                {
                    throw new System.ArgumentException("FrameworkElementFactory: Type must be a framework element or derived, but is '"
                        + value.Name + "'.");
                }

                _targetType = value;
            }
        }

        /// <summary>
        /// Calling this more than once has the same effect as calling it once. Nothing here clears
        /// the flag, so after sealing Name and Type stay fixed.
        /// </summary>
        private void Seal()
        {
            if (_sealed) return;

            _sealed = true;
        }

        private bool _sealed;
        private System.Type _targetType;
        private string _targetName;
        private FrameworkElementFactory _parent;
        private FrameworkElementFactory _child = null;
        private FrameworkElementFactory _sibling = null;
        private object _synchronized = new object();
    }
}

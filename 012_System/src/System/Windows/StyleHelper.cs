/*
 * Instantiates template content into framework elements and fires property-trigger enter and exit
 * actions. ApplyTemplateContent takes the root of a ControlTemplate's parsed XAML tree, or an
 * ItemsPanelTemplate's root type, and creates it by reflection from a fixed set of supported
 * types. The new element becomes the container's template child; on the ControlTemplate path its
 * non-empty XAML attributes are copied onto it as instance properties, and the child nodes are
 * created recursively. AddCustomTemplateRoot sets a template child, optionally detaching it from
 * an earlier parent first. ExecuteOnApplyEnterExitActions hands each property trigger of a style
 * to InvokePropertyTriggerActions with UnsetValue as the old value; that method runs enter actions
 * when the condition starts matching and exit actions when it stops.
 */
using System;
using System.Diagnostics;
using System.Windows.Controls;
using System.Windows.Media;
using X11;
using XrwXAML;

namespace System.Windows
{
    /// <summary>
    /// This class provides helper methods to create custom templates.
    /// </summary>
    public static class StyleHelper
    {
        #region Internal state

        internal const string SelfName = "~Self";

        #endregion Internal state

        #region Internal methods

        internal static void AddCustomTemplateRoot(FrameworkElement container, UIElement child)
        {
            AddCustomTemplateRoot(container, child, true);
        }

        /// <summary>
        /// With checkVisualParent true, a child still under another framework element is detached
        /// by clearing that parent's TemplateChild and invalidating its measure so it lays out
        /// again without it; with false, the caller guarantees there is no parent and only a debug
        /// build asserts it.
        /// </summary>
        internal static void AddCustomTemplateRoot(FrameworkElement container, UIElement child, bool checkVisualParent)
        {
            if (child != null)
            {
                if (checkVisualParent)
                {
                    // remove from previous parent
                    var parent = VisualTreeHelper.GetParent(child) as FrameworkElement;
                    if (parent != null)
                    {
                        parent.TemplateChild = null;
                        parent.InvalidateMeasure();
                    }
                }
                else
                {
                    var parent = VisualTreeHelper.GetParent(child) as FrameworkElement;
                    Debug.Assert(parent == null, "The check whether the 'child' doesn't have a visual parent failed.");
                }
            }

            // Runs even for a null child, which clears the container's template child.
            container.TemplateChild = child;
        }

        #endregion Internal methods

        #region Functions

        /// <summary>
        /// Applies the style contents of a <see cref="ControlTemplate"/> to a <see cref="FrameworkElement"/> 
        /// </summary>
        /// <param name="container">The <see cref="FrameworkElement"/> to which the <see cref="ControlTemplate"/> is applied to. Must be derived from <see cref="Control"/> and must override <see cref="FrameworkElement.OnApplyTemplate"/> usually.</param>
        /// <param name="frameworkTemplate">The <see cref="ControlTemplate"/> whose content will be applied to the <paramref name="container"/>.</param>
        /// <returns>If both parameters are not <see langword="null"/> then <see langword="true"/>; otherwise <see langword="false"/>.</returns>
        public static bool ApplyTemplateContent(FrameworkElement container, FrameworkTemplate frameworkTemplate)
        {
            // A null template has no content, so it falls through to returning false.
            var nullContainer = container;
            // The as-casts yield null for other template kinds, so a template that is neither a
            // ControlTemplate nor an ItemsPanelTemplate reaches the final false.
            var nullControlTemplate = frameworkTemplate as ControlTemplate;
            var nullItemsPanelTemplate = frameworkTemplate as ItemsPanelTemplate;
            var templateContent = frameworkTemplate != null ? frameworkTemplate.Template : null;

            // ControlTemplate path: returns true only when the parsed content has a root; a Panel
            // container throws before anything is created, and a missing root returns false.
            if (nullContainer != null && nullControlTemplate != null && templateContent != null)
            {
                // move children of xaml document to our dummy parent
                var node = templateContent.Root;
                if (node != null)
                {
                    if (nullContainer is Panel)
                    {
                        throw new NotSupportedException(typeof(Panel).FullName + " and derived classes don't support template children.");
                    }

                    // TargetType is the element name read from the XAML, resolved by name through
                    // reflection.
                    var xamlNode = ApplyTemplateContent_CreateXamlInstance(container, node.TargetType);

                    nullContainer.TemplateChild = xamlNode;
                    // The root is the container's template child and has the container as
                    // templated parent; deeper nodes get the same templated parent.
                    xamlNode.TemplatedParent = nullContainer;

                    foreach (var attrib in node.Attributes)
                    {
                        var propName = attrib.Key;
                        var propValue = attrib.Value;

                        // Attributes with a null or empty name or value are skipped, and every
                        // "x:" is removed from the name; example: x:Name becomes Name, x:Key
                        // becomes Key.
                        if ((propName != null) && !String.IsNullOrEmpty(propName) &&
                            (propValue != null) && !String.IsNullOrEmpty(propValue))
                        {
                            ApplyTemplateContent_SetProperties(xamlNode, propName.Replace("x:", ""), propValue);
                        }
                    }

                    ApplyTemplateContentNodeChildren(nullContainer, xamlNode, node);

                    return true;
                }

                return false;
            }

            // ItemsPanelTemplate path: only the root type from VisualTree is created, with no
            // attributes or children; a Panel result is flagged as items host.
            if (nullContainer != null && nullItemsPanelTemplate != null)
            {
                // move children of xaml document to our dummy parent
                var node = nullItemsPanelTemplate.VisualTree;
                if (node != null)
                {
                    // Type.Name is the short name, so the type must sit in one of the namespaces
                    // searched by the reflection lookup.
                    var xamlNode = ApplyTemplateContent_CreateXamlInstance(container, node.Type.Name);

                    if (xamlNode is Panel)
                    {
                        (xamlNode as Panel).IsItemsHost = true;
                    }

                    nullContainer.TemplateChild = xamlNode;
                    xamlNode.TemplatedParent = nullContainer;

                    return true;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Walks the node tree depth first: each child node is created, assigned in turn to its
        /// parent instance's TemplateChild property, given its attributes, then descended into
        /// before its next sibling.
        /// </summary>
        private static void ApplyTemplateContentNodeChildren(FrameworkElement containerFE, FrameworkElement templateChild, TemplateContent.Node childNode)
        {
            foreach (var child in childNode.Children)
            {
                var xamlNode = ApplyTemplateContent_CreateXamlInstance(templateChild, child.TargetType);

                templateChild.TemplateChild = xamlNode;
                // Templated parent is the outer container at every depth, not the direct parent
                // instance.
                xamlNode.TemplatedParent = containerFE;

                foreach (var attrib in child.Attributes)
                {
                    var propName = attrib.Key;
                    var propValue = attrib.Value;

                    if ((propName != null) && !String.IsNullOrEmpty(propName) &&
                        (propValue != null) && !String.IsNullOrEmpty(propValue))
                    {
                        ApplyTemplateContent_SetProperties(xamlNode, propName.Replace("x:", ""), propValue);
                    }
                }

                ApplyTemplateContentNodeChildren(containerFE, xamlNode, child);
            }
        }

        /// <summary>
        /// XAML prototype.
        /// </summary>
        private static FrameworkElement ApplyTemplateContent_CreateInstance(FrameworkElement container, string typeName)
        {
            // Maps three type names straight to constructors and throws NotSupportedException for
            // any other name.
            if (typeName == typeof(Controls.Decorator).Name)
            {
                return new Controls.Decorator(String.Empty);
            }

            if (typeName == typeof(Controls.Border).Name)
            {
                return new Controls.Border();
            }

            if (typeName == typeof(Controls.Grid).Name)
            {
                return new Controls.Grid();
            }

            throw new NotSupportedException("Unable to create a control of type '" + typeName + "'.");
        }

        private static FrameworkElement ApplyTemplateContent_CreateXamlInstance(FrameworkElement parentFE, string typeName)
        {
            // Looks only in the assembly of the parent's runtime type, trying the namespaces of
            // Control, DocumentViewerBase, Ellipse and FrameworkTemplate in that order; the first
            // hit wins.
            var assembly = parentFE.GetType().Assembly;
            var type = assembly.GetType(typeof(Controls.Control).Namespace + "." + typeName);

            // search also other namespaces
            if (type == null)
            {
                type = assembly.GetType(typeof(Controls.Primitives.DocumentViewerBase).Namespace + "." + typeName);
            }

            if (type == null)
            {
                type = assembly.GetType(typeof(Shapes.Ellipse).Namespace + "." + typeName);
            }

            if (type == null)
            {
                type = assembly.GetType(typeof(FrameworkTemplate).Namespace + "." + typeName);
            }

            // Eight types are built with their parameterless constructor and ContentPresenter with
            // its bool constructor; anything else, including a name that resolved to no type,
            // throws NotSupportedException.
            if (type == (typeof(Controls.StackPanel))
             || type == (typeof(Controls.WrapPanel))
             || type == (typeof(Controls.Decorator))
             || type == (typeof(Controls.Border))
             || type == (typeof(Controls.Viewbox))
             || type == (typeof(Controls.TextBlock))
             || type == (typeof(Controls.ItemsPresenter))
             || type == (typeof(Shapes.Rectangle)))
            {
                var constructor = type.GetConstructor(new Type[] { });
                if (constructor == null)
                {
                    throw new NotSupportedException("Unable to determine the constructor for control of type '" + typeName + "'.");
                }

                return constructor.Invoke(new object[] { }) as FrameworkElement;
            }
            else if (type == typeof(Controls.ContentPresenter))
            {
                var constructor = type.GetConstructor(new Type[] { typeof(bool) });
                if (constructor == null)
                {
                    throw new NotSupportedException("Unable to determine the constructor for control of type '" + typeName + "'.");
                }

                // false makes the presenter use the gadget label factory rather than the widget
                // one.
                return constructor.Invoke(new object[] { false }) as FrameworkElement;
            }
            else
            {
                throw new NotSupportedException("Unable to create a child control of type '" + typeName + "'.");
            }
        }

        /// <summary>
        /// Namespace declarations such as xmlns:x return false and set nothing; a prefixed name
        /// ending in ":Name", e.g. y:Name, becomes Name; everything else goes unchanged to
        /// SetInstancePropertyToValue, whose result is returned.
        /// </summary>
        private static bool ApplyTemplateContent_SetProperties(FrameworkElement container, string propName, string propValue)
        {
            if ((propName != null) && propName.StartsWith("xmlns"))
            {
                return false;
            }

            if ((propName != null) && propName.EndsWith(":Name"))
            {
                propName = "Name";
            }

            if (container == null)
            {
                return false;
            }

            return container.SetInstancePropertyToValue(propName, propValue);
        }

        #region Riddled in STUBS

        /// <summary>
        /// Builds one element from the factory's type name and attaches it: a Panel parent has its
        /// children cleared so the new element is its only child, an IAddChild parent receives it
        /// through AddChild, and any other parent throws.
        /// </summary>
        private static void ApplyTemplateContentSub(FrameworkElement parentFE, XrwXAML.XrwIObjectForXaml parentUnderlayingCore, FrameworkElementFactory frameworkElementFactory)
        {
            if (parentFE == null)
            {
                throw new ArgumentNullException("parentFE");
            }
            if (parentUnderlayingCore == null)
            {
                throw new ArgumentNullException("parentUnderlayingCore");
            }
            if (frameworkElementFactory == null)
            {
                throw new ArgumentNullException("frameworkElementFactory");
            }

            var childFE = ApplyTemplateContent_CreateXamlInstance(parentFE, frameworkElementFactory.Type.Name);

            if (parentFE is Panel)
            {
                var panel = parentFE as Panel;
                panel.Children.Clear();
                panel.Children.Add(childFE as UIElement);
            }
            else if (parentFE is Markup.IAddChild)
            {
                var addChild = parentFE as Markup.IAddChild;
                addChild.AddChild(childFE);
            }
            else
            {
                throw new NotSupportedException(
                    "Unable to add a child control of type '" + frameworkElementFactory.Type.Name + "' to a '" + parentFE.GetType().Name + "'."
                );
            }
        }

        #endregion Riddled in STUBS

        /// <summary>
        /// Process enter/exit actions for state trigger instance infos immediate on apply (for start state).
        /// </summary>
        public static void ExecuteOnApplyEnterExitActions(FrameworkElement container, Style style)
        {
            // A null container, style or trigger collection ends the method without logging.
            if (container == null)
            {
                return;
            }
            if (style == null)
            {
                return;
            }
            if (style.Triggers == null)
            {
                return;
            }

            foreach (var trigger in style.Triggers)
            {
                // Entries that are not Trigger instances are logged as warnings and skipped; the
                // rest continue.
                var propTrigger = trigger as Trigger;
                if (propTrigger == null)
                {
                    SimpleLog.LogLine(TraceEventType.Warning,
                        "Can invoke property trigger actions to '" + container.GetType().Name + "' with name '" + container.NameOrNull() + "' only for a '" + typeof(Trigger).Name + "' or derived type!"
                    );

                    continue;
                }

                // The start state has no previous value; UnsetValue matches no condition, so
                // matching conditions run their enter actions.
                var newValue = container.GetValue(propTrigger.Property);
                object oldValue = DependencyProperty.UnsetValue;

                InvokePropertyTriggerActions(propTrigger, container, new DependencyPropertyChangedEventArgs(propTrigger.Property, oldValue, newValue));
            }
        }

        /// <summary>
        /// Evalue a property trigger state for property change from old to new value.
        /// </summary>
        public static void InvokePropertyTriggerActions(Trigger trigger, FrameworkElement container, DependencyPropertyChangedEventArgs args)
        {
            // Returns early for a null trigger or container, an args property of null, or no
            // conditions. Only the first condition whose Property equals the changed property
            // decides; later ones are never evaluated. If none matches, both flags stay false and
            // nothing runs.
            if (trigger == null)
            {
                return;
            }
            if (container == null)
            {
                return;
            }
            if (args.Property == null)
            {
                return;
            }
            if (trigger.TriggerConditions == null || trigger.TriggerConditions.Length == 0)
            {
                return;
            }

            var oldMatch = false;
            var newMatch = false;

            for (int i = 0; i < trigger.TriggerConditions.Length; i++)
            {
                var cond = trigger.TriggerConditions[i];
                if (cond.Property == args.Property)
                {
                    oldMatch = cond.Match(args.OldValue);
                    newMatch = cond.Match(args.NewValue);
                    
                    // Equal results mean no edge was crossed; example: old and new values that
                    // both match, or both fail, end here without actions.
                    if (oldMatch == newMatch)
                    {
                        return;
                    }
                    break;
                }
            }

            TriggerActionCollection actCollection;

            // A false-to-true change runs EnterActions, true-to-false runs ExitActions, each
            // invoked on the container in collection order.
            if (!oldMatch && newMatch)
            {
                actCollection = trigger.EnterActions;
            }
            else if (oldMatch && !newMatch)
            {
                actCollection = trigger.ExitActions;
            }
            else
            {
                actCollection = null;
            }

            // A null or empty action collection does nothing.
            if (actCollection != null && actCollection.Count > 0)
            {
                foreach (var action in actCollection)
                {
                    action.Invoke(container);
                }
            }
        }

        #endregion Functions
    }
}

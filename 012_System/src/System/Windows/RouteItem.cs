namespace System.Windows
{
    /// <summary>
    /// An entry of an event route: the target and its handler information.
    /// </summary>
    internal struct RouteItem
    {
        /// <summary>
        /// These are public fields of a struct, so changing a copy of a RouteItem leaves the
        /// original untouched.
        /// </summary>
        public object Target;
        public RoutedEventHandlerInfo EventHandlerInfo;

        /// <summary>
        /// Constructor
        /// </summary>
        public RouteItem(object target, RoutedEventHandlerInfo eventHandlerInfo)
        {
            Target = target;
            EventHandlerInfo = eventHandlerInfo;
        }
    }
}

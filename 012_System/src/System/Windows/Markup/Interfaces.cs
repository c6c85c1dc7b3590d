namespace System.Windows.Markup
{
    /// <summary>
    /// Allows adding child elements and text.
    /// </summary>
    public interface IAddChild
    {
        /// <summary>
        /// Adds a child element.
        /// </summary>
        void AddChild(FrameworkElement element);

        /// <summary>
        /// Adds text content.
        /// </summary>
        void AddText(string text);
    }

    /// <summary>
    /// Connects markup-defined elements with their code.
    /// </summary>
    public interface IComponentConnector
    {
        /// <summary>
        /// Attaches events and names to the compiled content.
        /// </summary>
        void Connect(int connectionId, object target);

        /// <summary>
        /// Loads the compiled content of the component.
        /// </summary>
        void InitializeComponent();
    }

    /// <summary>
    /// Provides a style.
    /// </summary>
    public interface IStyleConnector
    {
        /// <summary>
        /// Gets the style.
        /// </summary>
        Style Style { get; }
    }
}

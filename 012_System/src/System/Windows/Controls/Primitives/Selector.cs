using System.Windows.Markup;
using MS.Internal.KnownBoxes;

namespace System.Windows.Controls.Primitives
{
    /// <summary>
    /// Generic base class for all Control elements that allow the user to choose from a list.
    /// </summary>
    public abstract class Selector : ItemsControl
    {
        /// <summary>
        /// dependency property used when Selector is encapsulating item
        /// containers as items.
        /// </summary>

        public static readonly DependencyProperty IsSelectedProperty;

        #region Constructors



        /// <summary>
        /// ctor.
        /// </summary>

        protected Selector()
        {
        }

        /// <summary>
        /// static ctor.
        /// </summary>
        static Selector()
        {
            FrameworkPropertyMetadata isSelectedMetadata =
                new FrameworkPropertyMetadata(
                    BooleanBoxes.FalseBox,
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault );

            // Registered as attached so IsSelected can be set on item containers that are not
            // Selectors. BindsTwoWayByDefault makes a binding without an explicit mode write back
            // to its source.
            IsSelectedProperty = DependencyProperty.RegisterAttached(
                    "IsSelected",
                    typeof(bool),
                    typeof(Selector),
                    isSelectedMetadata);

        }
        #endregion Constructors
    }
}

using MS.Internal;

namespace System.Windows
{
    /// <summary>
    /// Flags that describe a dependency property.
    /// </summary>
    public enum FrameworkPropertyMetadataOptions
    {
        /// <summary>
        /// No Flags
        /// </summary>
        None = 0x000,
        /// <summary>
        /// Affects the measure layout cycle by invalidating the parent's measure when the value changes.
        /// </summary>
        AffectsMeasure = 0x001,
        /// <summary>
        /// Affects the arrange layout cycle by invalidating the parent's arrange when the value changes.
        /// </summary>
        AffectsArrange = 0x002,
        /// <summary>
        /// Affects the parents measure layout cycle by invalidating the parent's measure when the value changes.
        /// </summary>
        AffectsParentMeasure = 0x004,
        /// <summary>
        /// Affects the parents arrange layout cycle by invalidating the parent's arrange when the value changes.
        /// </summary>
        AffectsParentArrange = 0x008,
        /// <summary>
        /// Affects how the element is rendered by causing a redraw when the value changes.
        /// </summary>
        AffectsRender = 0x0010, // 00000000000000010000
        /// <summary>
        /// Value is inherited by elements from their parent.
        /// </summary>
        Inherits = 0x0020,     // 00000000000000100000
        /// <summary>
        /// Specified that meta-data instance provided in a derived class should clobber the base class meta-data
        /// rather than merging it.
        /// </summary>
        OverridesInheritanceBehavior = 0x0040,

        /// <summary>
        /// Tells the framework that value should not be used in bindings or styles.
        /// </summary>
        NotDataBindable = 0x0080,
        /// <summary>
        /// Tells the framework the property's default binding should be TwoWay.
        /// </summary>
        BindsTwoWayByDefault = 0x0100,
        /// <summary>
        /// When the property changes the element should remember the new value when navigating.
        /// </summary>
        Journal = 0x0400,


        /// <summary>
        /// The sub-properties changing on this property do not affect rendering.
        /// This is currently only valid with <see cref="AffectsRender"/>.
        /// </summary>
        SubPropertiesDoNotAffectRender = 0x0800,
    }
}

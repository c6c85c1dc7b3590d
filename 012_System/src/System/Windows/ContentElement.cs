using System.ComponentModel;
using System.Windows.Markup;
using MS.Internal.KnownBoxes;

namespace System.Windows
{
    /// <summary>
    ///     ContentElement is the base class from which all logical elements
    ///     (those appearing in .mark files) should inherit.
    /// </summary>
    public class ContentElement : DependencyObject, IInputElement
    {
        #region Constructors


        /// <summary>
        /// Constructor
        /// </summary>
        public ContentElement()
        {
            
        }

        #endregion Constructors

        #region Properties


        /// <summary>
        /// Whether or not this element can receive focus.
        /// </summary>
        [Category("Appearance")]
        public bool Focusable
        {
            get { return (bool) GetValue(FocusableProperty); }
            set { SetValue(FocusableProperty, value); }
        }
        
        /// <summary>
        /// Get whether the element is enabled for user interaction.
        /// </summary>
        [Bindable(true), Category("Appearance")]
        public bool IsEnabled
        {
            get { return false; }
        }

        /// <summary>
        /// True if the mouse cursor is over a given UIElement.  
        /// </summary>
        /// <remarks>
        /// Currently always returns false.
        /// </remarks> 
        [Bindable(true), Browsable(false), Category("Appearance"), ReadOnly(true)]    
        public bool IsMouseOver
        {
            get
            {
                return false;
            }
        }

        #endregion Properties
        
        #region DependencyProperties
        /// <summary>
        /// The DependencyProperty for whether or not this element can receive focus.
        /// Default Value:      false
        /// </summary>
        public static readonly DependencyProperty FocusableProperty;
        #endregion
        
        #region PropertyChangedCallbacks

        // OnFocusableChanged: FocusableProperty's Property Changed callback handler.
        private static void OnFocusableChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ContentElement obj = (ContentElement) d;
        }
        #endregion

        /// <summary>
        /// Static ctor. This initializes all properties present
        /// on ContentElement.
        /// </summary>
        static ContentElement()
        {
            // FocusableProperty is assigned here in the static constructor, so it is set before
            // any instance can read it through Focusable. The default is the shared boxed false
            // from BooleanBoxes.
            UIPropertyMetadata metadata = new UIPropertyMetadata(
                                       BooleanBoxes.FalseBox,
                                       new PropertyChangedCallback(OnFocusableChanged));

            // AddOwner reuses UIElement's Focusable property instead of registering a new one, so
            // both types share one property identity. Only this metadata, with its default and
            // change callback, is specific to ContentElement.
            FocusableProperty = UIElement.FocusableProperty.AddOwner(
                                                        typeof(ContentElement),
                                                        metadata);
        }

    }
}

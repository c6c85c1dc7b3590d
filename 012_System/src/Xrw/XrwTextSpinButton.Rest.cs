using X11;

namespace Xrw
{
    /// <summary>
    /// A spin button: one value of a list of texts between two arrows; a click on the half of
    /// the arrow before the value selects the previous text, a click on the other half the next.
    /// </summary>
    public partial class XrwTextSpinButton
    {
        #region Declarations
        /// <summary>The area of an arrow: where it lies and whether the pointer is on it.</summary>
        protected partial class ActionArea
        {
            /// <summary>Whether the pointer is on the area.</summary>
            public bool Focused { get; set; }
            /// <summary>Where the area lies, in the coordinates of the window the button is drawn in.</summary>
            public System.Drawing.Rectangle Boundings { get; set; }
        }

        /// <summary>Whether the arrows lie left and right of the value (else above and below it).</summary>
        protected bool _isHorizontal = true;
        /// <summary>The index of the selected text (the label line shown).</summary>
        protected int _selectedIndex = 0;
        /// <summary>The area of the first arrow (back).</summary>
        protected ActionArea _button1Area = new ActionArea(0, 0, 0, 0);
        /// <summary>The area of the second arrow (forth).</summary>
        protected ActionArea _button2Area = new ActionArea(0, 0, 0, 0);
        /// <summary>The colour of the arrows.</summary>
        protected TColor _arrowColor;
        /// <summary>What happens to a value wider than the space between the arrows.</summary>
        protected TextOverflowBehaviour _textOverflowBehaviour = TextOverflowBehaviour.Ellipsis;
        #endregion

        #region Constructors and Destructors
        /// <summary>
        /// Create a spin button showing the first of its values.
        /// </summary>
        /// <param name="parent">The parent widget.</param>
        /// <param name="hasOwnWindow">True for a widget with a window of its own, false for a gadget drawn in its parent's window.</param>
        /// <param name="assignedPosition">The initial position, in the coordinates of the window the widget is drawn in.</param>
        /// <param name="assignedSize">The initial size, (-1, -1) if the parent's layout assigns it later.</param>
        /// <param name="spinValues">The values, separated by line breaks ("\n").</param>
        public XrwTextSpinButton(XrwCore parent, bool hasOwnWindow, ref System.Drawing.Point assignedPosition,
            ref System.Drawing.Size assignedSize, string spinValues)
            : base(parent, hasOwnWindow, ref assignedPosition, ref assignedSize, spinValues)
        {
            InitializeTextSpinButtonRessources();
        }
        #endregion
    }
}

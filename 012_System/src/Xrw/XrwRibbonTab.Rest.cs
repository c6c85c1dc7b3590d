using System;

using X11;
using X11.Text;

using Drawing = System.Drawing;

namespace Xrw
{
    /// <summary>
    /// The fields and the constructor of the ribbon tab: the header text the ribbon draws in its
    /// tab row, and the header and selection state.
    /// </summary>
    public partial class XrwRibbonTab
    {
        #region Fields
        /// <summary>
        /// The styles of the header text; style 0 is the default font in the font colour.
        /// </summary>
        protected StyleList _styles = new StyleList();

        /// <summary>
        /// The header text.
        /// </summary>
        protected StyleText _label;

        /// <summary>
        /// True while the pointer is on the header.
        /// </summary>
        protected bool _headerFocused = false;

        /// <summary>
        /// True for the tab the ribbon shows.
        /// </summary>
        protected bool _selected = false;
        #endregion

        #region Constructor
        /// <summary>
        /// A tab is a gadget: it is drawn in the window of its ribbon.
        /// </summary>
        /// <param name="parent">The ribbon.</param>
        /// <param name="assignedPosition">The initial position.</param>
        /// <param name="assignedSize">The initial size, (-1, -1) until the ribbon lays it out.</param>
        /// <param name="text">The header text.</param>
        public XrwRibbonTab(XrwCore parent, ref Drawing.Point assignedPosition, ref Drawing.Size assignedSize, string text)
            : base(parent, false, ref assignedPosition, ref assignedSize)
        {
            _styles.Add(new Style(_fontColor, TColor.FallbackTransparentWhite, false, false, DefaultFontData));
            _label = new StyleText(text, _styles, _surface, true);
        }
        #endregion
    }
}

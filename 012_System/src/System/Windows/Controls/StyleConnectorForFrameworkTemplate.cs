/*
 * Holder for a Style, exposed as an IStyleConnector. Because the parameterless constructor is
 * private, callers must use the constructor that takes a Style; the Style property can still be
 * replaced later, including with null.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace System.Windows.Controls
{
    public class StyleConnectorForFrameworkTemplate : IStyleConnector
    {
        private StyleConnectorForFrameworkTemplate() {}
        
        public StyleConnectorForFrameworkTemplate(Style style)
        {
            this._style = style;
        }

        /// <summary> The Style.</summary>
        public System.Windows.Style Style
        {
            get
            {
                return this._style;
            }

            set
            {
                this._style = value;
            }
        }

        /// <summary> The Style.</summary>
        private System.Windows.Style _style;
    }
}

/*
 * Adapts the native top-level shell to the XAML window interfaces. It keeps the FrameworkElement
 * it renders for, exposes the shell's attribute store, and forwards title, icon and sizing calls
 * to the inherited shell members. Show calculates the child layout from the assigned position and
 * size, realizes the window and then enters the message loop, in that order. Close runs the
 * shell's own OnClose handler with an empty client-message event.
 */
using System;
using System.Drawing;
using System.Windows;
using Xrw;
using X11;

using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace XrwXAML
{
    /// <summary>
    /// Native XRW renderer for the WPF System.Windows.
    /// </summary>
    class XrwApplicationShellForXaml : XrwApplicationShell, XrwICompositeChild, XrwIObjectForXaml, XrwIWindowForXaml
    {       
        /// <summary>
        /// Initialises a new instance of the XrwApplicationShellForXaml class.
        /// </summary>
        public XrwApplicationShellForXaml(FrameworkElement wrapper, ref Point assignedPosition, ref Size assignedPreferredSizeSize)
            : base (ref assignedPosition, ref assignedPreferredSizeSize)
        {
            // Only the wrapper is stored; a shell has no XAML parent to keep.
            this._xamlWrapper = wrapper;
        }

        #region XrwIObjectForXaml Members

        /// <see cref="XrwIObjectForXaml.UnderlayingAttributeStore"/>
        public AttributeStoreForCore UnderlayingAttributeStore
        {
            get
            {
                // The as cast yields null when the stored attribute store is not an
                // AttributeStoreForCore.
                return this.__attributeStore as AttributeStoreForCore;
            }
            set
            {
                this.__attributeStore = value;
            }
        }

        /// <see cref="XrwIObjectForXaml.XamlWrapper"/>
        public FrameworkElement XamlWrapper
        {
            get
            {
                return this._xamlWrapper;
            }
        }

        /// <see cref="XrwIWindowForXaml.XamlParent"/>
        public FrameworkElement XamlParent
        {
            get
            {
                // The shell is the top of the element tree, so it reports no XAML parent.
                return null;
            }
        }
        #endregion

        /// <see cref="XrwIWindowForXaml.IconFilePath"/>
        public String IconFilePath
        {
            get
            {
                return this.AppIconFilePath;
            }
            set
            {
                // The name is stored before the icon is applied, and SetWmShellIcon receives
                // AppIconFilePath, the same value the getter returns.
                this._appIconFileName = value;
                this.SetWmShellIcon(this.AppIconFilePath);
            }
        }

        /// <see cref="XrwIWindowForXaml.Show"/>
        public void Show()
        {
            // Layout is calculated from the assigned position and size before Realize is called;
            // anything the caller does after Show runs only once RunMessageLoop returns.
            this.CalculateChildLayout(this.AssignedPosition, this.AssignedSize);
            this.Realize();
            this.RunMessageLoop();
        }

        /// <see cref="XrwIWindowForXaml.Close"/>
        public void Close()
        {
            // A default-initialised event is enough to route the close through OnClose, the
            // handler that takes a client message.
            XClientMessageEvent tempEvent = new XClientMessageEvent();
            this.OnClose(new XrwClientMessageEvent(ref tempEvent));
        }

        /// <see cref="XrwIWindowForXaml.Title"/>
        String XrwIWindowForXaml.Title
        {
            get
            {
                // Because this accessor is an explicit interface implementation, this.Title
                // resolves to the inherited Title property, not back here, so there is no
                // recursion; the same holds for the two size methods below.
                return this.Title;
            }
            set
            {
                this.Title = value;
            }
        }

        /// <see cref="XrwIWindowForXaml.SetMinimumSize"/>
        void XrwIWindowForXaml.SetMinimumSize(Size minimumSize)
        {
            this.SetMinimumSize(minimumSize);
        }

        /// <see cref="XrwIWindowForXaml.SetAssignedSize"/>
        void XrwIWindowForXaml.SetAssignedSize(Size assignedSize)
        {
            this.SetAssignedSize(assignedSize);
        }
    }
}

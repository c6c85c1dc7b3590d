using Rectangle = System.Drawing.Rectangle;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.CompilerServices;
using X11;
using Xrw;


namespace XrwXAML
{
    /// <summary>
    /// Top-level shell adapter; it has no markup parent and hands X11 window events on to a
    /// wrapping Window.
    /// </summary>
    internal class XrwApplicationShellForXaml : XrwApplicationShell, XrwICompositeChild, XrwIObjectForXaml, XrwIWindowForXaml
    {
        #region constructors 

        /// <summary>
        /// The position and size are passed by ref to the base, which may change the caller's
        /// values.
        /// </summary>
        public XrwApplicationShellForXaml(FrameworkElement wrapper,
                                   ref Point assignedPosition, ref Size assignedSize) :
            base(ref assignedPosition, ref assignedSize)
        {
            this._xamlWrapper = wrapper;
        }
        #endregion

        #region XrwICompositeChild

        public AttributeStoreForCore UnderlayingAttributeStore
        {
            get { return this.__attributeStore as AttributeStoreForCore; }
            set { this.__attributeStore = value; }
        }

        public FrameworkElement XamlWrapper { get { return this._xamlWrapper; } }
        #endregion

        #region XrwIShellForXaml

        /// <summary>
        /// Always null, since the shell is the root of the tree.
        /// </summary>
        public FrameworkElement XamlParent { get { return null; } }

        /// <summary>
        /// Gets or sets a file path for an icon.
        /// </summary>
        /// <remarks> On set, the icon's file path will be used immediately. If the user wants to have a different icon later, he should set the file path.</remarks>
        /// <returns></returns>
        public string IconFilePath
        {
            set
            {
                // The field is set first because SetWmShellIcon is given AppIconFilePath, which is
                // read back after the set.
                this._appIconFileName = value;
                this.SetWmShellIcon(this.AppIconFilePath);
            }
            get { return this.AppIconFilePath; }
        }

        /// <summary>
        /// The user asks that the shell should show itself. And left it alone until the user closes it again.
        /// </summary>
        /// <remarks> This version of Xrc.Net expects only one shell in progress, it takes the driving seat for the evnt loop.
        /// Other shells cannot get events and probably will behave improperly or immediately exit.</remarks>
        public void Show()
        {
            // Layout has to run before Realize so the windows are created with their computed
            // geometry.
            this.CalculateChildLayout(this.AssignedPosition, this.AssignedSize);
            this.Realize();

            // Blocks in the message loop until the shell ends, so code after Show runs only then.
            RunMessageLoop();
        }

        /// <summary>
        /// The user asks for closing the shell. Shell should cleanly process events, destroy all Cores
        /// </summary>
        public void Close()
        {
            // An empty client message is built, only so that OnClose takes the same path a close
            // message from the window manager would.
            XClientMessageEvent ev; ev = new XClientMessageEvent();

            OnClose(new XrwClientMessageEvent(ref ev));
        }

        /// <summary>
        /// Procceses a ConfigureNotify event
        /// </summary>
        /// <param name="xev">XConfigureEvent x11ev</param>
        public void ProcessConfigure(ref XConfigureEvent x11ConfigureEvent)
        {
            // Events are passed on only when the wrapper is a Window; any other wrapper drops them
            // without notice.
            if (this._xamlWrapper is Window window)
            {
                window.ProcessConfigure(ref x11ConfigureEvent);
            }
        }

        /// <summary>
        /// Procceses a Expose event
        /// </summary>
        /// <param name="xev">XExposeEvent x11ev</param>
        public void ProcessExpose(ref XExposeEvent x11ExposeEvent)
        {
            if (this._xamlWrapper is Window window)
            {
                window.ProcessExpose(ref x11ExposeEvent);
            }
        }

        /// <summary>
        /// Procceses a focus change event
        /// </summary>
        /// <param name="xev">XFocusChangeEvent x11ev</param>
        public void ProcessFocusChange(ref XFocusChangeEvent x11FocusChangeEvent)
        {
            if (this._xamlWrapper is Window window)
            {
                window.ProcessFocusChange(ref x11FocusChangeEvent);
            }
        }

        /// <summary>
        /// Procceses a event signaling that the pointer crossed a window boundary
        /// </summary>
        /// <param name="xev">XCrossingEvent x11ev</param>
        public void ProcessCrossing(ref XCrossingEvent x11CrossingEvent)
        {
            if (this._xamlWrapper is Window window)
            {
                window.ProcessCrossing(ref x11CrossingEvent);
            }
        }

        /// <summary>
        /// Procceses a event signaling that the pointer has moved
        /// </summary>
        /// <param name="xev">XMotionEvent x11ev</param>
        public void ProcessMotionNotify(ref XMotionEvent x11MotionEvent)
        {
            if (this._xamlWrapper is Window window)
            {
                window.ProcessMotionNotify(ref x11MotionEvent);
            }
        }

        /// <summary>
        /// Procceses a event signaling that a mouse button has been pushed or released
        /// </summary>
        /// <param name="xev">XButtonEvent x11ev</param>
        public void ProcessButtonEvent(ref XButtonEvent x11ButtonEvent)
        {
            if (this._xamlWrapper is Window window)
            {
                window.ProcessButtonEvent(ref x11ButtonEvent);
            }
        }

        #endregion

        #region XrwICoreForXaml

        /// <summary>
        /// Explicit members forward to the inherited geometry, title and size calls so the markup
        /// window sees the shell's state.
        /// </summary>
        Point XrwIWindowForXaml.AssignedPosition { get => this.AssignedPosition; }
        Size XrwIWindowForXaml.AssignedSize { get => this.AssignedSize; }
        Rectangle XrwIWindowForXaml.GetWinwowRectangle() { return this.GetWinwowRectangle(); }
        Rectangle XrwIWindowForXaml.GetWinwowRectangleOnScreen() { return this.GetWinwowRectangleOnScreen(); }
        /// <summary>
        /// Yet unsupported 
        /// </summary> 
        string XrwIWindowForXaml.Title { get => this.Title; set => this.Title = value; }
        /// <summary>
        /// Sets a minimum size for the Window to the given value. Pass Size(-1, -1) to unset.
        /// </summary> 
        void XrwIWindowForXaml.SetMinimumSize(Size minimumSize)
        {
            this.SetMinimumSize(minimumSize);
        }
        /// <summary>
        /// Sets an assigned size on the Composite SubCore. The Core will try to create its display after the
        /// Composite calls CompositeLayout
        /// </summary> 
        void XrwIWindowForXaml.SetAssignedSize(Size assignedSize) { this.SetAssignedSize(assignedSize); }
        #endregion
    }
}

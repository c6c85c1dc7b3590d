using System;
using Xrw;
using X11;
using System.Drawing;
using System.Windows;

namespace XrwXAML
{
    #region XrwApplicationShellForXaml

    /// <summary>
    /// This is the top-level shell that carries a FrameworkElement wrapper, so the XAML layer can
    /// reach the element that created it.
    /// </summary>
    internal class XrwApplicationShellForXaml : XrwApplicationShell, XrwIObjectForXaml
    {
        #region Fields

        #region _xamlWrapper

        private FrameworkElement _xamlWrapper;

        #endregion

        #endregion

        #region Constructors

        #region XrwApplicationShellForXaml

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        /// <param name="wrapper"> Object of this control. </param>
        /// <param name="assignedPosition"> It is an instance of a Point struct, which contains the x and y coordinate of the position related to the window, where this control should be placed. </param>
        /// <param name="assignedSize"> It is an instance of a Size struct, which contains the Height and the Width of this control. </param>
        public XrwApplicationShellForXaml(FrameworkElement wrapper, ref Point assignedPosition, ref Size assignedSize)
            : base(ref assignedPosition, ref assignedSize)
        {
            _xamlWrapper = wrapper;
        }

        #endregion

        #endregion

        #region General Properties

        #region XamlWrapper

        /// <summary>
        /// Gets the object of this Object.
        /// </summary>
        public FrameworkElement XamlWrapper
        {
            get { return this._xamlWrapper; }
        }

        #endregion

        #region IconFilePath

        /// <summary>
        /// Gets or sets the value indicating the path of the Icon of this Control.
        /// </summary>
        public string IconFilePath
        {
            get { return this.AppIconFilePath; }
            set
            {
                // The field is set first; the icon is then applied from AppIconFilePath, so the
                // path used is whatever that property yields after the assignment.
                _appIconFileName = value;
                Xrw.Utils.ApplicationFramework.SetWmShellIcon(this, this.AppIconFilePath);
            }
        }

        #endregion

        #endregion

        #region General Methods

        #region Show

        /// <summary>
        /// Shows this Control on the Screen in its Assigned Position.
        /// </summary>
        public void Show()
        {
            // Child layout is calculated before Realize, so the windows are created with computed
            // geometry. The message loop is entered last, so code after Show runs only once that
            // loop returns.
            this.CalculateChildLayout(AssignedPosition, AssignedSize);
            this.Realize();
            this.RunMessageLoop();
        }

        #endregion

        #region Close

        /// <summary>
        /// Performs that Control close action.
        /// </summary>
        public void Close()
        {
            // A default-initialised client message event is built so that the OnClose handling
            // runs without any real X message.
            XClientMessageEvent xcme;
            xcme = new XClientMessageEvent();
            this.OnClose(new XrwClientMessageEvent(ref xcme));
        }

        #endregion

        #endregion
    }

    #endregion
}

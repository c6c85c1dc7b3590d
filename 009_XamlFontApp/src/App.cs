/*
 * Entry point: Main passes the executing assembly to the framework's Main, and the constructor's
 * InitializeComponent sets up a 750 by 400 MainView and runs it.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

using Xrw;
using XrwXAML;

using X11;

using System.Linq;
using System.Linq.Expressions;

using System.Xml.Serialization;

using System.Drawing;

using System.Reflection;

namespace XamlFontApp
{
    //----------------------------------------------------------
    // Represents the Application this is derived from
    public class App : XrwXAML.Application
    {
        public App()
        {
            InitializeComponent();
        }  // App ()


        public static int Main()
        {
            return XrwXAML.Application.Main(Assembly.GetExecutingAssembly());
        }  // Main ()


        /// <summary>
        /// Run comes last, after the size, title, icon and name are set.
        /// </summary>
        public override void InitializeComponent()
        {
            // Main Window
            base.MainWindow = new MainView();
            base.MainWindow.SetAssignedSize(new System.Drawing.Size(750, 400));
            base.MainWindow.Title = "XAML font application";
            base.MainWindow.SetWmShellIcon("XrwIcon16.bmp");
            base.MainWindow.Name = "MainWindow";

            base.Run();
        }  // InitializeComponent ()
    }  // class App
}  // namespace XamlFontApp

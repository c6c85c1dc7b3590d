/*
 * Starts the application. Main passes the executing assembly to XrwXAML.Application.Main, and
 * constructing App builds the main window, sizes and names it, and then calls Run.
 */
using System;
using XrwXAML;
using System.Windows;
using System.Reflection;
using System.Windows.Markup;
using System.Drawing;

namespace XamlDocer
{
    public class App : XrwXAML.Application, IComponentConnector
    {
        public App()
        {
            this.InitializeComponent();
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void Connect(int connectionId, object target)
        {
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            base.MainWindow = new MainWindow();
            base.MainWindow.SetAssignedSize( new System.Drawing.Size(525, 350) );
            base.MainWindow.Title = "MainWindow";
            ((System.Windows.FrameworkElement) (base.MainWindow)).Name = "µµXamlDocer_MainWindow";
            this.Run();
            return;
        }

        [STAThreadAttribute()]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static int Main()
        {
            return XrwXAML.Application.Main(Assembly.GetExecutingAssembly());
        }
    }
}

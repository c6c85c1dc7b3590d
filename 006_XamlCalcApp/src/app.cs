/*
 * Starts the calculator: Main sets the log level and passes this assembly to the framework's Main,
 * while the constructor builds and configures the main window.
 */
using System.Windows;
using System.Drawing;
using X11;
using XrwXAML;

namespace XamlCalcApp {
	public class App : XrwXAML.Application {
		public App () {
			InitializeComponent ();
        }

		public static int Main ()
		{
			X11.SimpleLog.LogLevel = System.Diagnostics.TraceEventType.Information;
			return XrwXAML.Application.Main(System.Reflection.Assembly.GetExecutingAssembly());
		}

		public void InitializeComponent () {
			this.MainWindow = new MainView();
			this.MainWindow.SetAssignedSize(new System.Drawing.Size(300, 320));
			this.MainWindow.Title="XAML calculator application";
			this.MainWindow.SetWmShellIcon("XrwIcon16.bmp");
			this.MainWindow.Name = "MainWindow";

			// Called last, so the window's size, title, icon and name are already set before Run.
			Run();
		}
	}
}

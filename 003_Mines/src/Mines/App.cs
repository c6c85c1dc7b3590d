/*
 * Starts the Mines program: Main sets the log level, then passes the executing assembly to the
 * XrwXAML entry point, and constructing App builds, sizes and runs the main window.
 * ApplicationManifest holds fixed startup names, exposed as read-only properties.
 */
using System.Reflection;
using System.Windows.Markup;

using XrwXAML;

using System.Drawing;

namespace Mines {
    public class App: XrwXAML.Application, System.Windows.Markup.IComponentConnector {

        public App() {
            // InitializeComponent ends with base.Run(), so constructing App also starts the
            // application.
            InitializeComponent();
            
        }
        
        public static int Main() {
            
            // The level is set before control passes to the framework.
            X11.SimpleLog.LogLevel = System.Diagnostics.TraceEventType.Information;
            return XrwXAML.Application.Main(System.Reflection.Assembly.GetExecutingAssembly ());
        }
        
      public void Connect(int connectionId, object target) {
        }
        /// <summary>
        /// MainWindow must be assigned first, because every later step goes through
        /// base.MainWindow.
        /// </summary>
        public void InitializeComponent() {
    base.MainWindow = new  MainWindow();
			base.MainWindow.SetAssignedSize (new Size (500, 650));
			
			base.MainWindow.Title = "Mines for WPF";
			base.MainWindow.SetWmShellIcon ("XrwIcon16.bmp");
			base.MainWindow.Name = "Mines";

			base.Run();

        }
    }

    public class ApplicationManifest {
        private string _startupUri = "MainWindow.xaml";
        private string _startupClass = "Mines.App";
        private string _startupTheme = "Gtk2Clearlooks";
        
        public ApplicationManifest() {
        }
        
        public string StartupUri {
            get {
                return this._startupUri;
            }
        }
        
        public string StartupClass {
            get {
                return this._startupClass;
            }
        }
        
        public string StartupTheme {
            get {
                return this._startupTheme;
            }
        }
    }
}

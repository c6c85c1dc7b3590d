/*
 * Starts the game: Main sets the log level and passes this assembly to the XrwXAML base Main,
 * while construction builds, configures and runs the main window.
 */
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Markup;
using XrwXAML;

namespace AlienSokoban {
	public class App : XrwXAML.Application, IComponentConnector {
		public App ()
		{
			InitializeComponent ();
		}
		public static int Main ()
		{
			X11.SimpleLog.LogLevel = TraceEventType.Information;
			// The base Main's result becomes the process exit code.
			return XrwXAML.Application.Main (Assembly.GetExecutingAssembly ());
		}

		#pragma warning disable 169

		public void Connect (int connectionId, object target)
		{
		}

		public void InitializeComponent ()
		{
			MainWindow = new MainWindow ();
			MainWindow.SetAssignedSize (new System.Drawing.Size (820, 840));
			MainWindow.Title = "Alien Sokoban for WPF";
			MainWindow.SetWmShellIcon ("XrwIcon16.bmp");
			((FrameworkElement)MainWindow).Name = "AlienSokoban";
			// Called last, so size, title, icon and name are set before the window runs.
			Run ();
		}
	}
}

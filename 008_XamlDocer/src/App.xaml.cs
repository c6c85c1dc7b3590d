/*
 * Starts the application. Main hands the executing assembly to the framework's Main, and the
 * constructor sets up the main window and calls Run.
 */
using System.Reflection;
namespace XamlDocer
{
	public class App : XrwXAML.Application, global::System.Windows.Markup.IComponentConnector
	{
		public App()
		{
			this.InitializeComponent();
		}
		public void Connect(int connectionId, object target)
		{
		}
		public void InitializeComponent()
		{
			MainWindow = new MainWindow();
			MainWindow.SetAssignedSize(new System.Windows.Size(600.0, 550.0));
			MainWindow.Title = "Documentation processor";
			MainWindow.SetWmShellIcon("XrwIcon16.bmp");
			MainWindow.Name = "µµXamlDocer_MainWindow";
			((global::System.Windows.Markup.IComponentConnector) this.MainWindow).InitializeComponent();
			base.Run();
		}
		public static int Main()
		{
			return XrwXAML.Application.Main(System.Reflection.Assembly.GetExecutingAssembly());
		}
	}
}

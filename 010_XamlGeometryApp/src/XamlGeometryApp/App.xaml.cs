/*
 * Main sets logging and passes this assembly to Application.Main; the constructor configures the
 * main window, then calls Run.
 */
using System.Drawing;
using System.Windows.Media;
using System.Windows.Threading;

using X11;
using XrwXAML;

namespace XamlGeometryApp
{
  public class App : Application
  {
    public App()
    {
      InitializeComponent();
    }

    public static int Main()
    {
      // Set first, so startup logging uses this level.
      X11.SimpleLog.LogLevel   = System.Diagnostics.TraceEventType.Information;
      return Application.Main(System.Reflection.Assembly.GetExecutingAssembly());
    }

    public void InitializeComponent()
    {
      MainWindow   = new MainView();
      MainWindow.SetAssignedSize(new System.Drawing.Size(510,380));
      MainWindow.Title = "XAML geometry application";
      MainWindow.SetWmShellIcon("XrwIcon16.bmp");
      MainWindow.Name  = "MainWindow";
      Run();
    }

  }
}

/*
 * Supplies fixed startup settings (start page, class, theme) and an App that creates the main
 * window, sizes it to 780 by 208, sets its title, icon and name, then runs.
 */
using System.Reflection;
using System.Windows;
using X11;
using XrwXAML;

namespace XamlSevenSegment
{
 public class ApplicationManifest
 {
   private string _startupUri = "MainWindow.xaml";
   private string _startupClass = "XamlSevenSegment.App";
   private string _startupTheme = "Gtk2Clearlooks";

   public ApplicationManifest() { }

   public string StartupUri { get { return _startupUri; } }
   public string StartupClass { get { return _startupClass; } }
   public string StartupTheme { get { return _startupTheme; } }
 }
}

namespace XamlSevenSegment
{
 public class App : XrwXAML.Application, System.Windows.Markup.IComponentConnector
 {
   public App() { InitializeComponent(); }

   public void Connect(int connectionId, object target) { }

   /// <summary>
   /// Run is called last, after every window property has been set.
   /// </summary>
   public void InitializeComponent()
   {
     MainWindow = new MainWindow();

#line 11 "MainWindow.xaml"
     MainWindow.SetAssignedSize(new System.Drawing.Size(780, 208));
#line default
     MainWindow.Title = "Digital clock";
#line 14 "MainWindow.xaml"
     MainWindow.SetWmShellIcon("XrwIcon16.bmp");
#line default

#line 8 "MainWindow.xaml"
     ((System.Windows.FrameworkElement)(MainWindow)).Name = "DigiClock";
#line default

     Run();
   }

   /// <summary>
   /// Hands the running assembly to the base Main, whose int result becomes the process exit code.
   /// </summary>
   public static int Main()
   {
     return XrwXAML.Application.Main(System.Reflection.Assembly.GetExecutingAssembly());
   }
 }
}

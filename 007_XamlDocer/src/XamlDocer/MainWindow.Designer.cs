#pragma warning disable 1591
namespace XamlDocer {
	public partial class MainWindow : XrwXAML.Window, System.Windows.Markup.IComponentConnector {
		public System.Windows.Controls.DockPanel MainDock = null;
		public System.Windows.Controls.Menu MainMenu = null;
		public System.Windows.Controls.MenuItem File_MainMenuItem = null;
		public System.Windows.Controls.MenuItem Edit_MainMenuItem = null;
		public System.Windows.Controls.Button Comole = null;

		public MainWindow() : base(-1, -1)
		{
			InitializeComponent();
		}

		public void Connect(int connectionId, object target)
		{
		}

		public void InitializeComponent()
		{
			if (this != null) {
				MainDock = new System.Windows.Controls.DockPanel();
				if (MainDock != null) {
					((System.Windows.FrameworkElement)((object)this)).RegisterToParent((System.Windows.FrameworkElement)((object)MainDock));
					((System.Windows.FrameworkElement)((object)MainDock)).SetInstancePropertyToValue("Name", "MainDock");
				}
			}
			if (MainDock != null) {
				MainMenu = new System.Windows.Controls.Menu();
				if (MainMenu != null) {
					((System.Windows.FrameworkElement)((object)MainDock)).RegisterToParent((System.Windows.FrameworkElement)((object)MainMenu));
					((System.Windows.FrameworkElement)((object)MainMenu)).SetInstancePropertyToValue("Name", "MainMenu");
					if (((object)MainDock) is System.Windows.Controls.DockPanel) { ((System.Windows.Controls.DockPanel)((object)MainDock)).SetChildConstraints((System.Windows.FrameworkElement)MainMenu, "Top"); }
				}
			}
			if (MainMenu != null) {
				File_MainMenuItem = new System.Windows.Controls.MenuItem();
				if (File_MainMenuItem != null) {
					((System.Windows.FrameworkElement)((object)MainMenu)).RegisterToParent((System.Windows.FrameworkElement)((object)File_MainMenuItem));
					((System.Windows.FrameworkElement)((object)File_MainMenuItem)).SetInstancePropertyToValue("Name", "File_MainMenuItem");
					((System.Windows.FrameworkElement)((object)File_MainMenuItem)).SetInstancePropertyToValue("Header", "File");
				}
			}
			if (MainMenu != null) {
				Edit_MainMenuItem = new System.Windows.Controls.MenuItem();
				if (Edit_MainMenuItem != null) {
					((System.Windows.FrameworkElement)((object)MainMenu)).RegisterToParent((System.Windows.FrameworkElement)((object)Edit_MainMenuItem));
					((System.Windows.FrameworkElement)((object)Edit_MainMenuItem)).SetInstancePropertyToValue("Name", "Edit_MainMenuItem");
					((System.Windows.FrameworkElement)((object)Edit_MainMenuItem)).SetInstancePropertyToValue("Header", "Edit");
				}
			}
			if (MainDock != null) {
				Comole = new System.Windows.Controls.Button();
				if (Comole != null) {
					((System.Windows.FrameworkElement)((object)MainDock)).RegisterToParent((System.Windows.FrameworkElement)((object)Comole));
					((System.Windows.FrameworkElement)((object)Comole)).SetInstancePropertyToValue("Name", "Comole");
					((System.Windows.FrameworkElement)((object)Comole)).SetInstancePropertyToValue("Content", "Run XML to HTML compilation");
					((System.Windows.FrameworkElement)((object)Comole)).SetInstancePropertyToValue("FontSize", "16");
					((System.Windows.FrameworkElement)((object)Comole)).AddInstanceEventHandler(this, "Click", "HandleCompileClick");
				}
			}
			System.Windows.RoutedEventArgs loadedEventArg = new System.Windows.RoutedEventArgs(System.Windows.FrameworkElement.LoadedEvent, this);
			RaiseEvent(loadedEventArg);
			((System.Windows.FrameworkElement)((object)this)).PropagateMeasureCoreToChildren();
			((System.Windows.FrameworkElement)((object)this)).InvokeMeasureCore();
		}
	}
}
#pragma warning restore 1591

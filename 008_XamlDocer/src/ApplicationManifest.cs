/*
 * Supplies fixed, read-only startup settings: the start page, the fully qualified startup class
 * and the theme name, none of which can change after construction.
 */
namespace XamlDocer
{
	public class ApplicationManifest
	{
		string _startupUri = "MainWindow.xaml";
		string _startupClass = "XamlDocer.App";
		string _startupTheme = "WinThreshold";
		
		public ApplicationManifest() { }
		
		public string StartupUri
		{
			get { return _startupUri; }
		}
		
		public string StartupClass
		{
			get { return _startupClass; }
		}
		
		public string StartupTheme
		{
			get { return _startupTheme; }
		}
	}
}

/*
 * Holds fixed startup settings (a XAML view file, a class name and a theme name) and exposes them
 * through read-only properties.
 */
using System.CodeDom;
using System.CodeDom.Compiler;

namespace XamlCalcApp
{
	public class ApplicationManifest
	{
		/// <summary>
		/// These initializers are the only place the three values are set, because neither the
		/// constructor nor any property writes them.
		/// </summary>
		private string _startupUri = "MainView.xaml";
		private string _startupClass = "XamlCalcApp.App";
		private string _startupTheme = "Gtk2Clearlooks";

		
		public ApplicationManifest()
		{
		}
		
		//---------------------------------------------------
		//       Public property setters and getter
		//---------------------------------------------------
		public string StartupUri { get { return _startupUri;} }
		
		public string StartupClass { get { return _startupClass;} }
		
		public string StartupTheme { get { return _startupTheme;} }
	}
}

/*
 * Holds the fixed startup settings: a start URI, a startup class name and a theme. Each is set by
 * a field initializer and exposed through a get-only property, so nothing here changes them after
 * construction.
 */
using System.Windows;

namespace XamlDocer
{
    public class ApplicationManifest
    {
        private string _startupUri = "MainWindow.xaml";
        private string _startupClass = "XamlDocer.App";
        private string _startupTheme = "";

        public ApplicationManifest()
        {

        }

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

/*
 * Defines the startup pieces of the geometry app. The manifest names the start page, class and
 * theme as fixed strings. The main window view model binds to the shared MainView instance and
 * creates an empty model once that view is confirmed present.
 */
using System;
using System.Windows;
using XrwXAML;



namespace XamlGeometryApp
{
    public class MainModel
    {
        public MainModel()
        {
        }
    }

    public class ApplicationManifest
    {
        String    _startupUri   = "MainView.xaml";
        String    _startupClass = "XamlGeometryApp.App";
        String    _startupTheme = "Gtk2Clearlooks";

        public ApplicationManifest() { }

        public String StartupUri   { get { return _startupUri;   } }
        public String StartupClass { get { return _startupClass; } }
        public String StartupTheme { get { return _startupTheme; } }
    }

    public class MainWindowViewModel : ViewModelCore<MainView>
    {
        public const string CLASS_NAME = "MainViewModel";

        private MainModel _model = null;

        /// <summary>
        /// Passes the MainView singleton to the base, so MainView.Instance must already exist.
        /// </summary>
        public MainWindowViewModel() : base(MainView.Instance) 
        {
            if (this.View == null)
            {
                throw new System.NullReferenceException("MainWindowViewModel::ctr(): The 'View' property must not be null! Subsequent functionality depends on it.");
            }

            // Runs after the view check, so no model is created when the view is missing.
            _model = new MainModel();
        }

        public MainModel Model
        {
            get { return _model; }
            set { _model = value; }
        }
    }
}

/*
 * Exposes three fixed startup settings through read-only properties: a start page, a start class
 * and a theme name. The field initializers set the values, and nothing in the class changes them.
 */
using System.Windows;
using System.Windows.Controls;

namespace AlienSokoban {
public class ApplicationManifest {

    private string _startupUri = "MainWindow.xaml";
    private string _startupClass = "AlienSokoban.App";
    private string _startupTheme = "Gtk2Clearlooks";

    public ApplicationManifest() {
    }

    public string StartupUri {
        get { return _startupUri; }
    }

    public string StartupClass {
        get { return _startupClass; }
    }

    public string StartupTheme {
        get { return _startupTheme; }
    }

}

}

using System.Windows;
using XrwXAML;

namespace XamlMines
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
    }
}

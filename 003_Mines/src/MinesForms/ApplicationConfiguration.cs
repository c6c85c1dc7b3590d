using System.Windows.Forms;

namespace Mines
{
    /// <summary>
    /// The start-up settings of a Windows Forms program, called first in Main.
    /// </summary>
    internal static class ApplicationConfiguration
    {
        /// <summary>
        /// Turns on visual styles and draws the controls' text with GDI (TextRenderer) by default.
        /// </summary>
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}

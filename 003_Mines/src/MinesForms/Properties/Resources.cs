using System.Drawing;

namespace Mines.Properties
{
    /// <summary>
    /// The images of the buttons. The art is missing, so each is a blank (transparent) placeholder
    /// of the size its name gives.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// The picture of the "Highscores" button, 64 × 64.
        /// </summary>
        internal static Bitmap icons8_high_score_64
        {
            get { return new Bitmap(64, 64); }
        }

        /// <summary>
        /// The gear wheel of the "Settings" button, 50 × 50.
        /// </summary>
        internal static Bitmap zahnrad_50
        {
            get { return new Bitmap(50, 50); }
        }
    }
}

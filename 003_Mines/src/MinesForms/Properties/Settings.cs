using System.Configuration;

namespace Mines.Properties
{
    /// <summary>
    /// The user's settings of the settings dialog; Save() writes them to the user.config file in
    /// the user's application data folder, from which the next run reads them.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The player's name sent with an uploaded score.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string name
        {
            get { return (string)this["name"]; }
            set { this["name"] = value; }
        }

        /// <summary>
        /// Whether a won game's time is sent to the score server.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool uploadscores
        {
            get { return (bool)this["uploadscores"]; }
            set { this["uploadscores"] = value; }
        }
    }
}

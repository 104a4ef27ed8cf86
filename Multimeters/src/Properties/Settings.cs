namespace Multimeters.Properties
{
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The UI culture, such as de-DE; empty means en-US.
        /// </summary>
        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("")]
        public string ConfigLanguage
        {
            get { return (string)this["ConfigLanguage"]; }
            set { this["ConfigLanguage"] = value; }
        }
    }
}

namespace Setup.Properties
{
    internal sealed partial class Settings : System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [System.Configuration.ApplicationScopedSetting()]
        [System.Configuration.DefaultSettingValue("Setup")]
        public string App_Name
        {
            get { return ((string)(this["App_Name"])); }
        }

        [System.Configuration.ApplicationScopedSetting()]
        [System.Configuration.DefaultSettingValue("setup.ico")]
        public string AppIcon
        {
            get { return ((string)(this["AppIcon"])); }
        }

        [System.Configuration.ApplicationScopedSetting()]
        [System.Configuration.DefaultSettingValue("1000")]
        public string App_SubId
        {
            get { return ((string)(this["App_SubId"])); }
        }

        [System.Configuration.ApplicationScopedSetting()]
        [System.Configuration.DefaultSettingValue("http://127.0.0.1:8765/")]
        public string ServerUrl
        {
            get { return ((string)(this["ServerUrl"])); }
        }
    }
}

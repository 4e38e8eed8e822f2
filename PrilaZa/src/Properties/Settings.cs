/*
 * Read-only application-scoped settings. A key missing from app.config falls back to its
 * DefaultSettingValue. The defaults for URL, user and password match the zenviVel ones in
 * XMLOrdersSubmitter's settings.
 */
using System.Configuration;

namespace PrilaZa.Properties
{
    /// <summary>
    /// The program's settings, read from its app.config.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the single shared instance so that it can be read from more than one
        /// thread.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("http://127.0.0.1:8085/zenvivel/order")]
        public string URL
        {
            get { return (string)this["URL"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("shopuser")]
        public string user
        {
            get { return (string)this["user"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("shoppass")]
        public string password
        {
            get { return (string)this["password"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("YOUR_API_KEY")]
        public string APIKey
        {
            get { return (string)this["APIKey"]; }
        }
    }
}

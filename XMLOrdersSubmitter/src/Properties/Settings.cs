/*
 * Read-only application-scoped settings. Any key missing from app.config falls back to its
 * DefaultSettingValue. The defaults for path and ordersFileName point to data/orders.xml, the
 * sample export the screen tests load.
 */
using System.Configuration;

namespace XML_Orders_Submitter.Properties
{
    /// <summary>
    /// The program's settings, read from its app.config.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// One shared, synchronized instance for the whole program.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("data")]
        public string path
        {
            get { return (string)this["path"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("orders.xml")]
        public string ordersFileName
        {
            get { return (string)this["ordersFileName"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("customers.xml")]
        public string customersFileName
        {
            get { return (string)this["customersFileName"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("YOUR_API_KEY")]
        public string APIKey
        {
            get { return (string)this["APIKey"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("127.0.0.1")]
        public string ZenviVelCallBackIP
        {
            get { return (string)this["ZenviVelCallBackIP"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("http://127.0.0.1:8085/zenvivel/order")]
        public string zenviVelURL
        {
            get { return (string)this["zenviVelURL"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("shopuser")]
        public string zenviVelUserName
        {
            get { return (string)this["zenviVelUserName"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("shoppass")]
        public string zenviVelPassword
        {
            get { return (string)this["zenviVelPassword"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("http://127.0.0.1:8085/wefulfillit/info")]
        public string weFulfillITInfoRequestURL
        {
            get { return (string)this["weFulfillITInfoRequestURL"]; }
        }

        /// <summary>
        /// The default text "2980" is converted to an int, and the getter casts the stored value
        /// back to int.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("2980")]
        public int weFulfillITMerchantID
        {
            get { return (int)this["weFulfillITMerchantID"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Sample Merchant Limited")]
        public string weFulfillITMerchantName
        {
            get { return (string)this["weFulfillITMerchantName"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("http://127.0.0.1:8085/wefulfillit/order")]
        public string weFulfillITSubmitURL
        {
            get { return (string)this["weFulfillITSubmitURL"]; }
        }

        /// <summary>
        /// The merchant number in these two request templates is written into the text itself, so
        /// changing weFulfillITMerchantID does not change them.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("<InfoRequest MerchantId=\"2980\"><Inventory /></InfoRequest>")]
        public string weFulfillITinventoryXmlRequest
        {
            get { return (string)this["weFulfillITinventoryXmlRequest"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("<InfoRequest MerchantId=\"2980\"><Tracking OrderNumber=\"MyOrderNumber\" /></InfoRequest>")]
        public string weFulfillITtrackingXmlRequest
        {
            get { return (string)this["weFulfillITtrackingXmlRequest"]; }
        }
    }
}

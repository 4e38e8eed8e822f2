using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace XML_Orders_Submitter
{
    /// <summary>
    /// Only the XmlElement and XmlAttribute members are sent to WeFulfillIT. The XmlIgnore fields
    /// are kept locally.
    /// </summary>
    [Serializable]
    public class WeFulfillITOrder
    {
        /// <summary>
        /// The order number.
        /// </summary>
        [XmlAttribute("id")]
        public string id;

        [XmlElement("Deliver")]
        public string Deliver;

        [XmlElement("Signature")]
        public string Signature;

        [XmlElement("ShippingMethod")]
        public string ShippingMethod;

        [XmlElement("ThirdPartyAccNo")]
        public string ThirdPartyAccNo;

        [XmlElement("ShippingMerchant")]
        public string ShippingMerchant;

        [XmlElement("Greeting")]
        public string Greeting;

        [XmlElement("Note")]
        public string Note;

        [XmlArray("Items"), XmlArrayItem("Item")]
        public List<WeFulfillITItem> Items;

        [XmlElement("AddressInfo")]
        public List<WeFulfillITAddressInfo> AddressInfo;

        [XmlElement("Totals")]
        public WeFulfillITTotals Totals;

        //Non-Serialized Properties (used for various book-keeping purposes)
        [XmlIgnore]
        public Guid guid;
        [XmlIgnore]
        public DateTime create_date;
        [XmlIgnore]
        public string order_status;
        [XmlIgnore]
        public string payment_status;
        [XmlIgnore]
        public string billing_method;
        [XmlIgnore]
        public string billing_method_number;
        [XmlIgnore]
        public string billing_method_exp_month;
        [XmlIgnore]
        public string billing_method_exp_year;
        [XmlIgnore]
        public string selected_shipping_method;
        [XmlIgnore]
        public bool best_shipping_method;
        [XmlIgnore]
        public string tracking_no;
        [XmlIgnore]
        public DateTime shipping_date;
        [XmlIgnore]
        public string referringurl;
        [XmlIgnore]
        public string firstpageurl;

        /// <summary>
        /// Like ZenviVelOrder: an active, settled order created now, with empty strings where the
        /// callers test for "", and dates the database can store.
        /// </summary>
        public WeFulfillITOrder()
        {
            id = "";
            billing_method = "";
            billing_method_number = "";
            billing_method_exp_month = "";
            billing_method_exp_year = "";
            selected_shipping_method = "";
            order_status = "Active";
            payment_status = "Settled";
            referringurl = "";
            firstpageurl = "";
            tracking_no = "";
            create_date = DateTime.Now;
            shipping_date = DateTime.Today;
        }
    }
}

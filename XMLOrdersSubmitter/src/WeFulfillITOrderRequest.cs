/*
 * Root of the XML that XmlSerializer writes for an order submission: an OrderRequest element
 * holding the merchant's name, its id and one Order.
 */
using System;
using System.Xml.Serialization;

namespace XML_Orders_Submitter
{
    [Serializable, XmlRoot("OrderRequest")]
    public class WeFulfillITOrderRequest
    {
        [XmlElement("MerchantName")]
        public string MerchantName;

        [XmlElement("MerchantId")]
        public int MerchantId;

        [XmlElement("Order")]
        public WeFulfillITOrder Order;
    }
}

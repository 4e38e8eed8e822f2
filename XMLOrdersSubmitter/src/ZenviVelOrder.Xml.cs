/*
 * Gives the XmlSerializer shape of an order: an order root holding number, date_placed, shopper,
 * receiver, an items list and delivery_amount.
 */
using System.Xml.Serialization;

namespace XML_Orders_Submitter
{
    [XmlRoot("order")]
    public class ZenviVelOrder
    {
        [XmlElement("number")]
        public string orderNumber {get;set;}
        [XmlElement("date_placed")]
        public string orderDate { get; set; }
        [XmlElement("shopper")]
        public Shopper shopper { get; set; }
        [XmlElement("receiver")]
        public Receiver receiver { get; set; }
        /// <summary>
        /// XmlArray wraps the entries in one items element.
        /// </summary>
        [XmlArray("items")]
        public ItemList items { get; set; }
        [XmlElement("delivery_amount")]
        public double deliveryAmount { get; set; }
    }
}

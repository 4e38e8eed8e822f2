/*
 * Maps a Totals XML element, keeping each amount as unparsed text in its own child element.
 */
using System;
using System.Xml.Serialization;

namespace XML_Orders_Submitter
{
    [Serializable, XmlRoot("Totals")]
    public class WeFulfillITTotals
    {
        [XmlElement("Shipping")]
        public string Shipping;

        [XmlElement("Tax")]
        public string Tax;

        [XmlElement("SubTotal")]
        public string SubTotal;

        [XmlElement("GrandTotal")]
        public string GrandTotal;

        /// <summary>
        /// XmlIgnore keeps Currency out of the XML in both directions.
        /// </summary>
        [XmlIgnore]
        public string Currency;
    }
}

using System;
using System.Xml.Serialization;

namespace XML_Orders_Submitter
{
    [Serializable]
    public class WeFulfillITItem
    {
        /// <summary>
        /// The item's place in the order, from 0.
        /// </summary>
        [XmlAttribute("num")]
        public int num;

        [XmlElement("ProductId")]
        public string ProductId;

        [XmlElement("Quantity")]
        public int Quantity;

        [XmlElement("UnitPrice")]
        public string UnitPrice;

        //Non-Serialized Properties (used for various book-keeping purposes)
        [XmlIgnore]
        public string Name;
    }
}

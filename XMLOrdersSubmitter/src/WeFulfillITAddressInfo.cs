using System;
using System.Xml.Serialization;

namespace XML_Orders_Submitter
{
    [Serializable]
    public class WeFulfillITAddressInfo
    {
        /// <summary>
        /// "ship" for the shipping address, "bill" for the billing address.
        /// </summary>
        [XmlAttribute("type")]
        public string type;

        [XmlElement("Name")]
        public string Name;

        [XmlElement("Company")]
        public string Company;

        [XmlElement("Address1")]
        public string Address1;

        [XmlElement("Address2")]
        public string Address2;

        [XmlElement("City")]
        public string City;

        [XmlElement("State")]
        public string State;

        [XmlElement("Country")]
        public string Country;

        [XmlElement("Zip")]
        public string Zip;

        [XmlElement("Phone")]
        public string Phone;

        [XmlElement("Email")]
        public string Email;

        //Non-Serialized Properties (used for various book-keeping purposes)
        [XmlIgnore]
        public int ID;
        [XmlIgnore]
        public string FName;
        [XmlIgnore]
        public string LName;
        [XmlIgnore]
        public string County;
        [XmlIgnore]
        public string EveningPhone;

        /// <summary>
        /// The local-only fields start empty, so code that reads them (the customer key uses
        /// LName) never meets null; the sent fields stay null until set.
        /// </summary>
        public WeFulfillITAddressInfo()
        {
            FName = "";
            LName = "";
            County = "";
            EveningPhone = "";
        }
    }
}

/*
 * Holds one shipping recipient's name, company, email, phone and postal address as ten string
 * properties that are marked for data-contract serialization. Each property only reads and writes
 * its own private backing field, with no checks. Empty or null values therefore pass through
 * unchanged, both when they are set and when they are serialized.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace XML_Orders_Submitter
{
    /// <summary>
    /// Under DataContract, only members marked DataMember are serialized, so the public properties
    /// appear under their lowercase names and the private fields are left out.
    /// </summary>
    [DataContract]
    public class ShippingContact
    {
        /// <summary>
        /// Each backing field starts as null, and with default DataMember settings an unset value
        /// is written as a nil element rather than omitted.
        /// </summary>
        private string _name;
        private string _company;
        private string _email;
        private string _phone;
        private string _address;
        private string _address_contd;
        private string _city;
        private string _county;
        private string _country;
        private string _postcode;

        [DataMember]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [DataMember]
        public string company
        {
            get { return _company; }
            set { _company = value; }
        }

        [DataMember]
        public string email
        {
            get { return _email; }
            set { _email = value; }
        }

        [DataMember]
        public string phone
        {
            get { return _phone; }
            set { _phone = value; }
        }

        [DataMember]
        public string address
        {
            get { return _address; }
            set { _address = value; }
        }

        [DataMember]
        public string address_contd
        {
            get { return _address_contd; }
            set { _address_contd = value; }
        }

        [DataMember]
        public string city
        {
            get { return _city; }
            set { _city = value; }
        }

        [DataMember]
        public string county
        {
            get { return _county; }
            set { _county = value; }
        }

        [DataMember]
        public string country
        {
            get { return _country; }
            set { _country = value; }
        }

        [DataMember]
        public string postcode
        {
            get { return _postcode; }
            set { _postcode = value; }
        }
    }
}

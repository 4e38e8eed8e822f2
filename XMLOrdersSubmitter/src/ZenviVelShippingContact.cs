/*
 * Holds a shipping contact as a data contract: the ten lowercase properties marked DataMember are
 * serialized, while the public fields below carry no DataMember, so the serializer skips them. The
 * constructor sets every string to empty and ID to zero.
 */
namespace XML_Orders_Submitter
{
    /// <summary>
    /// Contains the Shipping Contact details that are required to be send to 6Works when submitting an Order for Fulfillment.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class ZenviVelShippingContact
    {
        [System.Runtime.Serialization.DataMember]
        public string name { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string company { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string email { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string phone { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string address { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string address_contd { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string city { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string county { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string country { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string postcode { get; set; }

        /// <summary>
        /// Because these fields are not data members, anything kept here, such as first and last
        /// name, never reaches serialized output unless copied into a member like name.
        /// </summary>
        public string FName ;
        public string LName ;
        public string EveningPhone ;
        public string State ;
        public int ID ;

        /// <summary>
        /// DataContractSerializer does not run constructors when deserializing, so these empty
        /// defaults hold only for objects created in code.
        /// </summary>
        public ZenviVelShippingContact()
        {
            name = "";
            company = "";
            email = "";
            phone = "";
            address = "";
            address_contd = "";
            city = "";
            county = "";
            country = "";
            postcode = "";
            FName = "";
            LName = "";
            EveningPhone = "";
            State = "";
            ID = 0;

        }
    }
}

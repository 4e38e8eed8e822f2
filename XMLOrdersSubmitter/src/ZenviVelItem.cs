namespace XML_Orders_Submitter
{
    /// <summary>
    /// Identifies an Item that is required to be send to 6Works when submitting an Order for Fulfillment.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class ZenviVelItem
    {
	    [System.Runtime.Serialization.DataMember]
        public string client_ref { get; set; }	//Unique Ref to identify this Product
	    [System.Runtime.Serialization.DataMember]
        public int quantity { get; set; }
	    /// <summary>
	    /// Price is a decimal so monetary amounts keep exact values with no binary rounding.
	    /// </summary>
	    [System.Runtime.Serialization.DataMember]
        public decimal price { get; set; }

        //Non-Serialized Properties (used for various book-keeping purposes)
        public string Name { get; set; }

    }
}

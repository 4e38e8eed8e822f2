using System;

namespace XML_Orders_Submitter
{
    /// <summary>
    /// One wholesale customer of the customers file.
    /// </summary>
    [Serializable]
    public class Customer
    {
        public string lastname;

        public string postalcode;
    }
}

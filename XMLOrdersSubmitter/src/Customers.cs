/*
 * Maps a "customers" XML root, with its repeated "customer" elements, onto a list for
 * XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace XML_Orders_Submitter
{
    #region Customers
    [Serializable]
    [XmlRootAttribute("customers")]
    public class Customers
    {
        /// <summary>
        /// Each "customer" child becomes one list entry, with no wrapping element around them.
        /// </summary>
        [XmlElement("customer")]
        public List<Customer> customersList;
    }
    #endregion
}

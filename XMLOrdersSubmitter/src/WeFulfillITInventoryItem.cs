/*
 * Maps an ITEM XML element to its SKU and TOTAL values, both kept as text.
 */
using System.Xml.Serialization;

namespace XML_Orders_Submitter
{
    [System.Serializable]
    [System.Xml.Serialization.XmlRootAttribute("ITEM")]
    public class WeFulfillITInventoryItem
    {
        public string SKU;
        public string TOTAL;
    }
}

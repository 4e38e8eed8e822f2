/*
 * Maps an XML document rooted at INVENTORY, with repeated ITEM elements each holding SKU and TOTAL
 * text, onto objects through XmlSerializer attributes.
 */
using System;
using System.Collections.Generic;

namespace XML_Orders_Submitter
{
    [Serializable()]
    [System.Xml.Serialization.XmlRoot("INVENTORY")]
    public class Inventory
    {
        private List<InventoryItem> _InventoryItems;

        /// <summary>
        /// With XmlElement and no XmlArray wrapper, each ITEM is a direct child of INVENTORY rather
        /// than being nested inside a list element.
        /// </summary>
        [System.Xml.Serialization.XmlElement("ITEM")]
        public List<InventoryItem> InventoryItems
        {
            get { return _InventoryItems; }
            set { _InventoryItems = value; }
        }
    }

    [Serializable()]
    [System.Xml.Serialization.XmlRoot("ITEM")]
    public class InventoryItem
    {
        public System.String SKU;

        public System.String TOTAL;

    }
}

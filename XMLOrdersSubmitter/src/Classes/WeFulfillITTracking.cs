/*
 * Maps a TRACKING XML element for XmlSerializer, where each of the five properties reads and
 * writes one child element of the same name through a private field. Every value is held as raw
 * text with no parsing or checks, including the ship date and the charges, so any conversion is
 * left to the caller. Elements missing from the input leave their property null.
 */
using System;
using System.Xml.Serialization;

namespace XML_Orders_Submitter.Classes
{
    [Serializable, XmlRoot("TRACKING")]
    public class WeFulfillITTracking
    {
        /// <summary>
        /// Strings start as null, and XmlSerializer writes no element for a null string, so any
        /// unset values are left out of the output.
        /// </summary>
        private string _SHIPDATE;
        private string _TRACKINGNO1;
        private string _WEFFREIGHTCHARGE;
        private string _WEFPACKFEE;
        private string _WEFORDNUM;      

        [XmlElement("SHIPDATE")]
        public string SHIPDATE
        {
            get
            {
                return _SHIPDATE;
            }

            set
            {
                _SHIPDATE = value;
            }
        }

        [XmlElement("TRACKINGNO1")]
        public string TRACKINGNO1
        {
            get
            {
                return _TRACKINGNO1;
            }

            set
            {
                _TRACKINGNO1 = value;
            }
        }

        [XmlElement("WEFFREIGHTCHARGE")]
        public string WEFFREIGHTCHARGE
        {
            get
            {
                return _WEFFREIGHTCHARGE;
            }

            set
            {
                _WEFFREIGHTCHARGE = value;
            }
        }

        [XmlElement("WEFPACKFEE")]
        public string WEFPACKFEE
        {
            get
            {
                return _WEFPACKFEE;
            }

            set
            {
                _WEFPACKFEE = value;
            }
        }

        [XmlElement("WEFORDNUM")]
        public string WEFORDNUM
        {
            get
            {
                return _WEFORDNUM;
            }

            set
            {
                _WEFORDNUM = value;
            }
        }
    }
}

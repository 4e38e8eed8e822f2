/*
 * Carries one order to the ZenviVel service along with the API key and three flags, shaped for a
 * data contract serializer. The constructor turns test on. The other two flags, allow_preorder and
 * update_stock, start false, and api_key and order start null until the caller sets them.
 */
using System.Runtime.Serialization;


namespace XML_Orders_Submitter
{
    /// <summary>
    /// Request body for the ZenviVel service; with DataContract, only members marked DataMember are
    /// serialized, so the private fields stay out.
    /// </summary>
    [DataContract]
    public class ZenviVelOrderRequest
    {
        private string _apiKey = null;
        private bool _test;
        private bool _allow_preorder;
        private bool _update_stock;
        private ZenviVelOrder _Order = null;

        /// <summary>
        /// DataMember gives no Name here, so the serialized names are these property names, such as
        /// api_key and allow_preorder, and not the field names.
        /// </summary>
        [DataMember]
        public string api_key
        {
            get
            {
                return _apiKey;
            }
            set
            {
                _apiKey = value;
            }
        }
        [DataMember]
        public bool test
        {
            get
            {
                return _test;
            }

            set
            {
                _test = value;
            }
        }
        [DataMember]
        public bool allow_preorder
        {
            get
            {
                return _allow_preorder;
            }

            set
            {
                _allow_preorder = value;
            }
        }
        [DataMember]
        public bool update_stock
        {
            get
            {
                return _update_stock;
            }

            set
            {
                _update_stock = value;
            }
        }
        [DataMember]
        public ZenviVelOrder order
        {
            get
            {
                return _Order;
            }

            set
            {
                _Order = value;
            }
        }


        public ZenviVelOrderRequest()
        {
            // Every new request is a test request unless the caller sets test to false afterwards.
            test = true;         
        }
    }
}

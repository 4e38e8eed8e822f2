/*
 * Builds an order-submission request, sends it as JSON over HTTP and reads the reply back into an
 * object. OrderRequest wraps an Order, which holds shipping and billing contacts and a list of
 * Items. SubmitOrder passes the request through JSONHelper.Serialize, posts the text with
 * PostRESTRequest to the URL held in application settings, and deserializes the returned body into
 * a Response. Any exception on that path is shown in a message box and not rethrown, so the caller
 * still receives a Response object.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;

namespace PrilaZa
{
    /// <summary>
    /// One order line; price is a float, so fractional amounts are held in binary floating point
    /// rather than decimal.
    /// </summary>
    [DataContract]
    public class Item
    {
        [DataMember]
        public string client_ref
        {
            get;
            set;
        }
        [DataMember]
        public int quantity
        {
            get;
            set;
        }
        [DataMember]
        public float price
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Order header carried inside OrderRequest; only properties marked [DataMember] belong to its
    /// data contract.
    /// </summary>
    [DataContract]
    public class Order
    {
        [DataMember]
        public string client_ref
        {
            get;
            set;
        }
        [DataMember]
        public string date_placed
        {
            get;
            set;
        }
        [DataMember]
        public int postage_speed
        {
            get;
            set;
        }
        [DataMember]
        public float postage_cost
        {
            get;
            set;
        }
        [DataMember]
        public ShippingContact ShippingContact
        {
            get;
            set;
        }
        [DataMember]
        public BillingContact BillingContact
        {
            get;
            set;
        }
        [DataMember]
        public List<Item> items
        {
            get;
            set;
        }
        [DataMember]
        public float total_amount
        {
            get;
            set;
        }
        /// <summary>
        /// Unlike the properties above, this has no [DataMember], so a data-contract serializer
        /// neither writes nor reads it; payment_status below is the same.
        /// </summary>
        public string order_status
        {
            get;
            set;
        }
        public string payment_status
        {
            get;
            set;
        }
    }

    public class SubmissionsManager
    {
        /// <summary>
        /// resp starts as a fresh Response so that a failure at any step still returns an object,
        /// with success false and error null, instead of null.
        /// </summary>
        public Response SubmitOrder(OrderRequest request)
        {
            string result = "";
            Response resp = new Response();
            try
            {
                string requestJson = Freelance_Job_Alerts.JSONHelper.Serialize(request);
                result = PostRESTRequest(Properties.Settings.Default.URL, requestJson);
                // On success the placeholder is replaced by whatever the deserializer builds from
                // the reply body.
                resp = Freelance_Job_Alerts.JSONHelper.Deserialize<Response>(result);
            }
            catch (Exception ex)
            {
                // Catches network errors, an error HTTP status (HttpWebRequest.GetResponse throws
                // a WebException for those) and failures in serializing or parsing; the user sees
                // only the message text.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            return resp;
        }

        /// <summary>
        /// Sends content as the body of a POST and returns the complete response body as one
        /// string; it does not catch exceptions, leaving them to SubmitOrder.
        /// </summary>
        private string PostRESTRequest(string url, string content)
        {
            System.Net.HttpWebRequest req = System.Net.WebRequest.Create(new Uri(url)) as System.Net.HttpWebRequest;
            req.Method = "POST";
            req.ContentType = "application/json";
            // User name and password come from application settings and are attached to this
            // single request.
            req.Credentials = new System.Net.NetworkCredential(Properties.Settings.Default.user,Properties.Settings.Default.password);
            // add post data to request
            byte[] data = Encoding.UTF8.GetBytes(content);
            // ContentLength is the UTF-8 byte count, not the string length; for example "é" is one
            // character but two bytes. It must be set before GetRequestStream is called.
            req.ContentLength = data.Length;
            // Disposing the request stream closes the body before GetResponse sends the request
            // and waits for the reply.
            using (System.IO.Stream reqStream = req.GetRequestStream())
                reqStream.Write(data, 0, data.Length);

            string result = null;
            using (System.Net.HttpWebResponse resp = req.GetResponse() as System.Net.HttpWebResponse)
            {
                System.IO.StreamReader respReader = new System.IO.StreamReader(resp.GetResponseStream());
                // Reads the whole body at once, so the reply is held in memory as one string.
                result = respReader.ReadToEnd();
            }

            return result;
        }
    }

    /// <summary>
    /// Same fields as BillingContact, kept as a separate type; it appears in the JSON under the
    /// Order property name ShippingContact.
    /// </summary>
    [DataContract]
    public class ShippingContact
    {
        [DataMember]
        public string name
        {
            get;
            set;
        }
        [DataMember]
        public string company
        {
            get;
            set;
        }
        [DataMember]
        public string email
        {
            get;
            set;
        }
        [DataMember]
        public string phone
        {
            get;
            set;
        }
        [DataMember]
        public string address
        {
            get;
            set;
        }
        [DataMember]
        public string address_contd
        {
            get;
            set;
        }
        [DataMember]
        public string city
        {
            get;
            set;
        }
        [DataMember]
        public string county
        {
            get;
            set;
        }
        [DataMember]
        public string country
        {
            get;
            set;
        }
        [DataMember]
        public string postcode
        {
            get;
            set;
        }
    }
    [DataContract]
    public class BillingContact
    {
        [DataMember]
        public string name
        {
            get;
            set;
        }
        [DataMember]
        public string company
        {
            get;
            set;
        }
        [DataMember]
        public string email
        {
            get;
            set;
        }
        [DataMember]
        public string phone
        {
            get;
            set;
        }
        [DataMember]
        public string address
        {
            get;
            set;
        }
        [DataMember]
        public string address_contd
        {
            get;
            set;
        }
        [DataMember]
        public string city
        {
            get;
            set;
        }
        [DataMember]
        public string county
        {
            get;
            set;
        }
        [DataMember]
        public string country
        {
            get;
            set;
        }
        [DataMember]
        public string postcode
        {
            get;
            set;
        }
    }
    /// <summary>
    /// Reply to a submission. When SubmitOrder catches an exception, every field keeps its default:
    /// false for the bools and null for the strings.
    /// </summary>
    [DataContract]
    public class Response
    {
        [DataMember]
        public bool test
        {
            get;
            set;
        }
        [DataMember]
        public bool success
        {
            get;
            set;
        }
        [DataMember]
        public string valid
        {
            get;
            set;
        }
        [DataMember]
        public string error
        {
            get;
            set;
        }
        [DataMember]
        public bool update_stock
        {
            get;
            set;
        }
        [DataMember]
        public string last_order_placed
        {
            get;
            set;
        }
    }
    [DataContract]
    public class OrderRequest
    {
        /// <summary>
        /// test defaults to true, so a request is flagged as a test unless the caller sets it to
        /// false.
        /// </summary>
        public OrderRequest()
        {
            test = true;
        }
        [DataMember]
        public string api_key
        {
            get;
            set;
        }
        [DataMember]
        public bool test
        {
            get;
            set;
        }
        [DataMember]
        public bool allow_preorder
        {
            get;
            set;
        }
        [DataMember]
        public bool update_stock
        {
            get;
            set;
        }
        /// <summary>
        /// The order being submitted; nothing here checks that it is set before serialization.
        /// </summary>
        [DataMember]
        public Order order
        {
            get;
            set;
        }
    }
}

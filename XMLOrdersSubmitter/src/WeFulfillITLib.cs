using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Net;
using System.IO;

namespace XML_Orders_Submitter
{
    /// <summary>
    /// Serialized with XmlSerializer as an INVENTORY root element.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("INVENTORY")]
    public class WeFulfillITInventory
    {
        #region InventoryItems properties
        private List<WeFulfillITInventoryItem> inventoryItems;
        /// <summary>
        /// Each ITEM element becomes one entry in this list, with no wrapping element around them.
        /// </summary>
        [XmlElement("ITEM")]
        public List<WeFulfillITInventoryItem> InventoryItems
        {
            get { return inventoryItems; }
            set { inventoryItems = value; }
        }
        #endregion
    }
    public class HttpHelper
    {
        #region HttpPostRequest
        /// <summary>
        /// Posts content as UTF-8 and returns the whole response body as a string. An empty
        /// userName sends no credentials.
        /// </summary>
        public static string HttpPostRequest(string url, string content, string contentType, string userName, string password)
        {
            HttpWebRequest request = WebRequest.Create(
                       new System.Uri(url)) as HttpWebRequest;

            //Set the Method property of the request to POST.
            request.Method = "POST";

            //Set the ContentType property of the WebRequest.
            request.ContentType = contentType;

            // Only a non-empty userName attaches credentials, so the overload below posts without
            // them.
            if (userName != "")
            {
                //Set the credentials
                request.Credentials = new NetworkCredential(userName, password);
            }

            //Encode the data
            byte[] contentBytes = System.Text.Encoding.UTF8.GetBytes(content);

            //Set the content length of the WebRequest.
            request.ContentLength = contentBytes.Length;

            //Get the request stream.
            using (Stream dataStream = request.GetRequestStream())
            {
                //Write the data to the request stream.
                dataStream.Write(contentBytes, 0, contentBytes.Length);
            }


            //Get the response.

            string strResponse = null;
            // GetResponse throws WebException on error status codes, so this method returns only
            // on a successful reply.
            using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
            {
                // Reads using StreamReader's default UTF-8 decoding unless the stream carries a
                // byte order mark.
                StreamReader reader = new StreamReader(response.GetResponseStream());
                //Get strResponse
                strResponse = reader.ReadToEnd();
            }

            return strResponse;//Response from server
        }
        #endregion
        #region HttpPostRequest
        /// <summary>
        /// Posts without credentials by passing empty user name and password.
        /// </summary>
        public static string HttpPostRequest(string weFulfillItSubmitUrl, string xmlRequest, string contentType)
        {
            return HttpPostRequest(weFulfillItSubmitUrl, xmlRequest, contentType, "", "");
        }
        #endregion
    }
}

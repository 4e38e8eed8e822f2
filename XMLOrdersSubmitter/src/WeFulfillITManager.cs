/*
 * Moves orders between a local SQL Server database and a remote fulfillment service that takes XML
 * over HTTP POST. The constructor reads a customer list from an XML file and loads three lookup
 * maps from stored procedures: shipping description, country name and state name, each mapped to a
 * code. The Get*Code methods and GetShippingRules translate local values through those maps.
 * CreateOrder and UpdateOrder write an order, its two customers and its items over one connection;
 * GetOrderRequestsFromDB and GetOrderRequestsNoTracking read rows back into request objects that
 * SubmitOrder serializes and posts. Most failures are shown in a message box and a default value
 * is returned instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;
using XML_Orders_Submitter.Classes;

namespace XML_Orders_Submitter
{
    public class WeFulfillITManager
    {
        /// <summary>
        /// Every stored procedure call in this class takes its connection and its CommandTimeout
        /// from this one DBAccess, built with Program.m_Key.
        /// </summary>
        DBAccess oConn = new DBAccess(Program.m_Key);
        /// <summary>
        /// Loaded once in the constructor and searched by IsCustomerWholeSale, so later edits to
        /// the customers file are seen only by a new instance.
        /// </summary>
        private readonly Customers _customers;
        /// <summary>
        /// Stays null until UpdateInventory runs. CheckAvailability reads it with no null check, so
        /// UpdateInventory has to be called first.
        /// </summary>
        private WeFulfillITInventory _inventory;
        /// <summary>
        /// The three maps below hold upper-cased names mapped to codes and are built once by the
        /// Init methods. If a load fails, its map is empty and every lookup falls back to its
        /// input.
        /// </summary>
        private Dictionary<string, string> _shippingCodes;
        private Dictionary<string, string> _countryCodes;
        private Dictionary<string, string> _stateCodes;

        /// <summary>
        /// Each loader catches its own errors, so construction still finishes when the file or the
        /// database cannot be reached, leaving an empty customer list or empty maps.
        /// </summary>
        public WeFulfillITManager()
        {
            _customers = GetCustomers();
            InitShippingMethodCodes();
            InitCountryCodes();
            InitStateCodes();
        }

        /// <summary>
        /// Loads state names mapped to codes for country ID 2 only. When a name appears twice, the
        /// first row's code is kept, and a null name becomes the empty-string key.
        /// </summary>
        private void InitStateCodes()
        {
            DataTable dt = new DataTable();
            SqlCommand oCmd;
            SqlDataAdapter adapter;
  
            try
            {
                using (SqlConnection oCon = oConn.GetConnection())
                {
                    oCmd = new SqlCommand();
                    oCmd.Connection = oCon;
                    oCmd.CommandTimeout = oConn.CommandTimeout;

                    oCmd.CommandText = "GetStateCodes";
                    oCmd.CommandType = CommandType.StoredProcedure;
                    oCmd.Parameters.Add(new SqlParameter("@CountryID", 2));

                    adapter = new SqlDataAdapter(oCmd);
                    adapter.Fill(dt);
                    adapter = null;

                    oCmd.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                // After an error dt is still empty, so the loop below adds nothing and
                // GetStateCode returns every input unchanged.
                MessageBox.Show(ex.Message, "Error Occured in  We_FullFillITManager_InitStateCodes...");
            }

            _stateCodes = new Dictionary<string, string>();

            foreach (DataRow row in dt.Rows)
			{
                string name = "";
                // The DBNull type check keeps the string cast from throwing InvalidCastException
                // on a null column; a null Name or ID becomes "".
                if (row["Name"].GetType() != typeof(DBNull)) name = (string)row["Name"];
                name = name.ToUpper();
                string id = "";
                if (row["ID"].GetType() != typeof(DBNull)) id = (string)row["ID"];
                // The check is made after upper-casing. Rows "Texas" and "TEXAS" both give the key
                // "TEXAS", so only the first row is kept; without the check, Add would throw on
                // the second.
                if (!_stateCodes.ContainsKey(name))
                {
                    _stateCodes.Add(name, id);
                }
			}
        }

        /// <summary>
        /// Builds the country map from GetCountryCodes, keyed by the EN column and valued by Code2.
        /// A duplicate name keeps the first row.
        /// </summary>
        private void InitCountryCodes()
        {
            DataTable dt = new DataTable();
            SqlCommand oCmd;
            SqlDataAdapter adapter;

            try
            {
                using (SqlConnection oCon = oConn.GetConnection())
                {
                    oCmd = new SqlCommand();
                    oCmd.Connection = oCon;
                    oCmd.CommandTimeout = oConn.CommandTimeout;

                    oCmd.CommandText = "GetCountryCodes";
                    oCmd.CommandType = CommandType.StoredProcedure;

                    adapter = new SqlDataAdapter(oCmd);
                    adapter.Fill(dt);
                    adapter = null;

                    oCmd.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Occured in  We_FullFillITManager_InitCountryCodes...");
            }

            // Keys are upper-cased, as in the state map, because GetCountryCode upper-cases its
            // input.
            _countryCodes = new Dictionary<string, string>();

            foreach (DataRow row in dt.Rows)
            {
                string countryNameEN = "";
                // A row with EN "United States" becomes key "UNITED STATES", so
                // GetCountryCode("united states") finds it.
                if (row["EN"].GetType() != typeof(DBNull)) countryNameEN = ((string)row["EN"]).ToUpper();
                string countryCode = "";
                if (row["Code2"].GetType() != typeof(DBNull)) countryCode = (string)row["Code2"];
                if (!_countryCodes.ContainsKey(countryNameEN))
                {
                    _countryCodes.Add(countryNameEN, countryCode);
                }
            }
        }

        /// <summary>
        /// Builds the shipping description to service code map. Keys are upper-cased, because
        /// GetShippingMethodCode upper-cases its input.
        /// </summary>
        private void InitShippingMethodCodes()
        {
            DataTable dt = new DataTable();
            SqlCommand oCmd;
            SqlDataAdapter adapter;

            try
            {
                using (SqlConnection oCon = oConn.GetConnection())
                {
                    oCmd = new SqlCommand();
                    oCmd.Connection = oCon;
                    oCmd.CommandTimeout = oConn.CommandTimeout;

                    oCmd.CommandText = "GetShippingMethods";
                    oCmd.CommandType = CommandType.StoredProcedure;

                    adapter = new SqlDataAdapter(oCmd);
                    adapter.Fill(dt);
                    adapter = null;

                    oCmd.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Occured in  We_FullFillITManager_InitShippingCodes...");
            }

            _shippingCodes = new Dictionary<string,string>();

            foreach (DataRow row in dt.Rows)
            {
                string shippingDescription = "";
                // A description such as "Flat Rate - Ground" is stored under "FLAT RATE - GROUND".
                // A null Code stores "", which GetShippingRules then passes through as an empty
                // code.
                if (row["Description"].GetType() != typeof(DBNull)) shippingDescription = ((string)row["Description"]).ToUpper();
                string shippingCode = "";
                if (row["Code"].GetType() != typeof(DBNull)) shippingCode = (string)row["Code"];
                if (!_shippingCodes.ContainsKey(shippingDescription))
                {
                    _shippingCodes.Add(shippingDescription, shippingCode);
                }
            }
        }

        /// <summary>
        /// Replaces the cached inventory with a fresh fetch. On a failed fetch the cache becomes an
        /// empty inventory object, not null.
        /// </summary>
        public void UpdateInventory()
        {
            _inventory = GetInventory();
        }

        /// <summary>
        /// Posts the fixed request body from settings to the info URL and deserializes the reply
        /// with root element "INVENTORY". Any exception, from the network or the XML, is shown and
        /// an empty WeFulfillITInventory is returned, so a caller cannot tell a failure from an
        /// empty stock list.
        /// </summary>
        public WeFulfillITInventory GetInventory()
        {
            WeFulfillITInventory inventory = new WeFulfillITInventory();
            try
            {
                string xmlContent = Properties.Settings.Default.weFulfillITinventoryXmlRequest;
                string urlInfo = Properties.Settings.Default.weFulfillITInfoRequestURL;

                string responseContent = HttpHelper.HttpPostRequest(urlInfo, xmlContent, "text/xml");

                inventory = XmlHelper.XmlDeserializeFromString<WeFulfillITInventory>(responseContent, "INVENTORY");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return inventory;
        }

        /// <summary>
        /// There are three possible results: a deserialized object, null when the reply contains
        /// "&lt;NOTRACKING&gt;", or an empty new object when the post or the parse throws. Callers
        /// have to handle both null and empty.
        /// </summary>
        public WeFulfillITTracking GetTrackingInfo(string orderNumber)
        {
            WeFulfillITTracking tracking = new WeFulfillITTracking();
            try
            {
                // Every occurrence of the literal "MyOrderNumber" in the settings template is
                // replaced with orderNumber. For example, order "A100" gives a body naming "A100"
                // wherever the placeholder stood.
                string xmlContent = Properties.Settings.Default.weFulfillITtrackingXmlRequest.Replace("MyOrderNumber", orderNumber);
                string urlInfo = Properties.Settings.Default.weFulfillITInfoRequestURL;

                string responseContent = HttpHelper.HttpPostRequest(urlInfo, xmlContent, "text/xml");

                // This is a plain substring test on the raw reply text, done before any parsing,
                // so the marker is found wherever it sits in the reply.
                if (responseContent.Contains("<NOTRACKING>"))
                {
                    tracking = null;
                }
                else
                {
                    tracking = XmlHelper.XmlDeserializeFromString<WeFulfillITTracking>(responseContent, "TRACKING");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return tracking;
        }

        /// <summary>
        /// Reads the file named by customersFileName under the settings path and deserializes it
        /// with root element "customers". Any error is shown and a new empty Customers is returned.
        /// </summary>
        public Customers GetCustomers()
        {
            Customers customers = new Customers();
            try
            {
                string fullFileName = Path.Combine(Properties.Settings.Default.path, Properties.Settings.Default.customersFileName);
                string content = TextHelper.GetTextFromTextFile(fullFileName);
                customers = XmlHelper.XmlDeserializeFromString<Customers>(content, "customers");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return customers;
        }

        /// <summary>
        /// Matches both fields exactly and case-sensitively. "Smith" with "12345" does not match a
        /// record holding "SMITH", or one holding "12345-6789". The result is true when at least
        /// one record matches.
        /// </summary>
        public bool IsCustomerWholeSale(string lastName, string zip)
        {
            var customers = _customers.customersList.Where(c => (c.postalcode == zip) && (c.lastname == lastName));
            int count = customers.Count();
            return (count > 0);
        }

        /// <summary>
        /// The regex is unanchored, so it matches when any part of rawSku has digits, a hyphen,
        /// then word characters. "123-AB" is returned as is, "AB" becomes "&lt;merchant ID&gt;-AB",
        /// and "X1-Y" also passes unchanged through its "1-Y" part.
        /// </summary>
        public string GetSku(string rawSku)
        {
            if (Regex.IsMatch(rawSku, @"\d+-\w+"))
            {
                return rawSku;
            }
            else
            {
                string sku = string.Format("{0}-{1}",
                    Properties.Settings.Default.weFulfillITMerchantID,
                    rawSku);
                return sku;
            }
        }

        /// <summary>
        /// Looks up the first inventory item whose SKU equals sku exactly. It returns false when
        /// there is none, otherwise true when TOTAL is at least quantity: TOTAL "5" with quantity 5
        /// gives true, with quantity 6 gives false.
        /// </summary>
        private bool CheckAvailability(string sku, int quantity)
        {
            var invent = _inventory.InventoryItems.Where(i => (i.SKU == sku));
            if (invent.Count() == 0)
            {
                return false;
            }
            WeFulfillITInventoryItem record = invent.First();
            // TOTAL is held as a string, so int.Parse throws FormatException on an empty or
            // non-numeric value and the exception reaches the caller.
            int total = int.Parse(record.TOTAL);
            if (!(total < quantity))
            {
                return true;
            }
            return false;       
        }

        /// <summary>
        /// Serializes the request, reshapes the XML text, saves a copy to disk and posts it to the
        /// submit URL. It returns the reply body, or "" when any step throws.
        /// </summary>
        public string SubmitOrder(WeFulfillITOrderRequest request)
        {
            string responseContent = "";
            try
            {
                string xmlContent = XmlHelper.XmlSerializeToString(request);

                // Rewrites each self-closing element of the form "<Name />" into an explicit start
                // and end tag pair. For example, "<Note />" becomes "<Note></Note>". The pattern
                // needs the single space before "/>" that XmlSerializer writes.
                string matchPattern = "<([^/<>]+) />";
                string replacePattern = "<$1></$1>";
                Regex r = new Regex(matchPattern);
                xmlContent = r.Replace(xmlContent, replacePattern);
                // Removes the encoding declaration the serializer writes for a string target,
                // leaving a prolog that has only its version.
                xmlContent = xmlContent.Replace("encoding=\"utf-16\"", "");
                // Strips the two namespace declarations XmlSerializer adds to the root element.
                // The match is on this exact text, including the leading space and the attribute
                // order; any other form stays in the body.
                xmlContent = xmlContent.Replace(" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"", "");
                //for save date to XML file
                string xmlout = Path.Combine(Properties.Settings.Default.path, "WFOut.xml");
                // The file is overwritten on every call, so only the last body is kept. It is
                // written before the post, so it exists even when the post fails.
                StreamWriter fXmlFile = new StreamWriter(xmlout);
                fXmlFile.AutoFlush = true;
                fXmlFile.Write(xmlContent);
                fXmlFile.Close();
                fXmlFile = null;

                string urlInfo = Properties.Settings.Default.weFulfillITSubmitURL;

                // The body posted here is the same cleaned text that was saved to the file.
                responseContent = HttpHelper.HttpPostRequest(urlInfo, xmlContent, "text/xml");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return responseContent;
        }

        /// <summary>
        /// A miss returns the upper-cased input. For example, "ups ground" comes back as "UPS
        /// GROUND" when it is not in the map, which still passes GetShippingRules' "UPS" prefix
        /// test.
        /// </summary>
        public string GetShippingMethodCode(string rawShippingMethod)
        {
            string key = rawShippingMethod.ToUpper();
            if (_shippingCodes.ContainsKey(key))
            {
                return _shippingCodes[key];
            }
            return key;
        } 
        
        /// <summary>
        /// Uses the same fallback as the shipping lookup: an unknown "Narnia" comes back as
        /// "NARNIA".
        /// </summary>
        public string GetCountryCode(string country)
        {
            string key = country.ToUpper();
            if (_countryCodes.ContainsKey(key))
            {
                return _countryCodes[key];
            }
            return key;
        }

        /// <summary>
        /// Unlike the other two lookups, a miss returns state in its original case: "Tx" not found
        /// comes back as "Tx", not "TX".
        /// </summary>
        public string GetStateCode(string state)
        {
            string key = state.ToUpper();
            if (_stateCodes.ContainsKey(key)) 
            {
                return _stateCodes[key];
            }
            return state;
        }

        /// <summary>
        /// Picks a service code from country, method, state, street address and price. The order
        /// counts as domestic only for the three exact country strings, so "united states" or
        /// "U.S." take the international branch. The result is "" for a domestic order that is not
        /// flat rate and has a null state.
        /// </summary>
        public string GetShippingRules(string rawShippingMethod, string country, string state, string address1, string shippingPrice)
        { 
            //правила трансформации местного способа доставки в способ доставка, принятый WeFulfillIT
            string newShippingCode = "";
            if (country == "United States" || country == "USA" || country == "US")
            {
                if (rawShippingMethod == "Flat Rate - Ground")
                {
                    // Parses shippingPrice with the current culture and throws on an empty or
                    // malformed value. "7.52" or "0" give "UPS7", and "5.00" gives "FXSP".
                    if (Decimal.Parse(shippingPrice) >= 7.52M || Decimal.Parse(shippingPrice) == 0)
                    {
                        newShippingCode = "UPS7";
                    }
                    else
                    {
                        newShippingCode = "FXSP";
                    }
                }
                else
                {
                    // A null state skips every rule below, so newShippingCode stays "" and is
                    // returned that way.
                    if (state != null)
                    {
                        //по РЕГЛАМЕНТУ USPS НЕЛЬЗЯ ИСПОЛЬЗОВАТЬ UPS
                        if ((state == "AK" || state.ToUpper() == "ALASKA") && rawShippingMethod == "UPS Ground")
                        {
                            newShippingCode = "USPSPM"; //Swich It to USPSPM
                        }
                        else
                        {
                            // These three codes are compared after ToUpper, so "ap" matches. The
                            // Alaska test above compares "AK" case-sensitively, "ALASKA" after
                            // upper-casing, and needs the method to be exactly "UPS Ground".
                            if (state.ToUpper() == "AP" || state.ToUpper() == "AA" || state.ToUpper() == "AE")
                            {
                                newShippingCode = "USPSPM"; //Set method as USPSPM
                            }
                            else
                            {
                                // Spaces and dots are removed and the first five characters
                                // upper-cased. "P.O. Box 12" becomes "POBox12", then "POBOX". A
                                // string shorter than five characters is left as is and cannot
                                // equal "POBOX".
                                string cleanString = address1.Replace(" ", "");
                                cleanString = cleanString.Replace(".", "");
                                if (cleanString.Length >= 5) cleanString = cleanString.ToUpper().Substring(0, 5);
                                // Known descriptions become their mapped code. Unknown ones come
                                // back upper-cased, so "UPS Ground" missing from the map still
                                // yields "UPS GROUND".
                                newShippingCode = GetShippingMethodCode(rawShippingMethod);

                                // !!!!if its a postal deliver!!!!
                                if (newShippingCode.Length >= 3)
                                {
                                    if ((cleanString == "POBOX") && (newShippingCode.Substring(0, 3) == "UPS"))
                                    {
                                        // The message box blocks until it is dismissed, so a batch
                                        // run waits here for each such address.
                                        MessageBox.Show("Address is a PO Box'\r\n" + address1 + "'\r\nThe Ship Method is 'UPS'\r\n\r\nWe switched it to USPSPM");
                                        newShippingCode = "USPSPM";
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else // International Orders !!!!!!!
            {
                // State, price and the map are not used for non-domestic orders; the method sets
                // only "FXIE" or "USPSPM" here.
                if (rawShippingMethod == "UPS Ground")
                {
                    newShippingCode = "FXIE"; //UPS Ground for International Order is Incorrect! Swith it to Fedex Economy
                }
                else
                {
                    newShippingCode = "USPSPM"; //Instead of USPS for International Order set USPS-PM
                }

                string cleanString = address1.Replace(" ", "");
                cleanString = cleanString.Replace(".", "");
                if (cleanString.Length >= 5) cleanString = cleanString.Substring(0, 5);

                // !!!!if its a postal deliver!!!!
                if (newShippingCode.Length >= 3)
                {
                    if ((cleanString == "POBox") && (newShippingCode.Substring(0, 3) == "UPS"))
                    {
                        MessageBox.Show("Address is a PO Box'\r\n" + address1 + "'\r\nThe Ship Method is 'UPS'\r\n\r\nWe switched it to USPSPM");
                        newShippingCode = "USPSPM";
                    }
                }
            }//end of u.s. check if

            return newShippingCode; //shipping code (UPS, FEDEX, EXPRESSMAIL, USPSPM)
        }

        /// <summary>
        /// Inserts an order and its items on one connection and returns the new order's Guid.
        /// Customers are looked up first and inserted only when no match is found.
        /// </summary>
        public Guid CreateOrder(WeFulfillITOrder order)
        {
            Guid id = Guid.Empty;
            try
            {
                using (SqlConnection oCon = oConn.GetConnection())
                {
                    #region Sql & Parameters
                    SqlCommand oCmd = new SqlCommand();
                    oCmd.Connection = oCon;
                    oCmd.CommandTimeout = oConn.CommandTimeout;

                    oCmd.CommandText = "InsOrder";
                    oCmd.CommandType = CommandType.StoredProcedure;

                    oCmd.Parameters.Add(new SqlParameter("@OrderID", order.id));
                    oCmd.Parameters.Add(new SqlParameter("@BusID", 1));
                    oCmd.Parameters.Add(new SqlParameter("@PONumber", DBNull.Value));
                    oCmd.Parameters.Add(new SqlParameter("@CreateDate", order.create_date));
                    oCmd.Parameters.Add(new SqlParameter("@OrdStatus", DBManager.GetOrdStatusCode(oConn, order.order_status)));
                    // Index 1 is the bill-to address and index 0 the ship-to address, the same
                    // order CreateOrderRequestFromRow builds. A lookup result of 0 means no
                    // matching customer, so a new one is inserted.
                    int billToId = LookupCustomerData(oConn, oCon, order.AddressInfo[1]);
                    if (billToId == 0) billToId = SaveCustomerData(oCon, order.AddressInfo[1]);
                    oCmd.Parameters.Add(new SqlParameter("@BillToID", billToId));
                    int shipToId = LookupCustomerData(oConn, oCon, order.AddressInfo[0]);
                    if (shipToId == 0) shipToId = SaveCustomerData(oCon, order.AddressInfo[0]);
                    oCmd.Parameters.Add(new SqlParameter("@ShipToID", shipToId));
                    oCmd.Parameters.Add(new SqlParameter("@PayStatus", DBManager.GetPaymentStatusCode(oConn, oCon, order.payment_status)));
                    oCmd.Parameters.Add(new SqlParameter("@PayVia", DBManager.GetPayViaCode(oConn, oCon, order.billing_method)));
                    oCmd.Parameters.Add(new SqlParameter("@PayRefNo", order.billing_method_number));
                    //credit card expiry date
                    if (order.billing_method_exp_year != "" && order.billing_method_exp_month != "")
                    {
                        DateTime expDate = new DateTime(int.Parse(order.billing_method_exp_year), int.Parse(order.billing_method_exp_month), 1);
                        oCmd.Parameters.Add(new SqlParameter("@PayRefDate", expDate));
                    }
                    else
                    {
                        oCmd.Parameters.Add(new SqlParameter("@PayRefDate", DBNull.Value));
                    }
                    oCmd.Parameters.Add(new SqlParameter("@ShipVia", DBManager.GetShipViaCode(oConn, oCon, order.selected_shipping_method)));
                    oCmd.Parameters.Add(new SqlParameter("@BestShipMethod", (order.best_shipping_method ? 1 : 0)));
                    oCmd.Parameters.Add(new SqlParameter("@ServiceType", order.ShippingMethod));
                    oCmd.Parameters.Add(new SqlParameter("@ShipAcct", order.ThirdPartyAccNo));
                    oCmd.Parameters.Add(new SqlParameter("@ShipNotes", order.Note));
                    oCmd.Parameters.Add(new SqlParameter("@TrackingNo", order.tracking_no));
                    oCmd.Parameters.Add(new SqlParameter("@ShipDate", order.shipping_date));
                    oCmd.Parameters.Add(new SqlParameter("@URLRef", order.referringurl));
                    oCmd.Parameters.Add(new SqlParameter("@FirstPage", order.firstpageurl));
                    decimal subTotal;
                    // TryParse leaves 0 on failure, so a total of "abc" or "" is stored as 0 and
                    // not rejected; "12.50" is stored as 12.50.
                    decimal.TryParse(order.Totals.SubTotal, out subTotal);
                    oCmd.Parameters.Add(new SqlParameter("@SubTotal", subTotal));
                    decimal total;
                    decimal.TryParse(order.Totals.GrandTotal, out total);
                    oCmd.Parameters.Add(new SqlParameter("@Amount", total));
                    decimal shipping;
                    decimal.TryParse(order.Totals.Shipping, out shipping);
                    oCmd.Parameters.Add(new SqlParameter("@ShippingCharge", shipping));
                    oCmd.Parameters.Add(new SqlParameter("@Cur", DBManager.GetCurrencyCode(oConn, order.Totals.Currency)));
                    // Pads the employee ID to twelve digits in the Guid's last group: EmpID 42
                    // gives "00000000-0000-0000-0000-000000000042". An ID with more than twelve
                    // digits makes the Guid constructor throw.
                    Guid user = new Guid("00000000-0000-0000-0000-" + String.Format("{0:000000000000}", Program.m_EmpID));
                    oCmd.Parameters.Add(new SqlParameter("@LastModBy", user));
                    #endregion
                    DataTable dt = new DataTable();
                    SqlDataAdapter adapter = new SqlDataAdapter(oCmd);
                    // InsOrder returns the new order key in the first column of its first row. id
                    // stays Guid.Empty when no row comes back or the value is null.
                    adapter.Fill(dt);
                    adapter = null;
                    if (dt.Rows.Count > 0)
                    {
                        DataRow row = dt.Rows[0];
                        Type type = row[0].GetType();
                        if (type != typeof(DBNull))
                        {
                            id = (Guid)row[0];
                        }
                    }

                    // Items are inserted even when id is still Guid.Empty. Each CreateOrderItem
                    // closes the shared connection, but the next Fill reopens it, because
                    // SqlDataAdapter.Fill opens a closed connection and closes it again
                    // afterwards.
                    foreach (WeFulfillITItem item in order.Items)
                    {
                        CreateOrderItem(oCon, id, item);
                    }
                    oCmd.Connection.Close();
                }
            }
            catch (Exception x)
            {
                // LookupCustomerData, SaveCustomerData and CreateOrderItem all rethrow into this
                // catch. A failure before the insert returns Guid.Empty; a failure among the items
                // still returns the order's Guid, with only the earlier items saved.
                MessageBox.Show(x.Message, "Error Occured in  We_FullFillITManager_CreateOrder...");
            }
            return id;
        }

        /// <summary>
        /// Finds an existing customer whose ID string and email match and whose Address1, Address2
        /// and Zip equal those given. It returns that customer's ID, and CreateOrder treats 0 as
        /// not found.
        /// </summary>
        private int LookupCustomerData(DBAccess dbAccess, SqlConnection con, WeFulfillITAddressInfo addressInfo)
        {
            WeFulfillITAddressInfo retVal = new WeFulfillITAddressInfo();
            // The lookup key comes from GetCustId, so it has to match the CustID that
            // SaveCustomerData stores for the same address.
            string tempId = GetCustId(addressInfo);
            string tempemail = addressInfo.Email;

            //just check if the customer is exist let's check in the DB
            DataTable dt = new DataTable();
            try
            {
                SqlCommand oCmd = new SqlCommand();
                oCmd.Connection = con;
                oCmd.CommandTimeout = oConn.CommandTimeout;

                oCmd.CommandText = "LookupCustomerData";
                oCmd.CommandType = CommandType.StoredProcedure;
                oCmd.Parameters.Add(new SqlParameter("@CustID", tempId));
                oCmd.Parameters.Add(new SqlParameter("@Email", tempemail));

                SqlDataAdapter adapter = new SqlDataAdapter(oCmd);
                adapter.Fill(dt);
                adapter = null;
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, "Error Occured in  We_FullFillITManager_GetCustomerData...");
                throw;
            }

            if (dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    // Each row starts a fresh object but carries the ID forward. A row that fails
                    // the address test keeps the earlier match, so when several rows match, the
                    // last one's ID wins.
                    retVal = new WeFulfillITAddressInfo { ID = retVal.ID };
                    if (row["Address1"].GetType() != typeof(DBNull)) retVal.Address1 = (string)row["Address1"];
                    if (row["Address2"].GetType() != typeof(DBNull)) retVal.Address2 = (string)row["Address2"];
                    if (row["City"].GetType() != typeof(DBNull)) retVal.City = (string)row["City"];
                    if (row["County"].GetType() != typeof(DBNull)) retVal.County = (string)row["County"];
                    if (row["Country"].GetType() != typeof(DBNull)) retVal.Country = DBManager.GetCountryCodeByID(oConn, (int)row["Country"]);
                    if (row["Prov"].GetType() != typeof(DBNull)) retVal.State = (string)row["Prov"];
                    if (row["Company"].GetType() != typeof(DBNull)) retVal.Company = (string)row["Company"];
                    if (row["PostalCode"].GetType() != typeof(DBNull)) retVal.Zip = (string)row["PostalCode"];
                    if (row["Email"].GetType() != typeof(DBNull)) retVal.Email = (string)row["Email"];
                    if (row["FName"].GetType() != typeof(DBNull)) retVal.FName = (string)row["FName"];
                    if (row["LName"].GetType() != typeof(DBNull)) retVal.LName = (string)row["LName"];
                    retVal.Name = retVal.FName + " " + retVal.LName;
                    if (row["DayPh"].GetType() != typeof(DBNull)) retVal.Phone = (string)row["DayPh"];
                    if (row["EveningPh"].GetType() != typeof(DBNull)) retVal.EveningPhone = (string)row["EveningPh"];

                    // All three comparisons are exact and case-sensitive, and null equals null.
                    // "12 Main St" does not match "12 Main St." or "12 MAIN ST".
                    if (retVal.Address1 == addressInfo.Address1 &
                       retVal.Address2 == addressInfo.Address2 &
                       retVal.Zip == addressInfo.Zip)
                    {
                        if (row["ID"].GetType() != typeof(DBNull)) retVal.ID = (int)row["ID"];
                    }
                }
            }
            return retVal.ID;
        }

        /// <summary>
        /// Inserts one order line on the caller's connection and rethrows any error after showing
        /// it, so the caller's loop stops at the first failed item.
        /// </summary>
        private void CreateOrderItem(SqlConnection con, Guid orderID, WeFulfillITItem item)
        {
            try
            {
                SqlCommand oCmd = new SqlCommand();
                oCmd.Connection = con;
                oCmd.CommandTimeout = oConn.CommandTimeout;

                oCmd.CommandText = "InsOrderItem";
                oCmd.CommandType = CommandType.StoredProcedure;

                oCmd.Parameters.Add(new SqlParameter("@OrdID", orderID));
                // The product key is looked up from ProductId through DBManager on the same
                // connection.
                oCmd.Parameters.Add(new SqlParameter("@ProdID", DBManager.GetProdID(oConn, con, item.ProductId)));
                oCmd.Parameters.Add(new SqlParameter("@Qty", item.Quantity));
                oCmd.Parameters.Add(new SqlParameter("@Amount", item.UnitPrice));
                Guid user = new Guid("00000000-0000-0000-0000-" + String.Format("{0:000000000000}", Program.m_EmpID));
                oCmd.Parameters.Add(new SqlParameter("@LastModBy", user));

                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(oCmd);
                adapter.Fill(dt);
                adapter = null;

                // This closes the caller's connection; later Fill calls on it reopen it, as noted
                // in CreateOrder.
                oCmd.Connection.Close();
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, "Error Occured in  We_FullFillITManager_CreateOrderItem...");
                throw;
            }
        }

        /// <summary>
        /// Inserts a customer and returns the new ID read from the first column, which comes back
        /// as decimal. A failed insert is thrown on, so the caller writes no order for it.
        /// </summary>
        private int SaveCustomerData(SqlConnection con, WeFulfillITAddressInfo addressInfo)
        {
            // Stays 0 when InsCustomer returns no row or a null value.
            int ID = 0;
            try
            {
                SqlCommand oCmd = new SqlCommand();
                oCmd.Connection = con;
                oCmd.CommandTimeout = oConn.CommandTimeout;

                oCmd.CommandText = "InsCustomer";
                oCmd.CommandType = CommandType.StoredProcedure;
                
                int suffix = 0;
                // For LName "Smith" and phone "555-123-4567", GetCustId gives "S45670". Its first
                // five characters "S4567" plus suffix 0 make the CustID "S45670".
                string customerId = GetCustId(addressInfo);
                oCmd.Parameters.Add(new SqlParameter("@BusID", 1));
                oCmd.Parameters.Add(new SqlParameter("@CustID", customerId.Substring(0, 5) + suffix));
                oCmd.Parameters.Add(new SqlParameter("@FName", addressInfo.FName));
                oCmd.Parameters.Add(new SqlParameter("@LName", addressInfo.LName));
                oCmd.Parameters.Add(new SqlParameter("@DisplayName", addressInfo.Name));
                oCmd.Parameters.Add(new SqlParameter("@Company", addressInfo.Company));
                oCmd.Parameters.Add(new SqlParameter("@Address1", addressInfo.Address1));
                oCmd.Parameters.Add(new SqlParameter("@Address2", addressInfo.Address2));
                oCmd.Parameters.Add(new SqlParameter("@City", addressInfo.City));
                oCmd.Parameters.Add(new SqlParameter("@County", addressInfo.County));
                oCmd.Parameters.Add(new SqlParameter("@Prov", addressInfo.State));
                oCmd.Parameters.Add(new SqlParameter("@PostalCode", addressInfo.Zip));
                oCmd.Parameters.Add(new SqlParameter("@Country", DBManager.GetCountryID(oConn, con, addressInfo.Country)));
                oCmd.Parameters.Add(new SqlParameter("@DayPh", addressInfo.Phone));
                oCmd.Parameters.Add(new SqlParameter("@EveningPh", addressInfo.EveningPhone));
                oCmd.Parameters.Add(new SqlParameter("@Email", addressInfo.Email));
                oCmd.Parameters.Add(new SqlParameter("@CreateDate", DateTime.Now));
                Guid user = new Guid("00000000-0000-0000-0000-" + String.Format("{0:000000000000}", Program.m_EmpID));
                oCmd.Parameters.Add(new SqlParameter("@LastModBy", user));

                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(oCmd);
                adapter.Fill(dt);
                adapter = null;
                if (dt.Rows.Count > 0)
                {
                    DataRow row = dt.Rows[0];
                    var type = row[0].GetType();
                    if (type != typeof(DBNull))
                    {
                        ID = (int)(decimal)row[0];
                    }
                }
                oCmd.Connection.Close();
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, "Error Occured in  We_FullFillITManager_GetCustomerRecord...");
                throw;
            }
            return ID;
        }

        /// <summary>
        /// Builds a key from the last name's first letter, the phone's last four digits (or "0000")
        /// and a trailing "0". "Smith" with "555-123-4567" gives "S45670"; an empty last name gives
        /// "00000".
        /// </summary>
        private static string GetCustId(WeFulfillITAddressInfo addressInfo)
        {
            string custId = "";
            if (addressInfo.LName.Length > 0)
            {
                custId = addressInfo.LName.Substring(0, 1);
            }

            //get last 4 digit of a phone
            Match phoneMatch = Regex.Match(addressInfo.Phone, @"(\d\d\d\d)$");
            if (phoneMatch.Success)
            {
                custId += phoneMatch.Groups[1].Value;
            }
            else
            {
                custId += "0000";
            }
            return custId + "0";
        }

        /// <summary>
        /// Opens a separate connection for each order ID and builds one request per ID found. IDs
        /// that are missing or fail to load are skipped after a message, so the result can be
        /// shorter than orderIDs and its positions need not line up with it.
        /// </summary>
        public List<WeFulfillITOrderRequest> GetOrderRequestsFromDB(List<string> orderIDs)
        {
            List<WeFulfillITOrderRequest> orderRequests = new List<WeFulfillITOrderRequest>();
            foreach (string orderID in orderIDs)
            {
                DataTable dt = new DataTable();
                try
                {
                    using (SqlConnection oCon = oConn.GetConnection())
                    {
                        SqlCommand oCmd = new SqlCommand();
                        oCmd.Connection = oCon;
                        oCmd.CommandTimeout = oConn.CommandTimeout;

                        oCmd.CommandText = "GetOrderById";
                        oCmd.CommandType = CommandType.StoredProcedure;
                        oCmd.Parameters.Add(new SqlParameter("@OrderID", orderID));

                        SqlDataAdapter adapter = new SqlDataAdapter(oCmd);
                        adapter.Fill(dt);
                        adapter = null;

                        oCmd.Connection.Close();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error Occured in  We_FullFillITManager_GetOrderRequestsFromDB...");
                }

                // Only the first returned row is used for each order ID.
                if (dt.Rows.Count > 0)
                {
                    DataRow row = dt.Rows[0];
                    orderRequests = CreateOrderRequestFromRow(orderRequests, row);
                }
            }
            return orderRequests;
        }

        /// <summary>
        /// Appends one request built from an order row to the given list and returns that same
        /// list. It also queries customer data, shipping method, items and product data for the
        /// order.
        /// </summary>
        private List<WeFulfillITOrderRequest> CreateOrderRequestFromRow(List<WeFulfillITOrderRequest> orderRequests, DataRow row)
        {

            WeFulfillITOrderRequest orderRequest = new WeFulfillITOrderRequest();
            orderRequest.MerchantId = Properties.Settings.Default.weFulfillITMerchantID;
            orderRequest.MerchantName = Properties.Settings.Default.weFulfillITMerchantName;
            WeFulfillITOrder order = new WeFulfillITOrder();

            // The row carries two identifiers: ID is the Guid key that order items use, and
            // OrderID is the string key that UpdateOrder passes to the update procedure.
            if (row["ID"].GetType() != typeof(DBNull)) order.guid = (Guid)row["ID"];
            if (row["OrderID"].GetType() != typeof(DBNull)) order.id =  (string)row["OrderID"];
            if (row["URLRef"].GetType() != typeof(DBNull)) order.referringurl = (string)row["URLRef"];
            if (row["FirstPage"].GetType() != typeof(DBNull)) order.firstpageurl = (string)row["FirstPage"];
            if (row["PayStatus"].GetType() != typeof(DBNull)) order.payment_status =  DBManager.GetPayStatus(oConn, (int)row["PayStatus"]);
            if (row["OrdStatus"].GetType() != typeof(DBNull)) order.order_status = DBManager.GetOrdStatus(oConn, (int)row["OrdStatus"]);
            if (row["TrackingNo"].GetType() != typeof(DBNull)) order.tracking_no = (string)row["TrackingNo"];
            if (row["ShipDate"].GetType() != typeof(DBNull)) order.shipping_date = (DateTime)row["ShipDate"];
            if (row["CreateDate"].GetType() != typeof(DBNull)) order.create_date = (DateTime)row["CreateDate"];
            order.Totals = new WeFulfillITTotals();
            // Shipping defaults to "0.00" and is replaced only when ShippingCharge is not null.
            // Tax is always "0.00".
            order.Totals.Shipping = "0.00";
            if (row["SubTotal"].GetType() != typeof(DBNull)) order.Totals.SubTotal =  ((decimal)row["SubTotal"]).ToString();
            if (row["Amount"].GetType() != typeof(DBNull)) order.Totals.GrandTotal = ((decimal)row["Amount"]).ToString();
            if (row["ShippingCharge"].GetType() != typeof(DBNull)) order.Totals.Shipping = ((decimal)row["ShippingCharge"]).ToString();
            if (row["Cur"].GetType() != typeof(DBNull)) order.Totals.Currency = DBManager.GetCurrency(oConn, (int)row["Cur"]);
            order.Totals.Tax = "0.00";
            order.AddressInfo = new List<WeFulfillITAddressInfo>();

            WeFulfillITAddressInfo shipToInfo = new WeFulfillITAddressInfo();
            // Ship-to is added first and bill-to second, which gives the index 0 and index 1
            // layout that CreateOrder and UpdateOrder rely on.
            int shipToId = 0;
            if (row["ShipToID"].GetType() != typeof(DBNull)) shipToId = (int)row["ShipToID"];
            if (shipToId != 0)
            {
                // GetCustomerData returns a blank object when the customer is not found, but ID is
                // still set here, so UpdateCustomerRecord later targets that ID.
                shipToInfo = GetCustomerData(shipToId);
                shipToInfo.ID = shipToId;
            }
            shipToInfo.type = "ship";
            order.AddressInfo.Add(shipToInfo);

            WeFulfillITAddressInfo billToInfo = new WeFulfillITAddressInfo();
            int billToId = 0;
            if (row["BillToID"].GetType() != typeof(DBNull)) billToId = (int)row["BillToID"];
            if (billToId != 0)
            {
                billToInfo = GetCustomerData(billToId);
                billToInfo.ID = billToId;
            }
            billToInfo.type = "bill";
            order.AddressInfo.Add(billToInfo);

            if (row["ShipVia"].GetType() != typeof(DBNull)) order.selected_shipping_method = DBManager.GetSelectedShippingMethod(oConn, (int)row["ShipVia"]);
            if (row["ServiceType"].GetType() != typeof(DBNull)) order.ShippingMethod = (string)row["ServiceType"];
            //update third party shipping account number
            if (order.ShippingMethod == "UPS7") order.ThirdPartyAccNo = "SHIPPER_ACCOUNT";
            if (row["BestShipMethod"].GetType() != typeof(DBNull))
            {
                // Only the value 1 marks best method. For example, "Ground" becomes "Best Method
                // Ground", and this prefixed text is what UpdateOrder later passes to
                // GetShipViaCode.
                int best = (int)row["BestShipMethod"];
                if (best == 1)
                {
                    order.selected_shipping_method = "Best Method " + order.selected_shipping_method;
                    order.best_shipping_method = true;
                }
            }

            order.Items = new List<WeFulfillITItem>();
            int itemNum = 0;
            Guid guid = Guid.Empty;
            if (row["ID"].GetType() != typeof(DBNull))
            {
                guid = (Guid)row["ID"];
            }
            // Items are read by the Guid key, which is Guid.Empty when ID was null.
            DataTable orderItems = DBManager.GetOrderItems(oConn, guid);
            foreach (DataRow r in orderItems.Rows)
            {
                WeFulfillITItem item = new WeFulfillITItem();
                if (r["Qty"].GetType() != typeof(DBNull)) item.Quantity =  (int)r["Qty"];
                if (r["Amount"].GetType() != typeof(DBNull)) item.UnitPrice = ((decimal)r["Amount"]).ToString();
                Guid id = Guid.Empty;
                if (r["ProdID"].GetType() != typeof(DBNull)) id = (Guid)r["ProdID"];
                var productData = DBManager.GetProductData(oConn, id);
                // ProdCode is passed through GetSku, so a code with no digit-hyphen part gets the
                // merchant ID prefix, such as "AB" becoming "<merchant ID>-AB".
                if (productData["ProdCode"].GetType() != typeof(DBNull)) item.ProductId = GetSku((string)productData["ProdCode"]);
                if (productData["ProdName"].GetType() != typeof(DBNull)) item.Name = (string)productData["ProdName"];
                // Line numbers start at 0 and increase in the order GetOrderItems returns the
                // rows.
                item.num = itemNum++;
                order.Items.Add(item);
            }

            // Only a Company equal to the empty string counts as Residential; any other value,
            // including a non-empty name, gives Commercial.
            if (shipToInfo.Company == "")
            {
                order.Deliver = "Residential";
            }
            else
            {
                order.Deliver = "Commercial";
            }

            if (row["PayVia"].GetType() != typeof(DBNull)) order.billing_method =  DBManager.GetPaymentMethod(oConn, (int)row["PayVia"]);
            if (row["PayRefNo"].GetType() != typeof(DBNull)) order.billing_method_number = (string)row["PayRefNo"];
            // Greeting, Note and Signature are always empty here, because the row's ShipNotes
            // column is not read into Note.
            order.Greeting = "";
            order.Note = "";
            order.Signature = "";
            order.ShippingMerchant = Properties.Settings.Default.weFulfillITMerchantName;

            orderRequest.Order = order;
            orderRequests.Add(orderRequest);

            return orderRequests;
        }

        //get Info From DataBase
        private WeFulfillITAddressInfo GetCustomerData(int ID)
        {
            WeFulfillITAddressInfo retVal = new WeFulfillITAddressInfo();
            DataTable dt = new DataTable();
            try
            {
                using (SqlConnection oCon = oConn.GetConnection())
                { 
                    SqlCommand oCmd = new SqlCommand();
                    oCmd.Connection = oCon;
                    oCmd.CommandTimeout = oConn.CommandTimeout;

                    oCmd.CommandText = "GetCustomerDataById";
                    oCmd.CommandType = CommandType.StoredProcedure;
                    oCmd.Parameters.Add(new SqlParameter("@ID", ID));

                    SqlDataAdapter adapter = new SqlDataAdapter(oCmd);
                    adapter.Fill(dt);
                    adapter = null;
                }
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, "Error Occured in  We_FullFillITManager_GetCustomerData...");
            }

            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                if (row["Address1"].GetType() != typeof(DBNull)) retVal.Address1 = (string)row["Address1"];
                if (row["Address2"].GetType() != typeof(DBNull)) retVal.Address2 = (string)row["Address2"];
                if (row["City"].GetType() != typeof(DBNull)) retVal.City = (string)row["City"];
                if (row["County"].GetType() != typeof(DBNull)) retVal.County = (string)row["County"];
                if (row["Country"].GetType() != typeof(DBNull)) retVal.Country = DBManager.GetCountryCodeByID(oConn, (int)row["Country"]);
                if (row["Prov"].GetType() != typeof(DBNull)) retVal.State = (string)row["Prov"];
                if (row["Company"].GetType() != typeof(DBNull)) retVal.Company = (string)row["Company"];
                if (row["PostalCode"].GetType() != typeof(DBNull)) retVal.Zip = (string)row["PostalCode"];
                if (row["Email"].GetType() != typeof(DBNull)) retVal.Email = (string)row["Email"];
                if (row["FName"].GetType() != typeof(DBNull)) retVal.FName = (string)row["FName"];
                if (row["LName"].GetType() != typeof(DBNull)) retVal.LName = (string)row["LName"];
                // Name is always rebuilt as first name, space, last name; when both are null the
                // result is " ".
                retVal.Name = retVal.FName + " " + retVal.LName;
                if (row["DayPh"].GetType() != typeof(DBNull)) retVal.Phone = (string)row["DayPh"];
                if (row["EveningPh"].GetType() != typeof(DBNull)) retVal.EveningPhone = (string)row["EveningPh"];
            }
            return retVal;
        }

        //Updates Order by ID
        public void UpdateOrder(WeFulfillITOrder order)
        {
            try
            {
                using (SqlConnection oCon = oConn.GetConnection())
                {
                    #region Sql & Parameters
                    SqlCommand oCmd = new SqlCommand();
                    oCmd.Connection = oCon;
                    oCmd.CommandTimeout = oConn.CommandTimeout;

                    oCmd.CommandText = "UpdateOrder";
                    oCmd.CommandType = CommandType.StoredProcedure;

                    oCmd.Parameters.Add(new SqlParameter("@OrderID", order.id));

                    oCmd.Parameters.Add(new SqlParameter("@PONumber", DBNull.Value));
                    oCmd.Parameters.Add(new SqlParameter("@OrdStatus", DBManager.GetOrdStatusCode(oConn, order.order_status)));

                    // The customer updates run before the order procedure, and
                    // UpdateCustomerRecord swallows its own errors, so the order update goes ahead
                    // even when a customer update fails.
                    UpdateCustomerRecord(oCon, order.AddressInfo[1]); //bill to
                    UpdateCustomerRecord(oCon, order.AddressInfo[0]); //ship to

                    oCmd.Parameters.Add(new SqlParameter("@PayStatus", DBManager.GetPaymentStatusCode(oConn, oCon, order.payment_status)));
                    oCmd.Parameters.Add(new SqlParameter("@PayVia", DBManager.GetPayViaCode(oConn, oCon, order.billing_method)));
                    oCmd.Parameters.Add(new SqlParameter("@PayRefNo", order.billing_method_number));
                    //credit card expiry date
                    if (order.billing_method_exp_year != "" && order.billing_method_exp_month != "")
                    {
                        DateTime expDate = new DateTime(int.Parse(order.billing_method_exp_year), int.Parse(order.billing_method_exp_month), 1);
                        oCmd.Parameters.Add(new SqlParameter("@PayRefDate", expDate));
                    }
                    else
                    {
                        oCmd.Parameters.Add(new SqlParameter("@PayRefDate", DBNull.Value));
                    }

                    oCmd.Parameters.Add(new SqlParameter("@ShipVia", DBManager.GetShipViaCode(oConn, oCon, order.selected_shipping_method)));
                    oCmd.Parameters.Add(new SqlParameter("@BestShipMethod", (order.best_shipping_method ? 1 : 0)));
                    oCmd.Parameters.Add(new SqlParameter("@ServiceType", order.ShippingMethod));
                    oCmd.Parameters.Add(new SqlParameter("@ShipAcct", order.ThirdPartyAccNo));
                    oCmd.Parameters.Add(new SqlParameter("@TrackingNo", order.tracking_no));
                    oCmd.Parameters.Add(new SqlParameter("@ShipDate", order.shipping_date));
                    oCmd.Parameters.Add(new SqlParameter("@ShipNotes", order.Note));
                    oCmd.Parameters.Add(new SqlParameter("@URLRef", order.referringurl));
                    oCmd.Parameters.Add(new SqlParameter("@FirstPage", order.firstpageurl));
                    decimal subTotal;
                    decimal.TryParse(order.Totals.SubTotal, out subTotal);
                    oCmd.Parameters.Add(new SqlParameter("@SubTotal", subTotal));
                    decimal total;
                    decimal.TryParse(order.Totals.GrandTotal, out total);
                    oCmd.Parameters.Add(new SqlParameter("@Amount", total));
                    decimal shipping;
                    decimal.TryParse(order.Totals.Shipping, out shipping);
                    oCmd.Parameters.Add(new SqlParameter("@ShippingCharge", shipping));
                    oCmd.Parameters.Add(new SqlParameter("@Cur", DBManager.GetCurrencyCode(oConn, order.Totals.Currency)));
                    Guid user = new Guid("00000000-0000-0000-0000-" + String.Format("{0:000000000000}", Program.m_EmpID));
                    oCmd.Parameters.Add(new SqlParameter("@LastModBy", user));
                    #endregion
                    DataTable dt = new DataTable();
                    SqlDataAdapter adapter = new SqlDataAdapter(oCmd);
                    adapter.Fill(dt);
                    adapter = null;

                    // Items are cleared and reinserted under order.guid, while the order row is
                    // keyed by order.id, so both have to be set, as CreateOrderRequestFromRow
                    // does. If an insert throws, only the items before it remain.
                    DBManager.ClearOrderItems(oConn, oCon, order.guid);
                    foreach (WeFulfillITItem item in order.Items)
                    {
                        CreateOrderItem(oCon, order.guid, item);
                    }

                    oCmd.Connection.Close();
                }
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, "Error Occured in  We_FullFillITManager_UodateOrder...");
            }
        }

        //Updates Customers data
        private void UpdateCustomerRecord(SqlConnection con, WeFulfillITAddressInfo addressInfo)
        {
            try
            {
                SqlCommand oCmd = new SqlCommand();
                oCmd.Connection = con;
                oCmd.CommandTimeout = oConn.CommandTimeout;

                oCmd.CommandText = "UpdateCustomer";
                oCmd.CommandType = CommandType.StoredProcedure;

                oCmd.Parameters.Add(new SqlParameter("@ID", addressInfo.ID));

                oCmd.Parameters.Add(new SqlParameter("@BusID", 1));
                oCmd.Parameters.Add(new SqlParameter("@FName", addressInfo.FName));
                oCmd.Parameters.Add(new SqlParameter("@LName", addressInfo.LName));
                oCmd.Parameters.Add(new SqlParameter("@DisplayName", addressInfo.Name));
                oCmd.Parameters.Add(new SqlParameter("@Company", addressInfo.Company));
                oCmd.Parameters.Add(new SqlParameter("@Address1", addressInfo.Address1));
                oCmd.Parameters.Add(new SqlParameter("@Address2", addressInfo.Address2));
                oCmd.Parameters.Add(new SqlParameter("@City", addressInfo.City));
                oCmd.Parameters.Add(new SqlParameter("@County", addressInfo.County));
                oCmd.Parameters.Add(new SqlParameter("@Prov", addressInfo.State));
                oCmd.Parameters.Add(new SqlParameter("@PostalCode", addressInfo.Zip));
                oCmd.Parameters.Add(new SqlParameter("@Country", DBManager.GetCountryID(oConn, con, addressInfo.Country)));
                oCmd.Parameters.Add(new SqlParameter("@DayPh", addressInfo.Phone));
                oCmd.Parameters.Add(new SqlParameter("@EveningPh", addressInfo.EveningPhone));
                oCmd.Parameters.Add(new SqlParameter("@Email", addressInfo.Email));
                Guid user = new Guid("00000000-0000-0000-0000-" + String.Format("{0:000000000000}", Program.m_EmpID));
                oCmd.Parameters.Add(new SqlParameter("@LastModBy", user));

                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(oCmd);
                adapter.Fill(dt);
                adapter = null;

                oCmd.Connection.Close();
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, "Error Occured in  We_FullFillITManager_UpdateCustomerRecord...");
            }
        }

        /// <summary>
        /// Removes every occurrence of "2980-" from sku, then inserts a product under that code
        /// named "Unknown", with cost 0 and currency "USD". Errors are shown, not thrown.
        /// </summary>
        public void CreateProduct(string sku)
        {
            sku = sku.Replace("2980-", "");
            try
            {
                using (SqlConnection oCon = oConn.GetConnection())
                {
                    SqlCommand oCmd = new SqlCommand();
                    oCmd.Connection = oCon;
                    oCmd.CommandTimeout = oConn.CommandTimeout;

                    oCmd.CommandText = "InsProduct";
                    oCmd.CommandType = CommandType.StoredProcedure;


                    oCmd.Parameters.Add(new SqlParameter("@BusID", 1));
                    oCmd.Parameters.Add(new SqlParameter("@ProdCode", sku));
                    oCmd.Parameters.Add(new SqlParameter("@ProdName", "Unknown"));
                    oCmd.Parameters.Add(new SqlParameter("@Cost", System.Convert.ToDecimal(0)));
                    oCmd.Parameters.Add(new SqlParameter("@CUR", "USD"));

                    DataTable dt = new DataTable();
                    SqlDataAdapter adapter = new SqlDataAdapter(oCmd);
                    adapter.Fill(dt);
                    adapter = null;

                    oCmd.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Occured in  We_FullFillITManager_CreateProduct...");
            }
        }

        /// <summary>
        /// Loads every order row that GetOrdersNoTracking returns for business 1 and builds a
        /// request for each row, in returned order. On a query error the message is shown and an
        /// empty list is returned.
        /// </summary>
        public List<WeFulfillITOrderRequest> GetOrderRequestsNoTracking()
        {
            List<WeFulfillITOrderRequest> orderRequests = new List<WeFulfillITOrderRequest>();

            DataTable dt = new DataTable();
            try
            {
                using (SqlConnection oCon = oConn.GetConnection())
                {
                    SqlCommand oCmd = new SqlCommand();
                    oCmd.Connection = oCon;
                    oCmd.CommandTimeout = oConn.CommandTimeout;

                    oCmd.CommandText = "GetOrdersNoTracking";
                    oCmd.CommandType = CommandType.StoredProcedure;
                    oCmd.Parameters.Add(new SqlParameter("@BusID", 1));

                    SqlDataAdapter adapter = new SqlDataAdapter(oCmd);
                    adapter.Fill(dt);
                    adapter = null;

                oCmd.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Occured in  We_FullFillITManager_GetOrderRequestsNoTracking...");
            }

            if (dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                orderRequests = CreateOrderRequestFromRow(orderRequests, row);
            }
            }
            return orderRequests;
        }

        /// <summary>
        /// Passes straight to DBManager with this instance's DBAccess; how errors are handled is
        /// left to DBManager.
        /// </summary>
        public void DeleteOrder(string orderID)
        {
            DBManager.DeleteOrder(oConn, orderID);
        }

        /// <summary>
        /// Passes the order ID and status text unchanged to DBManager with the shared DBAccess.
        /// </summary>
        public void SaveOrderStatus(string orderID, string status)
        {
            DBManager.SaveOrderStatus(oConn, orderID, status);
        }
    }
}

/*
 * Loads orders from a configured XML file, stores any not yet in the database through the ZenviVel
 * manager, and reloads them from the database into _requests. The user then steps through them,
 * edits them and submits them one at a time or all together. _requests, _currentOrderIndex and
 * _currentOrder are shared by every handler. Before any move, SaveOrder copies the controls back
 * into _currentOrder and writes it with UpdateOrder; LoadOrder then fills the controls from the
 * newly selected order. The items grid is bound to itemsDataTable, which LoadOrder refills and
 * SaveOrder reads back. The product list, loaded once at construction, feeds the SKU and
 * product-name combo columns and the auto-fill in the cell-changed handler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using XML_Orders_Submitter.Classes;
using XML_Orders_Submitter.Properties;
using System.Diagnostics;
using System.Data.SqlClient;

namespace XML_Orders_Submitter
{
    public partial class ZenviVelForm : Form
    {
        #region Fields
        /// <summary>
        /// Built with Program.m_Key and passed to every DBManager call. The load handler also uses
        /// it for the business-list query.
        /// </summary>
        private DBAccess oConn = new DBAccess(Program.m_Key);
        /// <summary>
        /// Holds the business list bound to cboBus. The adapter and command below are used only
        /// while that list is filled.
        /// </summary>
        private DataTable dt = new DataTable();
        private SqlDataAdapter da;
        private SqlCommand oCmd;
       

        /// <summary>
        /// Orders the form can step through. Import and Find replace the list, New Order appends to
        /// it and Delete Order removes from it. _currentOrderIndex indexes into it.
        /// </summary>
        private List<ZenviVelOrderRequest> _requests;
        private ZenviVelManager _zenviVelManager;
        private WeFulfillITManager _weFulfillITManager;
        /// <summary>
        /// Points at the order object inside _requests[_currentOrderIndex], so SaveOrder writes
        /// straight into the listed request. InitData sets it to null when the list is empty, and
        /// several handlers check for that.
        /// </summary>
        private ZenviVelOrder _currentOrder;
        private int _currentOrderIndex;

        /// <summary>
        /// Maps each SKU, with its prefix already stripped, to its product name. The cell-changed
        /// handler uses it to fill the name from a chosen SKU and the SKU from a chosen name.
        /// </summary>
        private Dictionary<string, string> _productCodes;
        #endregion
        #region Interface
        /// <summary>
        /// InitializeComponent has to run before LoadProductsFromDB, because that method reaches
        /// into the grid's combo columns.
        /// </summary>
        public ZenviVelForm()
        {
            InitializeComponent();
            _requests = new List<ZenviVelOrderRequest>();
            _zenviVelManager = new ZenviVelManager();
            _weFulfillITManager = new WeFulfillITManager();
            LoadProductsFromDB();
        }
        #endregion
        #region Controller
        #region Products
        /// <summary>
        /// Fetches the product codes, strips the SKU prefix and adds each SKU and each name to its
        /// combo column. The Contains checks keep a name that several SKUs share from being listed
        /// more than once.
        /// </summary>
        private void LoadProductsFromDB()
        {
           _productCodes =  ExtractSKU(DBManager.GetProductCodes(oConn,2));
            foreach (string sku in _productCodes.Keys)
            {
                if (!((DataGridViewComboBoxColumn)itemsGridView.Columns["SKU"]).Items.Contains(sku))
                    ((DataGridViewComboBoxColumn)itemsGridView.Columns["SKU"]).Items.Add(sku);
            }

            foreach (string product in _productCodes.Values)
            {
                if (!((DataGridViewComboBoxColumn)itemsGridView.Columns["ProductName"]).Items.Contains(product))
                    ((DataGridViewComboBoxColumn)itemsGridView.Columns["ProductName"]).Items.Add(product);
            }
        }
        #endregion
        #region Import Xml
        /// <summary>
        /// The file path is the configured folder combined with the configured file name. DTDs are
        /// parsed, but with a null resolver nothing outside the file is loaded.
        /// </summary>
        private void ImportXMLButtonClick(object sender, EventArgs e)
        {
            string path="";
            XDocument xmlDoc = new XDocument();
            path = System.IO.Path.Combine(Settings.Default.path, Settings.Default.ordersFileName);
            List<ZenviVelOrderRequest> requests=new List<ZenviVelOrderRequest>();
            
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                XmlReaderSettings readerSettings = new XmlReaderSettings();
                readerSettings.DtdProcessing = DtdProcessing.Parse;
                readerSettings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(path, readerSettings))
                {
                    xmlDoc = XDocument.Load(reader);
                }

                // The old list is cleared only once the file has loaded. If loading throws, the
                // list is replaced further down anyway.
                _requests.Clear();
                requests = GetOrdersFromFile(xmlDoc);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            // This loop runs even after a failure above. In that case requests is still the empty
            // list created before the try, so no orders are created.
            List<string> orderIDs = new List<string>();
            string orderID;
            foreach (ZenviVelOrderRequest request in requests)
            {
                orderID=request.order.client_ref;
                orderIDs.Add(orderID);
                // Only orders whose client_ref is not stored yet are created. Orders that already
                // exist keep their database state, including earlier edits and their submission
                // status.
                if (DBManager.CheckOrderExists(oConn,orderID) == false)
                {
                    _zenviVelManager.CreateOrder(request.order);
                }
            }

            // Every order, new or existing, is then reloaded from the database, so the form shows
            // the stored version rather than the file's copy. InitData(0) shows the first order,
            // or blanks the form if there are none.
            _requests =  _zenviVelManager.GetOrderRequestsFromDB(orderIDs);
            InitData(0);
            Cursor.Current = DefaultCursor;
        }
        /// <summary>
        /// Expects a root &lt;orders&gt; element with &lt;order&gt; children; without that root an
        /// empty list is returned. Each order becomes a request carrying the API key from the
        /// settings, with test off and preorder and stock update on. A missing child element leaves
        /// that field at its default. A parse error in any order aborts the whole import.
        /// </summary>
        List<ZenviVelOrderRequest> GetOrdersFromFile(XDocument xmlDoc)
        {
            List<ZenviVelOrderRequest> requests = new List<ZenviVelOrderRequest>();
            XElement orders = xmlDoc.Element("orders");
            if (orders != null)
            {
                List<XElement> orderElements = orders.Elements("order").ToList();
                foreach (XElement element in orderElements)
                {
                    ZenviVelOrderRequest request = new ZenviVelOrderRequest();
                    request.api_key = Settings.Default.APIKey;
                    request.test = false;
                    request.allow_preorder = true;
                    request.update_stock = true;
                    

                    ZenviVelOrder zenviVelOrder = new ZenviVelOrder();
                    var orderNumber = element.Element("ordernumber");
                    if (orderNumber != null)
                        zenviVelOrder.client_ref = orderNumber.Value;

                    var referringUrl = element.Element("referringurl");
                    if (referringUrl != null)
                        zenviVelOrder.referringurl = referringUrl.Value;

                    var firstPageUrl = element.Element("firstpageurl");
                    if (firstPageUrl != null)
                        zenviVelOrder.firstpageurl = firstPageUrl.Value;

                    var paymentStatus = element.Element("paymentstatus");
                    if (paymentStatus != null)
                        zenviVelOrder.payment_status = paymentStatus.Value;

                    var orderStatus = element.Element("orderstatus");
                    if (orderStatus != null)
                    {
                        zenviVelOrder.order_status = orderStatus.Value;

                        // "New" is turned into "Active", which is the status CheckRules treats as
                        // not yet submitted and LoadOrder colours green.
                        if (zenviVelOrder.order_status == "New")
                            zenviVelOrder.order_status = "Active";
                    }

                    var createDate = element.Element("createdate");
                    if (createDate != null)
                    {
                        // The creation date is parsed twice: once into display text and once into
                        // a DateTime. Text that cannot be parsed throws and ends the import.
                        zenviVelOrder.date_placed = FormatDate(createDate.Value);
                        zenviVelOrder.create_date = GetDateTime(createDate.Value);
                    }

                    var shipping = element.Element("shipping");
                    if (shipping != null && shipping.Element("method") != null)
                    {
                        zenviVelOrder.selected_shipping_method = shipping.Element("method").Value;
                        zenviVelOrder.postage_speed = _zenviVelManager.GetPostageSpeed(shipping.Element("method").Value);
                    }

                    var charges = element.Element("charges");
                    if (charges != null)
                    {
                        // The first charge that has a price and a name other than "ON HST" or
                        // "VAT" sets the postage cost. A zero price is stored, but the loop then
                        // keeps looking. Example: VAT 2.00, Shipping 0.00, Express 5.00 gives cost
                        // 0, then 5, then the loop stops.
                        foreach (XElement charge in charges.Elements())
                        {
                            var price = charge.Element("price");
                            if (price != null)
                            {
                                decimal postageCost = GetPrice(price.Value);
                                var name = "";
                                var nameElement = charge.Element("name");
                                if (nameElement != null)
                                {
                                    name = nameElement.Value;
                                }
                                if (name != "ON HST" && name != "VAT")
                                {
                                    zenviVelOrder.postage_cost = postageCost;
                                    if (postageCost != 0) break;
                                }
                            }

                            
                        }
                    }

                    var subTotal = element.Element("subtotal");
                    if (subTotal != null)
                        zenviVelOrder.subtotal = GetPrice(subTotal.Value);

                    var total = element.Element("total");
                    if (total != null)
                    {
                        zenviVelOrder.total_amount = GetPrice(total.Value);
                        // The currency code comes from the symbol written in the total text.
                        zenviVelOrder.currency = GetCurrency(total.Value);
                    }

                    zenviVelOrder.items = new List<ZenviVelItem>();
                    // Descendants finds <item> elements at any depth under the order, so a wrapper
                    // such as <items> between them makes no difference.
                    var items = element.Descendants("item");
                    foreach (var item in items)
                    {
                        ZenviVelItem zenviVelItem = new ZenviVelItem();

                        var sku = item.Element("sku");
                        if (sku != null)
                            zenviVelItem.client_ref = sku.Value;

                        var unitPrice = item.Element("unitprice");
                        if (unitPrice != null)
                            zenviVelItem.price = GetPrice(unitPrice.Value);

                        var quantity = item.Element("quantity");
                        // int.Parse throws on a quantity that is not a whole number, which aborts
                        // the import.
                        if (quantity != null)
                            zenviVelItem.quantity = int.Parse(quantity.Value);

                        var name = item.Element("name");
                        if (name != null)
                            zenviVelItem.Name = name.Value;

                        zenviVelOrder.items.Add(zenviVelItem);
                    }

                    ZenviVelBillingContact billingContact = new ZenviVelBillingContact();

                    var billingElement = element.Element("billto");
                    if (billingElement != null)
                    {
                        var address1 = billingElement.Element("address1");
                        if (address1 != null)
                            billingContact.address = address1.Value;

                        var address2 = billingElement.Element("address2");
                        if (address2 != null)
                            billingContact.address_contd = address2.Value;

                        var city = billingElement.Element("city");
                        if (city != null)
                            billingContact.city = city.Value;

                        var state = billingElement.Element("stateprovince");
                        if (state != null)
                        {
                            // The state code is set before the county, so the county built below
                            // can have it appended.
                            billingContact.State = _weFulfillITManager.GetStateCode(state.Value);
                        }

                        var country = billingElement.Element("country");
                        if (country != null)
                            billingContact.country = country.Value;


                        var county = billingElement.Element("county");
                        {
                            if (county != null)
                            {
                                billingContact.county = county.Value;
                                // Joins county and state code with a space. When State is null or
                                // empty, Trim removes the trailing space and only the county is
                                // left.
                                billingContact.county = (billingContact.county + " " + billingContact.State).Trim();
                            }
                                
                        }

                        var company = billingElement.Element("company");
                        if (company != null)
                            billingContact.company = company.Value;

                        var email = billingElement.Element("email");
                        if (email != null)
                            billingContact.email = email.Value;

                        var firstName = billingElement.Element("firstname");
                        var lastName = billingElement.Element("lastname");
                        // The name fields are set only when both first and last name are present;
                        // if either is missing, all three are left unset.
                        if (firstName != null && lastName != null)
                        {
                            billingContact.name = firstName.Value + " " + lastName.Value;
                            billingContact.FName = firstName.Value;
                            billingContact.LName = lastName.Value;

                        }

                        var phoneNumberDay = billingElement.Element("dayphone");
                        if (phoneNumberDay != null)
                        {
                            billingContact.phone = phoneNumberDay.Value;
                        }
                        var phoneNumberEvening = billingElement.Element("eveningphone");
                        if (phoneNumberEvening != null)
                        {
                            billingContact.EveningPhone = phoneNumberEvening.Value;
                        }
                        var postCode = billingElement.Element("postalcode");
                        // Postcodes are stored in upper case.
                        if (postCode != null)
                            billingContact.postcode = postCode.Value.ToUpper();
                    }

                    zenviVelOrder.BillingContact = billingContact;

                    ZenviVelShippingContact shippingContact = new ZenviVelShippingContact();

                    var shippingElement = element.Element("shipto");
                    if (shippingElement != null)
                    {
                        var address1 = shippingElement.Element("address1");
                        if (address1 != null)
                            shippingContact.address = address1.Value;

                        var address2 = shippingElement.Element("address2");
                        if (address2 != null)
                            shippingContact.address_contd = address2.Value;

                        var city = shippingElement.Element("city");
                        if (city != null)
                            shippingContact.city = city.Value;

                        var state = shippingElement.Element("stateprovince");
                        if (state != null)
                            shippingContact.State = _weFulfillITManager.GetStateCode(state.Value);

                        var country = shippingElement.Element("country");
                        if (country != null)
                            shippingContact.country = country.Value;

                        var county = shippingElement.Element("county");
                        {
                            if (county != null)
                            {
                                shippingContact.county = county.Value;
                                shippingContact.county = (shippingContact.county + " " + shippingContact.State).Trim();
                            }

                        }

                        var company = shippingElement.Element("company");
                        if (company != null)
                            shippingContact.company = company.Value;

                        var email = shippingElement.Element("email");
                        if (email != null)
                            shippingContact.email = email.Value;

                        var firstName = shippingElement.Element("firstname");
                        var lastName = shippingElement.Element("lastname");
                        if (firstName != null && lastName != null)
                        {
                            shippingContact.name = firstName.Value + " " + lastName.Value;
                            shippingContact.FName = firstName.Value;
                            shippingContact.LName = lastName.Value;
                        }

                        var phoneNumberDay = shippingElement.Element("dayphone");
                        if (phoneNumberDay != null)
                            shippingContact.phone = phoneNumberDay.Value;
                        var phoneNumberEvening = shippingElement.Element("eveningphone");
                        if (phoneNumberEvening != null)
                        {
                            shippingContact.EveningPhone = phoneNumberEvening.Value;
                        }
                        var postCode = shippingElement.Element("postalcode");
                        if (postCode != null)
                            shippingContact.postcode = postCode.Value.ToUpper();
                    }

                    zenviVelOrder.ShippingContact = shippingContact;

                    // If a PO number is present it is used as the payment number; otherwise the
                    // card number is used. The expiry month and year are read only when a payment
                    // method element exists.
                    string paymentType="";
                    string cardNumber="";
                    var paymentElement = element.Element("billing");
                    if (paymentElement != null)
                    {

                        var paymentTypeElement = paymentElement.Element("method");
                        if (paymentTypeElement != null)
                        {
                            paymentType = paymentTypeElement.Value;
                            var ponumber = paymentElement.Element("ponumber");
                            var cardNumberElement = paymentElement.Element("cardnumber");
                            if (ponumber!=null)
                            {
                                cardNumber = ponumber.Value;
                                
                            }
                            else
                                if (cardNumberElement!=null)
                                {
                                    cardNumber = cardNumberElement.Value;
                                }

                            var expirationMonth = paymentElement.Element("expirationmonth");
                            if (expirationMonth != null)
                                zenviVelOrder.billing_method_exp_month = expirationMonth.Value;
                            var expirationYear= paymentElement.Element("expirationyear");
                            if (expirationYear != null)
                                zenviVelOrder.billing_method_exp_year = expirationYear.Value;
                        }
                        else
                            paymentType = "";

                    }

                    zenviVelOrder.billing_method = paymentType;
                    zenviVelOrder.billing_method_number = cardNumber;

                    request.order = zenviVelOrder;
                    // Runs before the request is listed, so the item is already in the order that
                    // CreateOrder stores.
                    TryAddThankYouKit(zenviVelOrder);
                    requests.Add(request);
                }
            }
            return requests;
        }

        /// <summary>
        /// Checks for $, then £, then €, and the first match wins. Text with none of them gives an
        /// empty string.
        /// </summary>
        private string GetCurrency(string value)
        {
            if (value.Contains('$'))
            {
                return "USD";
            }
            if (value.Contains('£'))
            {
                return "GBP";
            }
            if (value.Contains('€'))
            {
                return "EUR";
            }
            return "";
        }

        /// <summary>
        /// Cuts the text just after the first "AM", or after "PM" if there is no AM, so a trailing
        /// zone suffix is dropped. Parsing uses the current culture; the output uses a fixed
        /// invariant format. Example: a time written as 4:05:09 PM followed by a zone suffix comes
        /// out as 16:05:09.
        /// </summary>
        string FormatDate(string xmlDate)
        {
            var dateValue = "";
            var amIndex = 0;

            if ((amIndex = xmlDate.IndexOf("AM")) == -1)
            {
                amIndex = xmlDate.IndexOf("PM");
            }
            if (amIndex != -1)
            {
                var split = xmlDate.Substring(0, amIndex + 2);
                dateValue = DateTime.Parse(xmlDate.Substring(0, amIndex + 2)).ToString("MM/dd/yy HH:mm:ss", CultureInfo.InvariantCulture);
            }
            else
                dateValue = DateTime.Parse(xmlDate).ToString("MM/dd/yy HH:mm:ss", CultureInfo.InvariantCulture);
            return dateValue;
        }
        /// <summary>
        /// Applies the same AM/PM cut as FormatDate but returns the DateTime itself. It is used to
        /// fill create_date.
        /// </summary>
        public static DateTime GetDateTime(string value)
        {
            var amIndex = 0;

            if ((amIndex = value.IndexOf("AM")) == -1)
            {
                amIndex = value.IndexOf("PM");
            }

            DateTime dateValue;

            if (amIndex != -1)
            {
                dateValue = DateTime.Parse(value.Substring(0, amIndex + 2));
            }
            else
                dateValue = DateTime.Parse(value);

            return dateValue;
        }

        /// <summary>
        /// current must be a valid index when the list is non-empty. With an empty list every field
        /// is blanked, no order is current and the counter shows 0 / 0.
        /// </summary>
        void InitData(int current)
        {
            if (_requests.Count > 0)
            {
                _currentOrder = _requests[current].order;
                _currentOrderIndex = current;
                LoadOrder();
            }
            else
            {
                // The status labels, shipping date, tracking number and billing method box are not
                // reset in this branch.
                ordersCountLabel.Text = string.Format("Order # 0 / 0");
                billingNameTextBox.Text = "";
                billingAddress1TextBox.Text = "";
                billingAddress2TextBox.Text = "";
                billingPhoneTextBox.Text = "";
                billingCountyTextBox.Text = "";
                billingCountryTextBox.Text = "";
                billingPostcodeTextBox.Text = "";
                billingEmailTextBox.Text = "";
                billingCityTextBox.Text = "";
                billingCompanyTextBox.Text = "";

                shippingNameTextBox.Text = "";
                shippingAddress1TextBox.Text = "";
                shippingAddress2TextBox.Text = "";
                shippingPhoneTextBox.Text = "";
                shippingCountyTextBox.Text = "";
                shippingCountryTextBox.Text = "";
                shippingPostcodeTextBox.Text = "";
                shippingEmailTextBox.Text = "";
                shippingCityTextBox.Text = "";
                shippingCompanyTextBox.Text = "";

                clientRefTextBox.Text = "";
                totalAmountTextBox.Text = "";
                postageCostTextBox.Text = "";

                postageSpeedTextBox.Text = "";

                datePlacedTextBox.Text = "";

                itemsDataTable.Clear();
                _currentOrder = null;
            }
        }

        /// <summary>
        /// The first block copies the order's fields into the controls. The second rebuilds the
        /// items grid and runs even if the first block failed.
        /// </summary>
        void LoadOrder()
        {
            try
            {
                // This return leaves the whole method, so the item block below never runs without
                // an order.
                if (_currentOrder == null)return;

                trackingNumberTextbox.Text = _currentOrder.tracking_no;
                
                // Formatted as a short date in the current culture.
                shippingDateLabel.Text = _currentOrder.shipping_date.ToShortDateString();

                paymentStatusLabel.Text = _currentOrder.payment_status;
                // Only the exact text "Settled" is shown green; every other value, including
                // empty, is red.
                if (_currentOrder.payment_status == "Settled")
                {
                    paymentStatusLabel.BackColor = Color.Green;
                }
                else
                {
                    paymentStatusLabel.BackColor = Color.Red;
                }
                orderStatusLabel.Text = _currentOrder.order_status;
                if (_currentOrder.order_status == "Active")
                {
                    orderStatusLabel.BackColor = Color.Green;
                }
                else
                {
                    orderStatusLabel.BackColor = Color.Red;
                }
                // The counter is 1-based: index 0 of 3 orders shows "Order # 1 / 3".
                ordersCountLabel.Text = string.Format("Order # {0} / {1}", _currentOrderIndex + 1, _requests.Count);

                billingNameTextBox.Text = _currentOrder.BillingContact.name;
                billingAddress1TextBox.Text = _currentOrder.BillingContact.address;
                billingAddress2TextBox.Text = _currentOrder.BillingContact.address_contd;
                billingPhoneTextBox.Text = _currentOrder.BillingContact.phone;
                billingCountyTextBox.Text = _currentOrder.BillingContact.county;
                billingCountryTextBox.Text = _currentOrder.BillingContact.country;
                billingPostcodeTextBox.Text = _currentOrder.BillingContact.postcode;
                billingEmailTextBox.Text = _currentOrder.BillingContact.email;
                billingCityTextBox.Text = _currentOrder.BillingContact.city;
                billingCompanyTextBox.Text = _currentOrder.BillingContact.company;

                shippingNameTextBox.Text = _currentOrder.ShippingContact.name;
                shippingAddress1TextBox.Text = _currentOrder.ShippingContact.address;
                shippingAddress2TextBox.Text = _currentOrder.ShippingContact.address_contd;
                shippingPhoneTextBox.Text = _currentOrder.ShippingContact.phone;
                shippingCountyTextBox.Text = _currentOrder.ShippingContact.county;
                shippingCountryTextBox.Text = _currentOrder.ShippingContact.country;
                shippingPostcodeTextBox.Text = _currentOrder.ShippingContact.postcode;
                shippingEmailTextBox.Text = _currentOrder.ShippingContact.email;
                shippingCityTextBox.Text = _currentOrder.ShippingContact.city;
                shippingCompanyTextBox.Text = _currentOrder.ShippingContact.company;

                // Method and number are joined with a space; the box is read-only, and SaveOrder
                // does not read it back.
                billingMethodTextBox.Text = _currentOrder.billing_method + " " + _currentOrder.billing_method_number;

                clientRefTextBox.Text = _currentOrder.client_ref;
                totalAmountTextBox.Text = _currentOrder.total_amount.ToString();
                postageCostTextBox.Text = _currentOrder.postage_cost.ToString();

                postageSpeedTextBox.Text = _currentOrder.postage_speed.ToString();

                datePlacedTextBox.Text = _currentOrder.date_placed;

                // Unbinding here and binding again below makes the grid rebuild its rows from the
                // table, so it shows exactly this order's items with the new-item row last.
                itemsGridView.DataSource = null;
                itemsDataTable.Clear();
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "Error Occured in *ZenviVelForm.LoadOrder()...");
            }

            try
            {
                // Runs on every load, so a kit row deleted from the grid is added back the next
                // time this order is loaded.
                TryAddThankYouKit(_currentOrder);
                foreach (ZenviVelItem zenviVelItem in _currentOrder.items)
                {
                    DataRow newRow = itemsDataTable.NewRow();
                    newRow["Price"] = zenviVelItem.price;
                    // A SKU or name from the order that is not in the product list is added to the
                    // combo items first. Otherwise the combo cell would reject the value when the
                    // row is displayed. A missing SKU or name is left blank.
                    if (zenviVelItem.client_ref != null && !((DataGridViewComboBoxColumn)itemsGridView.Columns["SKU"]).Items.Contains(zenviVelItem.client_ref))
                    {
                        ((DataGridViewComboBoxColumn)itemsGridView.Columns["SKU"]).Items.Add(zenviVelItem.client_ref);
                    }
                    newRow["SKU"] = zenviVelItem.client_ref;
                    if (zenviVelItem.Name != null && !((DataGridViewComboBoxColumn)itemsGridView.Columns["ProductName"]).Items.Contains(zenviVelItem.Name))
                    {
                        ((DataGridViewComboBoxColumn)itemsGridView.Columns["ProductName"]).Items.Add(zenviVelItem.Name);
                    }
                    newRow["Product Name"] = zenviVelItem.Name;
                    // Qty has no DataType in the designer, so the column holds strings and this
                    // int is stored as its text.
                    newRow["Qty"] = zenviVelItem.quantity;
                    itemsDataTable.Rows.Add(newRow);
                }
                itemsGridView.DataSource = itemsDataTable;
                // Columns sized before the first paint; under Mono, header-only widths there set the
                // two scroll bars toggling each other without end.
                itemsGridView.AutoResizeColumns();
            }
            catch (Exception ex)
            {

                // Item errors go only to debug output. If one happens before the grid is rebound,
                // the grid stays without a data source.
                Debug.Print(ex.Message);
            }
        }

        /// <summary>
        /// Adds a fixed-SKU item at price zero and quantity one only when no item already carries
        /// that SKU, and records that it was added.
        /// </summary>
        private void TryAddThankYouKit(ZenviVelOrder zenviVelOrder)
        {

            if (zenviVelOrder.items.Where(x => x.client_ref == "5060194210222").Count() == 0)
            {
               
                var thankYouKit = new ZenviVelItem();
                thankYouKit.Name = "Brightleaf Thank You Sample Kit";
                thankYouKit.client_ref = "5060194210222";
                thankYouKit.price = 0.00M;
                thankYouKit.quantity = 1;
                zenviVelOrder.items.Add(thankYouKit);
                zenviVelOrder.added_thankyoukit = true;
            }
        }
        /// <summary>
        /// Removes a leading "2980-" from a code; any other code is returned unchanged. Example:
        /// "2980-AB12" becomes "AB12".
        /// </summary>
        private string ExtractSKU(string sku) 
        {
            string pattern = @"^2980-(.+)";
            string replacement = "$1";
            var oRegEx = new Regex(pattern);
            string skuProcessed = oRegEx.Replace(sku, replacement);
            return skuProcessed;
        }
        private Dictionary<string, string> ExtractSKU(Dictionary<string, string> productCodes) 
        {
            Dictionary<string, string> retailProducts = new Dictionary<string, string>();

            foreach (KeyValuePair<string, string> product in productCodes)
            {
                string processedSku = ExtractSKU(product.Key);
                string productName = product.Value;
                // Dictionary.Add throws if two codes reduce to the same SKU after the prefix is
                // stripped.
                retailProducts.Add(processedSku,productName);
            }
            return retailProducts;
        }
        #endregion
        #region Save Order
        /// <summary>
        /// Copies every editable control into _currentOrder, rebuilds its item list from
        /// itemsDataTable and writes it with UpdateOrder. Status, billing method and the dates
        /// other than date placed are not taken from the controls.
        /// </summary>
        void SaveOrder()
        {
            if (_currentOrder == null) return;
            try
            {
                _currentOrder.BillingContact.name = billingNameTextBox.Text;
                _currentOrder.BillingContact.address = billingAddress1TextBox.Text;
                _currentOrder.BillingContact.address_contd = billingAddress2TextBox.Text;
                _currentOrder.BillingContact.phone = billingPhoneTextBox.Text;
                _currentOrder.BillingContact.county = billingCountyTextBox.Text;
                _currentOrder.BillingContact.country = billingCountryTextBox.Text;
                _currentOrder.BillingContact.postcode = billingPostcodeTextBox.Text;
                _currentOrder.BillingContact.email = billingEmailTextBox.Text;
                _currentOrder.BillingContact.city = billingCityTextBox.Text;
                _currentOrder.BillingContact.company = billingCompanyTextBox.Text;

                _currentOrder.ShippingContact.name = shippingNameTextBox.Text;
                _currentOrder.ShippingContact.address = shippingAddress1TextBox.Text;
                _currentOrder.ShippingContact.address_contd = shippingAddress2TextBox.Text;
                _currentOrder.ShippingContact.phone = shippingPhoneTextBox.Text;
                _currentOrder.ShippingContact.county = shippingCountyTextBox.Text;
                _currentOrder.ShippingContact.country = shippingCountryTextBox.Text;
                _currentOrder.ShippingContact.postcode = shippingPostcodeTextBox.Text;
                _currentOrder.ShippingContact.email = shippingEmailTextBox.Text;
                _currentOrder.ShippingContact.city = shippingCityTextBox.Text;
                _currentOrder.ShippingContact.company = shippingCompanyTextBox.Text;

                _currentOrder.client_ref = clientRefTextBox.Text;
                // decimal.Parse and int.Parse use the current culture and throw on empty text.
                // Later fields, including the items, are then not read, and nothing is saved.
                _currentOrder.total_amount = decimal.Parse(totalAmountTextBox.Text);
                _currentOrder.postage_cost = decimal.Parse(postageCostTextBox.Text);

                _currentOrder.postage_speed = int.Parse(postageSpeedTextBox.Text);

                _currentOrder.date_placed = datePlacedTextBox.Text;

                
                _currentOrder.tracking_no = trackingNumberTextbox.Text;

 

                // Rows put in by LoadOrder are in the Added state, so Row.Delete in the delete
                // handler removes them from the table at once, and this loop never meets a deleted
                // row.
                int itemsCount = itemsDataTable.Rows.Count;
                List<ZenviVelItem> items = new List<ZenviVelItem>();
                for (int i = 0; i < itemsCount; i++)
                {
                    DataRow currentRow = itemsDataTable.Rows[i];
                    ZenviVelItem zenviVelItem = new ZenviVelItem();
                    // A DBNull cell leaves that item field at its default. Price is a decimal
                    // column, so the direct cast works; Qty holds text, hence int.Parse.
                    if (currentRow["Price"].GetType() != typeof(System.DBNull))
                        zenviVelItem.price = (decimal)currentRow["Price"];
                    if (currentRow["Product Name"].GetType() != typeof(System.DBNull))
                        zenviVelItem.Name = (string)currentRow["Product Name"];
                    if (currentRow["SKU"].GetType() != typeof(System.DBNull))
                        zenviVelItem.client_ref = (string)currentRow["SKU"];
                    if (currentRow["Qty"].GetType() != typeof(System.DBNull))
                        zenviVelItem.quantity = int.Parse((string)currentRow["Qty"]);
                    items.Add(zenviVelItem);
                }
                _currentOrder.items = items;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // A half-copied order is not written to the database.
                return;
            }
            _zenviVelManager.UpdateOrder(_currentOrder);
        }

        /// <summary>
        /// Strips the three currency symbols and parses the rest in the current culture. Example:
        /// "$12.50" gives 12.50 where "." is the decimal separator. Any other letters make it
        /// throw.
        /// </summary>
        public static decimal GetPrice(string value)
        {
            decimal price = decimal.Parse(value.Replace("€", "").Replace("£", "").Replace("$", ""));
            return price;
        }
        #endregion
        #region Buttons
        /// <summary>
        /// Saves before moving and wraps past the end: with 3 orders, index 2 goes to (2 + 1) % 3 =
        /// 0.
        /// </summary>
        private void NextButtonClick(object sender, EventArgs e)
        {
            if (_requests.Count > 0)
            {
                SaveOrder();
                _currentOrderIndex = (_currentOrderIndex + 1) % (_requests.Count);
                _currentOrder = _requests[_currentOrderIndex].order;
                LoadOrder();
            }
        }

        private void PreviousButtonClick(object sender, EventArgs e)
        {
            if (_requests.Count == 0)
                return;
            SaveOrder();
            // Count is added before subtracting so the value never goes negative: index 0 of 3
            // goes to (0 + 3 - 1) % 3 = 2.
            _currentOrderIndex = (_currentOrderIndex + _requests.Count - 1) % (_requests.Count);
            _currentOrder = _requests[_currentOrderIndex].order;
            LoadOrder();
        }

        private void SubmitOrderButtonClick(object sender, EventArgs e)
        {
            if(_requests.Count ==0)
                return;
            Cursor.Current = Cursors.WaitCursor;

            SaveOrder();

            SubmitIndividualOrder(_currentOrderIndex);

            Cursor.Current = DefaultCursor;

            // Moving on runs SaveOrder again for the order just submitted, so its "In Progress"
            // status, kept in memory, is written with the rest of the order.
            nextButton.PerformClick();  
        }

        /// <summary>
        /// Only the order on screen is saved from the controls; the others are submitted as they
        /// stand in _requests. Each order passes CheckRules separately, so a prompt can appear for
        /// each one.
        /// </summary>
        private void submitAllButton_Click(object sender, EventArgs e)
        {
            if (_requests.Count == 0)
                return;
            Cursor.Current = Cursors.WaitCursor;

            SaveOrder();

            int ordersCount = _requests.Count;
            for (int i = 0; i < ordersCount; i++)
            {
                SubmitIndividualOrder(i);
            }
            Cursor.Current = DefaultCursor;
        }

        /// <summary>
        /// CheckRules may change the order, for example Irish postcodes, before it is sent. A
        /// callback URL is set for each order. On success the status becomes "In Progress" both in
        /// memory and in the database.
        /// </summary>
        void SubmitIndividualOrder(int orderIndex) 
        {
            ZenviVelOrderRequest request = _requests[orderIndex];

            if (!CheckRules(request)) return;

            request.order.callback_url = GetCallBackUrl(request.order.client_ref);

            ZenviVelResponse zenviVelResponse = _zenviVelManager.SubmitOrder(request);
            if (zenviVelResponse.success)
            {
                resultsTextBox.Text += string.Format("Order # {0} submitted successfully\r\n", _requests[orderIndex].order.client_ref);
                _requests[orderIndex].order.order_status = "In Progress";
                DBManager.SaveOrderStatus(oConn,request.order.client_ref,"In Progress");
            }
            else
            {
                string exceptionLog = "";
                if (zenviVelResponse.error != null)
                {
                    // The error is either an object array, whose elements are each cast to string
                    // and put on separate lines, or a single string.
                    if (zenviVelResponse.error.GetType() == typeof(Object[]))
                    {
                        foreach (string message in (Object[])zenviVelResponse.error)
                        {
                            exceptionLog += message + "\r\n";
                        }
                    }
                    else
                    {
                        exceptionLog = (string)zenviVelResponse.error;
                    }
                }
                resultsTextBox.Text += string.Format("Order # {0} failed : \r\n",_requests[orderIndex].order.client_ref);
                // The error text is HTML-decoded before it is shown.
                resultsTextBox.Text += WebUtility.HtmlDecode(exceptionLog);
            }
        }
        /// <summary>
        /// Combines the configured IP, a fixed port and a number derived from client_ref. Different
        /// refs can map to the same URL.
        /// </summary>
        string GetCallBackUrl(string clientRef)
        {
            int hash = Hash(clientRef, 311);

            var callBackUrl = String.Format("http://{0}:8024/json/CallBack/{1}", Settings.Default.ZenviVelCallBackIP, hash);

            return callBackUrl;
        }

        /// <summary>
        /// Adds up the UTF-16 code units of the string and takes the remainder by M. Example: "AB"
        /// gives 65 + 66 = 131, and 131 % 311 = 131; "BA" gives the same value.
        /// </summary>
        int Hash(string x, int M) {
            char[] s = x.ToCharArray();
            int n = x.Length;
            int h = 0;
            for (int i=0; i < x.Length; i++) h += s[i];
            return (h) % M;
        }

        /// <summary>
        /// Returns false as soon as the user answers No to a prompt. The Irish postcode change
        /// happens before any prompt, so it stays in the order even when submission is declined.
        /// </summary>
        private bool CheckRules(ZenviVelOrderRequest request)
        {
            string shippingCountry = request.order.ShippingContact.country;
            string billingCountry = request.order.BillingContact.country;
            string shippingName = request.order.ShippingContact.name;

            if (shippingCountry == "Ireland")
            {
                request.order.ShippingContact.postcode = " ";
            }

            if (billingCountry == "Ireland")
            {
                request.order.BillingContact.postcode = " ";
            }
            
            DialogResult result;
            
            // Any status other than "Active" counts as already submitted, including an empty one.
            if (request.order.order_status != "Active")
            {
                result = MessageBox.Show("Warning. This order :\r\n" + shippingName + "\r\nhas already been submitted. Are you sure you want to submit it again ?", "Warning", MessageBoxButtons.YesNo);
                if (result == DialogResult.No) return false;
            }
            // Only these exact country spellings are treated as North American.
            if (shippingCountry == "United States" || shippingCountry == "USA" || shippingCountry == "US" || shippingCountry == "Canada" || shippingCountry == "CA")
            {
                result = MessageBox.Show("Warning. This order :\r\n" + shippingName + "\r\nis a North American order. Are you sure you want to submit it ?", "Warning", MessageBoxButtons.YesNo);
                if (result == DialogResult.No) return false;
            }
            return true;
        }
        /// <summary>
        /// Saves the current order, then creates a blank order in the database and keeps the
        /// identifier that CreateOrder returns. The order is appended and shown as the last one.
        /// </summary>
        private void NewOrderButtonClick(object sender, EventArgs e)
        {
            if (_currentOrder != null)
                SaveOrder();

            ZenviVelOrderRequest zenviVelRequest = new ZenviVelOrderRequest();
            zenviVelRequest.api_key = Settings.Default.APIKey;
            zenviVelRequest.test = false;
            zenviVelRequest.allow_preorder = true;
            zenviVelRequest.update_stock = true;

            ZenviVelOrder zenviVelOrder = new ZenviVelOrder();
            Random rand = new Random();
            // Random.Next(9999) gives 0 to 9998, so temporary refs can repeat across new orders.
            zenviVelOrder.client_ref = "TempOrdID" + rand.Next(9999);
            zenviVelOrder.postage_speed =1;
            zenviVelOrder.postage_cost =0.00M;
            zenviVelOrder.total_amount = 0.00M;

            zenviVelOrder.items = new List<ZenviVelItem>();

            ZenviVelBillingContact billingContact = new ZenviVelBillingContact();
            billingContact.address ="";
            billingContact.address_contd = "";
            billingContact.city = "";
            billingContact.country = "";
            billingContact.county = "";
            billingContact.company = "";
            billingContact.email = "";
            billingContact.name = "";
            billingContact.phone = "";
            billingContact.postcode = "";

            zenviVelOrder.BillingContact = billingContact;

            ZenviVelShippingContact shippingContact = new ZenviVelShippingContact();
            shippingContact.address ="";
            shippingContact.address_contd = "";
            shippingContact.city = "";
            shippingContact.country ="";
            shippingContact.county = "";
            shippingContact.company = "";
            shippingContact.email = "";
            shippingContact.name = "";
            shippingContact.phone = "";
            shippingContact.postcode = "";

            zenviVelOrder.ShippingContact = shippingContact;
            zenviVelOrder.guid = _zenviVelManager.CreateOrder(zenviVelOrder);
            zenviVelRequest.order = zenviVelOrder;
            _requests.Add(zenviVelRequest);
            InitData(_requests.Count-1);
        }

        /// <summary>
        /// Saves first so grid edits reach _currentOrder before the dialog changes it. The dialog
        /// works on the same object, and LoadOrder then redraws it; the added item is written to
        /// the database at the next SaveOrder.
        /// </summary>
        private void AddItemButtonClick(object sender, EventArgs e)
        {
            if (_currentOrder != null)
            {
                SaveOrder();
                AddItemForm f = new AddItemForm(Mode.ZenviVel);
                f.ZenviVelOrder = _currentOrder;
                f.ShowDialog();
                LoadOrder();
            }
        }

        private void ClearResultsButtonClick(object sender, EventArgs e)
        {
            resultsTextBox.Text = "";
        }
        #endregion
        /// <summary>
        /// Walks backwards because removing a row shifts the indexes of the rows after it.
        /// Convert.ToBoolean gives false for a null cell, so checkboxes never touched count as
        /// unchecked.
        /// </summary>
        private void deleteButton_Click(object sender, EventArgs e)
        {
            for (int i = itemsGridView.Rows.Count - 1; i >= 0; i--)
            {
                DataGridViewRow row = itemsGridView.Rows[i];
                if (Convert.ToBoolean(row.Cells["Check"].Value))
                {
                    ((DataRowView)row.DataBoundItem).Row.Delete();
                }
            }
        }
        /// <summary>
        /// Column 1 is SKU and column 2 is ProductName, following the order the designer adds them.
        /// Setting the other cell here fires this handler again for that column.
        /// </summary>
        void itemsGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 1)
            {
                int rowIndex = e.RowIndex;
                if (rowIndex >= 0)
                {
                    DataGridViewRow currentRow = itemsGridView.Rows[rowIndex];
                    string sku= (string)currentRow.Cells["SKU"].Value;
                    if (_productCodes.ContainsKey(sku))
                    {
                        // A SKU that is not in the product map leaves the name unchanged.
                        currentRow.Cells["ProductName"].Value = _productCodes[sku];
                    }
                    // A blank quantity becomes the text "1", matching the string type of the Qty
                    // column; a blank price becomes 0.00.
                    if (currentRow.Cells["Qty"].Value is System.DBNull)
                    {
                        currentRow.Cells["Qty"].Value = "1";
                    }
                    if (currentRow.Cells["Price"].Value is System.DBNull)
                    {
                        currentRow.Cells["Price"].Value = 0.00M;
                    }
                }
                
            }
            else if (e.ColumnIndex == 2)
            {
                int rowIndex = e.RowIndex;
                if (rowIndex >= 0)
                {
                    DataGridViewRow currentRow = itemsGridView.Rows[rowIndex];
                    string product = (string)currentRow.Cells["ProductName"].Value;
                    // If several SKUs share this name, the last one the loop reaches is kept.
                    foreach (string sku in _productCodes.Keys)
                    {
                        if (_productCodes[sku] == product)
                        {
                            currentRow.Cells["SKU"].Value = sku;
                        }
                    }
                    if (currentRow.Cells["Qty"].Value is System.DBNull)
                    {
                        currentRow.Cells["Qty"].Value = "1";
                    }
                    if (currentRow.Cells["Price"].Value is System.DBNull)
                    {
                        currentRow.Cells["Price"].Value = 0.00M;
                    }
                }

            }
        }

        /// <summary>
        /// Fills the business combo from the "GetBusinessLst" stored procedure, showing BusName,
        /// using BusID as the value, and preselecting ID 2. Any error is shown in a message box.
        /// </summary>
        private void ZenviVelForm_Load(object sender, EventArgs e)
        {
            try
            {
                // start Business list
                using (SqlConnection con = this.oConn.GetConnection())
                {
                    dt = new DataTable();
                    oCmd = new SqlCommand();
                    oCmd.Connection = con;
                    oCmd.CommandTimeout = oConn.CommandTimeout;
                    oCmd.CommandText = "GetBusinessLst";
                    oCmd.CommandType = CommandType.StoredProcedure;

                    da = new SqlDataAdapter(oCmd);
                    da.Fill(dt);
                    da = null;
                    oCmd.Connection.Close();

                    cboBus.DataSource = dt;
                    cboBus.DisplayMember = "BusName";
                    cboBus.ValueMember = "BusID";
                    cboBus.SelectedValue = 2;
                }
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "Error Occured in *Load SixWordsForm_Load...");
            }
        }

        /// <summary>
        /// Saves first, then adds a fixed zero-price item. There is no duplicate check, so each
        /// click adds another row.
        /// </summary>
        private void addSampleKitButton_Click(object sender, EventArgs e)
        {
            if (_currentOrder != null)
            {
                SaveOrder();
                ZenviVelItem newItem = new ZenviVelItem();
                newItem.Name = "Sample Kit";
                newItem.client_ref = "NC108";
                newItem.price = 0.00M;
                newItem.quantity = 1;
                _currentOrder.items.Add(newItem);
                LoadOrder();
            }
        }

        /// <summary>
        /// Replaces _requests with that single order from the database, using a manager created
        /// just for this lookup. The current order is not saved first, so unsaved edits in the
        /// controls are dropped.
        /// </summary>
        private void FindOrderButtonClick(object sender, EventArgs e)
        {
            string orderID = orderIDTextBox.Text;

            if (orderID == "")
            {
                MessageBox.Show("Please enter an order ID");
                return;
            }

            ZenviVelManager zenviVelManager= new ZenviVelManager();
            _requests = zenviVelManager.GetOrderRequestsFromDB(new List<string>{orderID});
            if (_requests.Count > 0)
            {
                InitData(0);
            }
            else
            {
                MessageBox.Show("This order ID was not found in the database");
                // The list is empty here, so InitData blanks the form.
                InitData(0);
            }
        }

        private void bttnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// After confirmation, removes the order from the database by client_ref and from the list,
        /// then shows the first remaining order or a blank form.
        /// </summary>
        private void DeleteOrderButtonClick(object sender, EventArgs e)
        {
            if (_currentOrder != null)
            {
                DialogResult result = MessageBox.Show("Are you sure you want to delete the current order ?", "Delete Order", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    _zenviVelManager.DeleteOrder(_currentOrder.client_ref);
                    _requests.RemoveAt(_currentOrderIndex);
                    InitData(0);
                }
            }
        }
        #endregion
    }
}

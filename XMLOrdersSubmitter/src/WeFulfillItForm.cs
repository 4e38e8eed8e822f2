/*
 * Lets a user import orders from an XML file, or load orders already stored in the database, and
 * page through them, edit them and submit them as WeFulfillIT order requests. The working state is
 * shared by every handler and lives in _requests, _currentOrderIndex and _currentOrder, where
 * _currentOrder is the Order object of the request at that index. LoadOrder copies that order into
 * the controls and the items grid. SaveOrder copies the controls back into the order and writes it
 * through the manager. Because of this, most handlers save before they change or leave an order
 * and load again afterwards. Submission runs each order through the CheckRules prompts and marks
 * it "In Progress" after a successful reply; other buttons fetch tracking data, sync products from
 * the inventory, find, create or delete orders, and add items.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Globalization;
using System.Diagnostics;
using System.Data.SqlClient;
using XML_Orders_Submitter.Properties;
using XML_Orders_Submitter.Classes;

namespace XML_Orders_Submitter
{
    /// <summary>
    /// All edits go through one order object at a time, and the grid, text boxes and combo boxes
    /// are only a view of it until SaveOrder runs.
    /// </summary>
    public class WeFulfillITForm : Form
    {
        /// <summary>
        /// Database access built from Program.m_Key. It serves product codes, order existence
        /// checks, status saves and the business list filled on load.
        /// </summary>
        private  DBAccess oConn = new DBAccess(Program.m_Key);
        /// <summary>
        /// da and oCmd are only used while the form loads, to fill the business drop-down.
        /// </summary>
        private SqlDataAdapter da;
        private SqlCommand oCmd;
        /// <summary>
        /// Holds the business list. The load handler replaces it with a new table and binds it to
        /// cboBus.
        /// </summary>
        DataTable dt = new DataTable();
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The orders being worked on. Import, find, and load-without-tracking each replace the
        /// whole list, and navigation indexes into it.
        /// </summary>
        List<WeFulfillITOrderRequest> _requests;
        /// <summary>
        /// Builds orders from and writes them to the database, submits them, and does the code, SKU
        /// and shipping-rule lookups used while parsing.
        /// </summary>
        WeFulfillITManager _weFulfillITManager;
        /// <summary>
        /// Refers to the same object as _requests[_currentOrderIndex].Order, so what SaveOrder
        /// writes into it is also what Submit later reads from the list. It is null when no order
        /// is shown.
        /// </summary>
        WeFulfillITOrder _currentOrder;
        /// <summary>
        /// Zero-based position of the shown order in _requests. It has meaning only while the list
        /// is not empty.
        /// </summary>
        int _currentOrderIndex;
        /// <summary>
        /// SKU to product name map for business 1. It feeds both grid drop-downs and the lookups in
        /// the cell-changed handler.
        /// </summary>
        Dictionary<string, string> _productCodes;
        OpenFileDialog _openFileDialog;
        private Button importXMLButton;
        private Label ordersCountLabel;
        private TextBox billingNameTextBox;
        private GroupBox groupBox1;
        private Label label1;
        private Button nextButton;
        private Button previousButton;
        private SplitContainer splitContainer1;
        private DataGridView itemsGridView;
        /// <summary>
        /// The grid is bound to itemsDataTable, which has columns SKU, Product Name, Qty and a
        /// decimal Price. Qty has no DataType set, so its values are strings.
        /// </summary>
        private DataSet itemsDataSet;
        private DataTable itemsDataTable;
        private DataColumn dataColumn1;
        private DataColumn dataColumn2;
        private DataColumn dataColumn3;
        private Label label2;
        private TextBox billingAddress1TextBox;
        private Label label3;
        private TextBox billingAddress2TextBox;
        private Label label4;
        private TextBox billingCityTextBox;
        private Label label5;
        private TextBox billingCompanyTextBox;
        private Label label7;
        private TextBox billingCountryTextBox;
        private Label label8;
        private TextBox billingEmailTextBox;
        private Label label9;
        private TextBox billingPhoneTextBox;
        private TextBox billingPostcodeTextBox;
        private Label label11;
        private Label label10;
        private GroupBox groupBox2;
        private TextBox shippingCompanyTextBox;
        private TextBox shippingPhoneTextBox;
        private TextBox shippingPostcodeTextBox;
        private TextBox shippingCountryTextBox;
        private Label label12;
        private TextBox shippingCityTextBox;
        private Label label13;
        private Label label14;
        private Label label15;
        private TextBox shippingAddress2TextBox;
        private TextBox shippingAddress1TextBox;
        private Label label17;
        private TextBox shippingEmailTextBox;
        private TextBox shippingNameTextBox;
        private Label label18;
        private Label label19;
        private Label label20;
        private Label label21;
        private Label label22;
        /// <summary>
        /// Shows and edits the order id. SaveOrder writes its text back as the id.
        /// </summary>
        private TextBox clientRefTextBox;
        private Label label25;
        private Label label24;
        private TextBox taxTextBox;
        private TextBox shippingTextBox;
        private Label label26;
        private TextBox subTotalTextBox;
        private Button submitAllButton;
        private Button submitOrderButton;
        private Label label27;
        private TextBox resultsTextBox;
        private Label paymentStatusLabel;
        private Label label28;
        private GroupBox groupBox3;
        private Label orderStatusLabel;
        private TextBox grandTotalTextBox;
        private TextBox shippingMethodTextBox;
        private Label label31;
        private Label label29;
        private TextBox noteTextBox;
        private TextBox greetingTextBox;
        private Label label34;
        private Label label33;
        private Label label38;
        private Label label37;
        private Label label36;
        private Label label35;
        private GroupBox groupBox5;
        /// <summary>
        /// Offers only "Commercial" and "Residential", the two values the XML import sets for
        /// Deliver.
        /// </summary>
        private ComboBox deliverComboBox;
        private TextBox billingStateTextBox;
        private Label label6;
        private TextBox shippingStateTextBox;
        private Label label16;
        private Button clearResultsButton;
        private DataColumn dataColumn4;
        private TextBox thirdPartyAccNoTextBox;
        private Label label23;
        private Button newOrderButton;
        /// <summary>
        /// Offers a blank entry, "SIG1" and "SIG2". Any other stored value cannot be selected.
        /// </summary>
        private ComboBox signatureComboBox;
        private Label label30;
        private Button deleteButton;
        private Label label32;
        /// <summary>
        /// Read-only display of selected_shipping_method, which SaveOrder never reads back.
        /// </summary>
        private TextBox selectedShippingTextBox;
        /// <summary>
        /// Unbound tick-box column. It exists only to mark rows for DeleteButtonClick and is not
        /// part of the items table.
        /// </summary>
        private DataGridViewCheckBoxColumn Check;
        /// <summary>
        /// SKU and ProductName are combo-box columns, so any value shown in them must also be in
        /// the column's Items list.
        /// </summary>
        private DataGridViewComboBoxColumn SKU;
        private DataGridViewComboBoxColumn ProductName;
        private DataGridViewTextBoxColumn Qty;
        private DataGridViewTextBoxColumn Price;
        private Button FXSPButton;
        private Button UPSButton;
        private Button addSampleKitButton;
        private Button addItemButton;
        private Label lblBusiness;
        /// <summary>
        /// Filled from the GetBusinessLst stored procedure when the form loads, with business 1
        /// selected.
        /// </summary>
        private ComboBox cboBus;
        private Label label39;
        private Button FetchTrackingDataButton;
        private Label label42;
        private Label shippingDateLabel;
        private Label label41;
        private Button syncProductsButton;
        private Label label40;
        private Button findOrderButton;
        private TextBox orderIDTextBox;
        private Button bttnExit;
        private Button loadOrdersNoTrackingButton;
        private Button FetchTrackingDataAllButton;
        private TextBox trackingNumberTextbox;
        private Button deleteOrderButton;

        public WeFulfillITForm()
        {
            // The designer controls must exist before anything below runs, because
            // LoadProductsFromDB fills the grid's combo columns and the next line reads
            // signatureComboBox.Items.
            InitializeComponent();
            // Starts with an empty list, so the navigation and submit buttons do nothing until
            // orders are loaded.
            _requests = new List<WeFulfillITOrderRequest>();
            _weFulfillITManager = new WeFulfillITManager();
            LoadProductsFromDB();
            // Index 0 is the blank signature entry, so new orders start with no signature.
            signatureComboBox.SelectedItem = signatureComboBox.Items[0];

        }

        /// <summary>
        /// Replaces _productCodes with a fresh read, then adds each SKU and product name to the
        /// grid drop-downs. Entries already in the drop-downs stay, even if they are no longer in
        /// the map.
        /// </summary>
        private void LoadProductsFromDB()
        {
            // The 1 is the business id, the same value the load handler selects in cboBus.
            _productCodes = DBManager.GetProductCodes(oConn, 1);
            foreach (var code in _productCodes.Keys)
            {
                // The Contains check keeps the lists free of duplicates, since this method runs
                // again after a product sync.
                if (!((DataGridViewComboBoxColumn)itemsGridView.Columns["SKU"]).Items.Contains(code))
                    ((DataGridViewComboBoxColumn)itemsGridView.Columns["SKU"]).Items.Add(code);
            }
            // Names are added separately from SKUs, so the two drop-down lists are not paired by
            // position.
            foreach (var productName in _productCodes.Values)
            {
                if (!((DataGridViewComboBoxColumn)itemsGridView.Columns["ProductName"]).Items.Contains(productName))
                    ((DataGridViewComboBoxColumn)itemsGridView.Columns["ProductName"]).Items.Add(productName);
            }
        }

        /// <summary>
        /// Reads the orders file named in the settings, stores any new orders, then shows the
        /// stored copies starting with the first.
        /// </summary>
        private void ImportXMLButtonClick(object sender, EventArgs e)
        {
            XDocument xmlDoc = new XDocument();
            // The folder and file name both come from application settings, so no file dialog is
            // involved.
            string filePath = System.IO.Path.Combine( Settings.Default.path, Settings.Default.ordersFileName);
            List<WeFulfillITOrderRequest> fileOrders = new List<WeFulfillITOrderRequest>();
            try
            {
                // The wait cursor is reset only at the end of the method.
                Cursor.Current = Cursors.WaitCursor;
                xmlDoc = XDocument.Load(filePath);
                // The loaded list is cleared only after the file has loaded. A missing or
                // malformed file leaves the current list in memory, but the code below then
                // replaces it with an empty lookup.
                _requests.Clear();
                // Any exception while parsing, such as a non-numeric quantity or price, abandons
                // the whole file. fileOrders then stays empty, and the form is reloaded with no
                // orders.
                fileOrders = GetOrdersFromFile(xmlDoc);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

            // The ids of every order in the file are collected, including ones already stored, so
            // the reload below brings all of them back.
            List<string> orderIds = new List<string>();
            foreach (WeFulfillITOrderRequest order in fileOrders)
            {
                string id = order.Order.id;
                orderIds.Add(id);
                // Only orders not yet in the database are created. Orders that already exist keep
                // their stored, possibly edited, values rather than being overwritten by the file.
                if (!DBManager.CheckOrderExists(oConn, id))
                {
                    // CreateOrder writes the parsed order. Its return value is not kept here,
                    // unlike in NewOrderButtonClick.
                    _weFulfillITManager.CreateOrder(order.Order);
                }
            }
            // The requests shown are reloaded from the database instead of being taken from the
            // file, so what the user edits matches the stored rows, including any guid the
            // database assigns.
            _requests = _weFulfillITManager.GetOrderRequestsFromDB(orderIds);

            // Index 0 shows the first reloaded order. When nothing came back, the form is blanked.
            InitData(0);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Turns each &lt;order&gt; child of an &lt;orders&gt; root into a request, or returns an
        /// empty list when the root has another name. Child elements that are missing leave the
        /// matching property at its default, except for the fields below that are set explicitly.
        /// </summary>
        private List<WeFulfillITOrderRequest> GetOrdersFromFile(XDocument xmlDoc)
        {
            List<WeFulfillITOrderRequest> requests = new List<WeFulfillITOrderRequest>();

            // XDocument.Element matches only the root element, so <orders> must be the document
            // root.
            XElement orders = xmlDoc.Element("orders");
            if (orders != null)
            {
                List<XElement> orderElements = orders.Elements("order").ToList();
                foreach (XElement orderElement in orderElements)
                {
                    WeFulfillITOrderRequest request = new WeFulfillITOrderRequest();
                    // Every imported request gets the merchant id and name from settings, not from
                    // the file.
                    request.MerchantId = Settings.Default.weFulfillITMerchantID;
                    request.MerchantName = Settings.Default.weFulfillITMerchantName;

                    WeFulfillITOrder order = new WeFulfillITOrder();

                    // The order number becomes the id, which the import uses as the database key
                    // for the existence check.
                    XElement orderNumber = orderElement.Element("ordernumber");
                    if (orderNumber != null)
                        order.id = orderNumber.Value;

                    XElement referringUrl = orderElement.Element("referringurl");
                    if (referringUrl != null)
                        order.referringurl = referringUrl.Value;

                    XElement firstPageUrl = orderElement.Element("firstpageurl");
                    if (firstPageUrl != null)
                        order.firstpageurl = firstPageUrl.Value;

                    XElement paymentStatus = orderElement.Element("paymentstatus");
                    if (paymentStatus != null)
                        order.payment_status = paymentStatus.Value;

                    XElement orderStatus = orderElement.Element("orderstatus");
                    if (orderStatus != null)
                    {
                        order.order_status = orderStatus.Value;
                        // The file status "New" is stored as "Active". CheckRules treats any other
                        // status as already submitted, and LoadOrder shows only "Active" in green.
                        if (order.order_status == "New")
                            order.order_status = "Active";
                    }
                    // The create date text is converted by the shared ZenviVelForm.GetDateTime
                    // helper.
                    XElement createDate = orderElement.Element("createdate");
                    if (createDate != null)
                        order.create_date = ZenviVelForm.GetDateTime(createDate.Value);

                    // Totals must exist before the charges loop below writes Shipping into it.
                    order.Totals = new WeFulfillITTotals();

                    XElement charges = orderElement.Element("charges");
                    // Shipping starts at "0.00", so an order with no charges element, or only tax
                    // charges, still has a parseable value for CheckRules.
                    order.Totals.Shipping = "0.00";
                    if (charges != null)
                    {
                        foreach (XElement charge in charges.Elements())
                        {
                            // A charge without a price element is skipped entirely, whatever its
                            // name.
                            XElement price = charge.Element("price");
                            if (price != null)
                            {
                                // GetPrice strips the currency sign, so "$12.50" gives 12.50.
                                decimal dPrice = GetPrice(price.Value);
                                string sName = "";
                                XElement name = charge.Element("name");
                                if (name != null)
                                {
                                    sName = name.Value;
                                }
                                // Tax lines ("ON HST" and "VAT") never count as shipping. The
                                // first non-tax charge with a non-zero price wins. Zero-priced
                                // charges are still written, but a later charge can overwrite
                                // them. Example: charges Handling 0.00 then Freight 12.50 give a
                                // Shipping value of 12.50.
                                if (sName != "ON HST" && sName != "VAT")
                                {
                                    order.Totals.Shipping = dPrice.ToString();
                                    if (dPrice != 0)
                                        break;
                                }
                            }
                        }
                    }

                    XElement total = orderElement.Element("total");
                    if (total != null)
                    {
                        // The grand total keeps the scale of the file text, so "$97.00" is stored
                        // as "97.00" and the currency as "USD".
                        order.Totals.GrandTotal = GetPrice(total.Value).ToString();
                        order.Totals.Currency = GetCurrency(total.Value);
                    }

                    XElement subTotal = orderElement.Element("subtotal");
                    // Only the sign is removed from the subtotal; no currency is taken from it.
                    if (subTotal != null)
                        order.Totals.SubTotal = GetPrice(subTotal.Value).ToString();

                    // whe have no tax for a wefulfillit xml file.
                    order.Totals.Tax = "0.00";

                    // The ship entry is added before the bill entry, and CheckRules reads index 0
                    // as the shipping address, so the order of the two Add calls matters.
                    order.AddressInfo = new List<WeFulfillITAddressInfo>();
                    // The ship entry is created and added even without a <shipto> element.
                    // LoadOrder and SaveOrder both need one entry of each type.
                    WeFulfillITAddressInfo shippingInfo = new WeFulfillITAddressInfo();
                    XElement shipAddress = orderElement.Element("shipto");
                    if (shipAddress != null)
                    {
                        XElement address1 = shipAddress.Element("address1");
                        if (address1 != null)
                            shippingInfo.Address1 = address1.Value;

                        XElement address2 = shipAddress.Element("address2");
                        if (address2 != null)
                            shippingInfo.Address2 = address2.Value;

                        XElement city = shipAddress.Element("city");
                        if (city != null)
                            shippingInfo.City = city.Value;

                        XElement stateprovince = shipAddress.Element("stateprovince");
                        // The state text is passed through the manager's GetStateCode before it is
                        // stored.
                        if (stateprovince != null)
                            shippingInfo.State = _weFulfillITManager.GetStateCode(stateprovince.Value);

                        XElement country = shipAddress.Element("country");
                        if (country != null)
                        {
                            // CheckRules later compares this converted value with "CA" and "US".
                            shippingInfo.Country = _weFulfillITManager.GetCountryCode(country.Value);
                        }
                        XElement company = shipAddress.Element("company");
                        if (company != null)
                        {
                            shippingInfo.Company = company.Value;
                        }

                        XElement county = shipAddress.Element("county");
                        if (county != null)
                            shippingInfo.County = county.Value;

                        XElement postalCode = shipAddress.Element("postalcode");
                        // Postcodes are upper-cased so they match however the shop wrote them.
                        if (postalCode != null)
                            shippingInfo.Zip = postalCode.Value.ToUpper();

                        XElement email = shipAddress.Element("email");
                        if (email != null)
                            shippingInfo.Email = email.Value;

                        XElement firstname = shipAddress.Element("firstname");
                        XElement lastname = shipAddress.Element("lastname");
                        // The name is set only when both the first and last name are present.
                        if (firstname != null && lastname != null)
                        {
                            // First and last names are joined with one space, so "Ann" and "Lee"
                            // give "Ann Lee". The parts are also kept separately.
                            shippingInfo.Name = firstname.Value + " " + lastname.Value;
                            shippingInfo.FName = firstname.Value;
                            shippingInfo.LName = lastname.Value;
                        }

                        XElement dayPhone = shipAddress.Element("dayphone");
                        // The day phone is the one the form shows and edits. The evening phone is
                        // stored but not shown.
                        if (dayPhone != null)
                            shippingInfo.Phone = dayPhone.Value;

                        XElement eveningPhone = shipAddress.Element("eveningphone");
                        if (eveningPhone != null)
                            shippingInfo.EveningPhone = eveningPhone.Value;

                    }
                    // The type is set after the block, so an order with no <shipto> still gets a
                    // ship entry.
                    shippingInfo.type = "ship";
                    order.AddressInfo.Add(shippingInfo);


                    // Billing is read the same way as shipping, with upper-cased postcodes and
                    // names set only when both parts exist.
                    WeFulfillITAddressInfo billingInfo = new WeFulfillITAddressInfo();
                    XElement billingAddress = orderElement.Element("billto");
                    if (billingAddress != null)
                    {
                        XElement address1 = billingAddress.Element("address1");
                        if (address1 != null)
                            billingInfo.Address1 = address1.Value;

                        XElement address2 = billingAddress.Element("address2");
                        if (address2 != null)
                            billingInfo.Address2 = address2.Value;

                        XElement city = billingAddress.Element("city");
                        if (city != null)
                            billingInfo.City = city.Value;

                        XElement stateprovince = billingAddress.Element("stateprovince");
                        if (stateprovince != null)
                            billingInfo.State = _weFulfillITManager.GetStateCode(stateprovince.Value);

                        XElement country = billingAddress.Element("country");
                        if (country != null)
                        {
                            billingInfo.Country = _weFulfillITManager.GetCountryCode(country.Value);
                        }
                        XElement company = billingAddress.Element("company");
                        if (company != null)
                            billingInfo.Company = company.Value;

                        XElement county = billingAddress.Element("county");
                        if (county != null)
                            billingInfo.County = county.Value;

                        XElement postalCode = billingAddress.Element("postalcode");
                        // Billing postcodes are upper-cased like shipping ones, so "sw1a 1aa" is
                        // stored as "SW1A 1AA".
                        if (postalCode != null)
                            billingInfo.Zip = postalCode.Value.ToUpper();

                        XElement email = billingAddress.Element("email");
                        if (email != null)
                            billingInfo.Email = email.Value;

                        XElement firstname = billingAddress.Element("firstname");
                        XElement lastname = billingAddress.Element("lastname");
                        if (firstname != null && lastname != null)
                        {
                            billingInfo.Name = firstname.Value + " " + lastname.Value;
                            billingInfo.FName = firstname.Value;
                            billingInfo.LName = lastname.Value;
                        }

                        XElement dayPhone = billingAddress.Element("dayphone");
                        if (dayPhone != null)
                            billingInfo.Phone = dayPhone.Value;

                        XElement eveningPhone = billingAddress.Element("eveningphone");
                        if (eveningPhone != null)
                            billingInfo.EveningPhone = eveningPhone.Value;

                    }
                    billingInfo.type = "bill";
                    order.AddressInfo.Add(billingInfo);

                    // The shipping method is read only when <shipping> has a <method> child.
                    // Otherwise ShippingMethod keeps its default.
                    XElement shipping = orderElement.Element("shipping");
                    if (shipping != null && shipping.Element("method") != null)
                    {
                        // The country, state and address passed in are the shipping values already
                        // read above.
                        order.ShippingMethod = _weFulfillITManager.GetShippingRules(shipping.Element("method").Value, shippingInfo.Country, shippingInfo.State, shippingInfo.Address1, order.Totals.Shipping);
                    }

                    // UPS7 orders get the same third-party account text that the UPS button sets.
                    if (order.ShippingMethod == "UPS7")
                        order.ThirdPartyAccNo = "UPS_ACCOUNT_NO";
                    // Only the first <comment> child is compared, and only with the exact text
                    // "Best Method".
                    XElement comments = orderElement.Element("comments");
                    if (shipping != null && shipping.Element("method") != null)
                    {
                        // The "Best Method" comment is kept in the displayed method text and
                        // flagged separately. Without a shipping method, both fields keep their
                        // defaults.
                        if (comments != null && comments.Element("comment") != null && comments.Element("comment").Value == "Best Method")
                        {
                            order.selected_shipping_method = "Best Method " + shipping.Element("method").Value;
                            order.best_shipping_method = true;
                        }
                        else
                        {
                            order.selected_shipping_method = shipping.Element("method").Value;
                            order.best_shipping_method = false;
                        }
                    }



                    // The item list is rebuilt for each order, so an order with no items gets an
                    // empty list rather than null.
                    order.Items = new List<WeFulfillITItem>();

                    // Descendants finds item elements at any depth under the order. num keeps
                    // their order in the file, starting at 0.
                    IEnumerable<XElement> itemList = orderElement.Descendants("item");
                    int num = 0;
                    foreach (XElement item in itemList)
                    {
                        WeFulfillITItem weFulfillitem = new WeFulfillITItem();

                        XElement quantity = item.Element("quantity");
                        // int.Parse accepts only whole numbers, so "2" gives 2 while "2.0" throws
                        // and the whole file is abandoned.
                        if (quantity != null)
                            weFulfillitem.Quantity = int.Parse(quantity.Value);

                        XElement name = item.Element("name");
                        if (name != null)
                            weFulfillitem.Name = name.Value;

                        XElement sku = item.Element("sku");
                        if (sku != null)
                        {
                            // The file SKU is passed through the manager's GetSku before it is
                            // stored as ProductId.
                            weFulfillitem.ProductId =_weFulfillITManager.GetSku(sku.Value);
                        }

                        XElement unitPrice = item.Element("unitprice");
                        if (unitPrice != null)
                            weFulfillitem.UnitPrice = ConvertToPrice(GetPrice(unitPrice.Value).ToString());

                        // num is kept on each parsed item. SaveOrder builds new items without it.
                        weFulfillitem.num = num;

                        order.Items.Add(weFulfillitem);
                        num += 1;
                    }

                    // if it is a company, it's commercial, else residential
                    if (shippingInfo.Company == "")
                    {
                        // These two strings are exactly the deliverComboBox entries, so LoadOrder
                        // can select them.
                        order.Deliver = "Residential";
                    }
                    else
                    {
                        order.Deliver = "Commercial";
                    }


                    // billing methods
                    string billingMethodType = "";
                    string billingMethodNum = "";
                    // The expiry month and year are read only when <billing> has a <method> child.
                    XElement billingMethod = orderElement.Element("billing");
                    if (billingMethod != null)
                    {
                        XElement method = billingMethod.Element("method");
                        if (method != null)
                        {
                            billingMethodType = method.Value;
                            XElement poID = billingMethod.Element("ponumber");
                            XElement cardnumber = billingMethod.Element("cardnumber");
                            // A PO number takes priority over a card number when both are present.
                            if (poID != null)
                            {
                                // The PO number or card number is stored as plain text on the
                                // order.
                                billingMethodNum = poID.Value;
                            }
                            else if (cardnumber != null)
                            {
                                billingMethodNum = cardnumber.Value;
                            }

                            XElement expirationmonthElement = billingMethod.Element("expirationmonth");
                            if (expirationmonthElement != null)
                                order.billing_method_exp_month = expirationmonthElement.Value;

                            XElement expirationyearElement = billingMethod.Element("expirationyear");
                            if (expirationyearElement != null)
                                order.billing_method_exp_year = expirationyearElement.Value;
                        }
                    }
                    // When there is no billing method, both fields are set to empty strings rather
                    // than left unset.
                    order.billing_method = billingMethodType;
                    order.billing_method_number = billingMethodNum;

                    // Greeting, Note and Signature start empty. The empty Signature matches the
                    // blank first entry of signatureComboBox.
                    order.Greeting = "";
                    order.Note = "";
                    order.Signature = "";
                    // The merchant name from settings is also stored as the shipping merchant.
                    order.ShippingMerchant = Settings.Default.weFulfillITMerchantName;
                    request.Order = order;
                    requests.Add(request);
                }
            }

            return requests;
        }

        /// <summary>
        /// The symbols are checked in the order $, £, €, so text holding more than one gets the
        /// first match. For example, "€20.00" gives "EUR".
        /// </summary>
        private string GetCurrency(string value)
        {
            // The currency comes from the symbol in the raw total text. With no known symbol it is
            // left empty.
            if (value.Contains('$'))
                return "USD";
            else if (value.Contains('£'))
                return "GBP";
            else if (value.Contains('€'))
                return "EUR";
            else
                return "";
        }


        /// <summary>
        /// current must be a valid index whenever the list is not empty. Callers pass 0 or Count -
        /// 1.
        /// </summary>
        private void InitData(int current)
        {
            // With no orders, every field is blanked, no order is current and the counter shows
            // 0 / 0 instead of indexing an empty list.
            if (_requests.Count > 0)
            {
                // _currentOrder is set before LoadOrder runs, because LoadOrder reads only that
                // field.
                _currentOrder = _requests[current].Order;
                _currentOrderIndex = current;
                LoadOrder();
            }
            else
            {
                // The counter is written directly here, because LoadOrder is not called for an
                // empty list.
                ordersCountLabel.Text = string.Format("Order # 0 / 0");

                billingNameTextBox.Text = "";
                billingAddress1TextBox.Text = "";
                billingAddress2TextBox.Text = "";
                billingPhoneTextBox.Text = "";
                billingStateTextBox.Text = "";
                billingCountryTextBox.Text = "";
                billingPostcodeTextBox.Text = "";
                billingEmailTextBox.Text = "";
                billingCityTextBox.Text = "";
                billingCompanyTextBox.Text = "";

                shippingNameTextBox.Text = "";
                shippingAddress1TextBox.Text = "";
                shippingAddress2TextBox.Text = "";
                shippingPhoneTextBox.Text = "";
                shippingStateTextBox.Text = "";
                shippingCountryTextBox.Text = "";
                shippingPostcodeTextBox.Text = "";
                shippingEmailTextBox.Text = "";
                shippingCityTextBox.Text = "";
                shippingCompanyTextBox.Text = "";

                clientRefTextBox.Text = "";
                shippingTextBox.Text = "";
                taxTextBox.Text = "";
                subTotalTextBox.Text = "";
                grandTotalTextBox.Text = "";
                shippingMethodTextBox.Text = "";
                thirdPartyAccNoTextBox.Text = "";
                greetingTextBox.Text = "";
                noteTextBox.Text = "";


                // Clearing the table empties the grid while it stays bound.
                itemsDataTable.Clear();
                // With a null order, SaveOrder, LoadOrder and the handlers that work on the
                // current order all do nothing. _currentOrderIndex keeps its old value.
                _currentOrder = null;
            }
        }

        /// <summary>
        /// Redraws every control and the items grid from _currentOrder. Text typed since the last
        /// SaveOrder is overwritten.
        /// </summary>
        private void LoadOrder()
        {
            // LoadOrder does nothing until an order has been chosen.
            if (_currentOrder == null) return;

            // The tracking box is editable, and SaveOrder copies its text back into tracking_no.
            trackingNumberTextbox.Text = _currentOrder.tracking_no;
            // Orders without a fetched shipping date show the default DateTime.
            shippingDateLabel.Text = _currentOrder.shipping_date.ToShortDateString();
            paymentStatusLabel.Text = _currentOrder.payment_status;
            // Only the exact text "Settled" shows green. Any other payment status, including an
            // empty one, shows red.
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
            // The index is shown one-based, so index 0 of 3 orders reads "Order # 1 / 3".
            ordersCountLabel.Text = string.Format("Order # {0} / {1}", _currentOrderIndex + 1, _requests.Count);

            // Each lookup needs a "bill" and a "ship" entry in AddressInfo. First throws when
            // either one is missing.
            billingNameTextBox.Text = _currentOrder.AddressInfo.Where(x => x.type == "bill").First().Name;
            billingAddress1TextBox.Text = _currentOrder.AddressInfo.Where(x => x.type == "bill").First().Address1;
            billingAddress2TextBox.Text = _currentOrder.AddressInfo.Where(x => x.type == "bill").First().Address2;
            billingPhoneTextBox.Text = _currentOrder.AddressInfo.Where(x => x.type == "bill").First().Phone;
            billingCountryTextBox.Text = _currentOrder.AddressInfo.Where(x => x.type == "bill").First().Country;
            billingPostcodeTextBox.Text = _currentOrder.AddressInfo.Where(x => x.type == "bill").First().Zip;
            billingEmailTextBox.Text = _currentOrder.AddressInfo.Where(x => x.type == "bill").First().Email;
            billingCityTextBox.Text = _currentOrder.AddressInfo.Where(x => x.type == "bill").First().City;
            billingStateTextBox.Text = _currentOrder.AddressInfo.Where(x => x.type == "bill").First().State;
            billingCompanyTextBox.Text = _currentOrder.AddressInfo.Where(x => x.type == "bill").First().Company;

            shippingNameTextBox.Text = _currentOrder.AddressInfo.Where(x => x.type == "ship").First().Name;
            shippingAddress1TextBox.Text = _currentOrder.AddressInfo.Where(x => x.type == "ship").First().Address1;
            shippingAddress2TextBox.Text = _currentOrder.AddressInfo.Where(x => x.type == "ship").First().Address2;
            shippingPhoneTextBox.Text = _currentOrder.AddressInfo.Where(x => x.type == "ship").First().Phone;
            shippingCountryTextBox.Text = _currentOrder.AddressInfo.Where(x => x.type == "ship").First().Country;
            shippingPostcodeTextBox.Text = _currentOrder.AddressInfo.Where(x => x.type == "ship").First().Zip;
            shippingEmailTextBox.Text = _currentOrder.AddressInfo.Where(x => x.type == "ship").First().Email;
            shippingCityTextBox.Text = _currentOrder.AddressInfo.Where(x => x.type == "ship").First().City;
            shippingStateTextBox.Text = _currentOrder.AddressInfo.Where(x => x.type == "ship").First().State;
            shippingCompanyTextBox.Text = _currentOrder.AddressInfo.Where(x => x.type == "ship").First().Company;

            clientRefTextBox.Text = _currentOrder.id.ToString();
            // The totals are shown exactly as stored. SaveOrder normalises them to two decimals
            // when it reads them back.
            grandTotalTextBox.Text = _currentOrder.Totals.GrandTotal;
            subTotalTextBox.Text = _currentOrder.Totals.SubTotal;
            taxTextBox.Text = _currentOrder.Totals.Tax;
            shippingTextBox.Text = _currentOrder.Totals.Shipping;

            // When the stored Deliver or Signature value is not one of the list entries, the combo
            // box keeps no valid selection, and SaveOrder then reads null back.
            deliverComboBox.SelectedItem = _currentOrder.Deliver;
            signatureComboBox.SelectedItem = _currentOrder.Signature;
            thirdPartyAccNoTextBox.Text = _currentOrder.ThirdPartyAccNo;
            // The selected method goes to a read-only box, while the editable ShippingMethod box
            // below is what SaveOrder keeps.
            selectedShippingTextBox.Text = _currentOrder.selected_shipping_method;
            shippingMethodTextBox.Text = _currentOrder.ShippingMethod;
            noteTextBox.Text = _currentOrder.Note;
            greetingTextBox.Text = _currentOrder.Greeting;

            // Unbinding here and binding again below makes the grid rebuild its rows from the
            // table, so it shows exactly this order's items with the new-item row last.
            itemsGridView.DataSource = null;
            itemsDataTable.Clear();
            try
            {

                // One table row is added per item, in list order.
                foreach (WeFulfillITItem item in _currentOrder.Items)
                {
                    DataRow newRow = itemsDataTable.NewRow();
                    // A combo-box cell whose value is not among the column's Items raises a
                    // DataError. Values coming from the order are therefore added first, even when
                    // they are not in the product table. A missing SKU or name is left blank.
                    if (item.ProductId != null && !((DataGridViewComboBoxColumn)itemsGridView.Columns["SKU"]).Items.Contains(item.ProductId))
                    {
                        ((DataGridViewComboBoxColumn)itemsGridView.Columns["SKU"]).Items.Add(item.ProductId);
                    }
                    if (item.Name != null && !((DataGridViewComboBoxColumn)itemsGridView.Columns["ProductName"]).Items.Contains(item.Name))
                    {
                        ((DataGridViewComboBoxColumn)itemsGridView.Columns["ProductName"]).Items.Add(item.Name);
                    }
                    // UnitPrice is text, and the table converts it into the decimal Price column.
                    newRow["Price"] = item.UnitPrice;
                    // "Product Name" with a space is the table column. The grid column is named
                    // ProductName and bound to it through DataPropertyName.
                    newRow["Product Name"] = item.Name;
                    newRow["SKU"] = item.ProductId;
                    // Qty goes into a string column, so 3 is stored as "3". SaveOrder relies on
                    // this when it casts Qty to string.
                    newRow["Qty"] = item.Quantity;

                    itemsDataTable.Rows.Add(newRow);
                }
                // Binding the table directly replaces the DataSet the designer first assigned.
                itemsGridView.DataSource = itemsDataTable;
                // Columns sized before the first paint; under Mono, header-only widths there set the
                // two scroll bars toggling each other without end.
                itemsGridView.AutoResizeColumns();
            }
            catch(Exception e)
            {
                // A failure while filling is written only to debug output, and the grid then stays
                // unbound.
                Debug.Print(e.Message);
            }
            
        }

        /// <summary>
        /// Copies every editable control into _currentOrder, rebuilds its item list from the grid
        /// table, and writes the order through UpdateOrder.
        /// </summary>
        private void SaveOrder()
        {
            // With no order shown there is nothing to copy, so nothing is written.
            if (_currentOrder == null)
            {
            }
            else
            {
                try
                {
                    // If any assignment here throws, the message is shown and UpdateOrder below is
                    // skipped, so the database keeps the order as it was.
                    _currentOrder.AddressInfo.Where(x => x.type == "bill").First().Name = billingNameTextBox.Text;
                    _currentOrder.AddressInfo.Where(x => x.type == "bill").First().Address1 = billingAddress1TextBox.Text;
                    _currentOrder.AddressInfo.Where(x => x.type == "bill").First().Address2 = billingAddress2TextBox.Text;
                    _currentOrder.AddressInfo.Where(x => x.type == "bill").First().Phone = billingPhoneTextBox.Text;
                    _currentOrder.AddressInfo.Where(x => x.type == "bill").First().Country = billingCountryTextBox.Text;
                    _currentOrder.AddressInfo.Where(x => x.type == "bill").First().Zip = billingPostcodeTextBox.Text;
                    _currentOrder.AddressInfo.Where(x => x.type == "bill").First().Email = billingEmailTextBox.Text;
                    _currentOrder.AddressInfo.Where(x => x.type == "bill").First().City = billingCityTextBox.Text;
                    _currentOrder.AddressInfo.Where(x => x.type == "bill").First().State = billingStateTextBox.Text;
                    _currentOrder.AddressInfo.Where(x => x.type == "bill").First().Company = billingCompanyTextBox.Text;

                    _currentOrder.AddressInfo.Where(x => x.type == "ship").First().Name = shippingNameTextBox.Text;
                    _currentOrder.AddressInfo.Where(x => x.type == "ship").First().Address1 = shippingAddress1TextBox.Text;
                    _currentOrder.AddressInfo.Where(x => x.type == "ship").First().Address2 = shippingAddress2TextBox.Text;
                    _currentOrder.AddressInfo.Where(x => x.type == "ship").First().Phone = shippingPhoneTextBox.Text;
                    _currentOrder.AddressInfo.Where(x => x.type == "ship").First().Country = shippingCountryTextBox.Text;
                    _currentOrder.AddressInfo.Where(x => x.type == "ship").First().Zip = shippingPostcodeTextBox.Text;
                    _currentOrder.AddressInfo.Where(x => x.type == "ship").First().Email = shippingEmailTextBox.Text;
                    _currentOrder.AddressInfo.Where(x => x.type == "ship").First().City = shippingCityTextBox.Text;
                    _currentOrder.AddressInfo.Where(x => x.type == "ship").First().State = shippingStateTextBox.Text;
                    _currentOrder.AddressInfo.Where(x => x.type == "ship").First().Company = shippingCompanyTextBox.Text;

                    // The client reference box can change the order id, and later database and
                    // service calls use the new id.
                    _currentOrder.id = clientRefTextBox.Text;
                    // Each total is normalised, so "12.5" is stored as "12.50". An empty box
                    // throws and the save is abandoned.
                    _currentOrder.Totals.GrandTotal = ConvertToPrice(grandTotalTextBox.Text);
                    _currentOrder.Totals.SubTotal = ConvertToPrice(subTotalTextBox.Text);
                    _currentOrder.Totals.Tax = ConvertToPrice(taxTextBox.Text);
                    _currentOrder.Totals.Shipping = ConvertToPrice(shippingTextBox.Text);

                    // When no entry is selected, the cast gives null and that null is stored.
                    _currentOrder.Deliver = (string)deliverComboBox.SelectedItem;
                    _currentOrder.Signature = (string)signatureComboBox.SelectedItem;
                    _currentOrder.ThirdPartyAccNo = thirdPartyAccNoTextBox.Text;
                    // The editable method box is saved. The read-only selected-method box is not.
                    _currentOrder.ShippingMethod = shippingMethodTextBox.Text;
                    _currentOrder.Note = noteTextBox.Text;
                    _currentOrder.Greeting = greetingTextBox.Text;
                    // A tracking number typed by hand is saved like any other field.
                    _currentOrder.tracking_no = trackingNumberTextbox.Text;

                    // The items list is rebuilt from the grid table. Rows the user removed are
                    // dropped, and item num values are not carried over.
                    int nbrows = itemsDataTable.Rows.Count;

                    List<WeFulfillITItem> items = new List<WeFulfillITItem>();

                    for (int i = 0; i < nbrows; i++)
                    {
                        DataRow currRow = itemsDataTable.Rows[i];
                        WeFulfillITItem item = new WeFulfillITItem();
                        // DBNull cells are skipped, so the item keeps its default for that field.
                        if (currRow["Price"].GetType() != typeof(DBNull)) item.UnitPrice = ConvertToPrice(((decimal)currRow["Price"]).ToString());
                        if (currRow["Product Name"].GetType() != typeof(DBNull)) item.Name = (string)currRow["Product Name"];
                        if (currRow["SKU"].GetType() != typeof(DBNull)) item.ProductId = (string)currRow["SKU"];
                        // Qty is stored as text, so it is parsed. A value such as "two" throws and
                        // nothing is written.
                        if (currRow["Qty"].GetType() != typeof(DBNull)) item.Quantity = int.Parse((string)currRow["Qty"]);

                        items.Add(item);
                        
                    }
                    // The new list replaces the old one whole, so items added by AddItemForm or
                    // the sample-kit button survive only because LoadOrder put them into the
                    // table.
                    _currentOrder.Items = items;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    // A half-copied order is not written to the database.
                    return;
                }

                // The write happens only after every field has been copied without error.
                _weFulfillITManager.UpdateOrder(_currentOrder);
            }

        }

        /// <summary>
        /// Used for totals and item prices, so every stored price uses a dot and exactly two
        /// decimals whatever the machine culture.
        /// </summary>
        public static string ConvertToPrice(string text)
        {
            // Normalises a price to two decimals with a dot, so "12.5" becomes "12.50". Parsing
            // uses the current culture. Text that is empty or not a number throws.
            return decimal.Parse(text).ToString("0.00", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The parsed decimal keeps the scale of the text, so "12.50" prints back as "12.50" and
        /// "12.5" as "12.5".
        /// </summary>
        public static decimal GetPrice(string value)
        {
            // Only the €, £ and $ signs are stripped, so "$12.50" gives 12.50. Any other currency
            // text, or thousands separators that the current culture does not accept, makes
            // decimal.Parse throw.
            decimal price = decimal.Parse(value.Replace("€", "").Replace("£", "").Replace("$", ""));
            return price;
        }

        /// <summary>
        /// Saves the shown order, moves one forward with wrap-around, and shows the order there.
        /// </summary>
        private void NextButtonClick(object sender, EventArgs e)
        {
            if (_requests.Count == 0)
                return;

            // Saving first keeps edits to the order being left.
            SaveOrder();
            // The index wraps around. With 3 orders, moving Next from index 2 goes to 0.
            _currentOrderIndex = (_currentOrderIndex + 1) % _requests.Count;
            // The index and the order are updated together, so _currentOrder keeps matching the
            // list entry.
            _currentOrder = _requests[_currentOrderIndex].Order;
            LoadOrder();
        }

        /// <summary>
        /// Saves the shown order and moves one back with wrap-around.
        /// </summary>
        private void PreviousButtonClick(object sender, EventArgs e)
        {
            if (_requests.Count == 0)
                return;

            SaveOrder();
            // Count is added before the modulo because C# % keeps the sign of a negative operand.
            // With 3 orders, moving Previous from index 0 gives (0 + 3 - 1) % 3 = 2.
            _currentOrderIndex = (_currentOrderIndex + _requests.Count - 1) % _requests.Count;
            _currentOrder = _requests[_currentOrderIndex].Order;
            LoadOrder();
        }

        /// <summary>
        /// Saves, submits, then moves on to the next order.
        /// </summary>
        private void SubmitOrderButtonClick(object sender, EventArgs e)
        {
            if (_requests.Count == 0)
                return;

            Cursor.Current = Cursors.WaitCursor;
            SaveOrder();
            // Only the shown order is submitted. CheckRules may ask the user one or more questions
            // first.
            SubmitIndividualOrder(_currentOrderIndex);
            Cursor.Current = Cursors.Default;
            // Moving to the next order also saves the current order again through NextButtonClick.
            nextButton.PerformClick();
        }

        /// <summary>
        /// Submits every order in the list in index order, each after its own CheckRules prompts.
        /// The shown order does not change.
        /// </summary>
        private void SubmitAllButtonClick(object sender, EventArgs e)
        {
            if (_requests.Count == 0)
                return;

            Cursor.Current = Cursors.WaitCursor;
            SaveOrder();
            // Only the order on screen is saved first. The other orders are submitted with their
            // values as last saved in memory.
            int size = _requests.Count;
            // The count is read once, and submitting does not add or remove requests.
            for (int index = 0; index < size; index++)
            {
                SubmitIndividualOrder(index);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Runs the checks for one request and submits it only if they pass, adding a success or
        /// failure line to the results box.
        /// </summary>
        private void SubmitIndividualOrder(int orderIndex)
        {
            WeFulfillITOrderRequest request = _requests[orderIndex];

            if (CheckRules(request))
            {
                // The manager returns the service reply as a string, and it is compared exactly
                // below.
                string status = _weFulfillITManager.SubmitOrder(request);
                // Only the exact reply "XML OK" counts as success. Anything else is reported as a
                // failure, and the order keeps its status.
                if (status == "XML OK")
                {
                    // Each result is appended on its own line, so results from several submissions
                    // build up until Clear is pressed.
                    resultsTextBox.Text += "Order # " + _requests[orderIndex].Order.id + " submitted successfully \r\n";
                    // Marking the order "In Progress" in memory and in the database means
                    // submitting it again brings up the already-submitted warning.
                    request.Order.order_status = "In Progress";
                    DBManager.SaveOrderStatus(oConn, request.Order.id, "In Progress");
                }
                else
                {
                    resultsTextBox.Text += "Order # " + _requests[orderIndex].Order.id + " failed \r\n";
                }
            }
        }

        /// <summary>
        /// Asks the user about unusual orders and returns true only when the last answer stands at
        /// Yes. Each question is shown only when its condition holds.
        /// </summary>
        private bool CheckRules(WeFulfillITOrderRequest request)
        {
            DialogResult result;

            // Index 0 is the "ship" entry for orders built in this form, because shipping is
            // always added before billing. So the name and country checked here belong to the
            // shipping address.
            string customerName = request.Order.AddressInfo[0].Name;
            // Both totals must parse as decimals, otherwise the method throws before any prompt is
            // shown.
            decimal grandTotal = decimal.Parse(request.Order.Totals.GrandTotal);
            string country = request.Order.AddressInfo[0].Country;
            decimal shipping = decimal.Parse(request.Order.Totals.Shipping);

            // Each prompt that the user answers with No stops the check at once. Only an answer of
            // Yes lets the later checks run.
            if (country != "CA" && country != "US")
            {
                result = MessageBox.Show("Warning. This order :\r\n" + customerName + "\r\nis not a North American order. Are you sure you want to submit it ?", "Warning", MessageBoxButtons.YesNo);
                if (result == DialogResult.No)
                    return false;
            }
            // Only "Active" counts as not yet submitted. Imported "New" orders and orders from the
            // New Order button both carry "Active".
            if (request.Order.order_status != "Active")
            {
                result = MessageBox.Show("Warning. This order :\r\n" + customerName + "\r\nhas already been submitted. Are you sure you want to submit it again ?", "Warning", MessageBoxButtons.YesNo);
                if (result == DialogResult.No)
                    return false;
            }
            if (request.Order.payment_status != "Settled")
            {
                // For settled orders this prompt is skipped and the answer counts as Yes.
                result = MessageBox.Show("Order Not Settled - \r\n" + customerName + "\r\n\r\nDo you want to include this order anyway?", "Do you want to include this order?", MessageBoxButtons.YesNo);
            }
            else
            {
                result = DialogResult.Yes;
            }
            // The empty-items prompt is shown only when the order is still accepted at this point.
            // If the payment prompt was answered No, it is skipped.
            if (result == DialogResult.Yes)
            {
                // if there is no item
                if (request.Order.Items.Count == 0)
                {
                    result = MessageBox.Show("There are no products listed.\r\n" + customerName + "\r\n\r\nDo you want to include this order anyway?", "Do you want to include this order?", MessageBoxButtons.YesNo);
                }
            }

            // if the shipping address is canada
            if (country == "CA")
            {
                MessageBox.Show("One order not being shipped because it is from Canada\r\n" + customerName);
                result = DialogResult.No;
            }

            // if there is no shipping and the usa order is less than 97 $
            if (result == DialogResult.Yes && shipping == 0 && grandTotal < 97 && country == "US")
            {
                result = MessageBox.Show("There is no shipping on this order to the United States \r\n" + customerName + "\r\nDo you want to ship it anyway?", "No shipping Charged", MessageBoxButtons.YesNo);
            }

            // A Yes from the last prompt shown, or from the settled default when no prompt changed
            // it, lets the order be submitted.
            return result == DialogResult.Yes;
        }

        private void ClearResultsButtonClick(object sender, EventArgs e)
        {
            resultsTextBox.Text = "";
        }

        /// <summary>
        /// Saves the shown order, lets AddItemForm change it, and then redraws it.
        /// </summary>
        private void AddItemButtonClick(object sender, EventArgs e)
        {
            if (_currentOrder != null)
            {
                // Saving first puts the grid edits into _currentOrder.Items before the dialog sees
                // that list.
                SaveOrder();
                // The dialog edits the current order object directly, and LoadOrder then shows its
                // changes.
                AddItemForm addItemForm = new AddItemForm(Mode.WeFulfillIT) { WeFulfillItOrder = _currentOrder };
                addItemForm.ShowDialog();
                // LoadOrder puts the dialog's changes on screen. They reach the database on the
                // next SaveOrder.
                LoadOrder();
            }
        }

        /// <summary>
        /// Creates an empty order, stores it at once, appends it to the list and shows it.
        /// </summary>
        private void NewOrderButtonClick(object sender, EventArgs e)
        {
            if (_currentOrder != null)
                SaveOrder();
            WeFulfillITOrderRequest request = new WeFulfillITOrderRequest();
            request.MerchantId = Settings.Default.weFulfillITMerchantID;
            request.MerchantName = Settings.Default.weFulfillITMerchantName;

            WeFulfillITOrder order = new WeFulfillITOrder();
            Random rand = new Random();
            // The temporary id is "TempOrdID" followed by 0–9998, so two new orders can receive
            // the same id.
            order.id = "TempOrdID" + rand.Next(9999);
            // A new order starts as "Settled" and "Active", so CheckRules asks neither the
            // unsettled nor the already-submitted question for it.
            order.payment_status = "Settled";
            order.order_status = "Active";

            // Totals section
            order.Totals = new WeFulfillITTotals();
            order.Totals.Shipping = "0.00";
            order.Totals.GrandTotal = "0.00";
            order.Totals.SubTotal = "0.00";
            order.Totals.Tax = "0.00";
            // Every total starts at "0.00", so the totals parse if the order is submitted
            // unchanged.
            order.Totals.Currency = "USD";

            // Address section
            order.AddressInfo = new List<WeFulfillITAddressInfo>();

            // The ship entry is added first so that CheckRules reads it at index 0, as for
            // imported orders.
            WeFulfillITAddressInfo shippingInfo = new WeFulfillITAddressInfo();
            shippingInfo.Address1 = "";
            shippingInfo.Address2 = "";
            shippingInfo.City = "";
            shippingInfo.State = "";
            shippingInfo.Country = "";
            shippingInfo.Company = "";
            shippingInfo.Zip = "";
            shippingInfo.Email = "";
            shippingInfo.Name = "";
            shippingInfo.Phone = "";
            shippingInfo.type = "ship";

            order.AddressInfo.Add(shippingInfo);

            WeFulfillITAddressInfo billingInfo = new WeFulfillITAddressInfo();
            billingInfo.Address1 = "";
            billingInfo.Address2 = "";
            billingInfo.City = "";
            billingInfo.State = "";
            billingInfo.Country = "";
            billingInfo.Company = "";
            billingInfo.Zip = "";
            billingInfo.Email = "";
            billingInfo.Name = "";
            billingInfo.Phone = "";
            billingInfo.type = "bill";

            order.AddressInfo.Add(billingInfo);


            order.ShippingMethod = "";

            // WeFulfillIT specifics

            order.ThirdPartyAccNo = "";

            // items

            order.Items = new List<WeFulfillITItem>();

            // business
            order.Deliver = "";
            order.Signature = "";
            order.Greeting = "";
            order.Note = "";
            order.ShippingMerchant = Settings.Default.weFulfillITMerchantName;

            //set the order GUID
            order.guid = _weFulfillITManager.CreateOrder(order);


            request.Order = order;

            // The new order goes at the end, whatever order is currently shown.
            _requests.Add(request);

            // The new order is appended and then shown as the last one.
            InitData(_requests.Count - 1);
        }

        /// <summary>
        /// Removes the ticked rows from the items table only. The order's Items list changes when
        /// SaveOrder next runs.
        /// </summary>
        private void DeleteButtonClick(object sender, EventArgs e)
        {
            // Rows are walked from the end, so removing one does not shift the indices of the rows
            // still to be visited.
            for (int i = itemsGridView.Rows.Count - 1; i >= 0; i--)
            {
                DataGridViewRow row = itemsGridView.Rows[i];
                // An unticked or never-touched check cell holds null, and Convert.ToBoolean turns
                // that into false.
                Boolean ischecked = Convert.ToBoolean(row.Cells["Check"].Value);
                if (ischecked)
                {
                    ((DataRowView)row.DataBoundItem).Row.Delete();
                }
            }

        }

        /// <summary>
        /// When a SKU or product name is picked, fills in the matching other column and defaults
        /// for quantity and price.
        /// </summary>
        private void ItemsGridViewCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            int rowIndex;
            // Column 0 is the Check column, so index 1 is SKU and index 2 is Product Name,
            // following the AddRange order in InitializeComponent.
            if (e.ColumnIndex == 1) // SKU
            {
                // To avoid this call twice (for a {"", valid_value} change) we compare with the rowIndex as well
                rowIndex = e.RowIndex;

                // Make sure the RowIndex is valid (not -1) 
                // before using it since the CellValueChanged event can fire for many cases, 
                // including when a column is added or removed, which would make its index -1
                if (rowIndex >= 0)
                {
                    DataGridViewRow gridRow = itemsGridView.Rows[rowIndex];

                    // The cell value is the SKU string chosen from the drop-down.
                    string SKU = (string)gridRow.Cells["SKU"].Value;

                    // An unknown SKU leaves the product name unchanged.
                    if (_productCodes.ContainsKey(SKU))
                    {
                        // Writing the product name changes another cell, which can raise this
                        // handler again for the Product Name column.
                        gridRow.Cells["ProductName"].Value = _productCodes[SKU];
                    }
                    // Qty is stored as a string ("1") because its DataColumn has no DataType set,
                    // so SaveOrder parses it back with int.Parse. Price is a decimal column.
                    if (gridRow.Cells["Qty"].Value is DBNull)
                    {
                        // A quantity of "1" is set only when the cell is still empty, so a
                        // quantity already typed is kept.
                        gridRow.Cells["Qty"].Value = "1";
                    }
                    if (gridRow.Cells["Price"].Value is DBNull)
                    {
                        // The price defaults to 0.00 only when the cell is empty.
                        gridRow.Cells["Price"].Value = 0.00m;
                    }
                }
            }
            else if (e.ColumnIndex == 2) // Product Name
            {
                // To avoid this call twice (for a {"", valid_value} change) we compare with the rowIndex as well
                rowIndex = e.RowIndex;

                // Make sure the RowIndex is valid (not -1) 
                // before using it since the CellValueChanged event can fire for many cases, 
                // including when a column is added or removed, which would make its index -1
                if (rowIndex >= 0)
                {
                    DataGridViewRow gridRow = itemsGridView.Rows[rowIndex];

                    // The name is read through the grid column name ProductName, not the table
                    // column name.
                    string productName = (string)gridRow.Cells["ProductName"].Value;

                    // Reverse lookup by name. If two SKUs share a name, the last one enumerated
                    // wins.
                    foreach (var item in _productCodes.Keys)
                    {
                        if (_productCodes[item] == productName)
                        {
                            gridRow.Cells["SKU"].Value = item;
                        }
                    }
                    // The same defaults as the SKU branch apply, so choosing either column first
                    // gives a row with Qty "1" and Price 0.00.
                    if (gridRow.Cells["Qty"].Value is DBNull)
                    {
                        gridRow.Cells["Qty"].Value = "1";
                    }
                    if (gridRow.Cells["Price"].Value is DBNull)
                    {
                        gridRow.Cells["Price"].Value = 0.00m;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the shipping method on the order object and redraws. Unlike the item buttons, this
        /// does not save first.
        /// </summary>
        private void FxspButtonClick(object sender, EventArgs e)
        {
            if (_currentOrder != null)
            {
                // Switching to FXSP clears any UPS third-party account.
                _currentOrder.ShippingMethod = "FXSP";
                _currentOrder.ThirdPartyAccNo = "";
                // LoadOrder redraws all controls from the order, so text typed since the last save
                // is replaced by the stored values.
                LoadOrder();
            }
        }

        /// <summary>
        /// Sets the UPS method together with its third-party account text, which the FXSP button
        /// clears again.
        /// </summary>
        private void UpsButtonClick(object sender, EventArgs e)
        {
            if (_currentOrder != null)
            {
                _currentOrder.ShippingMethod = "UPS7";
                _currentOrder.ThirdPartyAccNo = "UPS_ACCOUNT_NO";
                LoadOrder();
            }
        }

        /// <summary>
        /// Appends a free sample-kit line with a fixed SKU and redraws the grid.
        /// </summary>
        private void AddSampleKitButtonClick(object sender, EventArgs e)
        {
            if (_currentOrder != null)
            {
                SaveOrder();
                WeFulfillITItem item = new WeFulfillITItem();
                item.Name = "Sample Kit";
                item.ProductId = "2980-NC101";
                // A sample kit is a free line with quantity 1. SaveOrder runs first so screen
                // edits are not lost when LoadOrder redraws.
                item.UnitPrice = (0.00m).ToString();
                item.Quantity = 1;

                // The item goes straight into the order's list, and the next SaveOrder stores it
                // with the rest.
                _currentOrder.Items.Add(item);
                LoadOrder();
            }
        }

        /// <summary>
        /// Fills the business drop-down from the database when the form first loads.
        /// </summary>
        private void WeFulfillItFormLoad(object sender, EventArgs e)
        {
            
            try
            {
                // The using block closes the connection even when Fill throws.
                using (SqlConnection conn = oConn.GetConnection())
                {
                    //BUSINESS DROP DOWN
                    dt = new DataTable();
                    oCmd = new SqlCommand();
                    oCmd.Connection = conn;
                    oCmd.CommandTimeout = oConn.CommandTimeout;
                    // The command runs the GetBusinessLst stored procedure.
                    oCmd.CommandText = "GetBusinessLst";
                    oCmd.CommandType = CommandType.StoredProcedure;
                    da = new SqlDataAdapter(oCmd);
                    // Fill opens the connection if it is closed and puts every returned row into
                    // dt.
                    da.Fill(dt);

                    da = null;
                    oCmd.Connection.Close();

                    // DataSource is set first, and DisplayMember and ValueMember then pick the
                    // BusName and BusID columns.
                    cboBus.DataSource = dt;
                    cboBus.DisplayMember = "BusName";
                    cboBus.ValueMember = "BusID";
                    // Business 1 is selected by default, the same value passed to GetProductCodes
                    // when the products are loaded.
                    cboBus.SelectedValue = 1;
                }


            }
            catch (Exception ex)
            {
                // Any failure while loading resets the cursor and shows the message, and the
                // drop-down stays empty.
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "Error Occured in *Load WeFulfillITForm_Load...");
            }

        }

        /// <summary>
        /// Fetches the tracking number and ship date for the shown order and stores them.
        /// </summary>
        private void FetchTrackingDataButtonClick(object sender, EventArgs e)
        {
            if (_currentOrder != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                SaveOrder();
                // Saving first keeps screen edits. Loading after the fetch shows the new tracking
                // data, and the second save writes it to the database.
                LoadTrackingDataForCurrentOrder();
                // Without this LoadOrder, the second SaveOrder would copy the old tracking box
                // text back over the fetched tracking_no.
                LoadOrder();
                SaveOrder();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Asks the manager for tracking data by the current order id and copies it into the order
        /// in memory only.
        /// </summary>
        private void LoadTrackingDataForCurrentOrder()
        {
            // A null result means no tracking data, and the order is left unchanged.
            WeFulfillITTracking trackings = _weFulfillITManager.GetTrackingInfo(_currentOrder.id);
            if (trackings != null)
            {
                // Only the first tracking number is kept. When no tracking data comes back, the
                // order is left unchanged.
                _currentOrder.tracking_no = trackings.TRACKINGNO1;
                // The ship date text is converted by GetShipDate, which returns the default
                // DateTime for text it cannot match.
                _currentOrder.shipping_date = GetShipDate(trackings.SHIPDATE);
            }
        }

        /// <summary>
        /// Reads a month/day/two-digit-year date out of the tracking service's ship date text.
        /// </summary>
        private DateTime GetShipDate(string shipdate)
        {
            // When the text does not match the pattern, the default DateTime (1 January 0001) is
            // returned. LoadOrder then shows that date as the shipping date.
            DateTime result = new DateTime();

            // Only the first group of digit/digit/digit is used, and any time of day or other text
            // around it is ignored.
            Match mymatch = Regex.Match(shipdate, @"(\d+)/(\d+)/(\d+)");
            if (mymatch.Success)
            {
                int month = int.Parse(mymatch.Groups[1].Value);
                int day = int.Parse(mymatch.Groups[2].Value);
                int year = int.Parse(mymatch.Groups[3].Value);

                // The date is read as month/day/year with a two-digit year, so "3/7/14" becomes 7
                // March 2014. A month above 12 or a day past the end of the month makes the
                // DateTime constructor throw.
                result = new DateTime(2000 + year, month, day);

            }
            return result;
        }

        /// <summary>
        /// Creates a product for each inventory SKU that is unknown here and has stock, then
        /// reloads the product lists.
        /// </summary>
        private void SyncProductsButtonClick(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // The inventory is fetched once and compared against the codes loaded at startup or at
            // the last sync.
            WeFulfillITInventory inventory = _weFulfillITManager.GetInventory();
            // transform the keys to upper cases out of the db fetch
            Dictionary<string, string> upperCasedProductCodes = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> entry in _productCodes)
            {
                // Keys are upper-cased so the inventory comparison ignores case. Two database
                // codes that differ only in case would make Add throw.
                upperCasedProductCodes.Add(entry.Key.ToUpper(), entry.Value);
            }
            foreach (WeFulfillITInventoryItem item in inventory.InventoryItems)
            {
                // Only products that are unknown here and have a positive TOTAL are created. TOTAL
                // must be an integer string.
                if (!upperCasedProductCodes.ContainsKey(item.SKU.ToUpper()) && int.Parse(item.TOTAL) > 0)
                {
                    // Only the SKU is passed when the product is created. The name shown
                    // afterwards is whatever the database returns on the reload.
                    _weFulfillITManager.CreateProduct(item.SKU);
                }
            }
            // Reloading refreshes _productCodes and the grid's drop-down lists so they include the
            // new products.
            LoadProductsFromDB();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Loads a single order by the typed id and shows it.
        /// </summary>
        private void findOrderButton_Click(object sender, EventArgs e)
        {
			// find order in the system

            string orderToFind = orderIDTextBox.Text;

            // An empty id stops the search before the database is queried, and the current list
            // stays as it is.
            if (orderToFind == "")
            {
                MessageBox.Show("Please enter an order ID");
                return;
            }

            // A separate manager instance is used for this lookup.
            WeFulfillITManager weFulfillManager = new WeFulfillITManager();

            // The found order replaces the whole working list. Unsaved edits on the current screen
            // are not saved first.
            _requests = weFulfillManager.GetOrderRequestsFromDB(new List<string>(new string[] { orderToFind } ));

            // When nothing is found, the list is already empty, so InitData(0) blanks the form
            // after the message.
            if (_requests.Count > 0)
            {
                InitData(0);
            }
            else
            {
                MessageBox.Show("This order ID was not found in the database");
                InitData(0);
            }
        }

        private void bttnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Replaces the working list with every stored order that has no tracking number yet.
        /// </summary>
        private void loadOrdersNoTrackingButton_Click(object sender, EventArgs e)
        {
			// load all orders without a tracking number
            _requests = _weFulfillITManager.GetOrderRequestsNoTracking();

            if (_requests.Count > 0)
            {
                InitData(0);
            }
            else
            {
                MessageBox.Show("No orders w/o a Tracking # have been found in the database");
                InitData(0);
            }
        }

        /// <summary>
        /// Visits each order once, starting at the shown one, fetching and saving its tracking
        /// data.
        /// </summary>
        private void FetchTrackingDataAllButton_Click(object sender, EventArgs e)
        {
            if (_currentOrder != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                SaveOrder();
                // The loop runs once per request. Each pass fetches for the current order, and the
                // Next click saves it and moves on, wrapping, so every order is visited once,
                // starting from the one on screen.
                foreach (var req in _requests)
                {
                    LoadTrackingDataForCurrentOrder();
                    // LoadOrder puts the fetched number into the tracking box, so the SaveOrder
                    // inside the Next click stores it instead of the old text.
                    LoadOrder();
                    // PerformClick runs NextButtonClick, which saves this order and makes the next
                    // one current for the following pass.
                    nextButton.PerformClick();
					// force the program to redraw to avoid the present not responding message
                    Application.DoEvents();
                }
                Cursor.Current = Cursors.Default;
            }

        }

        /// <summary>
        /// After the user confirms, deletes the shown order in the database and removes it from the
        /// list.
        /// </summary>
        private void deleteOrderButton_Click(object sender, EventArgs e)
        {
            if (_currentOrder != null)
            {
                DialogResult result = MessageBox.Show("Are you sure you want to delete the current order ?", "Delete Order", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
					// delete order from the server
                    _weFulfillITManager.DeleteOrder(_currentOrder.id);
					// delete order from the request list
                    _requests.RemoveAt(_currentOrderIndex);
                    // After deleting, the view goes back to the first remaining order, or to the
                    // blank form when none are left.
                    InitData(0);
                }
            }
        }

        /// <summary>
        /// Disposes the component container when there is one, then lets the base form dispose the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their events. It sets the grid's combo and text columns
        /// bound to the items table, a string Qty column and a decimal Price column, the fixed
        /// Deliver and Signature choices, and the Load handler that fills the business list. Column
        /// order in the grid is Check, SKU, ProductName, Qty, Price, which the cell-changed handler
        /// depends on.
        /// </summary>
        private void InitializeComponent()
        {
            this.importXMLButton = new Button();
            this.ordersCountLabel = new Label();
            this.billingNameTextBox = new TextBox();
            this.groupBox1 = new GroupBox();
            this.billingCompanyTextBox = new TextBox();
            this.billingPhoneTextBox = new TextBox();
            this.billingPostcodeTextBox = new TextBox();
            this.billingCountryTextBox = new TextBox();
            this.billingStateTextBox = new TextBox();
            this.label11 = new Label();
            this.billingCityTextBox = new TextBox();
            this.label10 = new Label();
            this.label7 = new Label();
            this.label8 = new Label();
            this.billingAddress2TextBox = new TextBox();
            this.label6 = new Label();
            this.billingAddress1TextBox = new TextBox();
            this.label5 = new Label();
            this.billingEmailTextBox = new TextBox();
            this.label4 = new Label();
            this.label9 = new Label();
            this.label3 = new Label();
            this.label1 = new Label();
            this.nextButton = new Button();
            this.previousButton = new Button();
            this.splitContainer1 = new SplitContainer();
            this.clearResultsButton = new Button();
            this.label27 = new Label();
            this.resultsTextBox = new TextBox();
            this.groupBox2 = new GroupBox();
            this.shippingCompanyTextBox = new TextBox();
            this.shippingPhoneTextBox = new TextBox();
            this.shippingPostcodeTextBox = new TextBox();
            this.shippingCountryTextBox = new TextBox();
            this.shippingStateTextBox = new TextBox();
            this.label12 = new Label();
            this.shippingCityTextBox = new TextBox();
            this.label13 = new Label();
            this.label14 = new Label();
            this.label15 = new Label();
            this.shippingAddress2TextBox = new TextBox();
            this.label16 = new Label();
            this.shippingAddress1TextBox = new TextBox();
            this.label17 = new Label();
            this.shippingEmailTextBox = new TextBox();
            this.shippingNameTextBox = new TextBox();
            this.label18 = new Label();
            this.label19 = new Label();
            this.label20 = new Label();
            this.label21 = new Label();
            this.itemsGridView = new DataGridView();
            this.Check = new DataGridViewCheckBoxColumn();
            this.SKU = new DataGridViewComboBoxColumn();
            this.ProductName = new DataGridViewComboBoxColumn();
            this.Qty = new DataGridViewTextBoxColumn();
            this.Price = new DataGridViewTextBoxColumn();
            this.itemsDataSet = new DataSet();
            this.itemsDataTable = new DataTable();
            this.dataColumn1 = new DataColumn();
            this.dataColumn2 = new DataColumn();
            this.dataColumn3 = new DataColumn();
            this.dataColumn4 = new DataColumn();
            this.label22 = new Label();
            this.groupBox3 = new GroupBox();
            this.label42 = new Label();
            this.shippingDateLabel = new Label();
            this.label41 = new Label();
            this.label39 = new Label();
            this.addSampleKitButton = new Button();
            this.addItemButton = new Button();
            this.UPSButton = new Button();
            this.FXSPButton = new Button();
            this.deleteButton = new Button();
            this.signatureComboBox = new ComboBox();
            this.deliverComboBox = new ComboBox();
            this.label28 = new Label();
            this.label38 = new Label();
            this.label37 = new Label();
            this.label32 = new Label();
            this.orderStatusLabel = new Label();
            this.label36 = new Label();
            this.paymentStatusLabel = new Label();
            this.label25 = new Label();
            this.noteTextBox = new TextBox();
            this.greetingTextBox = new TextBox();
            this.label34 = new Label();
            this.thirdPartyAccNoTextBox = new TextBox();
            this.shippingMethodTextBox = new TextBox();
            this.label23 = new Label();
            this.label30 = new Label();
            this.label31 = new Label();
            this.label33 = new Label();
            this.selectedShippingTextBox = new TextBox();
            this.clientRefTextBox = new TextBox();
            this.label29 = new Label();
            this.shippingTextBox = new TextBox();
            this.label35 = new Label();
            this.label26 = new Label();
            this.label2 = new Label();
            this.label24 = new Label();
            this.taxTextBox = new TextBox();
            this.grandTotalTextBox = new TextBox();
            this.subTotalTextBox = new TextBox();
            this.groupBox5 = new GroupBox();
            this.loadOrdersNoTrackingButton = new Button();
            this.FetchTrackingDataAllButton = new Button();
            this.bttnExit = new Button();
            this.label40 = new Label();
            this.findOrderButton = new Button();
            this.orderIDTextBox = new TextBox();
            this.syncProductsButton = new Button();
            this.FetchTrackingDataButton = new Button();
            this.cboBus = new ComboBox();
            this.lblBusiness = new Label();
            this.newOrderButton = new Button();
            this.submitAllButton = new Button();
            this.submitOrderButton = new Button();
            this.trackingNumberTextbox = new TextBox();
            this.deleteOrderButton = new Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.itemsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsDataTable)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // importXMLButton
            // 
            this.importXMLButton.Location = new Point(19, 129);
            this.importXMLButton.Name = "importXMLButton";
            this.importXMLButton.Size = new Size(93, 23);
            this.importXMLButton.TabIndex = 31;
            this.importXMLButton.Text = "Import Xml File";
            this.importXMLButton.UseVisualStyleBackColor = true;
            this.importXMLButton.Click += new EventHandler(this.ImportXMLButtonClick);
            // 
            // ordersCountLabel
            // 
            this.ordersCountLabel.AutoSize = true;
            this.ordersCountLabel.Location = new Point(38, 195);
            this.ordersCountLabel.Name = "ordersCountLabel";
            this.ordersCountLabel.Size = new Size(54, 13);
            this.ordersCountLabel.TabIndex = 2;
            this.ordersCountLabel.Text = "Order # / ";
            // 
            // billingNameTextBox
            // 
            this.billingNameTextBox.Location = new Point(71, 18);
            this.billingNameTextBox.Name = "billingNameTextBox";
            this.billingNameTextBox.Size = new Size(287, 20);
            this.billingNameTextBox.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.billingCompanyTextBox);
            this.groupBox1.Controls.Add(this.billingPhoneTextBox);
            this.groupBox1.Controls.Add(this.billingPostcodeTextBox);
            this.groupBox1.Controls.Add(this.billingCountryTextBox);
            this.groupBox1.Controls.Add(this.billingStateTextBox);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.billingCityTextBox);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.billingAddress2TextBox);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.billingAddress1TextBox);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.billingEmailTextBox);
            this.groupBox1.Controls.Add(this.billingNameTextBox);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new Point(13, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(380, 286);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Billing Contact";
            // 
            // billingCompanyTextBox
            // 
            this.billingCompanyTextBox.Location = new Point(71, 252);
            this.billingCompanyTextBox.Name = "billingCompanyTextBox";
            this.billingCompanyTextBox.Size = new Size(288, 20);
            this.billingCompanyTextBox.TabIndex = 9;
            // 
            // billingPhoneTextBox
            // 
            this.billingPhoneTextBox.Location = new Point(71, 226);
            this.billingPhoneTextBox.Name = "billingPhoneTextBox";
            this.billingPhoneTextBox.Size = new Size(288, 20);
            this.billingPhoneTextBox.TabIndex = 8;
            // 
            // billingPostcodeTextBox
            // 
            this.billingPostcodeTextBox.Location = new Point(71, 200);
            this.billingPostcodeTextBox.Name = "billingPostcodeTextBox";
            this.billingPostcodeTextBox.Size = new Size(288, 20);
            this.billingPostcodeTextBox.TabIndex = 7;
            // 
            // billingCountryTextBox
            // 
            this.billingCountryTextBox.Location = new Point(71, 174);
            this.billingCountryTextBox.Name = "billingCountryTextBox";
            this.billingCountryTextBox.Size = new Size(288, 20);
            this.billingCountryTextBox.TabIndex = 6;
            // 
            // billingStateTextBox
            // 
            this.billingStateTextBox.Location = new Point(71, 148);
            this.billingStateTextBox.Name = "billingStateTextBox";
            this.billingStateTextBox.Size = new Size(288, 20);
            this.billingStateTextBox.TabIndex = 5;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(15, 230);
            this.label11.Name = "label11";
            this.label11.Size = new Size(38, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Phone";
            // 
            // billingCityTextBox
            // 
            this.billingCityTextBox.Location = new Point(71, 122);
            this.billingCityTextBox.Name = "billingCityTextBox";
            this.billingCityTextBox.Size = new Size(287, 20);
            this.billingCityTextBox.TabIndex = 4;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(15, 204);
            this.label10.Name = "label10";
            this.label10.Size = new Size(53, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "PostCode";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(15, 256);
            this.label7.Name = "label7";
            this.label7.Size = new Size(51, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Company";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(15, 178);
            this.label8.Name = "label8";
            this.label8.Size = new Size(43, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Country";
            // 
            // billingAddress2TextBox
            // 
            this.billingAddress2TextBox.Location = new Point(71, 96);
            this.billingAddress2TextBox.Name = "billingAddress2TextBox";
            this.billingAddress2TextBox.Size = new Size(288, 20);
            this.billingAddress2TextBox.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(15, 152);
            this.label6.Name = "label6";
            this.label6.Size = new Size(32, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "State";
            // 
            // billingAddress1TextBox
            // 
            this.billingAddress1TextBox.Location = new Point(71, 70);
            this.billingAddress1TextBox.Name = "billingAddress1TextBox";
            this.billingAddress1TextBox.Size = new Size(287, 20);
            this.billingAddress1TextBox.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(15, 126);
            this.label5.Name = "label5";
            this.label5.Size = new Size(24, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "City";
            // 
            // billingEmailTextBox
            // 
            this.billingEmailTextBox.Location = new Point(71, 44);
            this.billingEmailTextBox.Name = "billingEmailTextBox";
            this.billingEmailTextBox.Size = new Size(287, 20);
            this.billingEmailTextBox.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(15, 100);
            this.label4.Name = "label4";
            this.label4.Size = new Size(51, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Address2";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(15, 48);
            this.label9.Name = "label9";
            this.label9.Size = new Size(32, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Email";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(15, 74);
            this.label3.Name = "label3";
            this.label3.Size = new Size(51, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Address1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(15, 22);
            this.label1.Name = "label1";
            this.label1.Size = new Size(35, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name";
            // 
            // nextButton
            // 
            this.nextButton.Location = new Point(19, 227);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new Size(93, 23);
            this.nextButton.TabIndex = 33;
            this.nextButton.Text = "Next Order";
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.Click += new EventHandler(this.NextButtonClick);
            // 
            // previousButton
            // 
            this.previousButton.Location = new Point(19, 262);
            this.previousButton.Name = "previousButton";
            this.previousButton.Size = new Size(93, 23);
            this.previousButton.TabIndex = 34;
            this.previousButton.Text = "Previous Order";
            this.previousButton.UseVisualStyleBackColor = true;
            this.previousButton.Click += new EventHandler(this.PreviousButtonClick);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.AutoScroll = true;
            this.splitContainer1.Panel1.Controls.Add(this.clearResultsButton);
            this.splitContainer1.Panel1.Controls.Add(this.label27);
            this.splitContainer1.Panel1.Controls.Add(this.resultsTextBox);
            this.splitContainer1.Panel1.Controls.Add(this.groupBox2);
            this.splitContainer1.Panel1.Controls.Add(this.itemsGridView);
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            this.splitContainer1.Panel1.Controls.Add(this.label22);
            this.splitContainer1.Panel1.Controls.Add(this.groupBox3);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.deleteOrderButton);
            this.splitContainer1.Panel2.Controls.Add(this.loadOrdersNoTrackingButton);
            this.splitContainer1.Panel2.Controls.Add(this.FetchTrackingDataAllButton);
            this.splitContainer1.Panel2.Controls.Add(this.bttnExit);
            this.splitContainer1.Panel2.Controls.Add(this.label40);
            this.splitContainer1.Panel2.Controls.Add(this.findOrderButton);
            this.splitContainer1.Panel2.Controls.Add(this.orderIDTextBox);
            this.splitContainer1.Panel2.Controls.Add(this.syncProductsButton);
            this.splitContainer1.Panel2.Controls.Add(this.FetchTrackingDataButton);
            this.splitContainer1.Panel2.Controls.Add(this.cboBus);
            this.splitContainer1.Panel2.Controls.Add(this.lblBusiness);
            this.splitContainer1.Panel2.Controls.Add(this.newOrderButton);
            this.splitContainer1.Panel2.Controls.Add(this.submitAllButton);
            this.splitContainer1.Panel2.Controls.Add(this.submitOrderButton);
            this.splitContainer1.Panel2.Controls.Add(this.ordersCountLabel);
            this.splitContainer1.Panel2.Controls.Add(this.previousButton);
            this.splitContainer1.Panel2.Controls.Add(this.importXMLButton);
            this.splitContainer1.Panel2.Controls.Add(this.nextButton);
            this.splitContainer1.Size = new Size(967, 758);
            this.splitContainer1.SplitterDistance = 838;
            this.splitContainer1.TabIndex = 6;
            // 
            // clearResultsButton
            // 
            this.clearResultsButton.Location = new Point(17, 639);
            this.clearResultsButton.Name = "clearResultsButton";
            this.clearResultsButton.Size = new Size(93, 23);
            this.clearResultsButton.TabIndex = 37;
            this.clearResultsButton.Text = "Clear";
            this.clearResultsButton.UseVisualStyleBackColor = true;
            this.clearResultsButton.Click += new EventHandler(this.ClearResultsButtonClick);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label27.Location = new Point(25, 598);
            this.label27.Name = "label27";
            this.label27.Size = new Size(78, 24);
            this.label27.TabIndex = 7;
            this.label27.Text = "Results";
            // 
            // resultsTextBox
            // 
            this.resultsTextBox.BackColor = Color.WhiteSmoke;
            this.resultsTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.resultsTextBox.Location = new Point(123, 581);
            this.resultsTextBox.Multiline = true;
            this.resultsTextBox.Name = "resultsTextBox";
            this.resultsTextBox.ReadOnly = true;
            this.resultsTextBox.ScrollBars = ScrollBars.Vertical;
            this.resultsTextBox.Size = new Size(678, 116);
            this.resultsTextBox.TabIndex = 6;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.shippingCompanyTextBox);
            this.groupBox2.Controls.Add(this.shippingPhoneTextBox);
            this.groupBox2.Controls.Add(this.shippingPostcodeTextBox);
            this.groupBox2.Controls.Add(this.shippingCountryTextBox);
            this.groupBox2.Controls.Add(this.shippingStateTextBox);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.shippingCityTextBox);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.shippingAddress2TextBox);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.shippingAddress1TextBox);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.shippingEmailTextBox);
            this.groupBox2.Controls.Add(this.shippingNameTextBox);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Location = new Point(421, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(380, 286);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Shipping Contact";
            // 
            // shippingCompanyTextBox
            // 
            this.shippingCompanyTextBox.Location = new Point(71, 252);
            this.shippingCompanyTextBox.Name = "shippingCompanyTextBox";
            this.shippingCompanyTextBox.Size = new Size(288, 20);
            this.shippingCompanyTextBox.TabIndex = 19;
            // 
            // shippingPhoneTextBox
            // 
            this.shippingPhoneTextBox.Location = new Point(71, 226);
            this.shippingPhoneTextBox.Name = "shippingPhoneTextBox";
            this.shippingPhoneTextBox.Size = new Size(288, 20);
            this.shippingPhoneTextBox.TabIndex = 18;
            // 
            // shippingPostcodeTextBox
            // 
            this.shippingPostcodeTextBox.Location = new Point(71, 200);
            this.shippingPostcodeTextBox.Name = "shippingPostcodeTextBox";
            this.shippingPostcodeTextBox.Size = new Size(288, 20);
            this.shippingPostcodeTextBox.TabIndex = 17;
            // 
            // shippingCountryTextBox
            // 
            this.shippingCountryTextBox.Location = new Point(71, 174);
            this.shippingCountryTextBox.Name = "shippingCountryTextBox";
            this.shippingCountryTextBox.Size = new Size(288, 20);
            this.shippingCountryTextBox.TabIndex = 16;
            // 
            // shippingStateTextBox
            // 
            this.shippingStateTextBox.Location = new Point(71, 148);
            this.shippingStateTextBox.Name = "shippingStateTextBox";
            this.shippingStateTextBox.Size = new Size(288, 20);
            this.shippingStateTextBox.TabIndex = 15;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(15, 230);
            this.label12.Name = "label12";
            this.label12.Size = new Size(38, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Phone";
            // 
            // shippingCityTextBox
            // 
            this.shippingCityTextBox.Location = new Point(71, 122);
            this.shippingCityTextBox.Name = "shippingCityTextBox";
            this.shippingCityTextBox.Size = new Size(288, 20);
            this.shippingCityTextBox.TabIndex = 14;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(15, 204);
            this.label13.Name = "label13";
            this.label13.Size = new Size(53, 13);
            this.label13.TabIndex = 0;
            this.label13.Text = "PostCode";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(15, 256);
            this.label14.Name = "label14";
            this.label14.Size = new Size(51, 13);
            this.label14.TabIndex = 0;
            this.label14.Text = "Company";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new Point(15, 178);
            this.label15.Name = "label15";
            this.label15.Size = new Size(43, 13);
            this.label15.TabIndex = 0;
            this.label15.Text = "Country";
            // 
            // shippingAddress2TextBox
            // 
            this.shippingAddress2TextBox.Location = new Point(71, 96);
            this.shippingAddress2TextBox.Name = "shippingAddress2TextBox";
            this.shippingAddress2TextBox.Size = new Size(288, 20);
            this.shippingAddress2TextBox.TabIndex = 13;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new Point(15, 152);
            this.label16.Name = "label16";
            this.label16.Size = new Size(32, 13);
            this.label16.TabIndex = 0;
            this.label16.Text = "State";
            // 
            // shippingAddress1TextBox
            // 
            this.shippingAddress1TextBox.Location = new Point(71, 70);
            this.shippingAddress1TextBox.Name = "shippingAddress1TextBox";
            this.shippingAddress1TextBox.Size = new Size(287, 20);
            this.shippingAddress1TextBox.TabIndex = 12;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new Point(15, 126);
            this.label17.Name = "label17";
            this.label17.Size = new Size(24, 13);
            this.label17.TabIndex = 0;
            this.label17.Text = "City";
            // 
            // shippingEmailTextBox
            // 
            this.shippingEmailTextBox.Location = new Point(71, 44);
            this.shippingEmailTextBox.Name = "shippingEmailTextBox";
            this.shippingEmailTextBox.Size = new Size(287, 20);
            this.shippingEmailTextBox.TabIndex = 11;
            // 
            // shippingNameTextBox
            // 
            this.shippingNameTextBox.Location = new Point(71, 18);
            this.shippingNameTextBox.Name = "shippingNameTextBox";
            this.shippingNameTextBox.Size = new Size(287, 20);
            this.shippingNameTextBox.TabIndex = 10;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new Point(15, 100);
            this.label18.Name = "label18";
            this.label18.Size = new Size(51, 13);
            this.label18.TabIndex = 0;
            this.label18.Text = "Address2";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new Point(15, 48);
            this.label19.Name = "label19";
            this.label19.Size = new Size(32, 13);
            this.label19.TabIndex = 0;
            this.label19.Text = "Email";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new Point(15, 74);
            this.label20.Name = "label20";
            this.label20.Size = new Size(51, 13);
            this.label20.TabIndex = 0;
            this.label20.Text = "Address1";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new Point(15, 22);
            this.label21.Name = "label21";
            this.label21.Size = new Size(35, 13);
            this.label21.TabIndex = 0;
            this.label21.Text = "Name";
            // 
            // itemsGridView
            // 
            this.itemsGridView.AutoGenerateColumns = false;
            this.itemsGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.itemsGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.Check,
            this.SKU,
            this.ProductName,
            this.Qty,
            this.Price});
            this.itemsGridView.DataSource = this.itemsDataSet;
            this.itemsGridView.Location = new Point(390, 331);
            this.itemsGridView.Name = "itemsGridView";
            this.itemsGridView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.itemsGridView.RowHeadersVisible = false;
            this.itemsGridView.Size = new Size(439, 125);
            this.itemsGridView.TabIndex = 5;
            this.itemsGridView.CellValueChanged += new DataGridViewCellEventHandler(this.ItemsGridViewCellValueChanged);
            // 
            // Check
            // 
            this.Check.HeaderText = "";
            this.Check.Name = "Check";
            this.Check.Width = 21;
            // 
            // SKU
            // 
            this.SKU.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.SKU.DataPropertyName = "SKU";
            this.SKU.HeaderText = "SKU";
            this.SKU.Name = "SKU";
            this.SKU.Resizable = DataGridViewTriState.True;
            this.SKU.SortMode = DataGridViewColumnSortMode.Automatic;
            this.SKU.Width = 54;
            // 
            // ProductName
            // 
            this.ProductName.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.ProductName.DataPropertyName = "Product Name";
            this.ProductName.HeaderText = "Product Name";
            this.ProductName.Name = "ProductName";
            this.ProductName.Resizable = DataGridViewTriState.True;
            this.ProductName.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // Qty
            // 
            this.Qty.DataPropertyName = "Qty";
            this.Qty.HeaderText = "Qty";
            this.Qty.Name = "Qty";
            this.Qty.Width = 30;
            // 
            // Price
            // 
            this.Price.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Price.DataPropertyName = "Price";
            this.Price.HeaderText = "Price";
            this.Price.Name = "Price";
            this.Price.Width = 56;
            // 
            // itemsDataSet
            // 
            this.itemsDataSet.DataSetName = "NewDataSet";
            this.itemsDataSet.Tables.AddRange(new DataTable[] {
            this.itemsDataTable});
            // 
            // itemsDataTable
            // 
            this.itemsDataTable.Columns.AddRange(new DataColumn[] {
            this.dataColumn1,
            this.dataColumn2,
            this.dataColumn3,
            this.dataColumn4});
            this.itemsDataTable.TableName = "itemsDataTable";
            // 
            // dataColumn1
            // 
            this.dataColumn1.Caption = "SKU";
            this.dataColumn1.ColumnName = "SKU";
            // 
            // dataColumn2
            // 
            this.dataColumn2.Caption = "Product Name";
            this.dataColumn2.ColumnName = "Product Name";
            // 
            // dataColumn3
            // 
            this.dataColumn3.Caption = "Qty";
            this.dataColumn3.ColumnName = "Qty";
            // 
            // dataColumn4
            // 
            this.dataColumn4.ColumnName = "Price";
            this.dataColumn4.DataType = typeof(decimal);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new Point(55, 313);
            this.label22.Name = "label22";
            this.label22.Size = new Size(43, 13);
            this.label22.TabIndex = 0;
            this.label22.Text = "Order #";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.trackingNumberTextbox);
            this.groupBox3.Controls.Add(this.label42);
            this.groupBox3.Controls.Add(this.shippingDateLabel);
            this.groupBox3.Controls.Add(this.label41);
            this.groupBox3.Controls.Add(this.label39);
            this.groupBox3.Controls.Add(this.addSampleKitButton);
            this.groupBox3.Controls.Add(this.addItemButton);
            this.groupBox3.Controls.Add(this.UPSButton);
            this.groupBox3.Controls.Add(this.FXSPButton);
            this.groupBox3.Controls.Add(this.deleteButton);
            this.groupBox3.Controls.Add(this.signatureComboBox);
            this.groupBox3.Controls.Add(this.deliverComboBox);
            this.groupBox3.Controls.Add(this.label28);
            this.groupBox3.Controls.Add(this.label38);
            this.groupBox3.Controls.Add(this.label37);
            this.groupBox3.Controls.Add(this.label32);
            this.groupBox3.Controls.Add(this.orderStatusLabel);
            this.groupBox3.Controls.Add(this.label36);
            this.groupBox3.Controls.Add(this.paymentStatusLabel);
            this.groupBox3.Controls.Add(this.label25);
            this.groupBox3.Controls.Add(this.noteTextBox);
            this.groupBox3.Controls.Add(this.greetingTextBox);
            this.groupBox3.Controls.Add(this.label34);
            this.groupBox3.Controls.Add(this.thirdPartyAccNoTextBox);
            this.groupBox3.Controls.Add(this.shippingMethodTextBox);
            this.groupBox3.Controls.Add(this.label23);
            this.groupBox3.Controls.Add(this.label30);
            this.groupBox3.Controls.Add(this.label31);
            this.groupBox3.Controls.Add(this.label33);
            this.groupBox3.Controls.Add(this.selectedShippingTextBox);
            this.groupBox3.Controls.Add(this.clientRefTextBox);
            this.groupBox3.Controls.Add(this.label29);
            this.groupBox3.Controls.Add(this.shippingTextBox);
            this.groupBox3.Controls.Add(this.label35);
            this.groupBox3.Controls.Add(this.label26);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.label24);
            this.groupBox3.Controls.Add(this.taxTextBox);
            this.groupBox3.Controls.Add(this.grandTotalTextBox);
            this.groupBox3.Controls.Add(this.subTotalTextBox);
            this.groupBox3.Controls.Add(this.groupBox5);
            this.groupBox3.Location = new Point(13, 296);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(822, 280);
            this.groupBox3.TabIndex = 10;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Order Data";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new Point(712, 196);
            this.label42.Name = "label42";
            this.label42.Size = new Size(0, 13);
            this.label42.TabIndex = 36;
            this.label42.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // shippingDateLabel
            // 
            this.shippingDateLabel.AutoSize = true;
            this.shippingDateLabel.Location = new Point(712, 196);
            this.shippingDateLabel.Name = "shippingDateLabel";
            this.shippingDateLabel.Size = new Size(0, 13);
            this.shippingDateLabel.TabIndex = 35;
            this.shippingDateLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new Point(701, 175);
            this.label41.Name = "label41";
            this.label41.Size = new Size(74, 13);
            this.label41.TabIndex = 32;
            this.label41.Text = "Shipping Date";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new Point(701, 228);
            this.label39.Name = "label39";
            this.label39.Size = new Size(59, 13);
            this.label39.TabIndex = 32;
            this.label39.Text = "Tracking #";
            // 
            // addSampleKitButton
            // 
            this.addSampleKitButton.Location = new Point(548, 251);
            this.addSampleKitButton.Name = "addSampleKitButton";
            this.addSampleKitButton.Size = new Size(97, 23);
            this.addSampleKitButton.TabIndex = 31;
            this.addSampleKitButton.Text = "Add Sample Kit";
            this.addSampleKitButton.UseVisualStyleBackColor = true;
            this.addSampleKitButton.Click += new EventHandler(this.AddSampleKitButtonClick);
            // 
            // UPSButton
            // 
            this.UPSButton.Location = new Point(467, 251);
            this.UPSButton.Name = "UPSButton";
            this.UPSButton.Size = new Size(75, 23);
            this.UPSButton.TabIndex = 31;
            this.UPSButton.Text = "UPS";
            this.UPSButton.UseVisualStyleBackColor = true;
            this.UPSButton.Click += new EventHandler(this.UpsButtonClick);
            // 
            // FXSPButton
            // 
            this.FXSPButton.Location = new Point(386, 251);
            this.FXSPButton.Name = "FXSPButton";
            this.FXSPButton.Size = new Size(75, 23);
            this.FXSPButton.TabIndex = 31;
            this.FXSPButton.Text = "FXSP";
            this.FXSPButton.UseVisualStyleBackColor = true;
            this.FXSPButton.Click += new EventHandler(this.FxspButtonClick);
            // 
            // deleteButton
            // 
            this.deleteButton.Location = new Point(496, 9);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new Size(135, 22);
            this.deleteButton.TabIndex = 30;
            this.deleteButton.Text = "Delete Selected Items";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new EventHandler(this.DeleteButtonClick);
            // 
            // addItemButton
            // 
            this.addItemButton.Location = new Point(637, 9);
            this.addItemButton.Name = "addItemButton";
            this.addItemButton.Size = new Size(75, 22);
            this.addItemButton.TabIndex = 32;
            this.addItemButton.Text = "Add Item";
            this.addItemButton.UseVisualStyleBackColor = true;
            this.addItemButton.Click += new EventHandler(this.AddItemButtonClick);
            // 
            // signatureComboBox
            // 
            this.signatureComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.signatureComboBox.FormattingEnabled = true;
            this.signatureComboBox.Items.AddRange(new object[] {
            "",
            "SIG1",
            "SIG2"});
            this.signatureComboBox.Location = new Point(158, 100);
            this.signatureComboBox.Name = "signatureComboBox";
            this.signatureComboBox.Size = new Size(201, 21);
            this.signatureComboBox.TabIndex = 22;
            // 
            // deliverComboBox
            // 
            this.deliverComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.deliverComboBox.FormattingEnabled = true;
            this.deliverComboBox.Items.AddRange(new object[] {
            "Commercial",
            "Residential"});
            this.deliverComboBox.Location = new Point(158, 77);
            this.deliverComboBox.Name = "deliverComboBox";
            this.deliverComboBox.Size = new Size(201, 21);
            this.deliverComboBox.TabIndex = 22;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new Point(384, 227);
            this.label28.Name = "label28";
            this.label28.Size = new Size(81, 13);
            this.label28.TabIndex = 8;
            this.label28.Text = "Payment Status";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new Point(526, 227);
            this.label38.Name = "label38";
            this.label38.Size = new Size(66, 13);
            this.label38.TabIndex = 8;
            this.label38.Text = "Order Status";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new Point(600, 227);
            this.label37.Name = "label37";
            this.label37.Size = new Size(0, 13);
            this.label37.TabIndex = 9;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new Point(13, 35);
            this.label32.Name = "label32";
            this.label32.Size = new Size(129, 13);
            this.label32.TabIndex = 0;
            this.label32.Text = "Selected shipping method";
            // 
            // orderStatusLabel
            // 
            this.orderStatusLabel.AutoSize = true;
            this.orderStatusLabel.Location = new Point(600, 227);
            this.orderStatusLabel.Name = "orderStatusLabel";
            this.orderStatusLabel.Size = new Size(0, 13);
            this.orderStatusLabel.TabIndex = 9;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new Point(479, 227);
            this.label36.Name = "label36";
            this.label36.Size = new Size(0, 13);
            this.label36.TabIndex = 9;
            // 
            // paymentStatusLabel
            // 
            this.paymentStatusLabel.AutoSize = true;
            this.paymentStatusLabel.Location = new Point(479, 227);
            this.paymentStatusLabel.Name = "paymentStatusLabel";
            this.paymentStatusLabel.Size = new Size(0, 13);
            this.paymentStatusLabel.TabIndex = 9;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new Point(42, 189);
            this.label25.Name = "label25";
            this.label25.Size = new Size(25, 13);
            this.label25.TabIndex = 0;
            this.label25.Text = "Tax";
            this.label25.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // noteTextBox
            // 
            this.noteTextBox.Location = new Point(452, 199);
            this.noteTextBox.Name = "noteTextBox";
            this.noteTextBox.Size = new Size(179, 20);
            this.noteTextBox.TabIndex = 29;
            // 
            // greetingTextBox
            // 
            this.greetingTextBox.Location = new Point(450, 172);
            this.greetingTextBox.Name = "greetingTextBox";
            this.greetingTextBox.Size = new Size(181, 20);
            this.greetingTextBox.TabIndex = 28;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new Point(401, 203);
            this.label34.Name = "label34";
            this.label34.Size = new Size(30, 13);
            this.label34.TabIndex = 0;
            this.label34.Text = "Note";
            // 
            // thirdPartyAccNoTextBox
            // 
            this.thirdPartyAccNoTextBox.Location = new Point(159, 125);
            this.thirdPartyAccNoTextBox.Name = "thirdPartyAccNoTextBox";
            this.thirdPartyAccNoTextBox.Size = new Size(200, 20);
            this.thirdPartyAccNoTextBox.TabIndex = 23;
            // 
            // shippingMethodTextBox
            // 
            this.shippingMethodTextBox.Location = new Point(158, 54);
            this.shippingMethodTextBox.Name = "shippingMethodTextBox";
            this.shippingMethodTextBox.Size = new Size(200, 20);
            this.shippingMethodTextBox.TabIndex = 21;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new Point(19, 128);
            this.label23.Name = "label23";
            this.label23.Size = new Size(128, 13);
            this.label23.TabIndex = 0;
            this.label23.Text = "3rd party account number";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new Point(42, 103);
            this.label30.Name = "label30";
            this.label30.Size = new Size(52, 13);
            this.label30.TabIndex = 0;
            this.label30.Text = "Signature";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new Point(42, 80);
            this.label31.Name = "label31";
            this.label31.Size = new Size(40, 13);
            this.label31.TabIndex = 0;
            this.label31.Text = "Deliver";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new Point(397, 174);
            this.label33.Name = "label33";
            this.label33.Size = new Size(47, 13);
            this.label33.TabIndex = 0;
            this.label33.Text = "Greeting";
            // 
            // selectedShippingTextBox
            // 
            this.selectedShippingTextBox.Location = new Point(159, 32);
            this.selectedShippingTextBox.Name = "selectedShippingTextBox";
            this.selectedShippingTextBox.ReadOnly = true;
            this.selectedShippingTextBox.Size = new Size(200, 20);
            this.selectedShippingTextBox.TabIndex = 20;
            // 
            // clientRefTextBox
            // 
            this.clientRefTextBox.Location = new Point(159, 12);
            this.clientRefTextBox.Name = "clientRefTextBox";
            this.clientRefTextBox.Size = new Size(200, 20);
            this.clientRefTextBox.TabIndex = 20;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new Point(42, 57);
            this.label29.Name = "label29";
            this.label29.Size = new Size(87, 13);
            this.label29.TabIndex = 0;
            this.label29.Text = "Shipping Method";
            // 
            // shippingTextBox
            // 
            this.shippingTextBox.Location = new Point(159, 161);
            this.shippingTextBox.Name = "shippingTextBox";
            this.shippingTextBox.Size = new Size(200, 20);
            this.shippingTextBox.TabIndex = 24;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new Point(40, 244);
            this.label35.Name = "label35";
            this.label35.Size = new Size(63, 13);
            this.label35.TabIndex = 0;
            this.label35.Text = "Grand Total";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new Point(40, 216);
            this.label26.Name = "label26";
            this.label26.Size = new Size(50, 13);
            this.label26.TabIndex = 0;
            this.label26.Text = "SubTotal";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(374, 10);
            this.label2.Name = "label2";
            this.label2.Size = new Size(32, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Items";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new Point(42, 164);
            this.label24.Name = "label24";
            this.label24.Size = new Size(48, 13);
            this.label24.TabIndex = 0;
            this.label24.Text = "Shipping";
            // 
            // taxTextBox
            // 
            this.taxTextBox.Location = new Point(159, 189);
            this.taxTextBox.Name = "taxTextBox";
            this.taxTextBox.Size = new Size(200, 20);
            this.taxTextBox.TabIndex = 25;
            // 
            // grandTotalTextBox
            // 
            this.grandTotalTextBox.Location = new Point(159, 241);
            this.grandTotalTextBox.Name = "grandTotalTextBox";
            this.grandTotalTextBox.Size = new Size(200, 20);
            this.grandTotalTextBox.TabIndex = 27;
            // 
            // subTotalTextBox
            // 
            this.subTotalTextBox.Location = new Point(159, 216);
            this.subTotalTextBox.Name = "subTotalTextBox";
            this.subTotalTextBox.Size = new Size(200, 20);
            this.subTotalTextBox.TabIndex = 26;
            // 
            // groupBox5
            // 
            this.groupBox5.Location = new Point(18, 144);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new Size(353, 128);
            this.groupBox5.TabIndex = 11;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Totals";
            // 
            // loadOrdersNoTrackingButton
            // 
            this.loadOrdersNoTrackingButton.Location = new Point(19, 606);
            this.loadOrdersNoTrackingButton.Name = "loadOrdersNoTrackingButton";
            this.loadOrdersNoTrackingButton.Size = new Size(91, 45);
            this.loadOrdersNoTrackingButton.TabIndex = 94;
            this.loadOrdersNoTrackingButton.Text = "Load Orders w/o Tracking #";
            this.loadOrdersNoTrackingButton.UseVisualStyleBackColor = true;
            this.loadOrdersNoTrackingButton.Click += new EventHandler(this.loadOrdersNoTrackingButton_Click);
            // 
            // FetchTrackingDataAllButton
            // 
            this.FetchTrackingDataAllButton.Location = new Point(19, 502);
            this.FetchTrackingDataAllButton.Name = "FetchTrackingDataAllButton";
            this.FetchTrackingDataAllButton.Size = new Size(92, 59);
            this.FetchTrackingDataAllButton.TabIndex = 93;
            this.FetchTrackingDataAllButton.Text = "Fetch Tracking Data : All Orders";
            this.FetchTrackingDataAllButton.UseVisualStyleBackColor = true;
            this.FetchTrackingDataAllButton.Click += new EventHandler(this.FetchTrackingDataAllButton_Click);
            // 
            // bttnExit
            // 
            this.bttnExit.Location = new Point(19, 659);
            this.bttnExit.Name = "bttnExit";
            this.bttnExit.Size = new Size(93, 23);
            this.bttnExit.TabIndex = 92;
            this.bttnExit.Text = "Exit";
            this.bttnExit.UseVisualStyleBackColor = true;
            this.bttnExit.Click += new EventHandler(this.bttnExit_Click);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new Point(38, 49);
            this.label40.Name = "label40";
            this.label40.Size = new Size(47, 13);
            this.label40.TabIndex = 91;
            this.label40.Text = "Order ID";
            // 
            // findOrderButton
            // 
            this.findOrderButton.Location = new Point(18, 95);
            this.findOrderButton.Name = "findOrderButton";
            this.findOrderButton.Size = new Size(93, 23);
            this.findOrderButton.TabIndex = 90;
            this.findOrderButton.Text = "Find Order";
            this.findOrderButton.UseVisualStyleBackColor = true;
            this.findOrderButton.Click += new EventHandler(this.findOrderButton_Click);
            // 
            // orderIDTextBox
            // 
            this.orderIDTextBox.Location = new Point(14, 68);
            this.orderIDTextBox.Name = "orderIDTextBox";
            this.orderIDTextBox.Size = new Size(100, 20);
            this.orderIDTextBox.TabIndex = 89;
            // 
            // syncProductsButton
            // 
            this.syncProductsButton.Location = new Point(18, 570);
            this.syncProductsButton.Name = "syncProductsButton";
            this.syncProductsButton.Size = new Size(92, 23);
            this.syncProductsButton.TabIndex = 88;
            this.syncProductsButton.Text = "Sync Products";
            this.syncProductsButton.UseVisualStyleBackColor = true;
            this.syncProductsButton.Click += new EventHandler(this.SyncProductsButtonClick);
            // 
            // FetchTrackingDataButton
            // 
            this.FetchTrackingDataButton.Location = new Point(19, 437);
            this.FetchTrackingDataButton.Name = "FetchTrackingDataButton";
            this.FetchTrackingDataButton.Size = new Size(92, 59);
            this.FetchTrackingDataButton.TabIndex = 87;
            this.FetchTrackingDataButton.Text = "Fetch Tracking Data : Current Order";
            this.FetchTrackingDataButton.UseVisualStyleBackColor = true;
            this.FetchTrackingDataButton.Click += new EventHandler(this.FetchTrackingDataButtonClick);
            // 
            // cboBus
            // 
            this.cboBus.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cboBus.FormattingEnabled = true;
            this.cboBus.Location = new Point(4, 19);
            this.cboBus.Margin = new Padding(4);
            this.cboBus.Name = "cboBus";
            this.cboBus.Size = new Size(117, 24);
            this.cboBus.TabIndex = 85;
            // 
            // lblBusiness
            // 
            this.lblBusiness.AutoSize = true;
            this.lblBusiness.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblBusiness.Location = new Point(16, 3);
            this.lblBusiness.Margin = new Padding(4, 0, 4, 0);
            this.lblBusiness.Name = "lblBusiness";
            this.lblBusiness.Size = new Size(71, 16);
            this.lblBusiness.TabIndex = 86;
            this.lblBusiness.Text = "Business";
            this.lblBusiness.TextAlign = ContentAlignment.MiddleRight;
            // 
            // newOrderButton
            // 
            this.newOrderButton.Location = new Point(19, 160);
            this.newOrderButton.Name = "newOrderButton";
            this.newOrderButton.Size = new Size(93, 23);
            this.newOrderButton.TabIndex = 32;
            this.newOrderButton.Text = "New Order";
            this.newOrderButton.UseVisualStyleBackColor = true;
            this.newOrderButton.Click += new EventHandler(this.NewOrderButtonClick);
            // 
            // submitAllButton
            // 
            this.submitAllButton.Location = new Point(19, 408);
            this.submitAllButton.Name = "submitAllButton";
            this.submitAllButton.Size = new Size(93, 23);
            this.submitAllButton.TabIndex = 36;
            this.submitAllButton.Text = "Submit All";
            this.submitAllButton.UseVisualStyleBackColor = true;
            this.submitAllButton.Click += new EventHandler(this.SubmitAllButtonClick);
            // 
            // submitOrderButton
            // 
            this.submitOrderButton.Location = new Point(19, 304);
            this.submitOrderButton.Name = "submitOrderButton";
            this.submitOrderButton.Size = new Size(93, 23);
            this.submitOrderButton.TabIndex = 35;
            this.submitOrderButton.Text = "Submit Order";
            this.submitOrderButton.UseVisualStyleBackColor = true;
            this.submitOrderButton.Click += new EventHandler(this.SubmitOrderButtonClick);
            // 
            // trackingNumberTextbox
            // 
            this.trackingNumberTextbox.Location = new Point(651, 253);
            this.trackingNumberTextbox.Name = "trackingNumberTextbox";
            this.trackingNumberTextbox.Size = new Size(165, 20);
            this.trackingNumberTextbox.TabIndex = 37;
            // 
            // deleteOrderButton
            // 
            this.deleteOrderButton.Location = new Point(19, 347);
            this.deleteOrderButton.Name = "deleteOrderButton";
            this.deleteOrderButton.Size = new Size(93, 23);
            this.deleteOrderButton.TabIndex = 95;
            this.deleteOrderButton.Text = "Delete Order";
            this.deleteOrderButton.UseVisualStyleBackColor = true;
            this.deleteOrderButton.Click += new EventHandler(this.deleteOrderButton_Click);
            // 
            // WeFulfillITForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(965, 699);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "WeFulfillITForm";
            this.Text = "WeFulfillIT";
            this.Load += new EventHandler(this.WeFulfillItFormLoad);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.itemsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsDataTable)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

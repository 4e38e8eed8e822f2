/*
 * Reads orders from an XML file into a list of OrderRequest objects, shows one order at a time in
 * the form's text boxes and item grid, and sends requests through a SubmissionsManager.
 * ImportXMLButtonClick fills the list through GetOrdersFromFile, then InitData picks the first
 * order and LoadOrder copies it into the controls. The previous, next and submit handlers call
 * SaveOrder first to copy edited text back into the current order, and they stop when it fails.
 * The list, the current order and its index are the shared state, and the current order is the
 * same object as the order in the request at that index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace PrilaZa
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// One request per order element, in file order; currentOrderIndex indexes this list and
        /// the "Order # n / m" label shows its count.
        /// </summary>
        private List<OrderRequest> requests;

        /// <summary>
        /// Created once in the constructor and used for every submission, single or all.
        /// </summary>
        private SubmissionsManager submissionsManager;

        /// <summary>
        /// The order now on screen. SaveOrder writes into this object, and because it is the same
        /// object held by the request, edits reach the request that is later submitted.
        /// </summary>
        private Order currentOrder;

        /// <summary>
        /// Zero-based position of the current order in requests; the next and previous handlers
        /// wrap it around the list.
        /// </summary>
        private int currentOrderIndex;

        /// <summary>
        /// Replaced by a new dialog each time the import button is clicked.
        /// </summary>
        private OpenFileDialog openFileDialog;

        public MainForm()
        {
            this.InitializeComponent();

            this.requests = new List<OrderRequest>();
            this.submissionsManager = new SubmissionsManager();

            // Selects "True", the first entry the designer adds to the list, so requests go out
            // with the test flag set until the user picks "False".
            this.testComboBox.SelectedItem = this.testComboBox.Items[0];
        }

        /// <summary>
        /// Does nothing when the dialog is cancelled; otherwise loads the chosen file and refreshes
        /// the form.
        /// </summary>
        private void ImportXMLButtonClick(object sender, System.EventArgs e)
        {
            string filePath = string.Empty;

            this.openFileDialog = new OpenFileDialog();

            DialogResult openDialogResult = this.openFileDialog.ShowDialog();

            if (openDialogResult == DialogResult.OK)
            {
                //Get the path of specified file
                XDocument xmlDoc = new XDocument();

                filePath = this.openFileDialog.FileName;

                try
                {
                    // Load throws for a missing file or text that is not well-formed XML, and the
                    // outer catch reports it.
                    xmlDoc = XDocument.Load(filePath);

                    // Cleared only after the file loads as XML, so a file that fails to load
                    // leaves the earlier orders in place. A failure inside GetOrdersFromFile
                    // leaves the orders read before it in the list, and the form shows them.
                    this.requests.Clear();

                    try
                    {
                        this.GetOrdersFromFile(xmlDoc);
                    }
                    finally
                    {
                        // Runs whether or not the read fails, so the controls always match what
                        // the list now holds.
                        this.InitData();
                    }
                }
                catch (System.Exception ex)
                {
                    // Shows the full exception text, including its type and stack trace; errors
                    // from GetOrdersFromFile and InitData end here too.
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Expects a root element named "orders"; with any other root nothing is added. Each
        /// "order" child becomes a request, and a missing child element leaves that field at its
        /// default. A bad price, quantity or date throws and ends the loop, keeping the orders
        /// already added.
        /// </summary>
        private void GetOrdersFromFile(XDocument xmlDoc)
        {
            XElement xmlData = xmlDoc.Element("orders");

            if (xmlData != null)
            {
                // Get the orders
                List<XElement> orders = xmlData.Elements("order").ToList();

                foreach (XElement orderNode in orders)
                {
                    OrderRequest request = new OrderRequest();
                    // The key is copied from the application settings into each request at import
                    // time.
                    request.api_key = Properties.Settings.Default.APIKey;
                    // Every imported request gets these two flags set to true; nothing on the form
                    // changes them.
                    request.allow_preorder = true;
                    request.update_stock = true;

                    Order newOrder = new Order();

                    // read client reference
                    XElement ordernumberNode = orderNode.Element("ordernumber");

                    if (ordernumberNode != null)
                        newOrder.client_ref = ordernumberNode.Value;

                    // read payment status
                    XElement paymentStatusNode = orderNode.Element("paymentstatus");

                    if (paymentStatusNode != null)
                        newOrder.payment_status = paymentStatusNode.Value;

                    // read order status
                    XElement orderStatusNode = orderNode.Element("orderstatus");

                    if (orderStatusNode != null)
                        newOrder.order_status = orderStatusNode.Value;

                    // read date place
                    XElement orderDateNode = orderNode.Element("createdate");

                    // FormatDate throws when the text cannot be parsed as a date, which ends the
                    // import.
                    if (orderDateNode != null)
                        newOrder.date_placed = this.FormatDate(orderDateNode.Value);

                    // read postage speed
                    XElement postageSpeedNode = orderNode.Element("shipping");

                    // Both the shipping element and its method child must be present; otherwise
                    // postage_speed keeps its default.
                    if (postageSpeedNode != null && postageSpeedNode.Element("method") != null)
                        newOrder.postage_speed = this.GetShippingMethod(postageSpeedNode.Element("method").Value);

                    // read postage cost
                    XElement postageCostNode = orderNode.Element("charges");

                    if (postageCostNode != null)
                    {
                        // Element returns the first matching child, so only the first charge's
                        // price becomes the postage cost.
                        XElement chargeNode = postageCostNode.Element("charge");

                        if (chargeNode != null)
                        {
                            XElement priceNode = chargeNode.Element("price");

                            if (priceNode != null)
                                newOrder.postage_cost = this.GetPrice(priceNode.Value);
                        }
                    }

                    // read total amount
                    XElement totalAmountNode = orderNode.Element("total");

                    if (totalAmountNode != null)
                        newOrder.total_amount = this.GetPrice(totalAmountNode.Value);

                    // Created even when the order has no items, so LoadOrder and SaveOrder can
                    // loop over it without a null check.
                    newOrder.items = new List<Item>();

                    // read items
                    IEnumerable<XElement> items = orderNode.Descendants("item");

                    foreach (XElement item in items)
                    {
                        Item newItem = new Item();

                        // read reference
                        XElement skuNode = item.Element("sku");

                        if (skuNode != null)
                            newItem.client_ref = skuNode.Value;

                        // read price
                        XElement priceNode = item.Element("unitprice");

                        if (priceNode != null)
                            newItem.price = this.GetPrice(priceNode.Value);

                        // read quantity
                        XElement quantityNode = item.Element("quantity");

                        // int.Parse throws for text that is not a whole number, such as "1.5", and
                        // the import stops there.
                        if (quantityNode != null)
                            newItem.quantity = int.Parse(quantityNode.Value);

                        newOrder.items.Add(newItem);
                    }

                    // read billing contact
                    BillingContact billingContact = new BillingContact();

                    // The contact object is attached even when billto is missing, so LoadOrder can
                    // read its fields without checking for null.
                    XElement billToNode = orderNode.Element("billto");

                    if (billToNode != null)
                    {
                        XElement address1Node = billToNode.Element("address1");

                        if (address1Node != null)
                            billingContact.address = address1Node.Value;

                        XElement address2Node = billToNode.Element("address2");

                        if (address2Node != null)
                            billingContact.address_contd = address2Node.Value;

                        XElement cityNode = billToNode.Element("city");

                        if (cityNode != null)
                            billingContact.city = cityNode.Value;

                        XElement countryNode = billToNode.Element("country");

                        if (countryNode != null)
                            billingContact.country = countryNode.Value;

                        XElement countyNode = billToNode.Element("county");

                        if (countyNode != null)
                            billingContact.county = countyNode.Value;

                        XElement companyNode = billToNode.Element("company");

                        if (companyNode != null)
                            billingContact.company = companyNode.Value;

                        XElement emailNode = billToNode.Element("email");

                        if (emailNode != null)
                            billingContact.email = emailNode.Value;

                        XElement firstNameNode = billToNode.Element("firstname");
                        XElement middleNameNode = billToNode.Element("middlename");
                        XElement lastNameNode = billToNode.Element("lastname");

                        // A name is set when first and last name elements are present; the middle
                        // name goes between them when its element is there. An empty middle name
                        // still gives two spaces between the other parts.
                        if (firstNameNode != null && lastNameNode != null)
                            billingContact.name = firstNameNode.Value + " " + (middleNameNode != null ? middleNameNode.Value + " " : "") + lastNameNode.Value;

                        XElement phoneNode = billToNode.Element("dayphone");

                        if (phoneNode != null)
                            billingContact.phone = phoneNode.Value;

                        XElement postCodeNode = billToNode.Element("postalcode");

                        if (postCodeNode != null)
                            billingContact.postcode = postCodeNode.Value;
                    }

                    newOrder.BillingContact = billingContact;

                    // read shipping contact
                    ShippingContact shippingContact = new ShippingContact();

                    // Read the same way as the billing contact, with the same rule for building
                    // the name.
                    XElement shipToNode = orderNode.Element("shipto");

                    if(shipToNode != null)
                    {
                        XElement address1Node = shipToNode.Element("address1");

                        if (address1Node != null)
                            shippingContact.address = address1Node.Value;

                        XElement address2Node = shipToNode.Element("address2");

                        if (address2Node != null)
                            shippingContact.address_contd = address2Node.Value;

                        XElement cityNode = shipToNode.Element("city");

                        if (cityNode != null)
                            shippingContact.city = cityNode.Value;

                        XElement countryNode = shipToNode.Element("country");

                        if (countryNode != null)
                            shippingContact.country = countryNode.Value;

                        XElement countyNode = shipToNode.Element("county");

                        if (countyNode != null)
                            shippingContact.county = countyNode.Value;

                        XElement companyNode = shipToNode.Element("company");

                        if (companyNode != null)
                            shippingContact.company = companyNode.Value;

                        XElement emailNode = shipToNode.Element("email");

                        if (emailNode != null)
                            shippingContact.email = emailNode.Value;

                        XElement firstNameNode = shipToNode.Element("firstname");
                        XElement middleNameNode = shipToNode.Element("middlename");
                        XElement lastNameNode = shipToNode.Element("lastname");

                        if (firstNameNode != null && lastNameNode != null)
                            shippingContact.name = firstNameNode.Value + " " + (middleNameNode != null ? middleNameNode.Value + " " : "") + lastNameNode.Value;

                        XElement phoneNode = shipToNode.Element("dayphone");

                        if (phoneNode != null)
                            shippingContact.phone = phoneNode.Value;

                        XElement postCodeNode = shipToNode.Element("postalcode");

                        if (postCodeNode != null)
                            shippingContact.postcode = postCodeNode.Value;
                    }

                    newOrder.ShippingContact = shippingContact;

                    request.order = newOrder;

                    // Added only after every field parsed, so a failure never leaves a half-read
                    // order in the list.
                    requests.Add(request);
                }
            }
        }

        /// <summary>
        /// Returns the date as month/day/two-digit year with 24-hour time; DateTime.Parse reads the
        /// input using the current culture, so the order of day and month in the input depends on
        /// it.
        /// </summary>
        private string FormatDate(string xmlDate)
        {
            string strDate = string.Empty;

            int index = 0;

            // AM is searched first, so a text holding both markers is cut after the AM.
            if ((index = xmlDate.IndexOf("AM")) == -1)
            {
                index = xmlDate.IndexOf("PM");
            }

            // Keeps everything up to and including the AM/PM marker, so any trailing text such as
            // a zone is dropped before parsing. Example: "3/5/2012 2:07:09 PM GMT" becomes
            // "3/5/2012 2:07:09 PM" and is written as "03/05/12 14:07:09". With neither marker,
            // the whole text is parsed.
            strDate = DateTime.Parse(index == -1 ? xmlDate : xmlDate.Substring(0, index + 2)).ToString("MM/dd/yy HH:mm:ss", CultureInfo.InvariantCulture);

            return strDate;
        }

        /// <summary>
        /// With orders, shows the first one; with none, blanks the text boxes, the counter and the
        /// item rows so nothing from an earlier file stays visible.
        /// </summary>
        private void InitData()
        {
            if (requests.Count > 0)
            {
                this.currentOrder = requests[0].order;

                this.currentOrderIndex = 0;

                // LoadOrder relies on currentOrder and currentOrderIndex being set just above.
                this.LoadOrder();
            }
            else
            {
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

                this.itemsDataTable.Clear();
            }
        }

        /// <summary>
        /// Copies every field of currentOrder into the controls and rebuilds the item rows; it
        /// returns at once when no order has been chosen yet.
        /// </summary>
        private void LoadOrder()
        {
            if (this.currentOrder == null)
                return;

            this.paymentStatusLabel.Text = this.currentOrder.payment_status;

            // Exact, case-sensitive match: only "Settled" turns the label green; any other value,
            // including none, turns it red.
            if (this.currentOrder.payment_status == "Settled")
            {
                this.paymentStatusLabel.BackColor = Color.Green;
            }
            else
            {
                this.paymentStatusLabel.BackColor = Color.Red;
            }

            this.orderStatusLabel.Text = this.currentOrder.order_status;

            // Same rule as the payment status: only "New" shows green.
            if (this.currentOrder.order_status == "New")
            {
                this.orderStatusLabel.BackColor = Color.Green;
            }
            else
            {
                this.orderStatusLabel.BackColor = Color.Red;
            }

            // Shown one-based: index 0 of three orders reads "Order # 1 / 3".
            ordersCountLabel.Text = string.Format("Order # {0} / {1}", this.currentOrderIndex + 1, this.requests.Count);

            billingNameTextBox.Text = this.currentOrder.BillingContact.name;
            billingAddress1TextBox.Text = this.currentOrder.BillingContact.address;
            billingAddress2TextBox.Text = this.currentOrder.BillingContact.address_contd;
            billingPhoneTextBox.Text = this.currentOrder.BillingContact.phone;
            billingCountyTextBox.Text = this.currentOrder.BillingContact.county;
            billingCountryTextBox.Text = this.currentOrder.BillingContact.country;
            billingPostcodeTextBox.Text = this.currentOrder.BillingContact.postcode;
            billingEmailTextBox.Text = this.currentOrder.BillingContact.email;
            billingCityTextBox.Text = this.currentOrder.BillingContact.city;
            billingCompanyTextBox.Text = this.currentOrder.BillingContact.company;

            shippingNameTextBox.Text = this.currentOrder.ShippingContact.name;
            shippingAddress1TextBox.Text = this.currentOrder.ShippingContact.address;
            shippingAddress2TextBox.Text = this.currentOrder.ShippingContact.address_contd;
            shippingPhoneTextBox.Text = this.currentOrder.ShippingContact.phone;
            shippingCountyTextBox.Text = this.currentOrder.ShippingContact.county;
            shippingCountryTextBox.Text = this.currentOrder.ShippingContact.country;
            shippingPostcodeTextBox.Text = this.currentOrder.ShippingContact.postcode;
            shippingEmailTextBox.Text = this.currentOrder.ShippingContact.email;
            shippingCityTextBox.Text = this.currentOrder.ShippingContact.city;
            shippingCompanyTextBox.Text = this.currentOrder.ShippingContact.company;

            clientRefTextBox.Text = this.currentOrder.client_ref;

            // ToString and the float.Parse in SaveOrder both use the current culture, so the shown
            // text parses back unchanged when the user moves on.
            totalAmountTextBox.Text = this.currentOrder.total_amount.ToString();
            postageCostTextBox.Text = this.currentOrder.postage_cost.ToString();
            postageSpeedTextBox.Text = this.currentOrder.postage_speed.ToString();
            datePlacedTextBox.Text = this.currentOrder.date_placed;

            // Removes the previous order's rows first, otherwise items from several orders would
            // pile up in the grid.
            this.itemsDataTable.Clear();

            foreach (Item item in this.currentOrder.items)
            {
                DataRow itemRow = this.itemsDataTable.NewRow();

                // Price goes into the float column; Quantity and Reference columns have no
                // DataType set, so they hold text, which SaveOrder reads back with string casts.
                itemRow["Price"] = item.price;
                itemRow["Reference"] = item.client_ref;
                itemRow["Quantity"] = item.quantity;

                this.itemsDataTable.Rows.Add(itemRow);
            }

            // The same table is bound each time; its rows were refilled above.
            this.itemsGridView.DataSource = this.itemsDataTable;
        }

        /// <summary>
        /// Copies the control text back into currentOrder. With no order chosen it returns true, so
        /// callers carry on.
        /// </summary>
        private bool SaveOrder()
        {
            if (this.currentOrder == null)
                return true;

            // A parse failure stops the copy part way: fields assigned before it keep the new text
            // and later ones keep their old values. It returns false, and the caller neither moves
            // nor submits until the text is put right.
            try
            {
                this.currentOrder.BillingContact.name = billingNameTextBox.Text;
                this.currentOrder.BillingContact.address = billingAddress1TextBox.Text;
                this.currentOrder.BillingContact.address_contd = billingAddress2TextBox.Text;
                this.currentOrder.BillingContact.phone = billingPhoneTextBox.Text;
                this.currentOrder.BillingContact.county = billingCountyTextBox.Text;
                this.currentOrder.BillingContact.country = billingCountryTextBox.Text;
                this.currentOrder.BillingContact.postcode = billingPostcodeTextBox.Text;
                this.currentOrder.BillingContact.email = billingEmailTextBox.Text;
                this.currentOrder.BillingContact.city = billingCityTextBox.Text;
                this.currentOrder.BillingContact.company = billingCompanyTextBox.Text;

                this.currentOrder.ShippingContact.name = shippingNameTextBox.Text;
                this.currentOrder.ShippingContact.address = shippingAddress1TextBox.Text;
                this.currentOrder.ShippingContact.address_contd = shippingAddress2TextBox.Text;
                this.currentOrder.ShippingContact.phone = shippingPhoneTextBox.Text;
                this.currentOrder.ShippingContact.county = shippingCountyTextBox.Text;
                this.currentOrder.ShippingContact.country = shippingCountryTextBox.Text;
                this.currentOrder.ShippingContact.postcode = shippingPostcodeTextBox.Text;
                this.currentOrder.ShippingContact.email = shippingEmailTextBox.Text;
                this.currentOrder.ShippingContact.city = shippingCityTextBox.Text;
                this.currentOrder.ShippingContact.company = shippingCompanyTextBox.Text;

                this.currentOrder.client_ref = clientRefTextBox.Text;

                // Empty or non-numeric text throws here and is caught below.
                this.currentOrder.total_amount = float.Parse(totalAmountTextBox.Text);
                this.currentOrder.postage_cost = float.Parse(postageCostTextBox.Text);
                this.currentOrder.postage_speed = int.Parse(postageSpeedTextBox.Text);
                this.currentOrder.date_placed = datePlacedTextBox.Text;

                // Rows are matched to items by position; the grid does not let the user add or
                // delete rows, so the row count equals the item count.
                int rowCount = this.itemsDataTable.Rows.Count;

                for (int i = 0; i < rowCount; ++i)
                {
                    DataRow itemRow = this.itemsDataTable.Rows[i];

                    Item item = this.currentOrder.items.ElementAt(i);

                    // The Price column is typed float, so the cast works for edited values; a cell
                    // left empty holds DBNull, the cast throws, and the catch reports it.
                    item.price = (float)itemRow["Price"];
                    item.client_ref = (string)itemRow["Reference"];
                    // Quantity is stored as text, so it is parsed back to an int here.
                    item.quantity = int.Parse((string)itemRow["Quantity"]);
                }
            }
            catch (System.Exception e)
            {
                // Only the message is shown, and the user stays on the same order to correct it.
                MessageBox.Show(e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Used for totals, postage costs and item unit prices; text that is empty after the signs
        /// are removed throws a FormatException.
        /// </summary>
        private float GetPrice(string value)
        {
            // Removes the euro, pound and dollar signs; other symbols or thousands separators make
            // the parse throw. Parsing follows the current culture, so "12.50" gives 12.5 only
            // where the dot is the decimal separator.
            float price = float.Parse(value.Replace("€", "").Replace("£","").Replace("$",""));

            return price;
        }

        /// <summary>
        /// Exact, case-sensitive match: "Royal Mail" gives 2 and "Courier" gives 1, matching the
        /// on-screen hint "2: Standard, 1: Priority"; any other text, such as "courier", also gives
        /// 2.
        /// </summary>
        private int GetShippingMethod(string value)
        {
            switch(value)
            {
                case "Royal Mail":
                    return 2;

                case "Courier":
                    return 1;
            }

            return 2;
        }

        /// <summary>
        /// Saves the screen first; a failed save keeps the user on the same order.
        /// </summary>
        private void NextButtonClick(object sender, System.EventArgs e)
        {
            if (this.requests.Count == 0)
                return;

            if (!this.SaveOrder())
                return;

            // Wraps to the start: with three orders, index 2 becomes (2 + 1) % 3 = 0.
            this.currentOrderIndex = (this.currentOrderIndex + 1) % requests.Count;

            this.currentOrder = requests[this.currentOrderIndex].order;

            this.LoadOrder();
        }

        private void PreviousButtonClick(object sender, System.EventArgs e)
        {
            if (this.requests.Count == 0)
                return;

            if (!this.SaveOrder())
                return;

            // Count is added before subtracting so the result never goes negative: index 0 of
            // three orders becomes (0 + 3 - 1) % 3 = 2.
            this.currentOrderIndex = (this.currentOrderIndex + this.requests.Count - 1) % this.requests.Count;

            this.currentOrder = this.requests[this.currentOrderIndex].order;

            this.LoadOrder();
        }

        /// <summary>
        /// Sends only the order on screen, and only when its edits saved.
        /// </summary>
        private void submitOrderButton_Click(object sender, EventArgs e)
        {
            if (this.requests.Count == 0)
                return;

            // The wait cursor is set before the send and put back after, whether or not the save
            // succeeded.
            Cursor.Current = Cursors.WaitCursor;

            if (this.SaveOrder())
                SubmitIndividualOrder(this.currentOrderIndex);

            Cursor.Current = this.DefaultCursor;
        }

        /// <summary>
        /// Sends every request in list order; a failed response is written to the results box and
        /// the loop goes on to the next one.
        /// </summary>
        private void submitAllButton_Click(object sender, EventArgs e)
        {
            if (this.requests.Count == 0)
                return;

            Cursor.Current = Cursors.WaitCursor;

            // Only the order on screen holds unsaved edits, so one save is enough before sending
            // every request, and none is sent while it fails.
            if (!this.SaveOrder())
            {
                Cursor.Current = this.DefaultCursor;
                return;
            }

            // Taken once before the loop; the list is not changed during submission.
            int requestCount = this.requests.Count;

            for (int i = 0; i < requestCount; i++)
            {
                SubmitIndividualOrder(i);
            }

            Cursor.Current = this.DefaultCursor;
        }

        /// <summary>
        /// Each outcome is appended to the results box, so earlier lines stay and the box grows
        /// with every send.
        /// </summary>
        private void SubmitIndividualOrder(int orderIndex)
        {
            OrderRequest orderRequest = this.requests[orderIndex];

            // Read at send time and written onto the request, so the same request sent twice can
            // go out with different test flags.
            orderRequest.test = (string)testComboBox.SelectedItem == "True";

            Response response = this.submissionsManager.SubmitOrder(orderRequest);

            // The message names the order by its client reference and echoes the test flag
            // returned in the response.
            if (response.success == true)
            {
                this.resultsTextBox.Text += "Order # " + this.requests[orderIndex].order.client_ref + " submitted successfully (Test : " + response.test+")\r\n";
            }
            else
            {
                this.resultsTextBox.Text += "Order # " + this.requests[orderIndex].order.client_ref + " failed : \r\n";
                this.resultsTextBox.Text += response.error + "(Test : " + response.test + ")\r\n";
            }
        }
    }
}

/*
 * Drives the shown WeFulfillIT form by clicking its buttons and reading its private controls,
 * checking each job end to end: import, moving between orders and saving edits, item editing,
 * creating, finding and deleting orders, submitting, fetching tracking and syncing products. Each
 * test starts from a new form after its three sample orders were deleted, so imports and status
 * checks do not depend on earlier tests. Results are confirmed by reading orders back from the
 * database with a new manager. Controls and fields are reached by name through reflection, so
 * renaming one breaks these tests at run time.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using XML_Orders_Submitter;
using XML_Orders_Submitter.Classes;

namespace XML_Orders_Submitter_Tests
{
    /// <summary>
    /// The WeFulfillIT screen's jobs, by its own buttons, on the sample order export, through the
    /// database and the fulfilment stand-in.
    /// </summary>
    [TestFixture, Timeout(120000)]
    public class WeFulfillITScreenTests
    {
        /// <summary>
        /// These are the sample export's order IDs in import order: the UK order is order 1,
        /// California is 2 and Illinois is 3.
        /// </summary>
        private const string UkOrder = "201201311158431980";
        private const string CaliforniaOrder = "201202021432101981";
        private const string IllinoisOrder = "201202050910331982";
        private WeFulfillITForm form;
        private FormDriver driver;

        /// <summary>
        /// Each test imports the sample orders anew.
        /// </summary>
        [SetUp]
        public void Open()
        {
            // Deleting the IDs first lets each import create them again, whatever an earlier test
            // or run left behind.
            foreach (string orderID in new[] { UkOrder, CaliforniaOrder, IllinoisOrder })
                DBManager.DeleteOrder(new DBAccess(Program.m_Key), orderID);
            // The driver is started before Show, so message boxes shown while the form loads are
            // recorded too.
            driver = new FormDriver();
            form = new WeFulfillITForm();
            form.Show();
        }

        [TearDown]
        public void Close()
        {
            form.Dispose();
            driver.Dispose();
        }

        /// <summary>
        /// These read the form's private fields on each access, so they follow the form's current
        /// list and current order.
        /// </summary>
        private List<WeFulfillITOrderRequest> Requests { get { return FormDriver.Get<List<WeFulfillITOrderRequest>>(form, "_requests"); } }

        private WeFulfillITOrder Current { get { return FormDriver.Get<WeFulfillITOrder>(form, "_currentOrder"); } }

        private string Text(string control) { return FormDriver.Get<Control>(form, control).Text; }

        private static WeFulfillITOrder FromDatabase(string orderID)
        {
            // A new manager reads directly from the database, so these values do not come from
            // objects the form holds.
            return new WeFulfillITManager().GetOrderRequestsFromDB(new List<string> { orderID })[0].Order;
        }

        [Test]
        public void OpenLoadsCodesCustomersProductsAndBusinesses()
        {
            // The form's own manager is used, so the checks show what the form loaded when it
            // opened.
            WeFulfillITManager manager = FormDriver.Get<WeFulfillITManager>(form, "_weFulfillITManager");
            Assert.AreEqual("CA", manager.GetStateCode("California"));
            Assert.AreEqual("GB", manager.GetCountryCode("United Kingdom"));
            Assert.AreEqual("UPS7", manager.GetShippingMethodCode("UPS Ground"));
            // The same last name counts as wholesale only with the stored zip code 90210.
            Assert.IsTrue(manager.IsCustomerWholeSale("Doe", "90210"));
            Assert.IsFalse(manager.IsCustomerWholeSale("Doe", "90211"));
            DataGridView grid = FormDriver.Get<DataGridView>(form, "itemsGridView");
            // The SKU column's drop-down lists the prefixed product codes.
            CollectionAssert.Contains(((DataGridViewComboBoxColumn)grid.Columns["SKU"]).Items, "2980-DVD1");
            Assert.AreEqual("WeFulfillIT", Text("cboBus"));
        }

        [Test]
        public void ImportAppliesShippingRulesCodesAndSkuPrefix()
        {
            FormDriver.Click(form, "importXMLButton");
            Assert.AreEqual(3, Requests.Count);
            // After import, the counter reads position / count and starts at the first order.
            Assert.AreEqual("Order # 1 / 3", Text("ordersCountLabel"));
            WeFulfillITOrder california = FromDatabase(CaliforniaOrder);
            // California gets UPS7 plus a third-party account, Illinois gets FXSP and the UK order
            // gets USPSPM, and none of them raises a message box.
            Assert.AreEqual("UPS7", california.ShippingMethod);
            Assert.AreEqual("SHIPPER_ACCOUNT", california.ThirdPartyAccNo);
            Assert.AreEqual("CA", california.AddressInfo[0].State);
            Assert.AreEqual("US", california.AddressInfo[0].Country);
            Assert.AreEqual("Commercial", california.Deliver);
            // Both imported SKUs are stored with the 2980- prefix.
            CollectionAssert.AreEqual(new[] { "2980-DVD1", "2980-DVD2" }, california.Items.Select(i => i.ProductId).ToArray());
            Assert.AreEqual("FXSP", FromDatabase(IllinoisOrder).ShippingMethod);
            Assert.AreEqual("USPSPM", FromDatabase(UkOrder).ShippingMethod);
            Assert.IsEmpty(driver.Messages);
        }

        [Test]
        public void NextAndPreviousKeepEditsInTheDatabase()
        {
            FormDriver.Click(form, "importXMLButton");
            // Edits typed into the boxes are saved when the user moves to another order. Here that
            // move is Previous, which wraps from order 1 to order 3.
            FormDriver.Get<TextBox>(form, "noteTextBox").Text = "Leave at the door";
            FormDriver.Get<TextBox>(form, "shippingTextBox").Text = "7.5";
            FormDriver.Click(form, "previousButton");
            Assert.AreEqual("Order # 3 / 3", Text("ordersCountLabel"));
            WeFulfillITOrder stored = FromDatabase(UkOrder);
            // The note is checked on the in-memory request, whose Order member is read by
            // reflection.
            Assert.AreEqual("Leave at the door", FormDriver.Get<WeFulfillITOrder>(Requests[0], "Order").Note);
            // The shipping charge typed as 7.5 is stored with two decimals, as 7.50.
            Assert.AreEqual("7.50", stored.Totals.Shipping);
            FormDriver.Click(form, "nextButton");
            Assert.AreEqual("Order # 1 / 3", Text("ordersCountLabel"));

            // A price that is not a number: nothing of the order is saved.
            FormDriver.Get<TextBox>(form, "shippingCityTextBox").Text = "Nowhere";
            // The city and a price that cannot be parsed are both changed before the same Next.
            FormDriver.Get<TextBox>(form, "shippingTextBox").Text = "abc";
            FormDriver.Click(form, "nextButton");
            // London, not Nowhere, is still stored, and one message box was shown.
            Assert.AreEqual("London", FromDatabase(UkOrder).AddressInfo[0].City);
            Assert.AreEqual(1, driver.Messages.Count);
        }

        [Test]
        public void ItemsGridShowsTheOrdersItemsAfterEveryMove()
        {
            FormDriver.Click(form, "importXMLButton");
            // Moves back past the first order and then forward past the last, so wrapping is
            // covered in both directions. After each click the grid must match the current order's
            // items, and the counter text serves as the failure message.
            foreach (string button in new[] { "previousButton", "nextButton", "nextButton", "nextButton", "previousButton" })
            {
                FormDriver.Click(form, button);
                CollectionAssert.AreEqual(
                    Current.Items.Select(i => i.ProductId + " x" + i.Quantity).ToArray(),
                    FormDriver.ItemsShown(form),
                    Text("ordersCountLabel"));
            }
        }

        [Test]
        public void ItemsGridAddItemSampleKitAndShippingButtonsChangeTheOrder()
        {
            FormDriver.Click(form, "importXMLButton");
            DataGridView grid = FormDriver.Get<DataGridView>(form, "itemsGridView");
            // Choosing a product name fills in its SKU: Walking Shoe 39 gives 2980-0001_39.
            grid.Rows[0].Cells["ProductName"].Value = "Walking Shoe 39";
            Assert.AreEqual("2980-0001_39", grid.Rows[0].Cells["SKU"].Value);
            // Ticking the second row's Check box marks it for the Delete button.
            grid.Rows[1].Cells["Check"].Value = true;
            FormDriver.Click(form, "deleteButton");
            // Set before Add Item is clicked, so the driver's timer fills in and saves the Add
            // Item dialog when it opens. DVD2 is entered without its prefix, and the price is
            // entered with a dollar sign.
            driver.OnDialog = dialog =>
            {
                FormDriver.Get<TextBox>(dialog, "skuTextBox").Text = "DVD2";
                FormDriver.Get<TextBox>(dialog, "unitPriceTextBox").Text = "$20";
                FormDriver.Get<TextBox>(dialog, "quantityTextBox").Text = "2";
                FormDriver.Click(dialog, "saveButton");
            };
            FormDriver.Click(form, "addItemButton");
            FormDriver.Click(form, "addSampleKitButton");
            // FXSP clears the third-party account box, and UPS then sets the method back to UPS7,
            // which is the value stored.
            FormDriver.Click(form, "FXSPButton");
            Assert.AreEqual("FXSP", Text("shippingMethodTextBox"));
            Assert.AreEqual("", Text("thirdPartyAccNoTextBox"));
            FormDriver.Click(form, "UPSButton");
            // Next saves the edited order, which is then read back from the database.
            FormDriver.Click(form, "nextButton");
            WeFulfillITOrder stored = FromDatabase(UkOrder);
            // The expected items are the renamed first row, the added DVD2 with quantity 2, and
            // the sample kit; the second imported item was deleted.
            CollectionAssert.AreEqual(new[] { "2980-0001_39", "2980-DVD2", "2980-NC101" }, stored.Items.Select(i => i.ProductId).ToArray());
            Assert.AreEqual(2, stored.Items[1].Quantity);
            Assert.AreEqual("UPS7", stored.ShippingMethod);
        }

        [Test]
        public void NewFindAndDeleteOrder()
        {
            // New Order stores the order at once, so its ID is in the database before anything is
            // typed.
            FormDriver.Click(form, "newOrderButton");
            string orderID = Current.id;
            Assert.IsTrue(DBManager.CheckOrderExists(new DBAccess(Program.m_Key), orderID));
            TextBox find = FormDriver.Get<TextBox>(form, "orderIDTextBox");
            find.Text = "NO-SUCH-ORDER";
            FormDriver.Click(form, "findOrderButton");
            FormDriver.Click(form, "deleteOrderButton");
            // The order is still stored after the Delete clicked right after the failed find.
            Assert.IsTrue(DBManager.CheckOrderExists(new DBAccess(Program.m_Key), orderID));
            find.Text = orderID;
            FormDriver.Click(form, "findOrderButton");
            // Finding the ID loads just that one order.
            Assert.AreEqual("Order # 1 / 1", Text("ordersCountLabel"));
            FormDriver.Click(form, "deleteOrderButton");
            Assert.IsFalse(DBManager.CheckOrderExists(new DBAccess(Program.m_Key), orderID));
            FormDriver.Click(form, "deleteOrderButton");
            FormDriver.Click(form, "findOrderButton");
            find.Text = "";
            FormDriver.Click(form, "findOrderButton");
            // Four message boxes are expected in all, in this order: the failed find, one delete
            // confirmation, the find of the deleted ID, and the find with an empty ID. The other
            // Delete clicks show none.
            CollectionAssert.AreEqual(new[] { "This order ID was not found in the database", "Are you sure you want to delete the current order ?",
                "This order ID was not found in the database", "Please enter an order ID" }, driver.Messages);
        }

        [Test]
        public void SubmitAllSendsTheOrdersAndFetchTrackingReadsTheirShipment()
        {
            FormDriver.Click(form, "importXMLButton");
            // The UK order is expected to fail and stay Active, and the other two to succeed and
            // become In Progress.
            FormDriver.Click(form, "submitAllButton");
            string results = Text("resultsTextBox");
            StringAssert.Contains("Order # " + UkOrder + " failed", results);
            StringAssert.Contains("Order # " + CaliforniaOrder + " submitted successfully", results);
            StringAssert.Contains("Order # " + IllinoisOrder + " submitted successfully", results);
            Assert.AreEqual("In Progress", FromDatabase(CaliforniaOrder).order_status);
            Assert.AreEqual("Active", FromDatabase(UkOrder).order_status);

            // All three orders come back here because none has a tracking number yet.
            FormDriver.Click(form, "loadOrdersNoTrackingButton");
            Assert.AreEqual(3, Requests.Count);
            FormDriver.Click(form, "FetchTrackingDataAllButton");
            StringAssert.StartsWith("1Z2980", FromDatabase(CaliforniaOrder).tracking_no);
            Assert.AreEqual(System.DateTime.Today, FromDatabase(IllinoisOrder).shipping_date);
            // The failed UK order gets no tracking number, so it alone is listed when orders
            // without tracking are loaded again.
            Assert.AreEqual("", FromDatabase(UkOrder).tracking_no);
            FormDriver.Click(form, "loadOrdersNoTrackingButton");
            Assert.AreEqual(new[] { UkOrder }, Requests.Select(r => r.Order.id).ToArray());
        }

        [Test]
        public void SubmitOrderThenFetchTrackingForTheCurrentOrder()
        {
            FormDriver.Click(form, "importXMLButton");
            // Next makes the California order current, and only that order is submitted.
            FormDriver.Click(form, "nextButton");
            FormDriver.Click(form, "submitOrderButton");
            StringAssert.Contains("Order # " + CaliforniaOrder + " submitted successfully", Text("resultsTextBox"));
            // After Previous, the California order is current again, as the tracking check on its
            // stored row then shows.
            FormDriver.Click(form, "previousButton");
            FormDriver.Click(form, "FetchTrackingDataButton");
            StringAssert.StartsWith("1Z2980", Text("trackingNumberTextbox"));
            // The ship-date label uses the short date format of the current culture.
            Assert.AreEqual(System.DateTime.Today.ToShortDateString(), Text("shippingDateLabel"));
            StringAssert.StartsWith("1Z2980", FromDatabase(CaliforniaOrder).tracking_no);
            FormDriver.Click(form, "clearResultsButton");
            Assert.AreEqual("", Text("resultsTextBox"));
        }

        [Test]
        public void SyncProductsAddsNewSkusInStock()
        {
            // Sync is expected to add 2980-YOGAMAT with the name Unknown and to leave out
            // 2980-STRAP.
            FormDriver.Click(form, "syncProductsButton");
            Dictionary<string, string> products = DBManager.GetProductCodes(new DBAccess(Program.m_Key), 1);
            Assert.AreEqual("Unknown", products["2980-YOGAMAT"]);
            Assert.IsFalse(products.ContainsKey("2980-STRAP"));
            // Exit disposes the form, so the TearDown Dispose then runs on a form that is already
            // disposed.
            FormDriver.Click(form, "bttnExit");
            Assert.IsTrue(form.IsDisposed);
        }
    }
}

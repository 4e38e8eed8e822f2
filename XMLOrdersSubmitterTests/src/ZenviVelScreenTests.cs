/*
 * Drives the ZenviVel order screen end to end: each test opens a new form, presses its buttons by
 * control name through FormDriver, then checks the controls, the form's private fields and what
 * the database holds afterwards. Setup clears the three sample order IDs so every import starts
 * with no stored rows, and teardown disposes the form and then the driver. The form's private
 * fields are read by name, so renaming "_requests" or "_currentOrder" in the form breaks these
 * tests. Messages the screen raises are collected by the driver and checked as a list.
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
    /// The ZenviVel screen's jobs, by its own buttons, on the sample order export, through the
    /// database and the fulfilment stand-in.
    /// </summary>
    [TestFixture, Timeout(120000)]
    public class ZenviVelScreenTests
    {
        /// <summary>
        /// First order of the import; after import it is shown as order 1 of 3.
        /// </summary>
        private const string UkOrder = "201201311158431980";
        private ZenviVelForm form;
        private FormDriver driver;

        /// <summary>
        /// Each test imports the sample orders anew.
        /// </summary>
        [SetUp]
        public void Open()
        {
            // These three IDs are the ones the import stores, so removing them first keeps counts,
            // item lists and the empty tracking number predictable.
            foreach (string orderID in new[] { UkOrder, "201202021432101981", "201202050910331982" })
                DBManager.DeleteOrder(new DBAccess(Program.m_Key), orderID);
            driver = new FormDriver();
            form = new ZenviVelForm();
            form.Show();
        }

        [TearDown]
        public void Close()
        {
            form.Dispose();
            driver.Dispose();
        }

        /// <summary>
        /// Read anew on each access, so the count reflects the list after the latest button press.
        /// </summary>
        private List<ZenviVelOrderRequest> Requests { get { return FormDriver.Get<List<ZenviVelOrderRequest>>(form, "_requests"); } }

        private string Text(string control) { return FormDriver.Get<Control>(form, control).Text; }

        private static ZenviVelOrder FromDatabase(string orderID)
        {
            // Reads the order back through the manager rather than the form, so assertions see
            // what was saved.
            return new ZenviVelManager().GetOrderRequestsFromDB(new List<string> { orderID })[0].order;
        }

        [Test]
        public void OpenListsProductsAndBusinesses()
        {
            DataGridView grid = FormDriver.Get<DataGridView>(form, "itemsGridView");
            // The combo column's item list must hold the product catalogue before any order is
            // loaded.
            CollectionAssert.Contains(((DataGridViewComboBoxColumn)grid.Columns["SKU"]).Items, "5060194210000");
            CollectionAssert.Contains(((DataGridViewComboBoxColumn)grid.Columns["ProductName"]).Items, "Face Cream 50ml");
            Assert.AreEqual("ZenviVel", Text("cboBus"));
        }

        [Test]
        public void ImportStoresTheOrdersWithTheThankYouKitAndShowsThemFromTheDatabase()
        {
            FormDriver.Click(form, "importXMLButton");
            // Three orders in the sample export give the "1 / 3" counter.
            Assert.AreEqual(3, Requests.Count);
            Assert.AreEqual("Order # 1 / 3", Text("ordersCountLabel"));
            Assert.AreEqual(UkOrder, Text("clientRefTextBox"));
            ZenviVelOrder stored = FromDatabase(UkOrder);
            Assert.AreEqual("Sample", stored.BillingContact.LName);
            Assert.AreEqual("SW1A 1AA", stored.ShippingContact.postcode);
            Assert.AreEqual(4.95M, stored.postage_cost);
            CollectionAssert.AreEqual(new[] { "5060194210000", "5060194210017", "5060194210222" }, stored.items.Select(i => i.client_ref).ToArray());
            // No message at all: the import must finish without raising a prompt or error.
            Assert.IsEmpty(driver.Messages);
        }

        [Test]
        public void NextAndPreviousKeepEditsInTheDatabase()
        {
            FormDriver.Click(form, "importXMLButton");
            FormDriver.Get<TextBox>(form, "trackingNumberTextbox").Text = "RM123456785GB";
            FormDriver.Get<TextBox>(form, "totalAmountTextBox").Text = "130.00";
            // Moving away saves the edited order, which is why the database already holds the new
            // tracking number and total.
            FormDriver.Click(form, "nextButton");
            Assert.AreEqual("Order # 2 / 3", Text("ordersCountLabel"));
            Assert.AreEqual("RM123456785GB", FromDatabase(UkOrder).tracking_no);
            Assert.AreEqual(130.00M, FromDatabase(UkOrder).total_amount);
            FormDriver.Click(form, "previousButton");
            // From order 2, two steps back go 2 to 1 and then wrap round to 3.
            FormDriver.Click(form, "previousButton");
            Assert.AreEqual("Order # 3 / 3", Text("ordersCountLabel"));

            // A quantity that is not a whole number: nothing of the order is saved.
            int items = FromDatabase("201202050910331982").items.Count;
            FormDriver.Get<TextBox>(form, "trackingNumberTextbox").Text = "NOT-SAVED";
            // "1.5" fails as a whole-number quantity, so the save on the next move is abandoned
            // for the whole order, the tracking number included.
            FormDriver.Get<DataGridView>(form, "itemsGridView").Rows[0].Cells["Qty"].Value = "1.5";
            FormDriver.Click(form, "nextButton");
            Assert.AreEqual(items, FromDatabase("201202050910331982").items.Count);
            Assert.AreEqual("", FromDatabase("201202050910331982").tracking_no);
        }

        [Test]
        public void ItemsGridShowsTheOrdersItemsAfterEveryMove()
        {
            FormDriver.Click(form, "importXMLButton");
            // Starting at order 1 this visits 3, 1, 2, 3 and then 2, covering the wrap in both
            // directions.
            foreach (string button in new[] { "previousButton", "nextButton", "nextButton", "nextButton", "previousButton" })
            {
                FormDriver.Click(form, button);
                // The counter text is the failure message, showing which step went wrong.
                CollectionAssert.AreEqual(
                    FormDriver.Get<ZenviVelOrder>(form, "_currentOrder").items.Select(i => i.client_ref + " x" + i.quantity).ToArray(),
                    FormDriver.ItemsShown(form),
                    Text("ordersCountLabel"));
            }
        }

        [Test]
        public void ItemsGridKeepsSkuAndNameInStepAndDeletesSelectedItems()
        {
            FormDriver.Click(form, "importXMLButton");
            DataGridView grid = FormDriver.Get<DataGridView>(form, "itemsGridView");
            // Setting the SKU must fill in the matching name for that row.
            grid.Rows[0].Cells["SKU"].Value = "5060194210024";
            Assert.AreEqual("Body Lotion 200ml", grid.Rows[0].Cells["ProductName"].Value);
            // And the reverse: choosing a name sets its SKU.
            grid.Rows[1].Cells["ProductName"].Value = "Face Cream 50ml";
            Assert.AreEqual("5060194210000", grid.Rows[1].Cells["SKU"].Value);
            grid.Rows[0].Cells["Check"].Value = true;
            // Row 0 now holds 5060194210024 and is ticked, so only rows 1 (5060194210000) and 2
            // (5060194210222) remain; the next move saves that list.
            FormDriver.Click(form, "deleteButton");
            FormDriver.Click(form, "nextButton");
            CollectionAssert.AreEqual(new[] { "5060194210000", "5060194210222" }, FromDatabase(UkOrder).items.Select(i => i.client_ref).ToArray());
        }

        [Test]
        public void AddItemAndSampleKitAddToTheOrder()
        {
            FormDriver.Click(form, "importXMLButton");
            // Runs when the add-item dialog opens and fills it; the price text with a pound sign
            // must still be read as 18.00.
            driver.OnDialog = dialog =>
            {
                FormDriver.Get<TextBox>(dialog, "skuTextBox").Text = "5060194210024";
                FormDriver.Get<TextBox>(dialog, "unitPriceTextBox").Text = "£18.00";
                FormDriver.Get<TextBox>(dialog, "quantityTextBox").Text = "3";
                FormDriver.Click(dialog, "saveButton");
            };
            FormDriver.Click(form, "addItemButton");
            // Adds the kit line with client_ref NC108, saved with the other items on the next
            // move.
            FormDriver.Click(form, "addSampleKitButton");
            FormDriver.Click(form, "nextButton");
            List<ZenviVelItem> items = FromDatabase(UkOrder).items;
            Assert.AreEqual(3, items.Single(i => i.client_ref == "5060194210024").quantity);
            Assert.AreEqual(18.00M, items.Single(i => i.client_ref == "5060194210024").price);
            Assert.AreEqual("Sample Kit", items.Single(i => i.client_ref == "NC108").Name);
        }

        [Test]
        public void NewOrderIsStoredAndDeleteOrderRemovesIt()
        {
            FormDriver.Click(form, "newOrderButton");
            string orderID = Text("clientRefTextBox");
            // A new order gets a temporary ID and is written to the database at once.
            StringAssert.StartsWith("TempOrdID", orderID);
            Assert.AreEqual("Order # 1 / 1", Text("ordersCountLabel"));
            Assert.IsTrue(DBManager.CheckOrderExists(new DBAccess(Program.m_Key), orderID));
            FormDriver.Click(form, "deleteOrderButton");
            Assert.IsFalse(DBManager.CheckOrderExists(new DBAccess(Program.m_Key), orderID));
            Assert.AreEqual("Order # 0 / 0", Text("ordersCountLabel"));
            // With no order left, a second delete must raise exactly one message.
            FormDriver.Click(form, "deleteOrderButton");
            Assert.AreEqual(1, driver.Messages.Count);
        }

        [Test]
        public void FindOrderShowsTheOrderOrSaysWhatIsWrong()
        {
            FormDriver.Click(form, "importXMLButton");
            TextBox orderID = FormDriver.Get<TextBox>(form, "orderIDTextBox");
            orderID.Text = "201202021432101981";
            FormDriver.Click(form, "findOrderButton");
            Assert.AreEqual("Order # 1 / 1", Text("ordersCountLabel"));
            Assert.AreEqual("Doe", FormDriver.Get<ZenviVelOrder>(form, "_currentOrder").BillingContact.LName);
            // An empty ID is refused with a message and leaves the list as it was.
            orderID.Text = "";
            FormDriver.Click(form, "findOrderButton");
            // An unknown ID empties the list, giving "0 / 0".
            orderID.Text = "NO-SUCH-ORDER";
            FormDriver.Click(form, "findOrderButton");
            Assert.AreEqual("Order # 0 / 0", Text("ordersCountLabel"));
            FormDriver.Click(form, "deleteOrderButton");
            // The exact list means the delete on an empty list here adds no message of its own.
            CollectionAssert.AreEqual(new[] { "Please enter an order ID", "This order ID was not found in the database" }, driver.Messages);
        }

        [Test]
        public void SubmitOrderMarksItInProgressAndClearEmptiesTheResults()
        {
            FormDriver.Click(form, "importXMLButton");
            // Submits only the shown order, the UK one.
            FormDriver.Click(form, "submitOrderButton");
            StringAssert.Contains("Order # " + UkOrder + " submitted successfully", Text("resultsTextBox"));
            Assert.AreEqual("In Progress", FromDatabase(UkOrder).order_status);
            FormDriver.Click(form, "clearResultsButton");
            Assert.AreEqual("", Text("resultsTextBox"));
        }

        [Test]
        public void SubmitAllListsTheServicesReasonsForARefusedOrder()
        {
            FormDriver.Click(form, "importXMLButton");
            // The new order has no shipping name or postcode, so the service refuses it and the
            // results list each reason on its own line.
            FormDriver.Click(form, "newOrderButton");
            FormDriver.Click(form, "submitAllButton");
            string results = Text("resultsTextBox");
            StringAssert.Contains("Order # 201202021432101981 submitted successfully", results);
            StringAssert.Contains("failed : \r\nShipping contact has no name\r\n", results);
            StringAssert.Contains("Shipping contact has no postcode", results);
            // One of the imported orders is reported through a message rather than the results
            // box.
            Assert.That(driver.Messages, Has.Some.Contains("is a North American order"));
            // The new order's temporary ID is not among those Setup clears, so it is removed here.
            FormDriver.Click(form, "deleteOrderButton");
        }

        [Test]
        public void ExitClosesTheScreen()
        {
            FormDriver.Click(form, "bttnExit");
            // The exit button must dispose the form, not only hide it.
            Assert.IsTrue(form.IsDisposed);
        }
    }
}

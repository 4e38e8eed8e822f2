/*
 * Exercises the order managers against the test database. A ZenviVel order goes through create,
 * read, update, a status change and delete, and a set of ZenviVel and WeFulfillIT orders checks
 * how billing customers are matched to stored rows. The tests depend on the connection settings
 * saved once by the set-up fixture and on rows already in that database, such as employee,
 * business and site 1 and the product names behind the SKUs. Each test deletes its orders in a
 * finally block, so a failed assertion does not leave rows that clash with the next run.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using NUnit.Framework;
using XML_Orders_Submitter;
using XML_Orders_Submitter.Classes;

namespace XML_Orders_Submitter_Tests
{
    /// <summary>
    /// Each test fails once it runs longer than 120000 ms, which is two minutes.
    /// </summary>
    [TestFixture, Timeout(120000)]
    public class DatabaseTests
    {
        [Test]
        public void StartFindsEmployeeAndSite()
        {
            // The three IDs are zeroed first so the assertions show that SetGlobalVariables set
            // them, rather than passing on values left by an earlier test in the same process.
            Program.m_EmpID = 0;
            Program.m_BusID = 0;
            Program.m_SiteID = 0;
            Program.SetGlobalVariables();
            // The expected IDs are those of the employee, business and site already stored in the
            // test database, and the ship-from country is expected to be 2.
            Assert.AreEqual(1, Program.m_EmpID);
            Assert.AreEqual(1, Program.m_BusID);
            Assert.AreEqual(1, Program.m_SiteID);
            Assert.AreEqual(2, Program.m_ShipFromCountry);
        }

        [Test]
        public void OrderIsCreatedReadUpdatedStatusSavedAndDeleted()
        {
            // Built with Program.m_Key, the same key the set-up fixture used when it saved the
            // connection settings.
            DBAccess db = new DBAccess(Program.m_Key);
            ZenviVelManager manager = new ZenviVelManager();
            // Declared outside the try so the finally block and the item check after it can use
            // it; it stays Guid.Empty if CreateOrder throws.
            Guid id = Guid.Empty;
            ZenviVelOrder order = new ZenviVelOrder();
            // A random 12-hex-digit suffix makes client_ref unique for each run, 14 characters in
            // all, so it never collides with a row left by an aborted run.
            order.client_ref = "T-" + Guid.NewGuid().ToString("N").Substring(0, 12);
            order.currency = "GBP";
            order.total_amount = 125.95M;
            order.postage_cost = 4.95M;
            order.selected_shipping_method = "Courier";
            // The billing country is given as a full name and is expected back as the code GB
            // after the round trip.
            order.BillingContact = new ZenviVelBillingContact { FName = "Jane", LName = "Sample", name = "Jane Sample",
                address = "12 Sample Street", city = "London", country = "United Kingdom", postcode = "SW1A 1AA",
                phone = "020 7946 0018", email = "jane@mail.example" };
            order.ShippingContact = new ZenviVelShippingContact { FName = "Sam", LName = "Other", name = "Sam Other",
                address = "1 Other Road", city = "Leeds", country = "GB", postcode = "LS1 1AA", phone = "0113 496 0000" };
            // The two items come to 2 x 55.50 + 1 x 10 = 121.00, and with the 4.95 postage that
            // makes the 125.95 total.
            order.items = new List<ZenviVelItem> {
                new ZenviVelItem { client_ref = "5060194210000", quantity = 2, price = 55.50M },
                new ZenviVelItem { client_ref = "5060194210017", quantity = 1, price = 10M } };
            try
            {
                // CreateOrder returns the new order's Guid, which is used later to look up its
                // item rows.
                id = manager.CreateOrder(order);
                Assert.AreNotEqual(Guid.Empty, id);
                // CheckOrderExists finds the order by client_ref, not by the Guid.
                Assert.IsTrue(DBManager.CheckOrderExists(db, order.client_ref));

                // The order is read back through the manager instead of reusing the object in
                // memory, so the values checked come from the database.
                ZenviVelOrder read = manager.GetOrderRequestsFromDB(new List<string> { order.client_ref })[0].order;
                // A new order is expected to start as Active, and postage_speed, which is never
                // set here, is expected to come back as 1.
                Assert.AreEqual("Active", read.order_status);
                Assert.AreEqual("GBP", read.currency);
                Assert.AreEqual(125.95M, read.total_amount);
                Assert.AreEqual(1, read.postage_speed);
                Assert.AreEqual("Sample", read.BillingContact.LName);
                Assert.AreEqual("GB", read.BillingContact.country);
                Assert.AreEqual("1 Other Road", read.ShippingContact.address);
                Assert.AreEqual(2, read.items.Count);
                Assert.AreEqual("5060194210000", read.items[0].client_ref);
                // The item name is not part of the input; it is expected to be filled in from the
                // product stored for that SKU.
                Assert.AreEqual("Face Cream 50ml", read.items[0].Name);
                Assert.AreEqual(55.50M, read.items[0].price);

                // Removing the second item and changing the first one's quantity checks that the
                // stored items follow the edited list, including the removal.
                read.items.RemoveAt(1);
                read.items[0].quantity = 3;
                read.tracking_no = "TRK1";
                read.ShippingContact.city = "York";
                // billing_method_number is set, yet the PONumber column is then expected to stay
                // null.
                read.billing_method_number = "4111111111111111";
                manager.UpdateOrder(read);
                ZenviVelOrder updated = manager.GetOrderRequestsFromDB(new List<string> { order.client_ref })[0].order;
                Assert.AreEqual(1, updated.items.Count);
                Assert.AreEqual(3, updated.items[0].quantity);
                Assert.AreEqual("TRK1", updated.tracking_no);
                Assert.AreEqual("York", updated.ShippingContact.city);
                // PONumber is checked with a direct query on the Orders table, keyed by
                // client_ref.
                using (SqlConnection con = db.GetConnection())
                {
                    SqlCommand select = new SqlCommand("SELECT PONumber FROM Orders WHERE OrderID = @OrderID", con);
                    select.Parameters.AddWithValue("@OrderID", order.client_ref);
                    Assert.AreEqual(DBNull.Value, select.ExecuteScalar());
                }

                // An item that cannot be stored stops the update, which says so.
                using (FormDriver driver = new FormDriver())
                {
                    // The driver is created before this update so it can record and answer the
                    // message boxes the failing update shows; two are expected.
                    updated.items.Insert(0, new ZenviVelItem { client_ref = "NO-SUCH-SKU", quantity = 1 });
                    manager.UpdateOrder(updated);
                    Assert.AreEqual(2, driver.Messages.Count);
                }

                // The status is written directly through DBManager and read back through the
                // manager.
                DBManager.SaveOrderStatus(db, order.client_ref, "In Progress");
                Assert.AreEqual("In Progress", manager.GetOrderRequestsFromDB(new List<string> { order.client_ref })[0].order.order_status);
            }
            finally
            {
                // Runs even when an assertion above failed, and deletes by client_ref.
                manager.DeleteOrder(order.client_ref);
            }
            // After deletion, both the order row and its item rows, found by the Guid, are
            // expected to be gone.
            Assert.IsFalse(DBManager.CheckOrderExists(db, order.client_ref));
            Assert.IsEmpty(DBManager.GetOrderItems(db, id).Rows);
        }

        /// <summary>
        /// Three orders of one billing customer: the second's address lines are empty, and the
        /// third's match neither stored row, so it gets a customer of its own.
        /// </summary>
        [Test]
        public void CustomerLookupComparesEachStoredRowOnItsOwn()
        {
            // Order 2 shares its address lines with order 0 and its postcode with order 1. A
            // lookup that mixed fields from different stored rows would wrongly give it one of
            // those customers.
            string[][] addresses = { new[] { "1 First St", "Flat 1", "ZZ1 1ZZ" }, new[] { null, null, "AB1 1AA" }, new[] { "1 First St", "Flat 1", "AB1 1AA" } };
            ZenviVelManager zenviVel = new ZenviVelManager();
            WeFulfillITManager weFulfillIT = new WeFulfillITManager();
            try
            {
                // Every pass stores one order with each manager and uses the same billing name,
                // phone and email each time, so only the address fields tell the customers apart.
                for (int i = 0; i < 3; i++)
                {
                    zenviVel.CreateOrder(new ZenviVelOrder { client_ref = "T-ROWS-Z" + i, currency = "GBP", items = new List<ZenviVelItem>(),
                        BillingContact = new ZenviVelBillingContact { LName = "Rows", phone = "555 7341", email = "rows@mail.example",
                            address = addresses[i][0], address_contd = addresses[i][1], postcode = addresses[i][2] },
                        ShippingContact = new ZenviVelShippingContact { LName = "Ship", phone = "555 7342", email = "ship@mail.example" } });
                    weFulfillIT.CreateOrder(new WeFulfillITOrder { id = "T-ROWS-W" + i, Items = new List<WeFulfillITItem>(), Totals = new WeFulfillITTotals(),
                        AddressInfo = new List<WeFulfillITAddressInfo> {
                            new WeFulfillITAddressInfo { type = "ship", LName = "Ship", Phone = "555 7344", Email = "shipw@mail.example" },
                            new WeFulfillITAddressInfo { type = "bill", LName = "Rows", Phone = "555 7343", Email = "rowsw@mail.example",
                                Address1 = addresses[i][0], Address2 = addresses[i][1], Zip = addresses[i][2] } } });
                }
                // If order 2 had been given order 1's customer, its billing address would read
                // back with order 1's empty lines instead of 1 First St.
                Assert.AreEqual("1 First St", zenviVel.GetOrderRequestsFromDB(new List<string> { "T-ROWS-Z2" })[0].order.BillingContact.address);
                // WeFulfillIT keeps the billing address as the AddressInfo entry of type bill, and
                // Single fails the test unless there is exactly one such entry.
                Assert.AreEqual("1 First St", weFulfillIT.GetOrderRequestsFromDB(new List<string> { "T-ROWS-W2" })[0].Order.AddressInfo.Single(a => a.type == "bill").Address1);
            }
            finally
            {
                // All six fixed IDs are deleted, so a later run can create T-ROWS-Z0 and the
                // others again.
                for (int i = 0; i < 3; i++)
                {
                    zenviVel.DeleteOrder("T-ROWS-Z" + i);
                    weFulfillIT.DeleteOrder("T-ROWS-W" + i);
                }
            }
        }
    }
}

/*
 * Checks the WeFulfillIT manager's lookup rules (shipping service, SKU prefix, state and country
 * codes), plus the form's private order checks and ship-date parsing, without importing any file.
 * A fresh FormDriver in each test records every message box and answers it, so tests can assert on
 * the prompts and choose the reply with driver.Answer. Private form methods are reached by
 * reflection through FormDriver.Call, so renaming them breaks these tests at run time rather than
 * at compile time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NUnit.Framework;
using XML_Orders_Submitter;

namespace XML_Orders_Submitter_Tests
{
    /// <summary>
    /// The rules the WeFulfillIT screen's jobs rest on.
    /// </summary>
    [TestFixture, Timeout(120000)]
    public class WeFulfillITRulesTests
    {
        /// <summary>
        /// Recreated in SetUp, so each test starts with an empty Messages list and with Answer set
        /// to Yes.
        /// </summary>
        private FormDriver driver;
        private WeFulfillITManager manager;

        [SetUp]
        public void Open()
        {
            driver = new FormDriver();
            manager = new WeFulfillITManager();
        }

        [TearDown]
        public void Close()
        {
            // Disposing the driver stops its timer, so it does not answer dialogs that belong to a
            // later test.
            driver.Dispose();
        }

        [Test]
        public void ShippingRulesPickTheServiceFromCountryStateAddressAndPrice()
        {
            // For Flat Rate - Ground to the US, 7.51 gives FXSP and one cent more gives UPS7, so
            // the cut-off lies between these two prices.
            Assert.AreEqual("FXSP", manager.GetShippingRules("Flat Rate - Ground", "US", "CA", "1 Main St", "7.51"));
            Assert.AreEqual("UPS7", manager.GetShippingRules("Flat Rate - Ground", "US", "CA", "1 Main St", "7.52"));
            // USA and United States are also accepted as the US; here a price of 0 lands on UPS7
            // too.
            Assert.AreEqual("UPS7", manager.GetShippingRules("Flat Rate - Ground", "USA", "CA", "1 Main St", "0"));
            Assert.AreEqual("UPS7", manager.GetShippingRules("UPS Ground", "United States", "CA", "1 Main St", "9"));
            // Alaska by name and the lower-case code ap both switch UPS Ground to USPSPM.
            Assert.AreEqual("USPSPM", manager.GetShippingRules("UPS Ground", "US", "Alaska", "1 Main St", "9"));
            Assert.AreEqual("USPSPM", manager.GetShippingRules("UPS Ground", "US", "ap", "1 Main St", "9"));
            // A null state gives an empty service and, as the next check shows, no message box.
            Assert.AreEqual("", manager.GetShippingRules("UPS Ground", "US", null, "1 Main St", "9"));
            Assert.IsEmpty(driver.Messages);
            // A P.O. Box address also gets USPSPM, and this is the one case here that tells the
            // user with a message box.
            Assert.AreEqual("USPSPM", manager.GetShippingRules("UPS Ground", "US", "NY", "P.O. Box 12", "9"));
            StringAssert.Contains("We switched it to USPSPM", driver.Messages[0]);
            // GB gets FXIE, while a lower-case us gets USPSPM even when the method is Royal Mail.
            Assert.AreEqual("FXIE", manager.GetShippingRules("UPS Ground", "GB", "", "1 High St", "9"));
            Assert.AreEqual("USPSPM", manager.GetShippingRules("Royal Mail", "us", "", "1 High St", "9"));
        }

        [Test]
        public void SkusGetTheMerchantPrefixOnce()
        {
            // The 2980- prefix is added to a bare SKU but not again to one that already has it,
            // and X12-Y is also returned unchanged.
            Assert.AreEqual("2980-DVD1", manager.GetSku("DVD1"));
            Assert.AreEqual("2980-DVD1", manager.GetSku("2980-DVD1"));
            Assert.AreEqual("X12-Y", manager.GetSku("X12-Y"));
        }

        [Test]
        public void StateAndCountryNamesBecomeCodes()
        {
            // Names match regardless of case. An unknown state name is returned as given, while an
            // unknown country name is returned in upper case.
            Assert.AreEqual("NY", manager.GetStateCode("new york"));
            Assert.AreEqual("Bavaria", manager.GetStateCode("Bavaria"));
            Assert.AreEqual("DE", manager.GetCountryCode("germany"));
            Assert.AreEqual("ATLANTIS", manager.GetCountryCode("Atlantis"));
        }

        /// <summary>
        /// Builds an order with one ship address and the given number of empty items. Each
        /// CheckRules case changes one field from the passing values US, 5.00, 50.00, Settled and
        /// one item.
        /// </summary>
        private static WeFulfillITOrderRequest Request(string country, string shipping, string total, string payment, int items)
        {
            WeFulfillITOrder order = new WeFulfillITOrder { payment_status = payment, Items = new List<WeFulfillITItem>(),
                Totals = new WeFulfillITTotals { Shipping = shipping, GrandTotal = total },
                AddressInfo = new List<WeFulfillITAddressInfo> { new WeFulfillITAddressInfo { type = "ship", Name = "Ann", Country = country } } };
            for (int i = 0; i < items; i++)
                order.Items.Add(new WeFulfillITItem());
            return new WeFulfillITOrderRequest { Order = order };
        }

        [Test]
        public void CheckRulesAsksAboutUnusualOrdersAndHoldsBackCanada()
        {
            using (WeFulfillITForm form = new WeFulfillITForm())
            {
                // CheckRules is private, so it is called by reflection and its boxed result is
                // cast to bool.
                Func<WeFulfillITOrderRequest, bool> check = request => (bool)FormDriver.Call(form, "CheckRules", request);
                // Neither a 16.00 shipping charge on a 62.00 total nor free shipping on a 120.00
                // total raises a prompt.
                Assert.IsTrue(check(Request("US", "16.00", "62.00", "Settled", 1)));
                Assert.IsTrue(check(Request("US", "0.00", "120.00", "Settled", 1)));
                Assert.IsEmpty(driver.Messages);

                // With No as the answer, each of these orders fails one check and shows one
                // prompt, and the No turns that prompt into a rejection.
                driver.Answer = DialogResult.No;
                Assert.IsFalse(check(Request("US", "0.00", "50.00", "Settled", 1)));
                Assert.IsFalse(check(Request("US", "5.00", "50.00", "Pending", 1)));
                Assert.IsFalse(check(Request("US", "5.00", "50.00", "Settled", 0)));
                Assert.IsFalse(check(Request("GB", "5.00", "50.00", "Settled", 1)));
                driver.Answer = DialogResult.Yes;
                // The Canada order is rejected even though the answer is Yes.
                Assert.IsFalse(check(Request("CA", "5.00", "50.00", "Settled", 1)));
                // The messages keep the order of the prompts, one for each of the five orders
                // above.
                StringAssert.Contains("There is no shipping on this order", driver.Messages[0]);
                StringAssert.Contains("Order Not Settled", driver.Messages[1]);
                StringAssert.Contains("There are no products listed", driver.Messages[2]);
                StringAssert.Contains("is not a North American order", driver.Messages[3]);
                StringAssert.Contains("it is from Canada", driver.Messages[4]);

                // A No to an earlier prompt is not asked over again by the shipping prompt.
                driver.Messages.Clear();
                // This order has both free shipping and an unsettled payment, yet only one message
                // is expected.
                driver.Answer = DialogResult.No;
                Assert.IsFalse(check(Request("US", "0.00", "50.00", "Pending", 1)));
                Assert.AreEqual(1, driver.Messages.Count);
            }
        }

        [Test]
        public void ShipDateIsReadAsMonthDayTwoDigitYear()
        {
            using (WeFulfillITForm form = new WeFulfillITForm())
            {
                // 3/7/14 is read as month 3, day 7, year 2014, and the time of day is dropped.
                Assert.AreEqual(new DateTime(2014, 3, 7), FormDriver.Call(form, "GetShipDate", "3/7/14 10:15"));
                // Text that is not a date gives DateTime's default value instead of throwing.
                Assert.AreEqual(new DateTime(), FormDriver.Call(form, "GetShipDate", "not shipped"));
            }
        }
    }
}

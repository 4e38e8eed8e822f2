/*
 * Checks the ZenviVel form's order rules and text parsers by calling its private methods on orders
 * and XML built in the test, using a form that is created but never shown. CheckRules gets orders
 * that differ only in country and status, TryAddThankYouKit must add its kit just once,
 * GetOrdersFromFile reads a small export, and the date and price helpers are run on the export's
 * text forms, including under a German culture. The driver records each message box and answers it
 * with driver.Answer.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using NUnit.Framework;
using XML_Orders_Submitter;

namespace XML_Orders_Submitter_Tests
{
    /// <summary>
    /// The rules the ZenviVel screen's jobs rest on.
    /// </summary>
    [TestFixture, Timeout(120000)]
    public class ZenviVelRulesTests
    {
        private ZenviVelForm form;
        private FormDriver driver;

        [SetUp]
        public void Open()
        {
            driver = new FormDriver();
            form = new ZenviVelForm();
        }

        [TearDown]
        public void Close()
        {
            form.Dispose();
            driver.Dispose();
        }

        private bool CheckRules(ZenviVelOrder order)
        {
            // The order is wrapped in a request because CheckRules takes one, and changes
            // CheckRules makes to the order are seen by the caller.
            return (bool)FormDriver.Call(form, "CheckRules", new ZenviVelOrderRequest { order = order });
        }

        private static ZenviVelOrder Order(string country, string status)
        {
            // Both contacts get the same country and postcode, so only the country decides whether
            // the postcode is blanked.
            return new ZenviVelOrder { order_status = status, items = new List<ZenviVelItem>(),
                ShippingContact = new ZenviVelShippingContact { country = country, postcode = "D02 X285", name = "Ann" },
                BillingContact = new ZenviVelBillingContact { country = country, postcode = "D02 X285" } };
        }

        [Test]
        public void CheckRulesBlanksIrishPostcodesAndAsksBeforeResendingOrSendingToNorthAmerica()
        {
            ZenviVelOrder irish = Order("Ireland", "Active");
            Assert.IsTrue(CheckRules(irish));
            // For Ireland, each postcode becomes a single space, not an empty string.
            Assert.AreEqual(" ", irish.ShippingContact.postcode);
            Assert.AreEqual(" ", irish.BillingContact.postcode);
            Assert.IsEmpty(driver.Messages);

            // With No, an order already In Progress and a US order are both rejected at their
            // prompts. With Yes, the Canada order passes its prompt.
            driver.Answer = DialogResult.No;
            Assert.IsFalse(CheckRules(Order("GB", "In Progress")));
            Assert.IsFalse(CheckRules(Order("US", "Active")));
            driver.Answer = DialogResult.Yes;
            Assert.IsTrue(CheckRules(Order("Canada", "Active")));
            Assert.That(driver.Messages[0], Does.Contain("has already been submitted"));
            Assert.That(driver.Messages[1], Does.Contain("is a North American order"));
            // Three prompts in all: the resend prompt, then the North American prompts for the US
            // and Canada orders.
            Assert.AreEqual(3, driver.Messages.Count);
        }

        [Test]
        public void ThankYouKitIsAddedOnce()
        {
            ZenviVelOrder order = Order("GB", "Active");
            // Called twice on the same order, and the second call must not add a second kit. The
            // kit is added with quantity 1 and price 0.
            FormDriver.Call(form, "TryAddThankYouKit", order);
            FormDriver.Call(form, "TryAddThankYouKit", order);
            Assert.AreEqual(1, order.items.Count(i => i.client_ref == "5060194210222" && i.quantity == 1 && i.price == 0));
            Assert.IsTrue(order.added_thankyoukit);

            ZenviVelOrder withKit = Order("GB", "Active");
            // An order that already carries the kit SKU, even with quantity 2, gets nothing added
            // and is not flagged.
            withKit.items.Add(new ZenviVelItem { client_ref = "5060194210222", quantity = 2 });
            FormDriver.Call(form, "TryAddThankYouKit", withKit);
            Assert.AreEqual(1, withKit.items.Count);
            Assert.IsFalse(withKit.added_thankyoukit);
        }

        [Test]
        public void PostageCostIsTheFirstNonTaxChargeThatIsNotZero()
        {
            // VAT is skipped as a tax and Handling is skipped as zero, so Freight at 4.95 is the
            // postage and Insurance after it is ignored. The second order's only charge, ON HST,
            // is a tax, so its postage is 0.
            XDocument export = XDocument.Parse(
                "<orders><order><ordernumber>A1</ordernumber><charges>" +
                "<charge><name>VAT</name><price>£2.00</price></charge>" +
                "<charge><name>Handling</name><price>£0.00</price></charge>" +
                "<charge><name>Freight</name><price>£4.95</price></charge>" +
                "<charge><name>Insurance</name><price>£3.00</price></charge>" +
                "</charges><total>£20.00</total></order>" +
                "<order><ordernumber>A2</ordernumber><charges><charge><name>ON HST</name><price>$1.30</price></charge></charges></order></orders>");
            List<ZenviVelOrderRequest> requests = (List<ZenviVelOrderRequest>)FormDriver.Call(form, "GetOrdersFromFile", export);
            Assert.AreEqual(4.95M, requests[0].order.postage_cost);
            // GBP is expected for the order whose prices carry £.
            Assert.AreEqual("GBP", requests[0].order.currency);
            Assert.AreEqual(0M, requests[1].order.postage_cost);
            // The second order, with no total and no items, is expected to come back with the
            // thank-you kit flag set.
            Assert.IsTrue(requests[1].order.added_thankyoukit);
        }

        [Test]
        public void DatesAndPricesAreReadFromTheExportsText()
        {
            // Both the long form with a 12-hour time and zone and the year-first form are read,
            // and the EST suffix does not shift the time.
            Assert.AreEqual(new DateTime(2011, 12, 28, 20, 2, 9), ZenviVelForm.GetDateTime("Wed 28 Dec 2011 8:02:09 PM EST"));
            Assert.AreEqual(new DateTime(2012, 2, 5, 9, 10, 33), ZenviVelForm.GetDateTime("2012-02-05 09:10:33"));
            // FormatDate writes the date as month/day/two-digit year with a 24-hour time.
            Assert.AreEqual("12/28/11 20:02:09", FormDriver.Call(form, "FormatDate", "Wed 28 Dec 2011 8:02:09 PM EST"));
            Assert.AreEqual(125.95M, ZenviVelForm.GetPrice("£125.95"));
            Assert.AreEqual(16M, ZenviVelForm.GetPrice("$16.00"));
            // A currency code instead of a symbol is not accepted, and the parse throws
            // FormatException.
            Assert.Throws<FormatException>(() => ZenviVelForm.GetPrice("USD 16"));

            // On a machine whose culture writes dates with dots, order dates keep their slashes.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // de-DE writes dates with dots, yet date_placed and FormatDate still use slashes,
                // and the dotted 28.12.2011 input is read correctly.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                StringAssert.IsMatch(@"^\d\d/\d\d/\d\d \d\d:\d\d:\d\d$", new ZenviVelOrder().date_placed);
                Assert.AreEqual("12/28/11 20:02:09", FormDriver.Call(form, "FormatDate", "28.12.2011 20:02:09"));
            }
            finally
            {
                // The original culture is restored even if an assertion failed, so later tests run
                // in it.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}

/*
 * Builds a fully populated order request, runs it through JSONHelper's Serialize and then
 * Deserialize, and asserts that selected values come back unchanged. A second test checks how
 * DateTime.Parse reads a fixed date string under the machine's culture.
 */
using NUnit.Framework;
using System.Collections.Generic;
using XML_Orders_Submitter;
using System;
using Freelance_Job_Alerts;

namespace XML_Orders_Submitter_Tests
{
    /// <summary>
    /// The two tests share no fields or setup, so they can run in any order.
    /// </summary>
    [TestFixture]
    public class RestTests
    {
        [Test]
        public void JSONDeserializeTest()
        {
            // Of the three request flags set here, only api_key and allow_preorder are asserted
            // after the round trip; update_stock is set but not checked.
            ZenviVelOrderRequest orderReq = new ZenviVelOrderRequest();
            orderReq.allow_preorder = true;
            orderReq.update_stock = true;
            orderReq.api_key = "YOUR_API_KEY";
            
            ZenviVelOrder  order = new ZenviVelOrder();
            // Billing and shipping contacts are filled the same way except for address, which is
            // the one field asserted to tell them apart after reading back.
            ZenviVelBillingContact billContact =  new ZenviVelBillingContact();
            billContact.address = "sample st";
            billContact.city = "London";
            billContact.company = "sample trading co";
            billContact.country = "UK";
            billContact.county = "Sheers";
            billContact.email = "test@example.com";

            billContact.name = "John Sample";
            billContact.phone = "+44-00-00000";
            billContact.postcode = "65321";
            order.BillingContact = billContact;

            ZenviVelShippingContact shipContact = new ZenviVelShippingContact();
            shipContact.address = "sample st 2";
            shipContact.city = "London";
            shipContact.company = "sample trading co";
            shipContact.country = "UK";
            shipContact.county = "Sheers";
            shipContact.email = "test@example.com";

            shipContact.name = "John Sample";
            shipContact.phone = "+44-00-00000";
            shipContact.postcode = "65321";
            order.ShippingContact = shipContact;

            ZenviVelItem item = new ZenviVelItem();
            item.client_ref = "5060194210000";
            // The double literal 55.5 is cast to decimal. It converts exactly, so this matches
            // writing 55.5M.
            item.price = (decimal)55.5;
            item.quantity = 2;
            ZenviVelItem item2 = new ZenviVelItem();
            item2.client_ref = "5060194210017";
            item2.price = 10.0M;
            item2.quantity = 1;
            // The assertions on items[0] expect the 55.5 × 2 line first, so they depend on list
            // order being kept through serialization.
            List<ZenviVelItem> items = new List<ZenviVelItem>();
            items.Add(item);
            items.Add(item2);
            order.items = items;

            order.client_ref = "test-api";
            // The date comes from the current clock and culture, so the serialized text differs
            // between runs and machines.
            order.date_placed = (DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString());
            order.postage_speed = 1;
            // The total equals the item lines with no postage added: 55.5 × 2 + 10.0 × 1 = 121.
            order.total_amount = 121M;

            orderReq.order = order;

            // The JSON is read back to check that it holds the order's values.
            String json = JSONHelper.Serialize(orderReq);
            // The type argument tells JSONHelper which type to build from the JSON text.
            ZenviVelOrderRequest read = JSONHelper.Deserialize<ZenviVelOrderRequest>(json);
            Assert.AreEqual("YOUR_API_KEY", read.api_key);
            Assert.IsTrue(read.allow_preorder);
            Assert.AreEqual("test-api", read.order.client_ref);
            Assert.AreEqual("sample st", read.order.BillingContact.address);
            Assert.AreEqual("sample st 2", read.order.ShippingContact.address);
            Assert.AreEqual(2, read.order.items.Count);
            // The price is compared as a decimal, so 55.5M must come back as that value.
            Assert.AreEqual(55.5M, read.order.items[0].price);
            Assert.AreEqual(2, read.order.items[0].quantity);
            Assert.AreEqual(121M, read.order.total_amount);

        }

        [Test]
        public void DateTest()
        {
            // DateTime.Parse uses the current culture, and the trailing space is part of the
            // input.
            DateTime d = DateTime.Parse("Wed 28 Dec 2011 8:02:09 PM ");
            // The 12-hour time "8:02:09 PM" is expected as hour 20, minute 2, second 9; a culture
            // that cannot parse this text makes Parse throw instead.
            Assert.AreEqual(new DateTime(2011, 12, 28, 20, 2, 9), d);
        }

    }
}

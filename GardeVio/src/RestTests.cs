/*
 * Round-trips a filled OrderRequest through JSONHelper's Serialize and Deserialize and checks that
 * key fields come back equal, and separately checks that DateTime.Parse reads a sample timestamp
 * with a trailing space. The order test builds the request in one pass, nesting billing contact,
 * shipping contact and a two-item list inside an Order, then serializes once and reads the result
 * back.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using PrilaZa;
using Freelance_Job_Alerts;
using System.Runtime.Serialization.Json;

namespace GardeVio
{
    [TestFixture]
    public class RestTests
    {
        [Test]
        public void RestTest()
        {
            OrderRequest order = new OrderRequest();

            order.allow_preorder = true;
            order.update_stock = true;
            // The key is only carried through the round trip here; the test sends no request.
            order.api_key = "YOUR_API_KEY";
            Order o = new Order();
            BillingContact bc = new BillingContact();
            bc.address = "sample st";
            bc.city = "London";
            bc.company = "sample traders and co";
            bc.country = "UK";
            bc.county = "Sheers";
            bc.email = "customer@mail.example";
            bc.name = "Jane Sample";
            bc.phone = "+44-00-00000";
            bc.postcode = "65321";
            o.BillingContact = bc;
            ShippingContact shipping = new ShippingContact();
            shipping.address = "sample st 2";
            shipping.city = "London";
            shipping.company = "sample traders and co";
            shipping.country = "UK";
            shipping.county = "Sheers";
            shipping.email = "customer@mail.example";
            shipping.name = "Jane Sample";
            shipping.phone = "+44-00-00000";
            shipping.postcode = "65321";
            o.ShippingContact = shipping;
            Item item1 = new Item();
            item1.client_ref = "5060194210000";
            // 55.5 is exact as a float, so the total stays exact.
            item1.price = 55.5f;
            item1.quantity = 2;
            Item item2 = new Item();
            item2.client_ref = "5060194210017";
            item2.price = 10;
            item2.quantity = 1;
            List<Item> list = new List<Item>();
            list.Add(item1);
            list.Add(item2);
            o.items = list;
            o.client_ref = "test-api";
            // Long date and time formats follow the current culture, so this string differs
            // between machines. The two separate DateTime.Now calls can straddle midnight.
            o.date_placed = DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString();
            o.postage_speed = 1;
            // Matches the item lines: 55.5 × 2 + 10 × 1 = 121. Change it if prices or quantities
            // change.
            o.total_amount = 121;
            order.order = o;
            // Every assertion below checks the read-back object except the last, which inspects
            // the raw JSON text that Serialize produced.
            string json1 = JSONHelper.Serialize(order);
            OrderRequest read = JSONHelper.Deserialize<OrderRequest>(json1);
            Assert.AreEqual("YOUR_API_KEY", read.api_key);
            Assert.AreEqual("test-api", read.order.client_ref);
            Assert.AreEqual("sample st", read.order.BillingContact.address);
            Assert.AreEqual("sample st 2", read.order.ShippingContact.address);
            // Only the first item is checked field by field; the second item is checked only
            // through the JSON text at the end.
            Assert.AreEqual(2, read.order.items.Count);
            Assert.AreEqual("5060194210000", read.order.items[0].client_ref);
            Assert.AreEqual(55.5f, read.order.items[0].price);
            Assert.AreEqual(2, read.order.items[0].quantity);
            Assert.AreEqual(121f, read.order.total_amount);
            // This needs the key client_ref followed by the quoted value with no whitespace around
            // the colon, so it also pins down the serializer's output format.
            StringAssert.Contains("\"client_ref\":\"5060194210017\"", json1);
        }

        [Test]
        public void DateTest()
        {
            // The result depends on the current culture. The trailing space is part of the input.
            DateTime d = DateTime.Parse("Wed 28 Dec 2011 8:02:09 PM ");
            // The expected hour is 20, so this passes only if the PM marker turns 8 into 20.
            Assert.AreEqual(new DateTime(2011, 12, 28, 20, 2, 9), d);
        }
    }
}

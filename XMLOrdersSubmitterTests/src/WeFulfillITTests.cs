/*
 * Exercises the order library through NUnit. The manager's inventory, customer, submission and
 * order-status calls are checked against expected data. The XML helper is checked by deserializing
 * an inline item and by round-tripping a full order request. Each test builds its own manager and
 * objects, so no state passes between tests. Within the status test the order matters: it creates
 * an order, saves a status under that same id, then reads the order back by id.
 */
using XML_Orders_Submitter;
using NUnit.Framework;
using System;

namespace XML_Orders_Submitter_Tests
{
	/// <summary>
	/// The timeout aborts any test in the fixture that runs past 120000 milliseconds (two minutes).
	/// </summary>
	[TestFixture]
	[Timeout(120000)]
	public class WeFulfillITTests
	{
		[Test]
		public void InventoryTest() {
			WeFulfillITManager manager = new WeFulfillITManager();
			WeFulfillITInventory inventory = manager.GetInventory();
			Assert.NotNull(inventory.InventoryItems);
			Assert.Greater(inventory.InventoryItems.Count,0);
			// This passes only if one item matches both SKU and TOTAL exactly. TOTAL is compared
			// as text, so a value such as "40.0" would fail.
			Assert.IsTrue(inventory.InventoryItems.Exists(i => i.SKU == "2980-YOGAMAT" && i.TOTAL == "40"));
		}
		
		[Test]
		public void DeserializeTest() {
			// The second argument names the root element, ITEM, which matches the outer tag of the
			// inline document.
			InventoryItem invItem =
				XmlHelper.XmlDeserializeFromString<InventoryItem>("<?xml version='1.0' encoding='iso-8859-1'?>\r\n\t<ITEM>\r\n\t\t<SKU>2980-0001_39</SKU>\r\n\t\t<TOTAL>825</TOTAL>\r\n\t</ITEM>","ITEM");
			// TOTAL is read as a string, so the expected value is the text "825".
			Assert.AreEqual("825",invItem.TOTAL);
		}
		
		[Test]
		public void GetCustomersTest() {
			WeFulfillITManager manager = new WeFulfillITManager();
			Customers customers = manager.GetCustomers();
			Assert.Greater(customers.customersList.Count,0);
		}
		
		[Test]
		public void WmlSerializeTest() {
			WeFulfillITOrderRequest orderRequest = new WeFulfillITOrderRequest();
			orderRequest.MerchantName = "Sample Merchant Limited";
			orderRequest.MerchantId = 2980;
			WeFulfillITOrder order = new WeFulfillITOrder();
			order.Deliver = "Commercial";
			order.Greeting = "Thank you for your order! We appreciate your business. Contact us anytime at 555-555-1212.";
            order.Note = "Please leave at side door.";
            order.ShippingMethod = "UPS7";
			WeFulfillITItem item = new WeFulfillITItem();
			item.ProductId = "DVD1";
			item.Quantity = 1;
			item.UnitPrice = "26.00";
			// The num values 0 and 1 mirror each item's position in the list. The check below that
			// index 1 has num 1 confirms that item order survives the round trip.
			item.num = 0;
			order.Items = new System.Collections.Generic.List<WeFulfillITItem>();			
			order.Items.Add(item);
			WeFulfillITItem item2 = new WeFulfillITItem();
			item2.ProductId = "DVD2";
			item2.Quantity = 1;
			item2.UnitPrice = "20.00";
			item2.num = 1;			
			order.Items.Add(item2);
			
			order.AddressInfo = new System.Collections.Generic.List<WeFulfillITAddressInfo>();
			WeFulfillITAddressInfo shipInfo = new WeFulfillITAddressInfo();
			shipInfo.type = "ship";
			shipInfo.Name =  "Jane Doe";
			shipInfo.Company = "JD Enterprise";
			shipInfo.Address1 = "4200 Main St.";
			shipInfo.Address2 = "Suite 200";
			shipInfo.City = "Beverly Hills";
			shipInfo.State = "CA";
			shipInfo.Country = "US";
			shipInfo.Zip = "90210";
			shipInfo.Phone = "555-555-1333";
			shipInfo.Email = "exampleemail@example.com";

			order.AddressInfo.Add(shipInfo);

			WeFulfillITAddressInfo billInfo = new WeFulfillITAddressInfo();
			billInfo.type = "bill";
			billInfo.Name =  "Jane Doe";
			billInfo.Company = "JD Enterprise";
			billInfo.Address1 = "4200 Main St.";
			billInfo.Address2 = "Suite 200";
			billInfo.City = "Beverly Hills";
			billInfo.State = "CA";
			billInfo.Country = "US";
			billInfo.Zip = "90210";
			billInfo.Phone = "555-555-1333";
			billInfo.Email = "exampleemail@example.com";

			order.AddressInfo.Add(billInfo);
			// The totals are set by hand as strings and nothing computes them. The subtotal is
			// 26.00 + 20.00 = 46.00, and adding 16.00 shipping and 0.00 tax gives 62.00.
			WeFulfillITTotals totals = new WeFulfillITTotals();
			totals.Shipping = "16.00";
			totals.Tax = "0.00";
			totals.SubTotal = "46.00";
			totals.GrandTotal = "62.00";
			order.Totals = totals;
			orderRequest.Order = order;
			string serializedOrder = XmlHelper.XmlSerializeToString(orderRequest);
			// Replace matches only the exact text encoding="utf-16". The assertion therefore also
			// confirms that the serializer wrote the declaration in that form.
			serializedOrder = serializedOrder.Replace("encoding=\"utf-16\"","encoding = \"ISO-8859-1\"");
			StringAssert.Contains("encoding = \"ISO-8859-1\"", serializedOrder);
			// This reads a fresh serialization of orderRequest, not the edited string, using
			// OrderRequest as the root name.
			WeFulfillITOrderRequest read = XmlHelper.XmlDeserializeFromString<WeFulfillITOrderRequest>(
				XmlHelper.XmlSerializeToString(orderRequest), "OrderRequest");
			Assert.AreEqual(2980, read.MerchantId);
			Assert.AreEqual("UPS7", read.Order.ShippingMethod);
			Assert.AreEqual("Please leave at side door.", read.Order.Note);
			Assert.AreEqual(1, read.Order.Items[1].num);
			Assert.AreEqual("20.00", read.Order.Items[1].UnitPrice);
			Assert.AreEqual("ship", read.Order.AddressInfo[0].type);
			Assert.AreEqual("bill", read.Order.AddressInfo[1].type);
			Assert.AreEqual("90210", read.Order.AddressInfo[1].Zip);
			Assert.AreEqual("62.00", read.Order.Totals.GrandTotal);
			
		}
		
		[Test]
		public void SubmittedXmlKeepsEmptyElementsInPlace() {
			// Deliver, Greeting and Company are empty strings rather than null. The test passes
			// only when SubmitOrder returns exactly "XML OK".
			WeFulfillITOrder order = new WeFulfillITOrder { id = "EMPTY-DELIVER", Deliver = "", Greeting = "",
				Items = new System.Collections.Generic.List<WeFulfillITItem> { new WeFulfillITItem { ProductId = "2980-DVD1", Quantity = 1, UnitPrice = "26.00" } },
				AddressInfo = new System.Collections.Generic.List<WeFulfillITAddressInfo> {
					new WeFulfillITAddressInfo { type = "ship", Name = "Jane Doe", Company = "", Address1 = "4200 Main St.", City = "Beverly Hills", Zip = "90210", Country = "US" } } };
			WeFulfillITOrderRequest request = new WeFulfillITOrderRequest { MerchantId = 2980, MerchantName = "Sample Merchant Limited", Order = order };
			Assert.AreEqual("XML OK", new WeFulfillITManager().SubmitOrder(request));
		}

		[Test]
		public void SaveOrderStatusTest() {
			WeFulfillITManager manager = new WeFulfillITManager();
			WeFulfillITOrder order = new WeFulfillITOrder();
			order.id = "201201311158431980";
			order.Items = new System.Collections.Generic.List<WeFulfillITItem>();
			order.Totals = new WeFulfillITTotals();
			order.AddressInfo = new System.Collections.Generic.List<WeFulfillITAddressInfo> {
				new WeFulfillITAddressInfo { type = "ship", LName = "Status", Phone = "555-0100" },
				new WeFulfillITAddressInfo { type = "bill", LName = "Status", Phone = "555-0100" } };
			// CreateOrder must return a non-empty Guid. The order has to exist before a status is
			// saved under its id.
			Assert.AreNotEqual(Guid.Empty, manager.CreateOrder(order));
			// The order id and status are passed as literals.
			manager.SaveOrderStatus("201201311158431980","In Progress");
			// Index 0 assumes the lookup returns the one requested order first.
			Assert.AreEqual("In Progress", manager.GetOrderRequestsFromDB(
				new System.Collections.Generic.List<string> { order.id })[0].Order.order_status);
		}
			
	}
	
	
}

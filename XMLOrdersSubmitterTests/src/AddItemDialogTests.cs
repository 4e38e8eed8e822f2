/*
 * Checks the AddItemForm's Save button in both modes. Invalid input is refused with a message and
 * nothing is added, while a valid item is appended to the order's list and the dialog hides.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using NUnit.Framework;
using XML_Orders_Submitter;

namespace XML_Orders_Submitter_Tests
{
    /// <summary>
    /// The Add Item dialog in both modes: every field filled, price and quantity that parse.
    /// </summary>
    [TestFixture, Timeout(120000)]
    public class AddItemDialogTests
    {
        /// <summary>
        /// One attempt: fills SKU, price and quantity, then presses Save.
        /// </summary>
        private static void Fill(AddItemForm dialog, string sku, string price, string quantity)
        {
            FormDriver.Get<TextBox>(dialog, "skuTextBox").Text = sku;
            FormDriver.Get<TextBox>(dialog, "unitPriceTextBox").Text = price;
            FormDriver.Get<TextBox>(dialog, "quantityTextBox").Text = quantity;
            FormDriver.Click(dialog, "saveButton");
        }

        [Test]
        public void EmptyFieldsAndBadNumbersAreRefusedAndAGoodItemIsAdded()
        {
            using (FormDriver driver = new FormDriver())
            using (AddItemForm dialog = new AddItemForm(Mode.ZenviVel))
            {
                // The dialog appends to this list, so the test gives it an empty one first.
                dialog.ZenviVelOrder.items = new List<ZenviVelItem>();
                dialog.Show();
                // A price of a single space counts as an empty field.
                Fill(dialog, "NC108", " ", "1");
                Fill(dialog, "NC108", "£1.x0", "1");
                // "1.5" is refused because the quantity has to be a whole number.
                Fill(dialog, "NC108", "£1.00", "1.5");
                Assert.IsEmpty(dialog.ZenviVelOrder.items);
                CollectionAssert.AreEqual(new[] { "Please fill all fields", "Please enter valid price and quantity data",
                    "Please enter valid price and quantity data" }, driver.Messages);
                // The surrounding spaces in the SKU are trimmed, and "£1.50" is read as 1.50.
                Fill(dialog, " NC108 ", "£1.50", "2");
                Assert.AreEqual("NC108", dialog.ZenviVelOrder.items[0].client_ref);
                Assert.AreEqual(1.50M, dialog.ZenviVelOrder.items[0].price);
                Assert.AreEqual(2, dialog.ZenviVelOrder.items[0].quantity);
                Assert.IsFalse(dialog.Visible);
            }
        }

        [Test]
        public void WeFulfillITItemGetsTheMerchantPrefix()
        {
            using (FormDriver driver = new FormDriver())
            using (AddItemForm dialog = new AddItemForm(Mode.WeFulfillIT))
            {
                dialog.WeFulfillItOrder.Items = new List<WeFulfillITItem>();
                dialog.Show();
                Fill(dialog, "DVD1", "$26", "1");
                // In this mode the merchant number and a dash are put in front of the SKU, and
                // "$26" is stored with two decimals as "26.00".
                Assert.AreEqual("2980-DVD1", dialog.WeFulfillItOrder.Items[0].ProductId);
                Assert.AreEqual("26.00", dialog.WeFulfillItOrder.Items[0].UnitPrice);
                Assert.IsEmpty(driver.Messages);
            }
        }
    }
}

/*
 * Runs the PrilaZa MainForm through its own buttons and checks what the screen shows afterwards.
 * Each test gets a new FormDriver and a new form in SetUp, and TearDown disposes both. Import sets
 * the driver's OnDialog handler to fill in and confirm the file dialog, then presses the Import
 * button. driver.Messages gathers the message boxes the form shows, so a test can count refusals.
 * The last test calls the form's private parsing methods by name through FormDriver.Call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using PrilaZa;
using XML_Orders_Submitter_Tests;

namespace GardeVio
{
    /// <summary>
    /// PrilaZa's jobs, by its own buttons, on the sample order export chosen in the file dialog,
    /// through the JSON order service stand-in.
    /// </summary>
    [TestFixture, Timeout(120000)]
    public class PrilaZaScreenTests
    {
        /// <summary>
        /// Goes up four folders from the test output directory and then down into
        /// XMLOrdersSubmitter/data, so the test depends on how deep the build output sits.
        /// </summary>
        private static readonly string SampleExport = Path.GetFullPath(Path.Combine(TestContext.CurrentContext.TestDirectory,
            "..", "..", "..", "..", "XMLOrdersSubmitter", "data", "orders.xml"));
        private MainForm form;
        private FormDriver driver;

        [SetUp]
        public void Open()
        {
            // A new driver and form for each test keep messages and imported orders from carrying
            // over between tests.
            driver = new FormDriver();
            form = new MainForm();
            form.Show();
        }

        [TearDown]
        public void Close()
        {
            // The form is disposed before the driver that watched it.
            form.Dispose();
            driver.Dispose();
        }

        /// <summary>
        /// Finds a control on the form by its name and returns its Text.
        /// </summary>
        private string Text(string control) { return FormDriver.Get<Control>(form, control).Text; }

        private static IEnumerable<Control> All(Control parent)
        {
            // Depth first: each control comes right before its own descendants, so controls nested
            // inside panels of a dialog are found as well.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>
        /// Chooses the file in the Import dialog as a user does: types its path and presses Open.
        /// </summary>
        private void Import(string file)
        {
            // The handler has to be in place before the click, because the click opens the modal
            // dialog and does not return until the dialog closes.
            driver.OnDialog = dialog =>
            {
                // The editable combo box (DropDown style) is the file name field. Combo boxes in
                // DropDownList style are skipped.
                All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                // The "&" is removed because a mnemonic such as "&Open" keeps it in the button's
                // Text.
                All(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == "Open").PerformClick();
            };
            FormDriver.Click(form, "importXMLButton");
        }

        [Test]
        public void ImportReadsTheChosenExport()
        {
            Import(SampleExport);
            // The label counts from 1, so this means the first of the three orders in the sample.
            Assert.AreEqual("Order # 1 / 3", Text("ordersCountLabel"));
            Assert.AreEqual("201201311158431980", Text("clientRefTextBox"));
            Assert.AreEqual("4.95", Text("postageCostTextBox"));
            // The export's date is shown as MM/dd/yy with a 24-hour time.
            Assert.AreEqual("01/31/12 11:58:43", Text("datePlacedTextBox"));
            Assert.AreEqual("2", Text("postageSpeedTextBox"));
            Assert.AreEqual(2, FormDriver.Get<System.Data.DataTable>(form, "itemsDataTable").Rows.Count);
            Assert.IsEmpty(driver.Messages);
        }
    
        [Test]
        public void AnExportWithoutAnOrdersRootLeavesTheFormEmpty()
        {
            string file = Path.Combine(TestContext.CurrentContext.WorkDirectory, "customers-not-orders.xml");
            // The root element is not orders, so nothing is loaded and the counter reads 0 / 0.
            File.WriteAllText(file, "<customers><order><ordernumber>X</ordernumber></order></customers>");
            Import(file);
            Assert.AreEqual("Order # 0 / 0", Text("ordersCountLabel"));
            Assert.AreEqual("", Text("clientRefTextBox"));
        }

        [Test]
        public void AnImportThatFailsPartwayShowsTheOrdersReadBeforeIt()
        {
            Import(SampleExport);
            // Moves away from order 1 so that the result shows whether the second import replaces
            // the current position as well as the list.
            FormDriver.Click(form, "previousButton");
            string file = Path.Combine(TestContext.CurrentContext.WorkDirectory, "orders-bad-quantity.xml");
            // A2's quantity "two" cannot be read, so the import stops at A2. A1 is kept and shown,
            // and one message reports the failure.
            File.WriteAllText(file, "<orders><order><ordernumber>A1</ordernumber><shipping><carrier>Post</carrier></shipping></order>" +
                "<order><ordernumber>A2</ordernumber><items><item><sku>X</sku><quantity>two</quantity></item></items></order></orders>");
            Import(file);
            Assert.AreEqual("Order # 1 / 1", Text("ordersCountLabel"));
            Assert.AreEqual("A1", Text("clientRefTextBox"));
            Assert.AreEqual(1, driver.Messages.Count);
        }

        [Test]
        public void NextAndPreviousKeepEdits()
        {
            Import(SampleExport);
            FormDriver.Get<TextBox>(form, "shippingCityTextBox").Text = "Bath";
            FormDriver.Click(form, "nextButton");
            Assert.AreEqual("Order # 2 / 3", Text("ordersCountLabel"));
            Assert.AreEqual("Beverly Hills", Text("shippingCityTextBox"));
            FormDriver.Click(form, "previousButton");
            Assert.AreEqual("Bath", Text("shippingCityTextBox"));
            // Previous on the first order wraps round to the last one, 3 / 3.
            FormDriver.Click(form, "previousButton");
            Assert.AreEqual("Order # 3 / 3", Text("ordersCountLabel"));

            // A total that is not a number keeps the order on screen, unsent, until it is put right.
            FormDriver.Get<TextBox>(form, "totalAmountTextBox").Text = "abc";
            FormDriver.Click(form, "nextButton");
            FormDriver.Click(form, "submitOrderButton");
            FormDriver.Click(form, "submitAllButton");
            Assert.AreEqual("Order # 3 / 3", Text("ordersCountLabel"));
            Assert.AreEqual("", Text("resultsTextBox"));
            // One message for each of the three refused clicks.
            Assert.AreEqual(3, driver.Messages.Count);
        }

        [Test]
        public void SubmitOrderAsATest()
        {
            Import(SampleExport);
            FormDriver.Click(form, "submitOrderButton");
            // The Test combo box starts at True, and each result line ends with CRLF.
            Assert.AreEqual("Order # 201201311158431980 submitted successfully (Test : True)\r\n", Text("resultsTextBox"));
        }

        [Test]
        public void SubmitAllReportsAcceptedAndRefusedOrders()
        {
            Import(SampleExport);
            FormDriver.Get<ComboBox>(form, "testComboBox").SelectedItem = "False";
            // Only the first order's first item gets an unknown reference, so only that order is
            // refused, and Submit All goes on to send the other two.
            FormDriver.Get<DataGridView>(form, "itemsGridView").Rows[0].Cells["Reference"].Value = "NO-SUCH-SKU";
            FormDriver.Click(form, "submitAllButton");
            string results = Text("resultsTextBox");
            // A refusal is written as "failed : ", a line break, the service's error text, then
            // "(Test : False)" with no space before it.
            StringAssert.Contains("Order # 201201311158431980 failed : \r\nUnknown product NO-SUCH-SKU(Test : False)", results);
            StringAssert.Contains("Order # 201202021432101981 submitted successfully (Test : False)", results);
            StringAssert.Contains("Order # 201202050910331982 submitted successfully (Test : False)", results);
        }

        [Test]
        public void DatesPricesAndShippingMethodsAreReadFromTheExportsText()
        {
            // Both the US long form with GMT and the ISO form come out month first, with a 24-hour
            // time.
            Assert.AreEqual("03/05/12 14:07:09", FormDriver.Call(form, "FormatDate", "3/5/2012 2:07:09 PM GMT"));
            Assert.AreEqual("03/05/12 14:07:09", FormDriver.Call(form, "FormatDate", "2012-03-05 14:07:09"));
            // The currency sign is dropped and the rest is read as a float, so "£125.95" gives
            // 125.95.
            Assert.AreEqual(125.95f, FormDriver.Call(form, "GetPrice", "£125.95"));
            Assert.AreEqual(62f, FormDriver.Call(form, "GetPrice", "$62.00"));
            // "Courier" maps to 1, while "Royal Mail" and "UPS Ground" both map to 2.
            Assert.AreEqual(1, FormDriver.Call(form, "GetShippingMethod", "Courier"));
            Assert.AreEqual(2, FormDriver.Call(form, "GetShippingMethod", "Royal Mail"));
            Assert.AreEqual(2, FormDriver.Call(form, "GetShippingMethod", "UPS Ground"));
        }
    }
}

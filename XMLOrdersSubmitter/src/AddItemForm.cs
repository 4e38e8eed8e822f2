/*
 * Collects one order line (SKU, unit price, quantity) and appends it to a fresh order of the kind
 * the mode selects. Only one of the two public order fields is set: ZenviVel mode fills
 * ZenviVelOrder, and any other mode fills WeFulfillItOrder. On any conversion or lookup failure
 * the form shows a message and stays open.
 */
using System;
using System.Windows.Forms;

namespace XML_Orders_Submitter
{
    public partial class AddItemForm : Form
    {

        public ZenviVelOrder ZenviVelOrder;
        public WeFulfillITOrder WeFulfillItOrder;
        public Mode mode;
        
        public AddItemForm(Mode myMode)
        {
            InitializeComponent();
            mode = myMode;

            if (mode == Mode.ZenviVel)
                this.ZenviVelOrder = new ZenviVelOrder();
            else
                WeFulfillItOrder = new WeFulfillITOrder();
        }

        private void SaveButtonClick(object sender, EventArgs e)
        {
            string sku = skuTextBox.Text.Trim();
            string quantity = quantityTextBox.Text.Trim();
            string unitPrice = unitPriceTextBox.Text.Trim();

            // Checks run on trimmed text, so a field holding only spaces counts as empty.
            if (sku == "" || quantity == "" || unitPrice == "")
            {
                MessageBox.Show("Please fill all fields");
            }
            else
            {

                if (mode == Mode.ZenviVel)
                {
                    ZenviVelItem item = new ZenviVelItem();
                    try
                    {
                        item.client_ref = sku;
                        item.price = ZenviVelForm.GetPrice(unitPrice);
                        // int.Parse rejects text such as 2.5 or abc. Either case throws and goes
                        // to the catch below.
                        item.quantity = int.Parse(quantity);
                        this.ZenviVelOrder.items.Add(item);
                        // Close runs only after Add succeeds, so a failed entry leaves the order
                        // unchanged and the form open.
                        Close();
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Please enter valid price and quantity data");
                    }
                }
                else
                {
                    WeFulfillITItem item = new WeFulfillITItem();
                    WeFulfillITManager wfm = new WeFulfillITManager();
                    try
                    {
                        // The SKU text goes to GetSku and its result is stored as the product id.
                        // An exception there also lands in the catch and shows the price and
                        // quantity message.
                        item.ProductId = wfm.GetSku(sku);
                        item.UnitPrice = WeFulfillITForm.ConvertToPrice(WeFulfillITForm.GetPrice(unitPrice).ToString());
                        item.Quantity = int.Parse(quantity);
                        WeFulfillItOrder.Items.Add(item);
                        Close();
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Please enter valid price and quantity data");
                    }
                }
            }
        }
    }
}
